/*
 * A Grid view whose children come from its companion XAML, loaded by InitializeComponent.
 */
using Xamarin.Forms;

namespace OBRETOR.Views.VehicleDetails
{
    public partial class VehicleOffers : Grid
    {
        public VehicleOffers()
        {
            InitializeComponent();
        }
    }
}
