/*
 * Code-behind for a content page whose constructor only loads the content declared in its XAML.
 */
using OBRETOR.Core.Pages.Partial;
using Xamarin.Forms;

namespace OBRETOR.Core.Pages
{
    public partial class TutorialPage : ContentPage
    {
        public TutorialPage()
        {
            InitializeComponent();
        }
    }
}
