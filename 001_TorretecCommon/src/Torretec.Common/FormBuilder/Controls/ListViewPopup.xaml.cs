/*
 * A popup page that shows a header above a list of views supplied by the caller, and animates its
 * close image in when it appears. Tapping the close button, the background or the back button pops
 * every popup on the stack, not only this one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations.Base;

namespace Torretec.Common.Formbuiler.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListViewPopup : PopupPage
    {
		public ListViewPopup()
		{
			InitializeComponent();
		}
        /// <summary>
        /// The update runs on the main thread, so callers on other threads can use it. The old
        /// children are cleared first, so each call replaces the options instead of adding to them.
        /// </summary>
        public void SetOptions(string header, List<View> options)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                lblHeader.Text = header;
                btnOptions.Children.Clear();
                foreach (var button in options)
                    btnOptions.Children.Add(button);

            });
           
        }

		protected override void OnAppearingAnimationBegin()
		{
			base.OnAppearingAnimationBegin();
			// -1 clears any earlier height request, letting the frame size itself to its content.
			FrameContainer.HeightRequest = -1;

			if (!IsAnimationEnabled)
			{
				CloseImage.Rotation = 0;
				CloseImage.Scale = 1;
				CloseImage.Opacity = 1;
			}
			else
			{
				// These are the starting values that OnAppearingAnimationEndAsync animates back to
				// rotation 0, scale 1 and opacity 1. With animation off, those final values are
				// set at once.
				CloseImage.Rotation = 30;
				CloseImage.Scale = 0.3;
				CloseImage.Opacity = 0;
			}
		}

		protected override async Task OnAppearingAnimationEndAsync()
		{
			if (!IsAnimationEnabled)
				return;

			// The fade, scale and rotation run together, and the method finishes when all three
			// are done.
			await Task.WhenAll(
				CloseImage.FadeTo(1),
                CloseImage.ScaleTo(1, easing: Easing.SpringOut),
				CloseImage.RotateTo(0));
		}

		void OnCloseButtonTapped(object sender, EventArgs e)
		{
			CloseAllPopup();
		}

		protected override bool OnBackgroundClicked()
		{
			CloseAllPopup();
			return false;
		}

		/// <summary>
		/// Callers do not await this method; they return before the pop has finished.
		/// </summary>
		async void CloseAllPopup()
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
			// Returning true marks the back press as handled after the popups are closed.
			return true;
		}

    }
}
