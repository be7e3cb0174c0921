using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.FormBuilder.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	/// <summary>
	/// Page to allow taking and saving photos from the device
	/// </summary>
	public partial class GalleryPhotoPage : ContentPage
	{
		public GalleryPhotoPage ()
		{
			// Builds the controls declared in the page's XAML; named elements stay null until it
			// runs.
			InitializeComponent ();
		}

		private void Lv_ItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
		}
	}
}
