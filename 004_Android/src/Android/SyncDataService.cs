/*
 * Android service that runs a data sync on a background task and announces completion over
 * MessagingCenter. A client binds to it, gets a SyncDataBinder wrapping this instance, and calls
 * DoDataSync through it. The sync itself is delegated to the ISyncDataProvider resolved from the
 * IoC container. OnStartCommand promotes the service to the foreground on Android 8.0 and later,
 * and the _started flag it sets decides how soon DoDataSync reports Complete.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Support.V4.App;
using FreshTinyIoC;
using Torretec.Common.MessagingCenterMessages;
using Torretec.Interfaces;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Torretec.Common.Sync.BackgroundService.Android
{
    [IntentFilter(new string[] { NOTIFICATION_CHANNEL_ID })]
    [Service]
    public class SyncDataService : global::Android.App.Service, INativeSync
    {
        // Used both as the intent-filter action and as the notification channel id.
        const string NOTIFICATION_CHANNEL_ID = "net.torretec.SyncService";

        IBinder binder;
        CancellationTokenSource _cts;

        const int SERVICE_RUNNING_NOTIFICATION_ID = 124;

        static readonly string TAG = typeof(SyncDataService).FullName;

        // Reset in OnCreate and set to true only at the end of OnStartCommand; DoDataSync reads it
        // after the sync finishes.
        bool _started;

        // Returns at once, because the sync runs on a thread-pool task, and every call replaces
        // the previous token source with a new one. The provider is passed null and any exception
        // it throws is discarded, so Complete is sent whether the sync succeeded or failed.
        public void DoDataSync()
        {

            _cts = new CancellationTokenSource();

            Task.Run(async () =>
            {
                try
                {
                    await  FreshTinyIoCContainer.Current.Resolve<ISyncDataProvider<SyncAction>>().SyncData(null);
                    
                }
                catch (Exception)
                {
                    
                }
                finally
                {
                    if (_cts.IsCancellationRequested)
                    {
                        MessagingCenter.Send<string>("SyncMessages", "Cancel");
                    }
                }

                // When OnStartCommand has not yet finished, Complete is held back five seconds,
                // which delays the handler that unbinds and stops the service.
                if (_started)
                {
                    MessagingCenter.Send<string>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "Complete");
                }
                else
                {
                    await Task.Delay(TimeSpan.FromSeconds(5));
                    MessagingCenter.Send<string>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "Complete");
                }

                    
            }, _cts.Token);
        }
        [Obsolete("deprecated in base class")]
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            _started = false;
            System.Console.WriteLine("SyncService started");
            // from Android 8.0 +
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                // On Android 8.0 and later, a service launched with StartForegroundService must
                // call StartForeground promptly, so the notification is built and posted here.
                var notification = new NotificationCompat.Builder(this, NOTIFICATION_CHANNEL_ID)
              .SetSmallIcon(global::Android.Resource.Drawable.IcPopupSync)
              .SetContentTitle("Data syncing")
              .SetContentText("Syncing data")
              .SetOngoing(true)
              .Build();

                var notificationManager = GetSystemService(NotificationService) as NotificationManager;
                var notificationChannel = new NotificationChannel(NOTIFICATION_CHANNEL_ID, "On-going Notification", NotificationImportance.High);
                notificationManager.CreateNotificationChannel(notificationChannel);

                StartForeground(SERVICE_RUNNING_NOTIFICATION_ID, notification);
            }

            _started = true;
            // NotSticky means that if the system kills the service, it is not recreated until
            // something starts it again.
            return StartCommandResult.NotSticky;
        }

        public override void OnCreate()
        {
            _started = false;
            base.OnCreate();
            global::Android.Util.Log.Debug(TAG, "OnCreate");
        }

        public override IBinder OnBind(Intent intent)
        {
            global::Android.Util.Log.Debug(TAG, "OnBind");
            binder = new SyncDataBinder(this);
            return binder;
        }

        public override bool OnUnbind(Intent intent)
        {
            global::Android.Util.Log.Debug(TAG, "OnUnbind");
            // Runs when the last client unbinds, which TorretecMainActivityBackgroundService does
            // after Complete.
            FreshTinyIoCContainer.Current.Resolve<ISyncDataProvider<SyncAction>>().OnDestroy();
            return base.OnUnbind(intent);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            global::Android.Util.Log.Debug(TAG, "OnDestroy");
        }
    }
}
