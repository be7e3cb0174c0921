/*
 * Boots the Android app inside the test process and tears it down again, handing tests the
 * server's Store, the signed-up User and polling helpers. The constructor starts StubServer, adds
 * the user, picks a fresh temp data folder and publishes the server address and broker host as
 * environment variables; all of this has to happen before Start runs the application's and
 * activity's create, start and resume callbacks. Stop runs pause, stop and destroy on the activity
 * Start made, so Start must have run first. Find, WaitForPage and WaitUntil are all built on
 * WaitFor's polling loop.
 */
using System;
using System.IO;
using System.Threading;
using Android.App;
using Android.Runtime;
using Stubs.Server;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OBRETOR.Tests
{
    // Starts the app as host/ does (MainApplication, MainActivity, App) against the server stand-in on a free loopback
    // port, with its own app data folder; a person then works the screens through Xamarin.Forms.Stubs.
    public sealed class AppHarness : IDisposable
    {
        public const string UserName = "dealer@example.com";
        public const string Password = "Secret123";

        public StubServer Server { get; }
        public Store Store => Server.Store;
        public User User { get; }
        public string DataFolder { get; }
        private OBRETOR.Droid.MainActivity _activity;

        public AppHarness(bool start = true)
        {
            Server = StubServer.Start(0);
            User = Store.AddUser(UserName, Password);
            // A new Guid per harness keeps each test's app data apart; the folder is only named
            // here, and Picture in FormBuilderTests creates it when it first writes a file.
            DataFolder = Path.Combine(Path.GetTempPath(), "obretor-test-" + Guid.NewGuid());
            // Set before Start so the app can read them when it launches; they are process-wide,
            // and the assembly attribute above runs the tests one at a time.
            Environment.SetEnvironmentVariable("OBRETOR_SERVER", Server.BaseAddress);
            Environment.SetEnvironmentVariable("OBRETOR_BROKER_HOST", "127.0.0.1");
            if (start)
                Start();
        }

        public Page Page => Screen.CurrentPage;

        public void Start()
        {
            // Phone is reset and the data folder reassigned on every Start, so a Restart comes
            // back with the same data folder and whatever the app stored there.
            Phone.Reset();
            FileSystem.AppDataDirectory = DataFolder;
            var app = new OBRETOR.Droid.MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            Instrumentation.CallApplicationOnCreate(app);
            _activity = new OBRETOR.Droid.MainActivity();
            Instrumentation.CallActivityOnCreate(_activity, null);
            Instrumentation.CallActivityOnStart(_activity);
            Instrumentation.CallActivityOnResume(_activity);
        }

        public void Stop()
        {
            Instrumentation.CallActivityOnPause(_activity);
            Instrumentation.CallActivityOnStop(_activity);
            Instrumentation.CallActivityOnDestroy(_activity);
        }

        public void Restart()
        {
            Stop();
            Start();
        }

        public T Find<T>(Func<T, bool> match = null, Element root = null) where T : Element
        {
            // Returns the first element FindAll yields, or null while there is none, so WaitFor
            // keeps polling until a match appears or the wait runs out.
            return WaitFor(() => Screen.FindAll(root, match).GetEnumerator() is var e && e.MoveNext() ? e.Current : null);
        }

        public TPage WaitForPage<TPage>() where TPage : Page
        {
            return WaitFor(() => Screen.CurrentPage as TPage);
        }

        // Waits for what the app does in the background (a sync, a server call) to land.
        public static T WaitFor<T>(Func<T> probe, int seconds = 20) where T : class
        {
            // Polls every 50 ms until probe returns non-null. The deadline is checked only after a
            // probe, so even with seconds set to 0 the probe runs once. An exception from probe is
            // not caught and ends the wait at once.
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (true)
            {
                var result = probe();
                if (result != null)
                    return result;
                if (DateTime.UtcNow > until)
                    throw new TimeoutException("Waited in vain for " + typeof(T).Name);
                Thread.Sleep(50);
            }
        }

        public static void WaitUntil(Func<bool> condition, int seconds = 20)
        {
            // True is mapped to the non-null empty string so the class-constrained WaitFor can
            // serve a bool condition.
            WaitFor(() => condition() ? "" : null, seconds);
        }

        public static Dialog Answer(string choice, string text = null)
        {
            return Dialogs.AnswerNext(choice, TimeSpan.FromSeconds(20), text);
        }

        public void Dispose()
        {
            // Stop uses the activity from Start, so a harness built with start false needs Start
            // called before it is disposed.
            Stop();
            Phone.Reset();
            Server.Dispose();
        }
    }
}
