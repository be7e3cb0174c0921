// Stand-in for Xamarin.Forms: pages, navigation stacks (push, pop, modal) and the appearing/disappearing a phone sends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Stubs;

namespace Xamarin.Forms
{
    public interface INavigation
    {
        IReadOnlyList<Page> NavigationStack { get; }
        IReadOnlyList<Page> ModalStack { get; }
        Task<Page> PopAsync();
        Task<Page> PopAsync(bool animated);
        Task<Page> PopModalAsync();
        Task<Page> PopModalAsync(bool animated);
        Task PopToRootAsync();
        Task PopToRootAsync(bool animated);
        Task PushAsync(Page page);
        Task PushAsync(Page page, bool animated);
        Task PushModalAsync(Page page);
        Task PushModalAsync(Page page, bool animated);
    }

    internal sealed class NavigationProxy : INavigation
    {
        readonly Element _owner;

        public NavigationProxy(Element owner)
        {
            _owner = owner;
        }

        NavigationPage Stack
        {
            get
            {
                for (var e = _owner; e != null; e = e.Parent)
                    if (e is NavigationPage n)
                        return n;
                return null;
            }
        }

        NavigationPage RequireStack(string operation)
        {
            return Stack ?? throw new InvalidOperationException($"{operation} is not supported globally on Android, please use a NavigationPage.");
        }

        public IReadOnlyList<Page> NavigationStack => Stack?.Pages.ToList() ?? new List<Page>();
        public IReadOnlyList<Page> ModalStack => Window.Modals;
        public Task<Page> PopAsync() => RequireStack("PopAsync").PopAsync();
        public Task<Page> PopAsync(bool animated) => RequireStack("PopAsync").PopAsync(animated);
        public Task<Page> PopModalAsync() => Window.PopModal();
        /// <summary>
        /// The animated flag is ignored here and in the PushModalAsync overload below, and both
        /// tasks are already complete when returned. In Xamarin.Forms the platform carries out the
        /// modal transition, animated unless told otherwise.
        /// </summary>
        public Task<Page> PopModalAsync(bool animated) => Window.PopModal();
        public Task PopToRootAsync() => RequireStack("PopToRootAsync").PopToRootAsync();
        public Task PopToRootAsync(bool animated) => RequireStack("PopToRootAsync").PopToRootAsync(animated);
        public Task PushAsync(Page page) => RequireStack("PushAsync").PushAsync(page);
        public Task PushAsync(Page page, bool animated) => RequireStack("PushAsync").PushAsync(page, animated);
        public Task PushModalAsync(Page page) => Window.PushModal(page);
        public Task PushModalAsync(Page page, bool animated) => Window.PushModal(page);
    }

    internal static class Window
    {
        static readonly List<Page> _modals = new List<Page>();

        public static IReadOnlyList<Page> Modals
        {
            get
            {
                lock (_modals)
                    return _modals.ToList();
            }
        }

        public static Page TopRoot
        {
            get
            {
                lock (_modals)
                    return _modals.Count > 0 ? _modals[_modals.Count - 1] : Application.Current?.MainPage;
            }
        }

        public static Task PushModal(Page page)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            var covered = TopRoot;
            lock (_modals)
                _modals.Add(page);
            page.Parent = Application.Current;
            covered?.SendDisappearing();
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public static Task<Page> PopModal()
        {
            Page page;
            lock (_modals)
            {
                if (_modals.Count == 0)
                    throw new InvalidOperationException("PopModalAsync failed because the ModalStack is empty");
                page = _modals[_modals.Count - 1];
                _modals.RemoveAt(_modals.Count - 1);
            }
            page.SendDisappearing();
            TopRoot?.SendAppearing();
            if (page.Parent == Application.Current)
                page.Parent = null;
            return Task.FromResult(page);
        }

        public static void Reset()
        {
            lock (_modals)
                _modals.Clear();
        }

        public static void ClearModals()
        {
            List<Page> pages;
            lock (_modals)
            {
                pages = _modals.ToList();
                _modals.Clear();
            }
            foreach (var page in pages.AsEnumerable().Reverse())
                page.SendDisappearing();
        }
    }

    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(Page), null);
        public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create("IconImageSource", typeof(ImageSource), typeof(Page), null);
        public static readonly BindableProperty BackgroundImageSourceProperty = BindableProperty.Create("BackgroundImageSource", typeof(ImageSource), typeof(Page), null);

        bool _hasAppeared;

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public ImageSource IconImageSource
        {
            get => (ImageSource)GetValue(IconImageSourceProperty);
            set => SetValue(IconImageSourceProperty, value);
        }

        public ImageSource BackgroundImageSource
        {
            get => (ImageSource)GetValue(BackgroundImageSourceProperty);
            set => SetValue(BackgroundImageSourceProperty, value);
        }

        [Obsolete("BackgroundImage is obsolete as of 4.0.0. Please use BackgroundImageSource instead.")]
        public string BackgroundImage
        {
            get => (BackgroundImageSource as FileImageSource)?.File;
            set => BackgroundImageSource = value == null ? null : ImageSource.FromFile(value);
        }

        public bool HasAppeared => _hasAppeared;

        public event EventHandler Appearing;
        public event EventHandler Disappearing;

        protected virtual void OnAppearing()
        {
        }

        protected virtual void OnDisappearing()
        {
        }

        protected virtual bool OnBackButtonPressed()
        {
            if (Window.Modals.Contains(this))
            {
                Window.PopModal();
                return true;
            }
            return false;
        }

        public bool SendBackButtonPressed()
        {
            return OnBackButtonPressed();
        }

        internal virtual IEnumerable<Page> ShownChildren => Enumerable.Empty<Page>();

        public void SendAppearing()
        {
            if (_hasAppeared)
                return;
            _hasAppeared = true;
            OnAppearing();
            Appearing?.Invoke(this, EventArgs.Empty);
            foreach (var child in ShownChildren.ToList())
                child?.SendAppearing();
        }

        public void SendDisappearing()
        {
            if (!_hasAppeared)
                return;
            foreach (var child in ShownChildren.ToList())
                child?.SendDisappearing();
            _hasAppeared = false;
            OnDisappearing();
            Disappearing?.Invoke(this, EventArgs.Empty);
        }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            return Dialogs.Show("Alert", title, message, new[] { cancel }, null).Answered;
        }

        public async Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            var dialog = await Dialogs.Show("Alert", title, message, new[] { accept, cancel }, null).Answered;
            return dialog.Choice != null && dialog.Choice == accept;
        }

        public async Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
        {
            var all = new List<string>();
            if (destruction != null)
                all.Add(destruction);
            all.AddRange(buttons ?? new string[0]);
            if (cancel != null)
                all.Add(cancel);
            var dialog = await Dialogs.Show("ActionSheet", title, null, all, null).Answered;
            return dialog.Choice ?? cancel;
        }
    }

    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create("Content", typeof(View), typeof(ContentPage), null, propertyChanged: Element.ReplaceLogicalChild);

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }
    }

    public class NavigationPage : Page
    {
        public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);
        public static readonly BindableProperty TitleViewProperty = BindableProperty.CreateAttached("TitleView", typeof(View), typeof(NavigationPage), null, propertyChanged: Element.ReplaceLogicalChild);
        public static readonly BindableProperty BarBackgroundColorProperty = BindableProperty.Create("BarBackgroundColor", typeof(Color), typeof(NavigationPage), Color.Default);

        readonly List<Page> _stack = new List<Page>();

        public NavigationPage()
        {
        }

        public NavigationPage(Page root)
        {
            PushPage(root);
        }

        public static bool GetHasNavigationBar(BindableObject page) => (bool)page.GetValue(HasNavigationBarProperty);
        public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);
        public static View GetTitleView(BindableObject bindable) => (View)bindable.GetValue(TitleViewProperty);
        public static void SetTitleView(BindableObject bindable, View value) => bindable.SetValue(TitleViewProperty, value);

        public Color BarBackgroundColor
        {
            get => (Color)GetValue(BarBackgroundColorProperty);
            set => SetValue(BarBackgroundColorProperty, value);
        }

        public Page CurrentPage
        {
            get
            {
                lock (_stack)
                    return _stack.Count > 0 ? _stack[_stack.Count - 1] : null;
            }
        }

        public Page RootPage
        {
            get
            {
                lock (_stack)
                    return _stack.Count > 0 ? _stack[0] : null;
            }
        }

        public int StackDepth
        {
            get
            {
                lock (_stack)
                    return _stack.Count;
            }
        }

        public IEnumerable<Page> Pages
        {
            get
            {
                lock (_stack)
                    return _stack.ToList();
            }
        }

        internal override IEnumerable<Page> ShownChildren => new[] { CurrentPage };

        void PushPage(Page page)
        {
            if (page == null)
                throw new ArgumentNullException(nameof(page));
            Page previous;
            lock (_stack)
            {
                if (_stack.Contains(page))
                    return;
                previous = _stack.Count > 0 ? _stack[_stack.Count - 1] : null;
                _stack.Add(page);
            }
            AddLogicalChild(page);
            OnPropertyChanged(nameof(CurrentPage));
            if (HasAppeared)
            {
                previous?.SendDisappearing();
                page.SendAppearing();
            }
        }

        public Task PushAsync(Page page)
        {
            return PushAsync(page, true);
        }

        /// <summary>
        /// The animated flag is ignored and the task is already complete when returned; the
        /// PopAsync and PopToRootAsync overloads below do the same. In Xamarin.Forms the platform
        /// renderer performs the transition, animated by default, before the task completes.
        /// </summary>
        public Task PushAsync(Page page, bool animated)
        {
            PushPage(page);
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync()
        {
            return PopAsync(true);
        }

        public Task<Page> PopAsync(bool animated)
        {
            Page page;
            lock (_stack)
            {
                if (_stack.Count <= 1)
                    return Task.FromResult<Page>(null);
                page = _stack[_stack.Count - 1];
                _stack.RemoveAt(_stack.Count - 1);
            }
            OnPropertyChanged(nameof(CurrentPage));
            if (HasAppeared)
            {
                page.SendDisappearing();
                CurrentPage.SendAppearing();
            }
            RemoveLogicalChild(page);
            return Task.FromResult(page);
        }

        public Task PopToRootAsync()
        {
            return PopToRootAsync(true);
        }

        public Task PopToRootAsync(bool animated)
        {
            List<Page> popped;
            lock (_stack)
            {
                if (_stack.Count <= 1)
                    return Task.CompletedTask;
                popped = _stack.Skip(1).ToList();
                _stack.RemoveRange(1, _stack.Count - 1);
            }
            OnPropertyChanged(nameof(CurrentPage));
            if (HasAppeared)
            {
                popped[popped.Count - 1].SendDisappearing();
                RootPage.SendAppearing();
            }
            foreach (var page in popped)
                RemoveLogicalChild(page);
            return Task.CompletedTask;
        }

        protected override bool OnBackButtonPressed()
        {
            if (CurrentPage?.SendBackButtonPressed() == true)
                return true;
            if (StackDepth > 1)
            {
                PopAsync();
                return true;
            }
            return base.OnBackButtonPressed();
        }
    }

    public class MasterDetailPage : Page
    {
        public static readonly BindableProperty IsPresentedProperty = BindableProperty.Create("IsPresented", typeof(bool), typeof(MasterDetailPage), false, BindingMode.TwoWay);

        Page _master;
        Page _detail;

        public Page Master
        {
            get => _master;
            set
            {
                if (value != null && value.Title == null)
                    throw new InvalidOperationException("Title property must be set on Master page");
                Replace(ref _master, value);
            }
        }

        public Page Detail
        {
            get => _detail;
            set => Replace(ref _detail, value);
        }

        // The old page leaves the tree (and disappears if shown) and the new one takes its place.
        void Replace(ref Page field, Page value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (field == value)
                return;
            OnPropertyChanging(propertyName);
            var old = field;
            field = value;
            RemoveLogicalChild(old);
            AddLogicalChild(value);
            if (HasAppeared)
            {
                old?.SendDisappearing();
                value?.SendAppearing();
            }
            OnPropertyChanged(propertyName);
        }

        public bool IsPresented
        {
            get => (bool)GetValue(IsPresentedProperty);
            set => SetValue(IsPresentedProperty, value);
        }

        internal override IEnumerable<Page> ShownChildren => new[] { Master, Detail };

        protected override bool OnBackButtonPressed()
        {
            if (IsPresented)
            {
                if (Master?.SendBackButtonPressed() == true)
                    return true;
                IsPresented = false;
                return true;
            }
            if (Detail?.SendBackButtonPressed() == true)
                return true;
            return base.OnBackButtonPressed();
        }
    }

    public class TabbedPage : Page
    {
        Page _currentPage;

        public TabbedPage()
        {
            Children = new ElementCollection<Page>(this);
            ((ElementCollection<Page>)Children).CollectionChanged += (s, e) =>
            {
                if (CurrentPage == null || !Children.Contains(CurrentPage))
                    CurrentPage = Children.FirstOrDefault();
            };
        }

        public IList<Page> Children { get; }

        public Page CurrentPage
        {
            get => _currentPage;
            set
            {
                if (_currentPage == value)
                    return;
                var old = _currentPage;
                OnPropertyChanging();
                _currentPage = value;
                if (HasAppeared)
                {
                    old?.SendDisappearing();
                    value?.SendAppearing();
                }
                OnPropertyChanged();
            }
        }

        internal override IEnumerable<Page> ShownChildren => new[] { CurrentPage };
    }
}
