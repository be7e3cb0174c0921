/*
 * Code-behind for a StackLayout whose children come from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OBRETOR.Core.Pages.Partial
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Tutorial1 : StackLayout
    {
        public Tutorial1()
        {
            // Creates the elements declared in the XAML; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}
