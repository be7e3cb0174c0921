// Stand-in for what a phone's screen and hands do (not part of Xamarin.Forms): the page on screen, the back key, finding views, typing and tapping.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms.Stubs
{
    public static class Phone
    {
        static readonly List<Uri> _openedUris = new List<Uri>();

        public static IReadOnlyList<Uri> OpenedUris
        {
            get
            {
                lock (_openedUris)
                    return _openedUris.ToList();
            }
        }

        internal static void OpenUri(Uri uri)
        {
            lock (_openedUris)
                _openedUris.Add(uri);
        }

        public static event Action Resetting;

        // Each Reset starts a new app process; work that the old one started (its tasks and threads carry this value) is dead.
        static readonly System.Threading.AsyncLocal<object> _process = new System.Threading.AsyncLocal<object>();
        static object _current = new object();

        // The process the calling code runs in: each has its own statics (the IoC container).
        public static object Process => _process.Value ?? _current;

        internal static bool InDeadProcess => Process != _current;

        public static void Reset()
        {
            _process.Value = _current = new object();
            Resetting?.Invoke();
            Device.StopTimers();
            ((MessagingCenter)MessagingCenter.Instance).ClearSubscribers();
            Window.Reset();
            Application.Current = null;
            Dialogs.Reset();
            lock (_openedUris)
                _openedUris.Clear();
        }
    }

    public static class Screen
    {
        public static IReadOnlyList<Page> ModalStack => Window.Modals;

        public static Page RootPage => Window.TopRoot;

        // A popup library's top page, shown over everything else while there is one.
        public static Func<Page> Overlay { get; set; }

        public static Page CurrentPage => Overlay?.Invoke() ?? Visible(Window.TopRoot);

        static Page Visible(Page page)
        {
            switch (page)
            {
                case NavigationPage navigation:
                    return Visible(navigation.CurrentPage);
                case MasterDetailPage masterDetail:
                    return Visible(masterDetail.IsPresented ? masterDetail.Master : masterDetail.Detail);
                case TabbedPage tabbed:
                    return Visible(tabbed.CurrentPage) ?? tabbed;
                default:
                    return page;
            }
        }

        public static bool PressBack()
        {
            return Window.TopRoot?.SendBackButtonPressed() ?? false;
        }

        public static IEnumerable<Element> Descendants(Element root)
        {
            var stack = new Stack<Element>();
            stack.Push(root);
            while (stack.Count > 0)
            {
                var element = stack.Pop();
                yield return element;
                foreach (var child in element.LogicalChildren.Reverse())
                    stack.Push(child);
            }
        }

        public static IEnumerable<T> FindAll<T>(Element root = null, Func<T, bool> match = null) where T : Element
        {
            return Descendants(root ?? CurrentPage).OfType<T>().Where(e => match == null || match(e));
        }

        public static T Find<T>(Element root = null, Func<T, bool> match = null) where T : Element
        {
            return FindAll(root, match).FirstOrDefault()
                ?? throw new InvalidOperationException($"No {typeof(T).Name} found on {(root ?? CurrentPage)?.GetType().Name}");
        }

        public static void Type(InputView input, string text)
        {
            input.Focus();
            input.SetValueFromRenderer(InputView.TextProperty, text);
        }

        public static void Tap(View view)
        {
            if (!view.IsEnabled || !view.IsVisible)
                throw new InvalidOperationException($"{view.GetType().Name} is not enabled or not visible");
            if (view is Button button)
            {
                button.SendClicked();
                return;
            }
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (taps.Count == 0 && view is InputView)
            {
                view.Focus();
                return;
            }
            if (taps.Count == 0)
                throw new InvalidOperationException($"{view.GetType().Name} has no tap gesture recognizer");
            foreach (var tap in taps)
                tap.SendTapped(view);
        }
    }
}
