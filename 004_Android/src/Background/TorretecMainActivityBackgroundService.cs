/*
 * Drives SyncDataService from an activity's lifecycle. OnCreate makes a connection with no binder
 * and subscribes to two MessagingCenter messages: a background-sync request that reruns
 * ExecuteService, and Complete, which tears the service down. ExecuteService either reuses an
 * already bound service or starts and binds a new one, and the connection callback for that new
 * binding triggers the sync. Both paths share the connection field, so OnCreate must run before
 * OnStart or ExecuteService, since both dereference it.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Torretec.Common.MessagingCenterMessages;
using System;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Application = Android.App.Application;

namespace Torretec.Common.Sync.BackgroundService.Android
{
    public class TorretecMainActivityBackgroundService
    {
        SyncDataServiceConnection ServiceConnection;
        Activity App;

        public TorretecMainActivityBackgroundService(Activity app)
        {
            App = app;
        }

        public void OnCreate()
        {

            ServiceConnection = new SyncDataServiceConnection(null);

            RegisterServices();
           
        }

        public void OnStart()
        {
            ExecuteService();
        }

        public void OnStop()
        {

        }

        public void RegisterServices()
        {
            // Unsubscribing first keeps repeated calls from stacking duplicate handlers for the
            // same subscriber and message.
            MessagingCenter.Unsubscribe<string>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessageBackGroundSync);
            // this is to implement background sync
            MessagingCenter.Subscribe<string>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessageBackGroundSync,
                  (message) =>
                  {
                      ExecuteService();
                  });

            MessagingCenter.Unsubscribe<string>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "Complete");
            MessagingCenter.Subscribe<string>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "Complete",
                (message) =>
                {
                    try
                    {
                        // MessagingCenter runs this handler on the sender's thread, here the task
                        // thread from DoDataSync, so unbinding and stopping are moved to the main
                        // thread.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            try
                            {


                                // A service that is both started and bound is destroyed only after
                                // it is stopped and has no bound clients, so both steps are
                                // needed.
                                Application.Context.UnbindService(ServiceConnection);
                                ServiceConnection.Binder.Service.StopSelf();

                                if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                                {
                                    ServiceConnection.Binder.Service.StopForeground(true);
                                }

                                // A connection with no binder sends the next ExecuteService call
                                // down the start-and-bind path.
                                ServiceConnection = new SyncDataServiceConnection(null);
                                ServiceConnection.Binder.Service.StopService(new Intent(Application.Context, typeof(SyncDataService)));

                            }
                            catch (Exception) { }
                        });
                    }
                    catch (Exception) { }
                });
        }

        public void ExecuteService()
        {
            // When already bound, another sync runs on the live service without starting or
            // binding again.
            if (ServiceConnection.Binder != null && ServiceConnection.Binder.IsBound)
            {
                ServiceConnection.Binder.Service?.DoDataSync();
                return;
            }

            System.Console.WriteLine("App", "Calling Sync StartService");
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                Application.Context.StartForegroundService(new Intent(Application.Context, typeof(SyncDataService)));
            }
            else
            {
                Application.Context.StartService(new Intent(Application.Context, typeof(SyncDataService)));
            }

            Intent bindingIntent = new Intent(Application.Context, typeof(SyncDataService));
            System.Console.WriteLine("App", "Calling sync service binding");
            Application.Context.BindService(bindingIntent, ServiceConnection, Bind.AutoCreate);

            // BindService returns before OnServiceConnected is delivered, so on a fresh connection
            // Binder is still null here and the offline message is sent. The sync then starts from
            // OnServiceConnected.
            if (ServiceConnection.Binder != null && ServiceConnection.Binder.IsBound)
            {
                ServiceConnection.Binder.Service?.DoDataSync();
            }
            else
            {
                MessagingCenter.Send<string>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessageBackGroundSyncOffline);
            }
        }
    }
}
