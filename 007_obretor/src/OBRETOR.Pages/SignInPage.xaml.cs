using Xamarin.Forms;

namespace OBRETOR.Pages
{
    // Sign in, register and change password, shown by the page model's SelectedIndex.
    public partial class SignInPage : ContentPage
    {
        public SignInPage()
        {
            InitializeComponent();
        }
    }
}
