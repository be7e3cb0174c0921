// Stand-in for FreshMvvm: page models, the page model to page resolver and the CoreMethods a page model navigates with.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FreshMvvm
{
    public static class Constants
    {
        public const string DefaultNavigationServiceName = "DefaultNavigationServiceName";
    }

    public abstract class FreshBasePageModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public FreshBasePageModel PreviousPageModel { get; set; }
        public Page CurrentPage { get; set; }
        public IPageModelCoreMethods CoreMethods { get; set; }
        public string CurrentNavigationServiceName { get; set; } = Constants.DefaultNavigationServiceName;

        public virtual void Init(object initData)
        {
        }

        public virtual void ReverseInit(object returnedData)
        {
        }

        protected virtual void ViewIsAppearing(object sender, EventArgs e)
        {
        }

        protected virtual void ViewIsDisappearing(object sender, EventArgs e)
        {
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void WireEvents(Page page)
        {
            page.Appearing += (sender, e) => ViewIsAppearing(sender, e);
            page.Disappearing += (sender, e) => ViewIsDisappearing(sender, e);
        }
    }

    public static class FreshPageModelResolver
    {
        public static Page ResolvePageModel<T>() where T : FreshBasePageModel
        {
            return ResolvePageModel<T>(null);
        }

        public static Page ResolvePageModel<T>(object initData) where T : FreshBasePageModel
        {
            return ResolvePageModel(initData, FreshIOC.Container.Resolve<T>());
        }

        public static Page ResolvePageModel(Type type, object data)
        {
            return ResolvePageModel(data, (FreshBasePageModel)FreshIOC.Container.Resolve(type));
        }

        public static Page ResolvePageModel(object data, FreshBasePageModel pageModel)
        {
            var pageType = GetPageTypeName(pageModel.GetType());
            var page = (Page)FreshIOC.Container.Resolve(pageType);
            pageModel.WireEvents(page);
            pageModel.CurrentPage = page;
            pageModel.CoreMethods = new PageModelCoreMethods(page, pageModel);
            pageModel.Init(data);
            page.BindingContext = pageModel;
            return page;
        }

        /// <summary>
        /// Unlike FreshMvvm, which swaps "PageModel" for "Page" in the assembly-qualified name and
        /// looks that type up, this stub maps ".PageModels." to ".Pages." and trims the suffix. For
        /// example, App.PageModels.LoginPageModel becomes App.Pages.LoginPage. If that type is not
        /// in the model's assembly, the stub takes the first non-abstract Page of that simple name
        /// found in any loaded assembly, starting with the model's own, and throws if there is
        /// none.
        /// </summary>
        public static Type GetPageTypeName(Type pageModelType)
        {
            var name = pageModelType.FullName.Replace(".PageModels.", ".Pages.");
            name = name.Substring(0, name.Length - "PageModel".Length) + "Page";
            var pageType = pageModelType.Assembly.GetType(name);
            if (pageType != null)
                return pageType;
            var simpleName = name.Substring(name.LastIndexOf('.') + 1);
            var assemblies = new[] { pageModelType.Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies().Where(a => a != pageModelType.Assembly));
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                var match = types.FirstOrDefault(t => t.Name == simpleName && typeof(Page).IsAssignableFrom(t) && !t.IsAbstract);
                if (match != null)
                    return match;
            }
            throw new InvalidOperationException("No page found for page model " + pageModelType.FullName);
        }

        internal static FreshBasePageModel GetModel(this Page page)
        {
            return page.BindingContext as FreshBasePageModel;
        }
    }

    public interface IPageModelCoreMethods
    {
        Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons);
        Task PushPageModel<T>(object data = null, bool modal = false, bool animate = true) where T : FreshBasePageModel;
        Task PopPageModel(bool modal = false, bool animate = true);
        Task PopPageModel(object data, bool modal = false, bool animate = true);
        void SwitchOutRootNavigation(string navigationServiceName);
    }

    public class PageModelCoreMethods : IPageModelCoreMethods
    {
        readonly Page _currentPage;
        readonly FreshBasePageModel _currentPageModel;

        public PageModelCoreMethods(Page currentPage, FreshBasePageModel pageModel)
        {
            _currentPage = currentPage;
            _currentPageModel = pageModel;
        }

        public Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
        {
            return _currentPage.DisplayActionSheet(title, cancel, destruction, buttons);
        }

        IFreshNavigationService Navigation => FreshIOC.Container.Resolve<IFreshNavigationService>(_currentPageModel.CurrentNavigationServiceName);

        public async Task PushPageModel<T>(object data = null, bool modal = false, bool animate = true) where T : FreshBasePageModel
        {
            var pageModel = FreshIOC.Container.Resolve<T>();
            pageModel.PreviousPageModel = _currentPageModel;
            pageModel.CurrentNavigationServiceName = _currentPageModel.CurrentNavigationServiceName;
            var page = FreshPageModelResolver.ResolvePageModel(data, pageModel);
            await Navigation.PushPage(page, pageModel, modal, animate);
        }

        public async Task PopPageModel(bool modal = false, bool animate = true)
        {
            await Navigation.PopPage(modal, animate);
        }

        public async Task PopPageModel(object data, bool modal = false, bool animate = true)
        {
            if (_currentPageModel.PreviousPageModel != null && data != null)
                _currentPageModel.PreviousPageModel.ReverseInit(data);
            await PopPageModel(modal, animate);
        }

        public void SwitchOutRootNavigation(string navigationServiceName)
        {
            var navigation = FreshIOC.Container.Resolve<IFreshNavigationService>(navigationServiceName);
            if (!(navigation is Page page))
                throw new InvalidOperationException("Navigation service " + navigationServiceName + " is not a page");
            Application.Current.MainPage = page;
        }
    }
}
