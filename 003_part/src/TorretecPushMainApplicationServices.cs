/*
 * Sets up the Firebase push-notification plugin from an Android Application and keeps the plugin's
 * current-activity tracker up to date. OnCreate registers the supplied lifecycle callbacks, sets a
 * default notification channel on Android 8.0 and later, initializes the plugin with or without
 * user categories, and attaches handlers that only log to the console. OnTerminate unregisters the
 * same callbacks object. The OnActivity methods are meant to be driven by the host's lifecycle
 * events, and each one stores the activity it receives.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Plugin.CurrentActivity;
using Plugin.FirebasePushNotification;
using Plugin.FirebasePushNotification.Abstractions;

namespace Torretec.Common.PushNotifications.Android
{
    public class TorretecPushMainApplicationServices
    {
        private global::Android.App.Application _app;
        /// <summary>
        /// The same instance is passed to both register and unregister, so OnTerminate removes
        /// exactly what OnCreate added.
        /// </summary>
        private Application.IActivityLifecycleCallbacks _appLife;
        private bool _isDebug;

        public TorretecPushMainApplicationServices(Application application, global::Android.App.Application.IActivityLifecycleCallbacks applicationActivityLifecycleCallbacks, bool isDebug = false)
        {
            _app = application;
            _appLife = applicationActivityLifecycleCallbacks;
            _isDebug = isDebug;
        }

        public void OnCreate(NotificationUserCategory[] notificationUserCategories = null)
        {
            _app.RegisterActivityLifecycleCallbacks(_appLife);

            // SDK 26 is Android 8.0, which introduced notification channels; the channel id and
            // name are assigned ahead of Initialize below.
            if ((int)Build.VERSION.SdkInt >= 26)
            {
                FirebasePushNotificationManager.DefaultNotificationChannelId = "DefaultChannel";
                FirebasePushNotificationManager.DefaultNotificationChannelName = "General";
            }

            //If we do not have any categories the initialize firebase with the default parameters
            if (notificationUserCategories == null)
                FirebasePushNotificationManager.Initialize(_app, _isDebug);
            else
                FirebasePushNotificationManager.Initialize(_app, notificationUserCategories, _isDebug);

            // All three handlers only write to the console, joining sender and arguments with no
            // separator between them.
            CrossFirebasePushNotification.Current.OnNotificationReceived += (s, p) =>
            {
                System.Console.WriteLine($"========================================Torretec.Common.PushNotifications.Android -> Notification received: {s}{p}");
            };
            CrossFirebasePushNotification.Current.OnTokenRefresh += (s, p) =>
            {
                System.Console.WriteLine($"========================================Torretec.Common.PushNotifications.Android -> Token Refresh: {s}{p}");
            };
            CrossFirebasePushNotification.Current.OnNotificationError += (s, p) =>
            {
                System.Console.WriteLine($"========================================Torretec.Common.PushNotifications.Android -> Notification Error: {s}{p}");
            };
        }
        public void OnTerminate()
        {
            _app.UnregisterActivityLifecycleCallbacks(_appLife);
        }
        /// <summary>
        /// After any of these three hooks runs, CrossCurrentActivity holds the activity that most
        /// recently triggered one of them.
        /// </summary>
        public void OnActivityCreated(global::Android.App.Activity activity, Bundle savedInstanceState)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }
        public void OnActivityResumed(global::Android.App.Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }
        public void OnActivityStarted(global::Android.App.Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }
    }
}
