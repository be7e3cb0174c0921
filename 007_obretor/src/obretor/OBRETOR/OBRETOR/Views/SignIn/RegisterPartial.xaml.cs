/*
 * A scrolling view whose content is declared entirely in its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OBRETOR.Views.SignIn
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterPartial : ScrollView
    {
        public RegisterPartial()
        {
            // Builds the XAML-declared children, which don't exist before this call.
            InitializeComponent();
        }
    }
}
