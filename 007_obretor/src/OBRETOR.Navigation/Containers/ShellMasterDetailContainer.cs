/*
 * Hosts the app's master-detail shell: a side menu bound to PageMetaData whose selection swaps the
 * Detail page, plus ways to set Detail from outside and to handle the back button. InitShell runs
 * the base setup on Android or iOS and then RefreshPages. RefreshPages reads the signed-in user's
 * subscription status from SQLite and registers either the full menu or just the subscription
 * page. Each page is kept in the base Pages dictionary under its header, the same key the menu
 * handler looks up. _previousPage keeps the replaced Detail so back navigation can restore it.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using FreshMvvm;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Torretec.Common.Models;
using Torretec.Interfaces;
using SQLite;
using OBRETOR.Bootstrap;
using OBRETOR.Pages;
using OBRETOR.PageModels;
using Xamarin.Forms;
using ICommand = System.Windows.Input.ICommand;

namespace OBRETOR.Navigation.Containers
{
    public class ShellMasterDetailContainer : FreshMasterDetailNavigationContainer, IShellMasterDetailContainer
    {
        /// <summary>
        /// Resolved in CreateMenuPage and cast to MainMasterPage wherever its menu list view is
        /// needed, so it must be that page type.
        /// </summary>
        private Page _menuPage;
        /// <summary>
        /// The Detail shown before the last swap; CloseAppTimerCheck restores it when back is
        /// pressed on a root navigation page.
        /// </summary>
        private Page _previousPage;
        private Stopwatch timer;
        private IRepoService<SQLiteAsyncConnection> _repo;
        private ICredentialService _cred;
        /// <summary>
        /// Menu items bound as the menu list's ItemsSource; being observable, entries added by
        /// RefreshPages appear in the list without rebinding. PageHeader doubles as the key into
        /// Pages.
        /// </summary>
        public ObservableCollection<INavigationItemModel> PageMetaData;

        /// <summary>
        /// Loaded by RefreshPages from the current user's Person row; null when no row matches the
        /// credential's user id.
        /// </summary>
        public Guid? SubscriptionStatusTypeId { get; set; }

        public bool ConsultationNavigationActive { get; set; }

        /// <summary>
        /// A new Command is built on each get. Running it requires the current Detail's binding
        /// context to be a FreshBasePageModel, and it swaps the whole root navigation for the claim
        /// container.
        /// </summary>
        public ICommand NavigateToMotorAccidentCommand => new Command(() =>
        {
            (Detail.BindingContext as FreshBasePageModel).CoreMethods.SwitchOutRootNavigation(
            OBRETOR.Bootstrap.Constants.NavContainers.ClaimNavContainer);
        });

        private ListView _listView = new ListView();
        
        public ShellMasterDetailContainer() : base(OBRETOR.Bootstrap.Constants.NavContainers.MainNavContainer)
        {
            PageMetaData = new ObservableCollection<INavigationItemModel>();
            _repo = FreshIOC.Container.Resolve<IRepoService<SQLiteAsyncConnection>>();
            _cred = FreshIOC.Container.Resolve<ICredentialService>();
        }

        /// <summary>
        /// Registers a menu page only when navigationCommand is null; with a command supplied
        /// nothing is added at all. A header already present in PageMetaData is skipped, so
        /// repeated calls with the same name add nothing.
        /// </summary>
        public void AddPageWithMetaData<T>(
                string pageName,
                string pageSubHeader,
                string pageImageSource,
                string buttonBarImageSource,
                ICommand navigationCommand = null, 
                object initData = null, params NavigationItemTypes[] navType)
                where T : FreshBasePageModel
        {
            if (navigationCommand == null)
            {
                if (PageMetaData.FirstOrDefault(o => o.PageHeader == pageName) != null)
                    return;

                // Creates the page through the FreshMvvm base container, which stores it in Pages
                // under pageName; the menu handler later finds it by the item's PageHeader.
                AddPage<T>(pageName, initData);
                
                // navType comes straight from the params array; the calls in RefreshPages pass a
                // single default(NavigationItemTypes), so each of their items carries a
                // one-element array.
                PageMetaData.Add(new NavigationItemModel
                {
                    ImageSource = pageImageSource,
                    PageHeader = pageName,
                    PageSubHeader = pageSubHeader,
                    NavigationCommand = navigationCommand,
                    NavTypes = navType,
                    ButtonBarImageSource = buttonBarImageSource
                });
            }
        }
        
        /// <summary>
        /// Navigates by selecting the menu item rather than setting Detail directly, so the menu's
        /// ItemSelected handler does the swap and the list highlight stays in step. The header
        /// match is case-insensitive, e.g. "vehicles" finds "Vehicles"; an unknown header does
        /// nothing.
        /// </summary>
        public void ExternalNavigateTo(string pageHeader)
        {
            var pageNavModel = PageMetaData.ToList().SingleOrDefault(s => s.PageHeader.ToUpper() == pageHeader.ToUpper());

            if (pageNavModel != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Record the current Detail before the selection handler replaces it.
                    _previousPage = Detail;
                    var menuListView = ((MainMasterPage) _menuPage).GetMenuListView();

                    // Only a different item is assigned, so asking for the page already selected
                    // leaves the list untouched.
                    if (menuListView.SelectedItem != pageNavModel)
                        menuListView.SelectedItem = pageNavModel;
                });
            }
        }

        /// <summary>
        /// Both getters return this same instance typed as the base container, for callers that
        /// work through IShellMasterDetailContainer.
        /// </summary>
        public FreshMasterDetailNavigationContainer GetBaseContainer()
        {
            return this;
        }

        public FreshMasterDetailNavigationContainer GetMDNavContainer()
        {
            return this;
        }

        /// <summary>
        /// Returns a new collection holding only items whose NavTypes include GenericMenu; later
        /// changes to PageMetaData are not reflected in it.
        /// </summary>
        public ObservableCollection<INavigationItemModel> GetPageMetaData()
        {
            return new ObservableCollection<INavigationItemModel>(PageMetaData.Where(o => o.NavTypes.Contains(NavigationItemTypes.GenericMenu)));
        }

        /// <summary>
        /// menuTitle and menuIcon are not passed on: both platform branches call base.Init with a
        /// null title. On any platform other than Android or iOS base.Init is not called, yet
        /// RefreshPages still runs.
        /// </summary>
        public void InitShell(string menuTitle, string menuIcon = null)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    base.Init(null, null);
                    break;
                case Device.iOS:
                    base.Init(null, "hamburger_menu.png");
                    break;
            }
            
            // Runs after base.Init, which in FreshMvvm calls CreateMenuPage, so the menu list is
            // already bound to PageMetaData and shows the pages added here.
            RefreshPages();
        }

        /// <summary>
        /// Rebuilds the menu from scratch. Pages and PageMetaData are both cleared first, so the
        /// duplicate-header check in AddPageWithMetaData does not block re-adding the same pages.
        /// </summary>
        public void RefreshPages()
        {
            Pages.Clear();
            PageMetaData.Clear();

            // StartNew with an async lambda yields a task wrapping a Task<Guid?>. The first Result
            // waits for the lambda to hand back the inner task, and the second waits for the
            // query, so this call blocks the calling thread until the lookup finishes.
            SubscriptionStatusTypeId = Task.Factory.StartNew(async () =>
                {
                    var currentUser = await _repo.Database.Table<Person>().Where(o => o.Id == _cred.UserId).FirstOrDefaultAsync();
                    return currentUser?.SubscriptionStatusTypeId;
                }).Result
                .Result;
            
            // Any status other than the one fixed id, including no status, gets the full menu;
            // that id alone gets only the subscription page.
            if (SubscriptionStatusTypeId == null || SubscriptionStatusTypeId != new Guid("51E854DC-EAD4-4467-B545-9CB257DCC7B4"))
            {
                // Each call registers one menu entry: header, subheader, a menu icon from an
                // embedded SVG resource, a button-bar image, no command (so the page is actually
                // added) and no init data.
                this.AddPageWithMetaData<LandingPageModel>("Home Page", "Home Page", "resource://Torretec.Xamarin.FontAwesome.light.home.svg?assembly=Torretec.Xamarin.FontAwesome", "person_blue.png", null, null, default(NavigationItemTypes));
                this.AddPageWithMetaData<VehicleListPageModel>("Vehicles", "Search for vehicles", "resource://Torretec.Xamarin.FontAwesome.light.car.svg?assembly=Torretec.Xamarin.FontAwesome", "person_blue.png", null, null, default(NavigationItemTypes));
                this.AddPageWithMetaData<LinkedContactsPageModel>("My Traders", "Add linked traders", "resource://Torretec.Xamarin.FontAwesome.light.newspaper.svg?assembly=Torretec.Xamarin.FontAwesome", "person_blue.png", null, null, default(NavigationItemTypes));
                this.AddPageWithMetaData<ActivitiesPageModel>("Activities", "View latest activities performed by OBRETOR", "resource://Torretec.Xamarin.FontAwesome.light.history.svg?assembly=Torretec.Xamarin.FontAwesome", "person_blue.png", null, null, default(NavigationItemTypes));
                this.AddPageWithMetaData<PaymentMethodsPageModel>("Monthly subscription", "Manage payment methods", "resource://Torretec.Xamarin.FontAwesome.light.credit-card.svg?assembly=Torretec.Xamarin.FontAwesome", "person_blue.png", null, null, default(NavigationItemTypes));
                this.AddPageWithMetaData<SettingsPageModel>("Settings", "Notifications / Subscriptions", "resource://Torretec.Xamarin.FontAwesome.light.cogs.svg?assembly=Torretec.Xamarin.FontAwesome", "person_blue.png", null, null, default(NavigationItemTypes));
                this.AddPageWithMetaData<OBRETOR.Core.PageModels.TutorialPageModel>("Tutorial", "How OBRETOR works", "resource://Torretec.Xamarin.FontAwesome.light.info-circle.svg?assembly=Torretec.Xamarin.FontAwesome", "person_blue.png", null, null, default(NavigationItemTypes));
                // Sync Actions is given no button-bar image, unlike the other entries.
                this.AddPageWithMetaData<Torretec.Common.FormBuilder.PageModels.SyncActionsPageModel>("Sync Actions", "Sync Actions", "resource://Torretec.Xamarin.FontAwesome.light.history.svg?assembly=Torretec.Xamarin.FontAwesome", null, null, null, default(NavigationItemTypes));
            }
            else
            {
                this.AddPageWithMetaData<PaymentMethodsPageModel>("Monthly subscription", "Manage payment methods", "resource://Torretec.Xamarin.FontAwesome.light.credit-card.svg?assembly=Torretec.Xamarin.FontAwesome", "person_blue.png", null, null, default(NavigationItemTypes));
            }
        }

        /// <summary>
        /// Sets Detail on the main thread, so the change happens after this call returns. With
        /// wrapNavigationPage false the page is used as given, and re-setting the current Detail is
        /// skipped. Otherwise a NavigationPage is recoloured in place, and any other page is first
        /// wrapped in a FreshNavigationContainer.
        /// </summary>
        public void SetDetailPageExternally(Page page, bool wrapNavigationPage = true)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                _previousPage = Detail;
                if (wrapNavigationPage == false)
                {
                    if (Detail == page) return;
                    Detail = page;
                    return;
                }

                if (page is NavigationPage detailPageInstance)
                {
                    // The AccentColor resource must exist and hold a Color, or the cast throws
                    // inside the main-thread callback.
                    detailPageInstance.BarBackgroundColor = (Color)Application.Current.Resources["AccentColor"];
                    Detail = page;
                }
                else
                {
                    var navPage = new FreshNavigationContainer(page);
                    navPage.BarBackgroundColor = (Color)Application.Current.Resources["AccentColor"];
                    Detail = navPage;
                }
            });
        }

        /// <summary>
        /// Builds the menu and the first Detail. The menu page is resolved from MainMasterPageModel
        /// and its list is bound to PageMetaData, and LandingPageModel's page is shown first. The
        /// drawer is wrapped in a NavigationPage with a fixed title, and it gets an icon only when
        /// one is supplied.
        /// </summary>
        protected override void CreateMenuPage(string menuPageTitle, string menuIcon = null)
        {
            _menuPage = FreshPageModelResolver.ResolvePageModel<MainMasterPageModel>();
            var detail = FreshPageModelResolver.ResolvePageModel<LandingPageModel>();
            _menuPage.Title = menuPageTitle;
            var menuListView = ((MainMasterPage) _menuPage).GetMenuListView();
            menuListView.ItemsSource = PageMetaData;
            menuListView.ItemSelected += (sender, args) =>
                {
                    // Selection events with no item are ignored.
                    if (args.SelectedItem == null) return;

                    var model = (NavigationItemModel) args.SelectedItem;


                    // Items whose page is not in Pages only close the drawer without changing
                    // Detail.
                    if (Pages.ContainsKey(model.PageHeader))
                    {
                        var itemPage = Pages[model.PageHeader];
                        itemPage.Title = model.PageHeader;
                        _previousPage = Detail;
                        Detail = itemPage;
                    }

                    // Closes the drawer after every non-null selection, whether or not Detail
                    // changed.
                    IsPresented = false;
                }
                ;
            var menuPage = new NavigationPage(_menuPage) {Title = "Virtual Personal Assistant"};

            if (!string.IsNullOrEmpty(menuIcon))
            {
                menuPage.IconImageSource = menuIcon;
            }

            Master = menuPage;
            base.Detail = detail;
        }

        /// <summary>
        /// Pages that already provide their own navigation or layout are returned unchanged; any
        /// other page is wrapped in a plain NavigationPage so it gets a navigation bar and stack.
        /// </summary>
        protected override Page CreateContainerPage(Page page)
        {
            if (page is NavigationPage || page is MasterDetailPage || page is TabbedPage)
                return page;

            var navContainer = new NavigationPage(page);
            return navContainer;
        }
        /// <summary>
        /// Returning true consumes the back press. Inside a navigation stack whose current page
        /// model has a previous page model, the page is popped; otherwise CloseAppTimerCheck
        /// decides.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Detail is NavigationPage detailPage)
            {
                var pageModel = (detailPage.CurrentPage?.BindingContext as FreshBasePageModel);

                if (pageModel != null && pageModel.PreviousPageModel != null)
                {
                    // PopAsync is started but not awaited, so the handler can return true at once.
                    pageModel.CurrentPage.Navigation.PopAsync();
                    return true;
                }
            }

            return CloseAppTimerCheck();
        }

        /// <summary>
        /// Returns true whenever Detail is a NavigationPage and switches back to _previousPage if
        /// it differs from the current Detail. Any other Detail returns false, leaving the press to
        /// the platform. _previousPage is not changed by the restore, so later presses on that page
        /// return true with no swap.
        /// </summary>
        private bool CloseAppTimerCheck()
        {
            return Task.Factory.StartNew(async () =>
            {
                if (Detail is NavigationPage)
                {
                    if (Detail != _previousPage)
                    {
                        if (_previousPage != null)
                            Device.BeginInvokeOnMainThread(() => Detail = _previousPage);
                    }

                    return true;
                }

                return false;
            }).Result.Result;
        }
    }
}
