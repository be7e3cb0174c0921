/*
 * A FreshMvvm master-detail shell that is set up with an optional menu title and icon and
 * navigated by page header.
 */
using FreshMvvm;

namespace Torretec.Interfaces
{
    public interface IShellMasterDetailContainer
    {
        bool ConsultationNavigationActive { get; set; }

        void InitShell(string menuTitle = null, string menuIcon = null);
        void ExternalNavigateTo(string pageHeader);
        FreshMasterDetailNavigationContainer GetBaseContainer();
    }
}
