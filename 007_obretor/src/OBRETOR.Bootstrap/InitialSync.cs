/*
 * Resolves the sync provider and the credential service, so both must be registered first, and
 * hands the provider one list of four actions in a single SyncData call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FreshMvvm;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using Torretec.Interfaces.Strategy;
using ELSANIA.Mobile.Shared.Models.Mobile;

namespace OBRETOR.Bootstrap
{
    // After sign in: fetches the user's own record, the lookups, the user's vehicle filters and the traders.
    class InitialSync : IStrategy
    {
        public async Task Run()
        {
            var sync = FreshIOC.Container.Resolve<ISyncDataProvider<SyncAction>>();
            var creds = FreshIOC.Container.Resolve<ICredentialService>();
            // AffectedId limits the first action to the signed-in user's id; the other three pass
            // only a string or null as their second argument.
            await sync.SyncData(new List<SyncAction>
            {
                new SyncAction(typeof(Person), null) { AffectedId = creds.UserId },
                new SyncAction(typeof(Person), "InitialLookups"),
                new SyncAction(typeof(Person), "VehicleFilters"),
                new SyncAction(typeof(PersonLinkedContact), null)
            });
        }
    }
}
