/*
 * A popup whose whole content is one aspect-fit CachedImage.
 */
using FFImageLoading.Forms;
using FreshMvvm;
using Torretec.Interfaces;
using Xamarin.Forms;

namespace OBRETOR.Controls
{
    // Shows one of the vehicle's pictures full size.
    public class ImagePopup : CustomPopupBase
    {
        private readonly CachedImage _image = new CachedImage { Aspect = Aspect.AspectFit };

        public ImagePopup()
        {
            Content = _image;
        }

        public void SetImage(string path)
        {
            // The platform's IMobileHelper rewrites the path first, so it must be registered
            // before SetImage runs.
            _image.Source = FreshIOC.Container.Resolve<IMobileHelper>().GetCorrectPathForFile(path);
        }
    }
}
