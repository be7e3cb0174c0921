/*
 * Popup dialog that closes every open popup when its close image is tapped, the background is
 * clicked, the back button is pressed, or an "ItemSelected" message arrives. It listens for that
 * message only while shown, subscribing on appearing and unsubscribing on disappearing. With
 * animations on, the close image starts rotated, shrunk and transparent, then springs back over
 * 250 ms.
 */
using System;
using Torretec.Common.Formbuiler.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms.PlatformConfiguration;
using Telerik.XamarinForms.Input;

namespace Torretec.Common.Formbuiler.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomActionDialogPopup : PopupPage
    {

        public CustomActionDialogPopup()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Sender and argument are ignored, so any matching message pops the whole popup stack,
            // not just this page.
            MessagingCenter.Instance.Subscribe<string, bool>(this, "ItemSelected", async (o, i) =>
            {
                await Navigation.PopAllPopupAsync(true);
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Unsubscribing stops a hidden page from reacting to later selections.
            MessagingCenter.Instance.Unsubscribe<string, bool>(this, "ItemSelected");
        }

        protected override void OnAppearingAnimationBegin()
        {
            base.OnAppearingAnimationBegin();

            // A height of -1 clears any fixed height so the frame sizes to its content.
            FrameContainer.HeightRequest = -1;

            if (IsAnimationEnabled == false)
            {
                // Without animation the end step returns early, so the final state must be set
                // here.
                CloseImage.Rotation = 0;
                CloseImage.Scale = 1;
                CloseImage.Opacity = 1;
            }
            else
            {
                CloseImage.Rotation = 30;
                CloseImage.Scale = 0.3;
                CloseImage.Opacity = 0;
            }
        }

        protected override async Task OnAppearingAnimationEndAsync()
        {
            if (!IsAnimationEnabled)
            {
                return;
            }

            // Animation
            await Task.WhenAll(
                CloseImage.FadeTo(1, 250),
                CloseImage.ScaleTo(1, 250, Easing.SpringOut),
                CloseImage.RotateTo(0, 250)
            );
        }

        private void OnCloseButtonTapped(object sender, EventArgs e)
        {
            
            CloseAllPopup();
        }

        protected override bool OnBackgroundClicked()
        {
            CloseAllPopup();
               
            // Returning false leaves closing to CloseAllPopup rather than the base handler.
            return false;
        }

        private async void CloseAllPopup()
        {
                await Navigation.PopAllPopupAsync(true);
            }
        

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
           
        }

        protected override bool OnBackButtonPressed()
        {
            CloseAllPopup();
           
            // Returning true marks the back press as handled.
            return true;
        }
    }

}
