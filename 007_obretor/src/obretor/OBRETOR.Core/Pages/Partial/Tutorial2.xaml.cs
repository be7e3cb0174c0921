/*
 * Code-behind for a Grid whose rows, columns and children come from its XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OBRETOR.Core.Pages.Partial
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Tutorial2 : Grid
    {
        public Tutorial2()
        {
            // Creates the cells declared in the XAML; without this call the grid stays empty.
            InitializeComponent();
        }
    }
}
