// Stand-in for FreshMvvm's navigation containers: NavigationPage and MasterDetailPage containers registered by name in FreshIOC.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FreshMvvm
{
    /// <summary>
    /// This stub has only the name, push and pop, while FreshMvvm's interface also declares
    /// PopToRoot and NotifyChildrenPageWasPopped, among others.
    /// </summary>
    public interface IFreshNavigationService
    {
        string NavigationServiceName { get; }
        Task PushPage(Page page, FreshBasePageModel model, bool modal = false, bool animate = true);
        Task PopPage(bool modal = false, bool animate = true);
    }

    public class FreshNavigationContainer : NavigationPage, IFreshNavigationService
    {
        public FreshNavigationContainer(Page page) : this(page, Constants.DefaultNavigationServiceName)
        {
        }

        public FreshNavigationContainer(Page page, string navigationPageName) : base(page)
        {
            var pageModel = page.GetModel();
            if (pageModel != null)
                pageModel.CurrentNavigationServiceName = navigationPageName;
            NavigationServiceName = navigationPageName;
            FreshIOC.Container.Register<IFreshNavigationService>(this, navigationPageName);
        }

        public string NavigationServiceName { get; }

        protected virtual Page CreateContainerPage(Page page)
        {
            return new NavigationPage(page);
        }

        public virtual Task PushPage(Page page, FreshBasePageModel model, bool modal = false, bool animate = true)
        {
            if (modal)
                return Navigation.PushModalAsync(ContainerHelper.Wrap(page, CreateContainerPage), animate);
            return Navigation.PushAsync(page, animate);
        }

        public virtual Task PopPage(bool modal = false, bool animate = true)
        {
            return modal ? Navigation.PopModalAsync(animate) : Navigation.PopAsync(animate);
        }
    }

    public class FreshMasterDetailNavigationContainer : MasterDetailPage, IFreshNavigationService
    {
        readonly Dictionary<string, Page> _pages = new Dictionary<string, Page>();
        readonly ObservableCollection<string> _pageNames = new ObservableCollection<string>();

        public FreshMasterDetailNavigationContainer() : this(Constants.DefaultNavigationServiceName)
        {
        }

        public FreshMasterDetailNavigationContainer(string navigationServiceName)
        {
            NavigationServiceName = navigationServiceName;
            RegisterNavigation();
        }

        public string NavigationServiceName { get; }
        public Dictionary<string, Page> Pages => _pages;
        protected ObservableCollection<string> PageNames => _pageNames;

        public void Init(string menuTitle, string menuIcon = null)
        {
            CreateMenuPage(menuTitle, menuIcon);
            RegisterNavigation();
        }

        protected void RegisterNavigation()
        {
            FreshIOC.Container.Register<IFreshNavigationService>(this, NavigationServiceName);
        }

        public virtual void AddPage<T>(string title, object data = null) where T : FreshBasePageModel
        {
            var page = FreshPageModelResolver.ResolvePageModel<T>(data);
            page.GetModel().CurrentNavigationServiceName = NavigationServiceName;
            var container = CreateContainerPage(page);
            _pages.Add(title, container);
            _pageNames.Add(title);
            if (_pages.Count == 1)
                Detail = container;
        }

        protected virtual Page CreateContainerPage(Page page)
        {
            return new NavigationPage(page);
        }

        protected virtual void CreateMenuPage(string menuPageTitle, string menuIcon = null)
        {
            var listView = new ListView { ItemsSource = _pageNames };
            listView.ItemSelected += (sender, args) =>
            {
                if (args.SelectedItem is string name && _pages.ContainsKey(name))
                    Detail = _pages[name];
                IsPresented = false;
            };
            var menuPage = new NavigationPage(new ContentPage { Title = menuPageTitle, Content = listView }) { Title = "Menu" };
            if (!string.IsNullOrEmpty(menuIcon))
                menuPage.IconImageSource = menuIcon;
            Master = menuPage;
        }

        public virtual Task PushPage(Page page, FreshBasePageModel model, bool modal = false, bool animate = true)
        {
            if (modal)
                return Navigation.PushModalAsync(ContainerHelper.Wrap(page, CreateContainerPage), animate);
            return ((NavigationPage)Detail).PushAsync(page, animate);
        }

        public virtual Task PopPage(bool modal = false, bool animate = true)
        {
            return modal ? Navigation.PopModalAsync(animate) : ((NavigationPage)Detail).PopAsync(animate);
        }
    }

    static class ContainerHelper
    {
        public static Page Wrap(Page page, System.Func<Page, Page> create)
        {
            return page is NavigationPage || page is MasterDetailPage || page is TabbedPage ? page : create(page);
        }
    }
}
