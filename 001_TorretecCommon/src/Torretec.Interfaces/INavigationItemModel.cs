/*
 * A navigation item: header text and an array of navigation types, of which only GenericMenu
 * exists.
 */
namespace Torretec.Interfaces
{
    public enum NavigationItemTypes
    {
        GenericMenu
    }

    public interface INavigationItemModel
    {
        string PageHeader { get; set; }
        NavigationItemTypes[] NavTypes { get; set; }
    }
}
