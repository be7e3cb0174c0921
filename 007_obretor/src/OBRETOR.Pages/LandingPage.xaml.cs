using Xamarin.Forms;

namespace OBRETOR.Pages
{
    // The home page: tiles that take the person to the shell's pages.
    public partial class LandingPage : ContentPage
    {
        public LandingPage()
        {
            InitializeComponent();
        }
    }
}
