/*
 * Code-behind for a XAML-compiled content page; the constructor only loads the markup-defined
 * layout through InitializeComponent.
 */
using Torretec.Common.FormBuilder.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.FormBuilder.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoPage : ContentPage
    {
        public PhotoPage()
        {
            InitializeComponent();
        }

        private void Lv_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
        }
    }
}
