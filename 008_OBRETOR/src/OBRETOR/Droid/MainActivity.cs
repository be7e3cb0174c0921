/*
 * Hosts the Xamarin.Forms app as the launcher activity and wires platform plumbing around it.
 * OnCreate first installs three global exception handlers that report failures to a server and
 * AppCenter. It then creates the push-notification and background-sync helpers, initialises Forms
 * and plugins, runs BootstrapRunner and loads App. Lifecycle overrides forward to those two
 * helpers, and intents and activity results go to the payment service that BootstrapRunner
 * registered. OnResume registers the device for push, on a background task, once stored
 * credentials exist.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using Xamarin.Forms.Platform.Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using FreshTinyIoC;
using System.Threading.Tasks;
using OBRETOR.Bootstrap.Constants;
using Torretec.Common.Models;
using Torretec.Interfaces;
using Android.Content;
using Newtonsoft.Json;

namespace OBRETOR.Droid
{
    /// <summary>
    /// SingleTask means a payment redirect to the scheme below reuses the running instance and
    /// arrives in OnNewIntent. Declaring orientation and screen-size changes stops rotation from
    /// recreating the activity and rerunning OnCreate.
    /// </summary>
    [Activity(Label = "Virtual Personal Assistant (TEST)", Icon = "@drawable/ic_launcher", Theme = "@style/splashscreen", MainLauncher = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, LaunchMode = LaunchMode.SingleTask)]
    [IntentFilter(new[] { Intent.ActionView }, DataScheme = "vpatestpeachpayment", Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable })]
    public class MainActivity : FormsAppCompatActivity
    {
		// Created in OnCreate; OnResume, OnPause and OnDestroy use it without a null check.
		private Torretec.Common.PushNotifications.Android.TorretecPushNotificationMainActivityService torretecPushNotificationMainActivityService;
		private Torretec.Common.Sync.BackgroundService.Android.TorretecMainActivityBackgroundService torretecMainActivityBackgroundService;
		private Object postDataObject;

		protected override void OnCreate(Bundle bundle)
        {

            // Every branch sets Handled to true, so no managed exception reaching this handler
            // ends the process, whatever its type.
            AndroidEnvironment.UnhandledExceptionRaiser += async (s, e) =>
            {
                try
                {
                    // Set before the first await, because the async handler returns control to the
                    // raiser at that await. If resolving or sending then throws, the empty catch
                    // drops the error.
                    e.Handled = true;
                    var apiComms = FreshTinyIoCContainer.Current.Resolve<IWebApiComms>();
                    await apiComms.SendFailedAPICall($"{e?.ToString()}", "UnhandledExceptionRaiser log", "", "", Guid.Empty);
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(e.Exception, new Dictionary<string, string> { { "Exception Handled", "" }, });

                    if (e.Exception.GetType() == typeof(System.Net.Sockets.SocketException) || e.Exception.GetType() == typeof(System.ObjectDisposedException))
                    {
                        e.Handled = true;
                    }
                    else if (e.Exception.GetType() == typeof(AggregateException))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                catch
                { }
            };

            // Bypasses the container and posts a FailedAPICall directly with a new HttpClient.
            // Payload is the serialised event args, UserId is empty and ProjectId comes from
            // Config.
            AppDomain.CurrentDomain.UnhandledException += async (s, e) =>
            {
                try
                {
                    Console.WriteLine("OBRETOR Unhandled exceptopion");

                    var httpClient = new HttpClient(new HttpClientHandler());
                    httpClient.Timeout = TimeSpan.FromMinutes(5);

                    var failedApiCall = new FailedAPICall
                    {
                        Id = Guid.NewGuid(),
                        DateStamp = DateTime.Now,
                        Payload = JsonConvert.SerializeObject(e),
                        Result = "",
                        Type = "UnhandledException",
                        Url = "",
                        UserId = Guid.Empty,
                        ProjectId = Config.ProjectId
                    };

                    var content = new StringContent(JsonConvert.SerializeObject(failedApiCall), Encoding.UTF8, "application/json");
                    var response = await httpClient.PostAsync(new Uri(Torretec.Common.ServerAddress.Of("http://203.0.113.10:8097/api/FailedAPICall")), content);
                    _ = response.IsSuccessStatusCode;
                }
                catch
                { }
            };

            // Reports through IWebApiComms and AppCenter, then marks the exception observed; all
            // three branches do the same.
            TaskScheduler.UnobservedTaskException += async (s, e) =>
            {
                try
                {
                    var apiComms = FreshTinyIoCContainer.Current.Resolve<IWebApiComms>();
                    await apiComms.SendFailedAPICall($"{e?.ToString()}", "UnobservedTaskException log", "", "", Guid.Empty);
                    Microsoft.AppCenter.Crashes.Crashes.TrackError(e.Exception, new Dictionary<string, string> { { "Exception Handled", "" }, });

                    if (e.Exception.GetType() == typeof(System.Net.Sockets.SocketException) || e.Exception.GetType() == typeof(System.ObjectDisposedException))
                    {
                        e.SetObserved();
                    }
                    else if (e.Exception.GetType() == typeof(AggregateException))
                    {
                        e.SetObserved();
                    }
                    else
                    {
                        e.SetObserved();
                    }
                }
                catch
                { }
            };

            // FormsAppCompatActivity reads these layouts during base.OnCreate, so they must be
            // assigned before it.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            // Very early on, so it can handle push notifications being clicked to start the app
            torretecPushNotificationMainActivityService = new Torretec.Common.PushNotifications.Android.TorretecPushNotificationMainActivityService();
			// Created before Forms starts so a notification tap that launched the app can be
			// handled.
			torretecPushNotificationMainActivityService.OnCreate();

			torretecMainActivityBackgroundService = new Torretec.Common.Sync.BackgroundService.Android.TorretecMainActivityBackgroundService(this);
			torretecMainActivityBackgroundService.OnCreate();

            // Android only accepts window features before content is set, so this comes before
            // base.OnCreate and LoadApplication.
            this.Window.RequestFeature(WindowFeatures.ActionBar);

            // Replaces the splash theme named in the Activity attribute before base.OnCreate, so
            // the splash only shows while launching.
            SetTheme(Resource.Style.MainTheme);

            base.OnCreate(bundle);

            Xamarin.Essentials.Platform.Init(this, bundle);
           
            // shell elements 
            Xamarin.Forms.Forms.SetFlags("CollectionView_Experimental");
            // ShareFileRequest_Experimental
            Xamarin.Essentials.ExperimentalFeatures.Enable("ShareFileRequest_Experimental");

			Xamarin.Forms.Forms.Init(this, bundle);
            Xamarin.Forms.FormsMaterial.Init(this, bundle);

            // popup 
            Rg.Plugins.Popup.Popup.Init(this, bundle);

            // Runs after Forms.Init and before LoadApplication so the IPeachPayment registration
            // exists before App starts. OnNewIntent and OnActivityResult also resolve that
            // registration.
            BootstrapRunner.Run(this);


            LoadApplication(new App());

            // Hands the launch intent to the push plugin so a notification that started the app is
            // processed.
            Plugin.FirebasePushNotification.FirebasePushNotificationManager.ProcessIntent(this, Intent, true);

            var x1 = new Torretec.Xamarin.FontAwesome.Initialise();
        }

        // Forwards to both permission libraries so requests made through either one complete.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }


        // The background helper is stopped before the base call, and OnStart starts it only after
        // the base call.
        protected override void OnStop()
		{

			torretecMainActivityBackgroundService.OnStop();

			base.OnStop();
		}

		protected override void OnStart()
		{
			base.OnStart();

			torretecMainActivityBackgroundService.OnStart();

		}

		protected override void OnResume()
		{
			// The credential check runs off the UI thread and is not awaited, so base.OnResume
			// proceeds at once. A failure inside it is not caught here.
			Task.Factory.StartNew(async () =>
			{

				var _cred = FreshTinyIoCContainer.Current.Resolve<ICredentialService>();
				var credentialsExit = await _cred.DoCredentialsExist();

				if (credentialsExit)
				{
                    // needed for android and tells the server which user id device is

                    torretecPushNotificationMainActivityService.OnResume(true, _cred.UserId.ToString(), _cred.DeviceId.Replace("-", ""),
                    Config.AppName, Config.ProjectId, Config.FirebaseServerKey, true);
				}
			});

            base.OnResume();
		}

		private void CheckForUpdates()
		{
		}

		private void UnregisterManagers()
		{
		}

		protected override void OnPause()
		{
			base.OnPause();
			UnregisterManagers();

			torretecPushNotificationMainActivityService.OnPause();
		}

        protected override void OnDestroy()
		{
			base.OnDestroy();
			UnregisterManagers();

			torretecPushNotificationMainActivityService.OnDestroy();
		}

		public void PeachPaymentSetup()
		{
		}

        
        // With SingleTask, payment redirects and notification taps made while the app runs arrive
        // here. Every intent is given to both the payment service and the push manager.
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            FreshTinyIoCContainer.Current.Resolve<IPeachPayment>().OnNewIntent(intent);

            Plugin.FirebasePushNotification.FirebasePushNotificationManager.ProcessIntent(this, intent, true);

        }

        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // The Android result code is cast to int before it is passed to the payment service.
            FreshTinyIoCContainer.Current.Resolve<IPeachPayment>().OnActivityResult(requestCode, (int)resultCode, data);
        }
    }
}
