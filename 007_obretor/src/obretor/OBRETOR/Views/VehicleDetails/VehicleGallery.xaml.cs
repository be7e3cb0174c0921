/*
 * Code-behind for a Grid view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace OBRETOR.Views.VehicleDetails
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleGallery : Grid
    {
        public VehicleGallery()
        {
			// Builds the children declared in the XAML; without this call the grid stays empty.
			InitializeComponent();
        }
	}
}
