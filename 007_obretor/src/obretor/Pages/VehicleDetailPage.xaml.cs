/*
 * Code-behind for a Xamarin.Forms content page whose controls are declared in its paired XAML
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OBRETOR.Views.VehicleDetails;
using FFImageLoading.Work;
using FFImageLoading.Transformations;

namespace OBRETOR.Pages
{
    public partial class VehicleDetailPage : ContentPage
    {
        public VehicleDetailPage()
        {
            // Builds the XAML-declared controls, so named elements are usable only after this
            // call.
            InitializeComponent();
        }
    }
}
