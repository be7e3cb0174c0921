// Stand-in for Xamarin.Forms: Application, Device, MessagingCenter and Command.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms.Stubs;

namespace Xamarin.Forms
{
    public class Application : Element
    {
        static Application _current;
        Page _mainPage;
        ResourceDictionary _resources;

        public Application()
        {
            Current = this;
        }

        public static Application Current
        {
            get => _current;
            set => _current = value;
        }

        public Page MainPage
        {
            get => _mainPage;
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                if (_mainPage == value)
                    return;
                OnPropertyChanging();
                var old = _mainPage;
                Window.ClearModals();
                old?.SendDisappearing();
                _mainPage = value;
                RemoveLogicalChild(old);
                AddLogicalChild(value);
                OnPropertyChanged();
                value.SendAppearing();
            }
        }

        public ResourceDictionary Resources
        {
            get => _resources ?? (_resources = new ResourceDictionary());
            set => _resources = value;
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnSleep()
        {
        }

        protected virtual void OnResume()
        {
        }

        public void SendStart()
        {
            OnStart();
        }

        public void SendSleep()
        {
            OnSleep();
        }

        public void SendResume()
        {
            OnResume();
        }
    }

    public static class Device
    {
        public const string iOS = "iOS";
        public const string Android = "Android";

        static readonly HashSet<Timer> _timers = new HashSet<Timer>();

        /// <summary>
        /// Always Android in this stub, whatever it runs on; Xamarin.Forms reports the platform
        /// actually running.
        /// </summary>
        public static string RuntimePlatform => Android;

        // The phone's one main thread: what is posted to it runs on the caller's thread, one action at a time.
        static readonly object _mainThread = new object();

        /// <summary>
        /// Runs the action at once on the caller's thread under one lock, and skips it when
        /// Phone.InDeadProcess is set; Xamarin.Forms instead queues it to the UI thread and returns
        /// before it runs.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (Phone.InDeadProcess)
                return;
            lock (_mainThread)
                action();
        }

        /// <summary>
        /// The callback runs on a thread-pool thread through System.Threading.Timer, not on the UI
        /// thread as in Xamarin.Forms. A tick that arrives while the previous call is still running
        /// is dropped. The timer is disposed once the callback returns false or throws.
        /// </summary>
        public static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            var running = 0;
            timer = new Timer(_ =>
            {
                if (Interlocked.Exchange(ref running, 1) == 1)
                    return;
                var again = false;
                try
                {
                    again = callback();
                }
                finally
                {
                    if (!again)
                    {
                        lock (_timers)
                            _timers.Remove(timer);
                        timer.Dispose();
                    }
                    Interlocked.Exchange(ref running, 0);
                }
            }, null, Timeout.Infinite, Timeout.Infinite);
            lock (_timers)
                _timers.Add(timer);
            timer.Change(interval, interval);
        }

        /// <summary>
        /// Not in Xamarin.Forms: disposes every timer that StartTimer registered and that has not
        /// yet stopped itself.
        /// </summary>
        internal static void StopTimers()
        {
            lock (_timers)
            {
                foreach (var timer in _timers)
                    timer.Dispose();
                _timers.Clear();
            }
        }

        public static void OpenUri(Uri uri)
        {
            Phone.OpenUri(uri);
        }

        public static double GetNamedSize(NamedSize size, Type targetElementType)
        {
            return GetNamedSize(size, targetElementType, false);
        }

        public static double GetNamedSize(NamedSize size, Element targetElement)
        {
            return GetNamedSize(size, targetElement?.GetType());
        }

        /// <summary>
        /// Fixed sizes for each NamedSize, ignoring the element type and useOldSizes; Xamarin.Forms
        /// asks the platform, so its sizes differ by platform and by target element. Example:
        /// Medium gives 17 whatever the target.
        /// </summary>
        public static double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                    return 16;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Subtitle:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                default:
                    return 14;
            }
        }
    }

    public interface IMessagingCenter
    {
        void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class;
        void Send<TSender>(TSender sender, string message) where TSender : class;
        void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class;
        void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class;
        void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class;
        void Unsubscribe<TSender>(object subscriber, string message) where TSender : class;
    }

    public class MessagingCenter : IMessagingCenter
    {
        sealed class Subscription
        {
            public object Subscriber;
            public object Source;
            public Action<object, object> Callback;
        }

        /// <summary>
        /// Subscriptions hold the subscriber, source and callback as strong references, unlike
        /// Xamarin.Forms, which keeps weak references and drops subscriptions whose subscriber has
        /// been collected.
        /// </summary>
        readonly Dictionary<(string Message, Type Sender, Type Args), List<Subscription>> _subscriptions =
            new Dictionary<(string, Type, Type), List<Subscription>>();

        public static IMessagingCenter Instance { get; } = new MessagingCenter();

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
        {
            Instance.Send(sender, message, args);
        }

        public static void Send<TSender>(TSender sender, string message) where TSender : class
        {
            Instance.Send(sender, message);
        }

        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
        {
            Instance.Subscribe(subscriber, message, callback, source);
        }

        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class
        {
            Instance.Subscribe(subscriber, message, callback, source);
        }

        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class
        {
            Instance.Unsubscribe<TSender, TArgs>(subscriber, message);
        }

        public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class
        {
            Instance.Unsubscribe<TSender>(subscriber, message);
        }

        void IMessagingCenter.Send<TSender, TArgs>(TSender sender, string message, TArgs args)
        {
            if (sender == null)
                throw new ArgumentNullException(nameof(sender));
            InnerSend(message, typeof(TSender), typeof(TArgs), sender, args);
        }

        void IMessagingCenter.Send<TSender>(TSender sender, string message)
        {
            if (sender == null)
                throw new ArgumentNullException(nameof(sender));
            InnerSend(message, typeof(TSender), null, sender, null);
        }

        void IMessagingCenter.Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source)
        {
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));
            InnerSubscribe(subscriber, message, typeof(TSender), typeof(TArgs), source, (s, a) => callback((TSender)s, (TArgs)a));
        }

        void IMessagingCenter.Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source)
        {
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));
            InnerSubscribe(subscriber, message, typeof(TSender), null, source, (s, a) => callback((TSender)s));
        }

        void IMessagingCenter.Unsubscribe<TSender, TArgs>(object subscriber, string message)
        {
            InnerUnsubscribe(message, typeof(TSender), typeof(TArgs), subscriber);
        }

        void IMessagingCenter.Unsubscribe<TSender>(object subscriber, string message)
        {
            InnerUnsubscribe(message, typeof(TSender), null, subscriber);
        }

        /// <summary>
        /// Not in Xamarin.Forms: removes every subscription of every message.
        /// </summary>
        internal void ClearSubscribers()
        {
            lock (_subscriptions)
                _subscriptions.Clear();
        }

        void InnerSend(string message, Type senderType, Type argType, object sender, object args)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            // This stub drops every message while Phone.InDeadProcess is set.
            if (Phone.InDeadProcess)
                return;
            List<Subscription> targets;
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue((message, senderType, argType), out List<Subscription> list))
                    return;
                targets = list.ToList();
            }
            foreach (var subscription in targets)
            {
                lock (_subscriptions)
                {
                    if (!_subscriptions.TryGetValue((message, senderType, argType), out List<Subscription> list) || !list.Contains(subscription))
                        continue;
                }
                if (subscription.Source == null || ReferenceEquals(subscription.Source, sender))
                    subscription.Callback(sender, args);
            }
        }

        void InnerSubscribe(object subscriber, string message, Type senderType, Type argType, object source, Action<object, object> callback)
        {
            if (subscriber == null)
                throw new ArgumentNullException(nameof(subscriber));
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            lock (_subscriptions)
            {
                var key = (message, senderType, argType);
                if (!_subscriptions.TryGetValue(key, out List<Subscription> list))
                    _subscriptions[key] = list = new List<Subscription>();
                list.Add(new Subscription { Subscriber = subscriber, Source = source, Callback = callback });
            }
        }

        void InnerUnsubscribe(string message, Type senderType, Type argType, object subscriber)
        {
            if (subscriber == null)
                throw new ArgumentNullException(nameof(subscriber));
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            lock (_subscriptions)
            {
                var key = (message, senderType, argType);
                if (!_subscriptions.TryGetValue(key, out List<Subscription> list))
                    return;
                list.RemoveAll(s => Equals(s.Subscriber, subscriber));
                if (list.Count == 0)
                    _subscriptions.Remove(key);
            }
        }
    }

    public class Command : ICommand
    {
        readonly Action<object> _execute;
        readonly Func<object, bool> _canExecute;

        public Command(Action<object> execute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public Command(Action execute) : this(o => execute())
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
        }

        public Command(Action<object> execute, Func<object, bool> canExecute) : this(execute)
        {
            _canExecute = canExecute ?? throw new ArgumentNullException(nameof(canExecute));
        }

        public Command(Action execute, Func<bool> canExecute) : this(o => execute(), o => canExecute())
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
            if (canExecute == null)
                throw new ArgumentNullException(nameof(canExecute));
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        public event EventHandler CanExecuteChanged;

        public void ChangeCanExecute()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public sealed class Command<T> : Command
    {
        public Command(Action<T> execute) : base(o =>
        {
            if (IsValidParameter(o))
                execute((T)o);
        })
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
        }

        public Command(Action<T> execute, Func<T, bool> canExecute) : base(o =>
        {
            if (IsValidParameter(o))
                execute((T)o);
        }, o => IsValidParameter(o) && canExecute((T)o))
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
            if (canExecute == null)
                throw new ArgumentNullException(nameof(canExecute));
        }

        static bool IsValidParameter(object o)
        {
            if (o != null)
                return o is T;
            var t = typeof(T);
            return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
        }
    }
}
