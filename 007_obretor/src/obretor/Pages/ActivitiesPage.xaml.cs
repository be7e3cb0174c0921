/*
 * Xamarin.Forms page whose content comes entirely from its XAML.
 */
using Xamarin.Forms;

namespace OBRETOR.Pages
{
	public partial class ActivitiesPage : ContentPage
	{
		public ActivitiesPage()
		{
			// Loads the XAML layout; without it the page stays empty.
			InitializeComponent();
		}
	}
}
