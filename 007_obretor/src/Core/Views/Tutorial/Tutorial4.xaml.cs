/*
 * Code-behind for another tutorial slide: a Grid loaded from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OBRETOR.Core.Pages.Partial
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Tutorial4 : Grid
	{
		public Tutorial4 ()
		{
			InitializeComponent ();
		}
	}
}
