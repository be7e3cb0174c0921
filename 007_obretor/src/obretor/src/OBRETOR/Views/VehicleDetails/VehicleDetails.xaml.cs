/*
 * A Xamarin.Forms Grid view whose content is declared in its paired XAML file.
 */
namespace OBRETOR.Views.VehicleDetails {
    [Xamarin.Forms.Xaml.XamlFilePath("Views/VehicleDetails/VehicleDetails.xaml")]
    public partial class VehicleDetails : Xamarin.Forms.Grid {
        public VehicleDetails() {
            // Builds the XAML-declared child elements, which stay unset until this call runs.
            this.InitializeComponent();
        }
    }
}
