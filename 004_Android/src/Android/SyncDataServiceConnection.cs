/*
 * Receives the system's bind callbacks for SyncDataService, keeps the returned binder and its
 * bound flag, and starts a sync as soon as the connection is made.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Torretec.Common.Sync.BackgroundService.Android
{
    public class SyncDataServiceConnection : Java.Lang.Object, IServiceConnection
    {
        protected SyncDataBinder binder;

        public SyncDataServiceConnection(SyncDataBinder binder)
        {

            if (binder != null)
            {
                this.binder = binder;
            }
        }

        public SyncDataBinder Binder
        {
            get { return binder; }
            set { binder = value; }
        }

        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // The as-cast yields null for any binder that is not a SyncDataBinder, and in that
            // case nothing is recorded and no sync starts.
            var serviceBinder = service as SyncDataBinder;
            if (serviceBinder != null)
            {
                binder = serviceBinder;
                binder.IsBound = true;
                Log.Debug("ServiceConnection", "OnServiceConnected Called");
                serviceBinder.Service.DoDataSync();
            }
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            binder.IsBound = false;
            Log.Debug("ServiceConnection", "Service unbound");
        }
    }
}
