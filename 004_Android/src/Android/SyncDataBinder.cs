/*
 * Binder returned from SyncDataService's OnBind, giving the connected client direct access to the
 * service instance plus a flag for whether it is bound.
 */
using Android.OS;
using System;

namespace Torretec.Common.Sync.BackgroundService.Android
{
    public class SyncDataBinder : Binder
    {
        protected SyncDataService service;

        public SyncDataBinder(SyncDataService service)
        {
            this.service = service;
        }

        public SyncDataService Service
        {
            get { return service; }
        }
        public Boolean IsBound { get; set; }
    }
}
