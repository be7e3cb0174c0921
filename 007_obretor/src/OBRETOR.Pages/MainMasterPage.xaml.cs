using Xamarin.Forms;

namespace OBRETOR.Pages
{
    // The shell's menu: the signed-in user, the menu items the shell fills in, sign out and the app's version.
    public partial class MainMasterPage : ContentPage
    {
        public MainMasterPage()
        {
            InitializeComponent();
        }

        public ListView GetMenuListView()
        {
            return MenuListView;
        }
    }
}
