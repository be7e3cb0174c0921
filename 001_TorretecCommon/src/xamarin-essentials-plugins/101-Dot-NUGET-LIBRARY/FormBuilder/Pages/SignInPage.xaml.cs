/*
 * Code-behind for a sign-in page that loads its XAML layout and hides the navigation bar.
 */
using Xamarin.Forms;

namespace Torretec.Common.FormBuilder.Pages
{
    public partial class SignInPage : ContentPage
    {
        public SignInPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
