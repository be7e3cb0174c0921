/*
 * A Xamarin.Forms page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OBRETOR.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LinkedContactPage : ContentPage
    {
        public LinkedContactPage()
        {
            // Builds the XAML-declared controls; they're unset until this runs.
            InitializeComponent();
        }
    }
}
