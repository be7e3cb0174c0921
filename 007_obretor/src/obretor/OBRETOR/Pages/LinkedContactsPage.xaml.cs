/*
 * A Xamarin.Forms page whose constructor only builds the layout declared in its XAML.
 */
using Xamarin.Forms;

namespace OBRETOR.Pages
{
    public partial class LinkedContactsPage : ContentPage
    {
        public LinkedContactsPage()
        {
            InitializeComponent();
        }
    }
}
