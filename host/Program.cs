// Does what Android does to start OBRETOR and no more: creates the application and the main activity and runs
// their lifecycle; prints the page on screen; on Enter (or the end of input) closes the activity.
using System;
using Android.App;
using Android.Runtime;
using Xamarin.Forms.Stubs;

namespace OBRETOR.Host
{
    public static class Program
    {
        public static void Main()
        {
            var app = new OBRETOR.Droid.MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            Instrumentation.CallApplicationOnCreate(app);

            var activity = new OBRETOR.Droid.MainActivity();
            Instrumentation.CallActivityOnCreate(activity, null);
            Instrumentation.CallActivityOnStart(activity);
            Instrumentation.CallActivityOnResume(activity);

            Console.WriteLine($"On screen: {Screen.CurrentPage?.GetType().FullName}");
            Console.ReadLine();

            Instrumentation.CallActivityOnPause(activity);
            Instrumentation.CallActivityOnStop(activity);
            Instrumentation.CallActivityOnDestroy(activity);
        }
    }
}
