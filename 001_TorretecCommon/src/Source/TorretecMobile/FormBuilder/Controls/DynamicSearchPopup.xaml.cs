/*
 * Shows a popup titled with the control's text, bound to a DynamicSearch, and animates its close
 * icon in on appearing. The close icon, a background tap and the back button each dismiss every
 * open popup.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Extensions;
using Torretec.Common.Formbuiler.Controls;
using Torretec.Common.FormBuilder.Interfaces;
using Torretec.Common.FormBuilder.Models;

namespace Torretec.Common.Formbuiler.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DynamicSearchPopup : PopupPage
	{
        ITorretecFormBuilderContext MainContext;
        TorretecControl Control;

		public DynamicSearchPopup (TorretecControl control, ITorretecFormBuilderContext context, DynamicSearch search)
		{
			InitializeComponent ();
            MainContext = context;
            BindingContext = search;
            lblHeader.Text = control.Text;
		}
        protected override void OnAppearingAnimationBegin()
        {
            base.OnAppearingAnimationBegin();
            // -1 clears any fixed height, so the frame sizes to its content.
            FrameContainer.HeightRequest = -1;
            if (IsAnimationEnabled == false)
            {
                CloseImage.Rotation = 0;
                CloseImage.Scale = 1;
                CloseImage.Opacity = 1;
            }
            else
            {
                // The end animation starts from these values.
                CloseImage.Rotation = 30;
                CloseImage.Scale = 0.3;
                CloseImage.Opacity = 0;
            }

        }
        protected override async Task OnAppearingAnimationEndAsync()
        {
            if (IsAnimationEnabled == false)
                return;
            // The three 250 ms animations run together.
            await Task.WhenAll(
                CloseImage.FadeTo(1, 250),
                CloseImage.ScaleTo(1, 250, Easing.SpringOut),
                CloseImage.RotateTo(0, 250));
        }

        void OnCloseButtonTapped(object sender, EventArgs e)
        {
            CloseAllPopup();
        }
        protected override bool OnBackgroundClicked()
        {
            CloseAllPopup();
            // False skips the library's own single-page removal, since all popups are already
            // being popped.
            return false;
        }

        private async void CloseAllPopup()
        {
            // Pops every popup on the stack, not only this one.
            await Navigation.PopAllPopupAsync(true);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

        }

        protected override bool OnBackButtonPressed()
        {
            CloseAllPopup();
            // True marks the back press as handled, so the platform does not also navigate back.
            return true;
        }
    }
}
