/*
 * Code-behind for a Xamarin.Forms page whose content is declared in its build-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OBRETOR.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactDetailsPage : ContentPage
	{
		public ContactDetailsPage ()
		{
			// Creates the XAML-declared controls, which don't exist until this runs.
			InitializeComponent ();
		}
	}
}
