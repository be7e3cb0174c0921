/*
 * Shows a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OBRETOR.ViewModels;

namespace OBRETOR.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactsPage : ContentPage
    {
        public ContactsPage ()
		{
			// Builds the XAML-declared controls; they are unavailable until this returns.
			InitializeComponent ();
		}
    }
}
