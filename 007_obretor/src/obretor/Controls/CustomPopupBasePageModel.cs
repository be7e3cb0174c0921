/*
 * Page model base for popups that exposes a bindable enabled flag, starting true, and lets
 * subclasses close their popup while announcing it through a static event.
 */
namespace OBRETOR.Controls
{
    using System;
    using System.Threading.Tasks;
    using FreshMvvm;
    using Microsoft.AppCenter.Crashes;

    using Rg.Plugins.Popup.Extensions;

    using OBRETOR.Helper;
    using OBRETOR.Helpers;

    public class CustomPopupBasePageModel : FreshBasePageModel
    {
        public bool IsEnabled
        {
            get => this.isIsEnabled;
            set
            {
                // Skipping equal values avoids raising change notifications when nothing changed.
                if (this.isIsEnabled == value)
                {
                    return;
                }

                this.isIsEnabled = value;
                this.RaisePropertyChanged(nameof(this.IsEnabled));
            }
        }

        protected Guid MotorAccidentClaimId;
        protected Guid? CurrentItemId;

        bool isIsEnabled = true;
        public static event EventHandler PagePoppedEvent;

        public CustomPopupBasePageModel()
        {
        }

        public override void Init(object initData)
        {
            base.Init(initData);
        }

        protected async Task ClosePopup()
        {
            // The static event fires before the pop is awaited, so subscribers are notified while
            // the popup is still on screen.
            this.OnPopupPagePopped();
            await CoreMethods.PopPopupPageModel(true);
        }

        private void OnPopupPagePopped()
        {
            PagePoppedEvent?.Invoke(this, new EventArgs());
        }
    }
}
