/*
 * Code-behind for a page whose XAML is compiled at build time and loaded by InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.FormBuilder.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SyncDataPage : ContentPage
    {
        public SyncDataPage()
        {
            InitializeComponent();
        }
    }
}
