/*
 * Code-behind for a tutorial slide: a Grid whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OBRETOR.Core.Pages.Partial
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Tutorial3 : Grid
	{
		public Tutorial3 ()
		{
			InitializeComponent ();
		}
	}
}
