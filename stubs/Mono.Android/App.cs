// Stand-in for Mono.Android's Android.App: Application, Activity and Service with Android's lifecycles, driven by Instrumentation (the host's part); no Java VM here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1
    }

    public enum StartCommandResult
    {
        Sticky = 1,
        NotSticky = 2
    }

    /// <summary>
    /// The enum has no members here, unlike Android's, which has Redelivery and Retry.
    /// </summary>
    [Flags]
    public enum StartCommandFlags
    {
    }

    public class Application : Context
    {
        static Application current;
        readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
            NewProcess(this);
        }

        public Application(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            NewProcess(this);
        }

        // A new Application is a new process: the old one's services and handlers are gone with it (no callbacks, as when Android kills it).
        static void NewProcess(Application app)
        {
            current = app;
            ActiveServices.Clear();
            AndroidEnvironment.Reset();
        }

        public static Context Context
        {
            get { return current; }
        }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (callbacks)
                callbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (callbacks)
                callbacks.Remove(callback);
        }

        internal static void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            var app = current;
            if (app == null)
                return;
            IActivityLifecycleCallbacks[] all;
            lock (app.callbacks)
                all = app.callbacks.ToArray();
            foreach (var c in all)
                call(c);
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }
    }

    public class Activity : Context
    {
        public Intent Intent { get; set; } = new Intent();

        public Window Window { get; } = new Window();

        // Set by Finish: the host then takes the activity through OnPause, OnStop and OnDestroy, as Android does.
        public bool IsFinishing { get; private set; }

        public virtual void Finish()
        {
            IsFinishing = true;
        }

        /// <summary>
        /// Does nothing here: the theme id is ignored, whereas Android's Activity applies the theme
        /// to itself.
        /// </summary>
        public virtual void SetTheme(int resid)
        {
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
            Application.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));
        }

        protected virtual void OnStart()
        {
            Application.Dispatch(c => c.OnActivityStarted(this));
        }

        protected virtual void OnResume()
        {
            Application.Dispatch(c => c.OnActivityResumed(this));
        }

        protected virtual void OnPause()
        {
            Application.Dispatch(c => c.OnActivityPaused(this));
        }

        protected virtual void OnStop()
        {
            Application.Dispatch(c => c.OnActivityStopped(this));
        }

        protected virtual void OnDestroy()
        {
            Application.Dispatch(c => c.OnActivityDestroyed(this));
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        // Nothing outside the app runs here: the started activity answers at once with what a test set, else Canceled.
        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            Instrumentation.Record(intent);
            var result = Interlocked.Exchange(ref Instrumentation.nextResult, null) ?? new Instrumentation.ActivityResult(Result.Canceled, null);
            MainThread.Post(() => { result.Work?.Invoke(); OnActivityResult(requestCode, result.ResultCode, result.ResultData); });
        }

        internal void Perform(int step, Bundle bundle, Intent intent)
        {
            switch (step)
            {
                case 0: OnCreate(bundle); break;
                case 1: OnStart(); break;
                case 2: OnResume(); break;
                case 3: OnPause(); break;
                case 4: OnStop(); break;
                case 5: OnDestroy(); break;
                default: OnNewIntent(intent); break;
            }
        }
    }

    public abstract class Service : Context
    {
        protected Service()
        {
        }

        protected Service(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public virtual void OnCreate()
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            return StartCommandResult.Sticky;
        }

        public abstract IBinder OnBind(Intent intent);

        public virtual bool OnUnbind(Intent intent)
        {
            return false;
        }

        public virtual void OnDestroy()
        {
        }

        // As Android does, a notification without a small icon is refused and the service fails.
        public void StartForeground(int id, Notification notification)
        {
            if (notification.SmallIcon == 0)
                throw new ArgumentException("Invalid notification (no valid small icon)");
            lock (Instrumentation.notifications)
                Instrumentation.notifications.Add(notification);
        }

        /// <summary>
        /// Does nothing here: the notification stays listed in
        /// Instrumentation.ForegroundNotifications whatever removeNotification says, while Android
        /// takes the service out of the foreground and removes the notification when asked.
        /// </summary>
        public void StopForeground(bool removeNotification)
        {
        }

        public void StopSelf()
        {
            ActiveServices.Stop(GetType());
        }
    }

    // Android's ActivityManager for the app's own services: creates them by the Intent's type and calls them back as Android does.
    static class ActiveServices
    {
        class Record
        {
            public Service Service;
            public bool Started;
            public IBinder Binder;
            public Intent BindIntent;
            public int StartId;
            public readonly List<IServiceConnection> Connections = new List<IServiceConnection>();
        }

        static readonly Dictionary<Type, Record> records = new Dictionary<Type, Record>();

        internal static Service[] Running
        {
            get
            {
                lock (records)
                    return records.Values.Select(r => r.Service).ToArray();
            }
        }

        internal static void Clear()
        {
            lock (records)
                records.Clear();
        }

        static Record Get(Type type, bool create)
        {
            Record r;
            lock (records)
            {
                if (records.TryGetValue(type, out r) || !create)
                    return r;
                if (type == null || !typeof(Service).IsAssignableFrom(type))
                    throw new ArgumentException("Intent names no service of the app: " + type);
                r = new Record { Service = (Service)Activator.CreateInstance(type, true) };
                records[type] = r;
            }
            AndroidEnvironment.Dispatch(r.Service.OnCreate);
            return r;
        }

        internal static ComponentName Start(Intent intent)
        {
            var r = Get(intent?.ComponentType, true);
            r.Started = true;
            AndroidEnvironment.Dispatch(() => r.Service.OnStartCommand(intent, 0, Interlocked.Increment(ref r.StartId)));
            return intent.Component;
        }

        internal static bool Bind(Intent intent, IServiceConnection connection, Bind flags)
        {
            var r = Get(intent?.ComponentType, (flags & Content.Bind.AutoCreate) != 0);
            if (r == null)
                return false;
            if (r.Binder == null)
            {
                r.BindIntent = intent;
                AndroidEnvironment.Dispatch(() => r.Binder = r.Service.OnBind(intent));
            }
            // Android keeps one binding per connection: binding it again delivers nothing new.
            lock (records)
            {
                if (r.Connections.Contains(connection))
                    return true;
                r.Connections.Add(connection);
            }
            var binder = r.Binder;
            MainThread.Post(() => connection.OnServiceConnected(intent.Component, binder));
            return true;
        }

        internal static void Unbind(IServiceConnection connection)
        {
            Record r;
            lock (records)
            {
                r = records.Values.FirstOrDefault(x => x.Connections.Contains(connection));
                if (r == null)
                    throw new ArgumentException("Service not registered: " + connection);
                r.Connections.Remove(connection);
                if (r.Connections.Count > 0)
                    return;
            }
            AndroidEnvironment.Dispatch(() => r.Service.OnUnbind(r.BindIntent));
            if (!r.Started)
                Destroy(r);
        }

        internal static bool Stop(Type type)
        {
            var r = Get(type, false);
            if (r == null)
                return false;
            r.Started = false;
            lock (records)
                if (r.Connections.Count > 0)
                    return true;
            Destroy(r);
            return true;
        }

        static void Destroy(Record r)
        {
            lock (records)
                if (!records.Remove(r.Service.GetType()))
                    return;
            AndroidEnvironment.Dispatch(r.Service.OnDestroy);
        }
    }

    // Android's main looper: callbacks that Android posts (service connected, activity result) run in order, one at a time, after the caller returns.
    static class MainThread
    {
        static readonly object gate = new object();
        static Task tail = Task.CompletedTask;

        /// <summary>
        /// Callbacks run on thread-pool threads, one continuation after another, not on one fixed
        /// main thread as with Android's looper, so code that checks which thread it runs on sees
        /// different threads here.
        /// </summary>
        internal static void Post(Action callback)
        {
            lock (gate)
                tail = tail.ContinueWith(_ => AndroidEnvironment.Dispatch(callback), TaskScheduler.Default);
        }

        internal static void WaitForIdle()
        {
            Task t;
            lock (gate)
                t = tail;
            t.Wait();
        }
    }

    // The host's part of Android: calls the lifecycle methods as the system would, and answers for activities outside the app.
    public static class Instrumentation
    {
        internal static ActivityResult nextResult;
        internal static readonly List<Notification> notifications = new List<Notification>();
        static readonly List<Intent> started = new List<Intent>();

        public class ActivityResult
        {
            // work: what the person does in the outside activity before it answers (a test's own call, e.g. paying).
            public ActivityResult(Result resultCode, Intent resultData, Action work = null)
            {
                ResultCode = resultCode;
                ResultData = resultData;
                Work = work;
            }

            internal Action Work { get; }

            public Result ResultCode { get; }
            public Intent ResultData { get; }
        }

        public static ActivityResult NextActivityResult
        {
            get { return nextResult; }
            set { nextResult = value; }
        }

        public static IReadOnlyList<Intent> StartedActivities
        {
            get { lock (started) return started.ToArray(); }
        }

        public static IReadOnlyList<Notification> ForegroundNotifications
        {
            get { lock (notifications) return notifications.ToArray(); }
        }

        public static IReadOnlyList<Service> RunningServices
        {
            get { return ActiveServices.Running; }
        }

        internal static void Record(Intent intent)
        {
            lock (started)
                started.Add(intent);
        }

        public static void CallApplicationOnCreate(Application app)
        {
            AndroidEnvironment.Dispatch(app.OnCreate);
        }

        public static void CallActivityOnCreate(Activity activity, Bundle savedInstanceState)
        {
            AndroidEnvironment.Dispatch(() => activity.Perform(0, savedInstanceState, null));
        }

        public static void CallActivityOnStart(Activity activity)
        {
            AndroidEnvironment.Dispatch(() => activity.Perform(1, null, null));
        }

        public static void CallActivityOnResume(Activity activity)
        {
            AndroidEnvironment.Dispatch(() => activity.Perform(2, null, null));
        }

        public static void CallActivityOnPause(Activity activity)
        {
            AndroidEnvironment.Dispatch(() => activity.Perform(3, null, null));
        }

        public static void CallActivityOnStop(Activity activity)
        {
            AndroidEnvironment.Dispatch(() => activity.Perform(4, null, null));
        }

        public static void CallActivityOnDestroy(Activity activity)
        {
            AndroidEnvironment.Dispatch(() => activity.Perform(5, null, null));
        }

        public static void CallActivityOnNewIntent(Activity activity, Intent intent)
        {
            AndroidEnvironment.Dispatch(() => activity.Perform(6, null, intent));
        }

        public static void WaitForIdleSync()
        {
            MainThread.WaitForIdle();
        }
    }

    public class Notification : Java.Lang.Object
    {
        internal Notification(string channelId, string title, string text, bool ongoing, int smallIcon)
        {
            SmallIcon = smallIcon;
            ChannelId = channelId;
            Title = title;
            Text = text;
            Ongoing = ongoing;
        }

        public string ChannelId { get; }
        public string Title { get; }
        public string Text { get; }
        public bool Ongoing { get; }
        public int SmallIcon { get; }
    }

    public enum NotificationImportance
    {
        High = 4
    }

    public class NotificationChannel : Java.Lang.Object
    {
        /// <summary>
        /// The arguments are dropped here, while Android keeps the id, name and importance on the
        /// channel.
        /// </summary>
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();

        /// <summary>
        /// Does nothing here, where Android registers the channel so that notifications can be
        /// posted to it.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
    }
}
