// Stand-in for Xamarin.Forms.Platform.Android (and Xamarin.Forms.Material's FormsMaterial): the activity that hosts the Forms Application and tells it start, sleep and resume; no rendering.
using System;
using Android.Content;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application application;
        bool started;

        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Application.Current = application;
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (started)
                application?.SendResume();
            else
                application?.SendStart();
            started = true;
        }

        protected override void OnStop()
        {
            base.OnStop();
            application?.SendSleep();
        }
    }
}

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>
        /// Empty here, while the real Forms.Init sets up the Android platform before any Forms page
        /// can be shown.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
        }

        public static void SetFlags(params string[] flags)
        {
        }
    }

    public static class FormsMaterial
    {
        public static void Init(Context context, Bundle bundle)
        {
        }
    }
}
