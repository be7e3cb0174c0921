using FFImageLoading.Forms;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Torretec.Common.FormBuilder.Controls
{
    // A popup that shows one picture, from the URLString of its binding context.
    public class PictureViewPopup : PopupPage
    {
        public PictureViewPopup()
        {
            var image = new CachedImage { Aspect = Aspect.AspectFit };
            image.SetBinding(CachedImage.SourceProperty, "URLString");
            Content = image;
        }
    }
}
