// Stand-in for FreshMvvm's popup extension: CoreMethods.PopPopupPageModel closes the top Rg.Plugins.Popup page.
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;

namespace FreshMvvm
{
    public static class FreshPopupExtensions
    {
        public static Task PopPopupPageModel(this IPageModelCoreMethods coreMethods, bool animate = true)
        {
            return PopupNavigation.Instance.PopAsync(animate);
        }
    }
}
