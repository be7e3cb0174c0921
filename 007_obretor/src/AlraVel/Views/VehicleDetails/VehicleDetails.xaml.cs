/*
 * A Xamarin.Forms Grid view whose layout is defined in XAML that is compiled at build time.
 */
using OBRETOR.ViewModels.VehicleDetails;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace OBRETOR.Views.VehicleDetails
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleDetails : Grid
    {
        public VehicleDetails()
        {
            // Loads the elements declared in the matching XAML; without this call the grid stays
            // empty.
            InitializeComponent();
        }


    }
}
