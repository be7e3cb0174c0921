/*
 * A navigation menu entry with header texts, images and the navigation types it belongs to. Its
 * command stays null until a caller assigns one.
 */
using Torretec.Interfaces;

namespace Torretec.Common.Models
{
    public class NavigationItemModel : INavigationItemModel
    {
        public NavigationItemModel()
        {
            this.NavigationCommand = null;
        }
        public string PageHeader { get; set; }
        public string PageSubHeader { get; set; }
        public string ImageSource { get; set; }
        public System.Windows.Input.ICommand NavigationCommand { get; set; }
        public NavigationItemTypes[] NavTypes { get; set; }
        public string ButtonBarImageSource { get; set; }
    }
}
