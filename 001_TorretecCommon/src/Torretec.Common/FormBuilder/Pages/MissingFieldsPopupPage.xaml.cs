/*
 * Shows a popup list of form controls. Tapping one closes every popup, scrolls the form to that
 * control, flashes its background red and back, then focuses it. The tapped item is matched by its
 * ControlId against the FormBuilder's ViewControls held by the MissingFieldsPopupPageModel binding
 * context. The close button, a background tap and the back button all pop every popup.
 */
using System;
using System.Threading.Tasks;
using Torretec.Common.FormBuilder.Helpers;
using Torretec.Common.FormBuilder.Models;
using Torretec.Common.FormBuilder.PageModels;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.Formbuiler.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MissingFieldsPopupPage : PopupPage
    {
        public MissingFieldsPopupPage()
        {
            InitializeComponent();
            MenuListView.ItemTapped += MenuListView_ItemTapped;
        }

        private void MenuListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Each list item is cast to TorretecControl. Taps are ignored when the binding context
            // is another type, FormBuilder is null, or the ControlId is not a key in ViewControls.
            if (BindingContext is  MissingFieldsPopupPageModel model && model.FormBuilder != null && model.FormBuilder.ViewControls.ContainsKey(((TorretecControl)e.Item).ControlId))
            {
                try
                {
                    // The three main-thread actions are queued in order, but each awaits inside
                    // its lambda, so the scroll and flash can start before all popups are gone.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await PopupNavigation.Instance.PopAllAsync();

                    });

                    var control = model.FormBuilder.ViewControls[((TorretecControl)e.Item).ControlId];



                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if(model.FormBuilder.MainStack.Parent is ScrollView scrollView)
                        {
                            // The form scrolls only when MainStack's direct parent is a
                            // ScrollView.
                            await scrollView.ScrollToAsync(control, ScrollToPosition.Start, false);
                        }
                        
                        // Each color leg lasts 500 ms, so the white-to-red-to-white flash takes
                        // about one second.
                        await this.ColorTo(Color.FromHex("#FFFFFF"), Color.FromHex("#f44336"),
                        cc => control.BackgroundColor = cc, 500);
                        await this.ColorTo(Color.FromHex("#f44336"), Color.FromHex("#FFFFFF"),
                            cc => control.BackgroundColor = cc, 500);

                    });

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Focus is queued separately, so it can run before the flash finishes.
                        control.Focus();

                    });
                }
                catch(Exception)
                {


                }
            }
           

        }

        protected override void OnAppearingAnimationBegin()
        {
            base.OnAppearingAnimationBegin();

            // -1 clears any fixed height so the frame sizes to its content.
            FrameContainer.HeightRequest = -1;

            if (IsAnimationEnabled == false)
            {
                CloseImage.Rotation = 0;
                CloseImage.Scale = 1;
                CloseImage.Opacity = 1;
            }
            else
            {
                // These start values are animated back to 0, 1 and 1 in
                // OnAppearingAnimationEndAsync.
                CloseImage.Rotation = 30;
                CloseImage.Scale = 0.3;
                CloseImage.Opacity = 0;
            }
        }

        protected override async Task OnAppearingAnimationEndAsync()
        {
            // With animation off, the start values already equal the end values, so there is
            // nothing to animate.
            if (IsAnimationEnabled == false) return;

            await Task.WhenAll(
                CloseImage.FadeTo(1),
                CloseImage.ScaleTo(1, easing: Easing.SpringOut),
                CloseImage.RotateTo(0)
                );
        }

        private void OnCloseButtonTapped(object sender, EventArgs e)
        {
            CloseAllPopup();
        }

        protected override bool OnBackgroundClicked()
        {
            CloseAllPopup();

            // False stops the popup plugin from closing the page itself, since CloseAllPopup
            // already pops every popup.
            return false;
        }

        private async void CloseAllPopup()
        {
            await Navigation.PopAllPopupAsync();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }


        protected override bool OnBackButtonPressed()
        {
            CloseAllPopup();

            // True marks the back press as handled, so only the popups close.
            return true;
        }
    }
}
