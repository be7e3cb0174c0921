/*
 * A scrollable view whose layout and controls come from its compiled XAML markup.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OBRETOR.Views.SignIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePasswordPartial : ScrollView
    {
        public ChangePasswordPartial()
        {
            // Builds the children declared in XAML; without this call the view shows nothing.
            InitializeComponent();
        }
    }
}
