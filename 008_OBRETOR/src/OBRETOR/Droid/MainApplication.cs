/*
 * Application subclass that sets up process-wide push-notification services and tracks the current
 * activity. OnCreate builds the push helper, passing this object for both of its first two
 * arguments. It then attaches empty handlers to the Firebase plugin's error, token-refresh and
 * received events. The created, started and resumed callbacks forward to the helper and store the
 * activity in CrossCurrentActivity, so plugins needing an activity see the latest one; the other
 * callbacks do nothing.
 */
using System;
using Android.App;
using Android.Runtime;
using Plugin.FirebasePushNotification.Abstractions;

namespace OBRETOR.Droid
{
	//You can specify additional application information in this attribute
	[Application]
	
	public class MainApplication : Application, Application.IActivityLifecycleCallbacks
	{
		private Torretec.Common.PushNotifications.Android.TorretecPushMainApplicationServices mainApplicationServices;

		/// <summary>
		/// Xamarin.Android needs this JNI constructor for Application subclasses. The vector flag
		/// is set here so it applies before any activity inflates resources.
		/// </summary>
		public MainApplication(IntPtr handle, JniHandleOwnership transer) : base(handle, transer)
		{
			Android.Support.V7.App.AppCompatDelegate.CompatVectorFromResourcesEnabled = true;
		}

		public override void OnCreate()
		{
			base.OnCreate();

			mainApplicationServices = new Torretec.Common.PushNotifications.Android.TorretecPushMainApplicationServices(
				this, this, false);

			// No notification categories are supplied; the helper receives null.
			NotificationUserCategory[] notificationUserCategory = null;

			mainApplicationServices.OnCreate(notificationUserCategory);

			Plugin.FirebasePushNotification.CrossFirebasePushNotification.Current.OnNotificationError += (s, p) =>
			{
				
			};

			Plugin.FirebasePushNotification.CrossFirebasePushNotification.Current.OnTokenRefresh += (s, p) =>
			{
			};


			Plugin.FirebasePushNotification.CrossFirebasePushNotification.Current.OnNotificationReceived += (s, p) =>
			{
				
			};
		}

		public override void OnTerminate()
		{
			base.OnTerminate();

			mainApplicationServices.OnTerminate();
		}

		public void OnActivityCreated(Activity activity, Android.OS.Bundle savedInstanceState)
		{
			mainApplicationServices.OnActivityCreated(activity, savedInstanceState);

			Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
		}

		public void OnActivityDestroyed(Activity activity)
		{
		}

		public void OnActivityPaused(Activity activity)
		{
		}

		public void OnActivityResumed(Activity activity)
		{
			mainApplicationServices.OnActivityResumed(activity);

			Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
		}

		public void OnActivitySaveInstanceState(Activity activity, Android.OS.Bundle outState)
		{
		}

		public void OnActivityStarted(Activity activity)
		{
			mainApplicationServices.OnActivityStarted(activity);

			Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity = activity;
		}

		public void OnActivityStopped(Activity activity)
		{
		}
	}
}
