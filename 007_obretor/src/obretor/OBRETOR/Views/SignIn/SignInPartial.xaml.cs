/*
 * A scroll view whose content is built from its compiled XAML on construction.
 */
using Xamarin.Forms.Xaml;

namespace OBRETOR.Views.SignIn
{    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignInPartial : Xamarin.Forms.ScrollView
    {
        public SignInPartial ()
        {
            // Without this call, none of the XAML-declared children would be created.
            InitializeComponent ();
        }
    }
}
