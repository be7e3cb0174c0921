/*
 * Popup page base that scales in and out from the center and closes every open popup on a back
 * press, on the cancel command or on the close tap handler. Each of these routes goes through one
 * helper that posts the pop to the main thread.
 */
using System;
using System.Windows.Input;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace OBRETOR.Controls
{
    public class CustomPopupBase : PopupPage
    {
        public CustomPopupBase()
        {
            // Animation
            Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Center,
                PositionOut = MoveAnimationOptions.Center,
                ScaleIn = 1.2,
                ScaleOut = 0.8,
                DurationIn = 400,
                DurationOut = 300,
                EasingIn = Easing.SinInOut,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };
        }
        protected override void OnAppearingAnimationBegin()
        {
            base.OnAppearingAnimationBegin();
        }

        public virtual ICommand CancelCommand => new Command(() => { CloseAllPopup(); });

        void OnCloseButtonTapped(object sender, EventArgs e) => CloseAllPopup();

        // ### Overrided methods ###

        protected override bool OnBackgroundClicked()
        {
            // Returning false keeps the popup open when the dimmed area outside it is tapped, so
            // only the explicit close actions dismiss it.
            return false;
        }

        void CloseAllPopup()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Navigation.PopAllPopupAsync();
            });
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        protected override bool OnBackButtonPressed()
        {
            CloseAllPopup();
            // Returning true marks the back press as handled, so it does not also act on the page
            // underneath.
            return true;
        }
    }
}
