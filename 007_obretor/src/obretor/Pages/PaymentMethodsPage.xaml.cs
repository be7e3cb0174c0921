/*
 * Xamarin.Forms page whose content is declared in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OBRETOR.Views.Payments;

namespace OBRETOR.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentMethodsPage : ContentPage
    {
        public PaymentMethodsPage()
        {
            // Builds the XAML-declared controls; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
