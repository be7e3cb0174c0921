/*
 * Code-behind for the register page; its constructor does nothing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Torretec.Common.FormBuilder.Pages
{
    public partial class RegisterPage : ContentPage
    {
        public RegisterPage()
        {
        }
    }
}
