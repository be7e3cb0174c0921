/*
 * Code-behind for a Xamarin.Forms page whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OBRETOR.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleListPage : ContentPage
    {
        public VehicleListPage()
        {
            // Builds the page from its XAML, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
