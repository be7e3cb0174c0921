/*
 * A Xamarin.Forms content page whose layout comes from its compiled XAML markup.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OBRETOR.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OfferDetailPage : ContentPage
    {
        public OfferDetailPage()
        {
            // Builds the controls declared in XAML; named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
