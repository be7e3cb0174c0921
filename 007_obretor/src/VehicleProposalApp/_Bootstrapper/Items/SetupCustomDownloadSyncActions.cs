/*
 * Registers named download handlers with the sync data provider, and hooks one success event, so
 * that lookup, per-user filter, activity and contact data can be pulled from the web API into the
 * local SQLite store. Run resolves the shared services from FreshIOC once, and every handler
 * captures them. "InitialLookups" and "VehicleFilters" do no fetching of their own; they hand new
 * SyncAction lists back to the same provider. The second arguments in the "VehicleFilters" list
 * match the "…User" names registered further down. Each "…User" handler fetches the current user's
 * list, flags those rows with UserHasType, and clears the flag on local rows the server no longer
 * returns.
 */
using FreshMvvm;
using Torretec.Common;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using Torretec.Interfaces.Ioc;
using Torretec.Interfaces.Strategy;
using ELSANIA.Mobile.Shared.Models.Mobile;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OBRETOR.Common;
using OBRETOR.Navigation.Containers;

namespace OBRETOR.Bootstrap
{
    /// <summary>
    /// Strategy whose only work is wiring handlers into the sync provider; no data moves until the
    /// provider later invokes a registered handler.
    /// </summary>
    class SetupCustomDownloadSyncActions : IStrategy
    {
        public object Parameter { get; set; }

        public object Result { get; private set; }
        /// <summary>
        /// Only registers handlers and one event subscription and awaits nothing itself, so calling
        /// it has no network or database cost.
        /// </summary>
        public async Task Run()
        {
            // The shell is resolved through its interface but cast to ShellMasterDetailContainer
            // in the success handler, which needs SubscriptionStatusTypeId and RefreshPages from
            // the concrete type.
            var _shell = FreshIOC.Container.Resolve<IShellMasterDetailContainer>();
            var _sync = FreshIOC.Container.Resolve<ISyncDataProvider<SyncAction>>();
            var _comms = FreshIOC.Container.Resolve<IWebApiComms>();
            var _creds = FreshIOC.Container.Resolve<ICredentialService>();
            // The async SQLite connection inside this repo service backs every local read and
            // write below.
            var _repoProvider = FreshIOC.Container.Resolve<IRepoService<SQLite.SQLiteAsyncConnection>>();
            _sync.RegisterCustomSyncDownloadVisitor("CustomActivity", async (syncAction) =>
            {

                //get list of activities for any modifications actioned on non-local items to be processed
                var activities = await _repoProvider.Database.Table<SyncAction>().Where(z=>z.Type=="CustomActivity" && !z.Processed).ToListAsync();

                // Ids from every pending CustomActivity action go in one request, not just the id
                // of the syncAction passed in. For example, pending actions with AffectedId 5 and
                // 9 post { AffectedIds = [5, 9] }; with none pending, an empty list is posted.
                var actSync = await _comms.PostAsync<List<Activity>>("api/activity/activities", new { AffectedIds = activities.Select(z => z.AffectedId).ToList() });

                // Actions are marked processed only after the server answered successfully, so on
                // failure they stay pending and the query above picks them up again next time.
                if (actSync.Success)
                {
                    await _repoProvider.InsertOrUpdateRange(actSync.Data);
                    foreach (var act in activities)
                    {
                        // Setting Processed is what keeps these rows out of the !z.Processed query
                        // on later runs.
                        act.Processed = true;
                        await _repoProvider.InsertOrUpdate(act);
                    }

                    return new SyncActionWithData { Success = true };
                }
                else
                    return new SyncActionWithData { Success = false };

            });
            _sync.RegisterCustomSyncDownloadVisitor("InitialLookups", async (syncAction) =>
            {
                // The null second argument gives the plain lookup sync for each type, unlike the
                // named per-user variants in "VehicleFilters". SyncData's outcome is not
                // inspected, so success is reported whenever it returns without throwing.
                await _sync.SyncData(new List<SyncAction> {
                    new SyncAction(typeof(ConditionType),null),
                    new SyncAction(typeof(TransmissionType),null),
                    new SyncAction(typeof(BodyType),null),
                    new SyncAction(typeof(FuelType),null)
                });

                return new SyncActionWithData { Success = true };


            });

            _sync.RegisterCustomSyncDownloadVisitor("VehicleFilters", async (syncAction) =>
            {
                // Each second argument names a handler registered below, so one "VehicleFilters"
                // action fans out into seven per-user refreshes.
                await _sync.SyncData(new List<SyncAction> {
                    new SyncAction(typeof(ConditionType),"ConditionTypeUser"),
                    new SyncAction(typeof(TransmissionType),"TransmissionTypeUser"),
                    new SyncAction(typeof(VehicleMake),"VehicleMakeUser"),
                    new SyncAction(typeof(VehicleModel),"VehicleModelUser"),
                    new SyncAction(typeof(VehicleVariant),"VehicleVariantUser"),
                    new SyncAction(typeof(BodyType),"BodyTypeUser"),
                    new SyncAction(typeof(FuelType),"FuelTypeUser")
                });
                return new SyncActionWithData { Success = true };
            });


            _sync.RegisterCustomSyncDownloadVisitor("BodyTypeUser", async (syncAction) =>
            {

                // The list is fetched for the id held by the credential service, so its result
                // depends on who is signed in when the handler runs.
                var res = await _comms.GetAsync<List<BodyType>>($"api/BodyType/perUser/{_creds.UserId}");
                if (res.Success)
                {
                    // Read before the upserts, so this holds the flagged set as it was before this
                    // sync.
                    var existingItems = await _repoProvider.Database.Table<BodyType>().Where(o => o.UserHasType).ToListAsync();
                    // Deferred LINQ query; each Contains call below re-enumerates res.Data.
                    var serverIds = res.Data.Select(o => o.Id);
                    foreach (var userItem in res.Data)
                    {
                        // The flag is set locally instead of being taken from the server data, so
                        // every returned row counts as belonging to the user.
                        userItem.UserHasType = true;
                        await _repoProvider.InsertOrUpdate(userItem);
                    }
                    // Example: rows 1, 2 and 3 flagged locally and the server returns 2 and 4;
                    // rows 2 and 4 are saved flagged, then rows 1 and 3 are unflagged.
                    var toDeleteItems = existingItems.Where(o => !serverIds.Contains(o.Id));
                    foreach (var toDelete in toDeleteItems)
                    {
                        // Rows are kept and only the flag is cleared, so the item stays available
                        // as general lookup data.
                        toDelete.UserHasType = false;
                        await _repoProvider.InsertOrUpdate(toDelete);
                    }
                    return new SyncActionWithData { Success = true };

                }
                return new SyncActionWithData { Success = false };
            });

            _sync.RegisterCustomSyncDownloadVisitor("VehicleMakeUser", async (syncAction) =>
            {

                // Same fetch, flag and unflag sequence as "BodyTypeUser", applied to VehicleMake
                // rows.
                var res = await _comms.GetAsync<List<VehicleMake>>($"api/VehicleMake/perUser/{_creds.UserId}");
                if (res.Success)
                {
                    var existingItems = await _repoProvider.Database.Table<VehicleMake>().Where(o => o.UserHasType).ToListAsync();
                    var serverIds = res.Data.Select(o => o.Id);
                    foreach (var userItem in res.Data)
                    {
                        userItem.UserHasType = true;
                        await _repoProvider.InsertOrUpdate(userItem);
                    }
                    var toDeleteItems = existingItems.Where(o => !serverIds.Contains(o.Id));
                    foreach (var toDelete in toDeleteItems)
                    {
                        toDelete.UserHasType = false;
                        await _repoProvider.InsertOrUpdate(toDelete);
                    }
                    return new SyncActionWithData { Success = true };

                }
                return new SyncActionWithData { Success = false };
            });

            _sync.RegisterCustomSyncDownloadVisitor("VehicleModelUser", async (syncAction) =>
            {

                // Same sequence as "BodyTypeUser", applied to VehicleModel rows.
                var res = await _comms.GetAsync<List<VehicleModel>>($"api/VehicleModel/perUser/{_creds.UserId}");
                if (res.Success)
                {

                    var existingItems = await _repoProvider.Database.Table<VehicleModel>().Where(o => o.UserHasType).ToListAsync();
                    var serverIds = res.Data.Select(o => o.Id);
                    foreach (var userItem in res.Data)
                    {
                        userItem.UserHasType = true;
                        await _repoProvider.InsertOrUpdate(userItem);
                    }
                    var toDeleteItems = existingItems.Where(o => !serverIds.Contains(o.Id));
                    foreach (var toDelete in toDeleteItems)
                    {
                        toDelete.UserHasType = false;
                        await _repoProvider.InsertOrUpdate(toDelete);
                    }
                    return new SyncActionWithData { Success = true };

                }
                return new SyncActionWithData { Success = false };
            });

            _sync.RegisterCustomSyncDownloadVisitor("VehicleVariantUser", async (syncAction) =>
            {

                // Same sequence as "BodyTypeUser", applied to VehicleVariant rows.
                var res = await _comms.GetAsync<List<VehicleVariant>>($"api/VehicleVariant/perUser/{_creds.UserId}");
                if (res.Success)
                {

                    var existingItems = await _repoProvider.Database.Table<VehicleVariant>().Where(o => o.UserHasType).ToListAsync();
                    var serverIds = res.Data.Select(o => o.Id);
                    foreach (var userItem in res.Data)
                    {
                        userItem.UserHasType = true;
                        await _repoProvider.InsertOrUpdate(userItem);
                    }
                    var toDeleteItems = existingItems.Where(o => !serverIds.Contains(o.Id));
                    foreach (var toDelete in toDeleteItems)
                    {
                        toDelete.UserHasType = false;
                        await _repoProvider.InsertOrUpdate(toDelete);
                    }
                    return new SyncActionWithData { Success = true };

                }
                return new SyncActionWithData { Success = false };
            });

            _sync.RegisterCustomSyncDownloadVisitor("FuelTypeUser", async (syncAction) =>
            {

                // Same sequence as "BodyTypeUser", applied to FuelType rows.
                var res = await _comms.GetAsync<List<FuelType>>($"api/FuelType/perUser/{_creds.UserId}");
                if (res.Success)
                {

                    var existingItems = await _repoProvider.Database.Table<FuelType>().Where(o => o.UserHasType).ToListAsync();
                    var serverIds = res.Data.Select(o => o.Id);
                    foreach (var userItem in res.Data)
                    {
                        userItem.UserHasType = true;
                        await _repoProvider.InsertOrUpdate(userItem);
                    }
                    var toDeleteItems = existingItems.Where(o => !serverIds.Contains(o.Id));
                    foreach (var toDelete in toDeleteItems)
                    {
                        toDelete.UserHasType = false;
                        await _repoProvider.InsertOrUpdate(toDelete);
                    }
                    return new SyncActionWithData { Success = true };

                }
                return new SyncActionWithData { Success = false };
            });

            _sync.RegisterCustomSyncDownloadVisitor("TransmissionTypeUser", async (syncAction) =>
            {

                var res = await _comms.GetAsync<List<TransmissionType>>($"api/TransmissionType/perUser/{_creds.UserId}");
                if (res.Success)
                {
                    // The == true comparison selects the same rows as the plain UserHasType filter
                    // in the other handlers.
                    var existingItems = await _repoProvider.Database.Table<TransmissionType>().Where(o => o.UserHasType ==true).ToListAsync();
                    var serverIds = res.Data.Select(o => o.Id);
                    foreach (var userItem in res.Data)
                    {
                        userItem.UserHasType = true;
                        await _repoProvider.InsertOrUpdate(userItem);
                    }
                    var toDeleteItems = existingItems.Where(o => !serverIds.Contains(o.Id));
                    foreach (var toDelete in toDeleteItems)
                    {
                        toDelete.UserHasType = false;
                        await _repoProvider.InsertOrUpdate(toDelete);
                    }
                    return new SyncActionWithData { Success = true };

                }
                return new SyncActionWithData { Success = false };
            });

            _sync.RegisterCustomSyncDownloadVisitor("ConditionTypeUser", async (syncAction) =>
            {

                // Same sequence as "BodyTypeUser", applied to ConditionType rows.
                var res = await _comms.GetAsync<List<ConditionType>>($"api/ConditionType/perUser/{_creds.UserId}");
                if (res.Success)
                {
                    var existingItems = await _repoProvider.Database.Table<ConditionType>().Where(o=>o.UserHasType).ToListAsync();
                    var serverIds = res.Data.Select(o => o.Id);
                    foreach (var userItem in res.Data)
                    {
                        userItem.UserHasType = true;
                        await _repoProvider.InsertOrUpdate(userItem);
                    }
                    var toDeleteItems = existingItems.Where(o => !serverIds.Contains(o.Id));
                    foreach (var toDelete in toDeleteItems)
                    {
                        toDelete.UserHasType = false;
                        await _repoProvider.InsertOrUpdate(toDelete);
                    }
                    return new SyncActionWithData { Success = true };

                }
                return new SyncActionWithData { Success = false };
            });


            _sync.RegisterCustomSyncDownloadVisitor("PersonLinkedContact", async (syncAction) =>
            {

                // The user's own id is used as the person id, so this returns the signed-in user's
                // linked contacts.
                var res = await _comms.GetAsync<List<PersonLinkedContact>>($"api/PersonLinkedContact/perPerson/{_creds.UserId}");
                if (res.Success)
                {


                    // Contacts are saved before their people are requested, so the links are
                    // stored even if a later person sync fails.
                    await _repoProvider.InsertOrUpdateRange(res.Data);

                    // One SyncData call per contact, each awaited in turn and carrying a single
                    // Person action targeted by LinkedPersonId. An empty contact list makes no
                    // calls, and the results are not checked.
                    foreach (var person in res.Data)
                        await _sync.SyncData(new List<SyncAction> { new SyncAction(typeof(Person), null) { AffectedId = person.LinkedPersonId } });
                    return new SyncActionWithData { Success = true };
                }
                return new SyncActionWithData { Success = false };
            });

            // Raised by the provider after an action is processed. As an async lambda on an event,
            // the code raising it does not wait for the database read below.
            _sync.OnSuccessProcess += async (sender, e) =>
            {

                if (e.Type == nameof(Person))
                {
                    // Only a sync of the signed-in user's own Person row can change what the shell
                    // shows.
                    if (e.SyncAction.AffectedId == _creds.UserId)
                    {
                        // Reads the row just stored by the sync to get the fresh subscription
                        // status.
                        var person = await _repoProvider.Database.Table<Person>().Where(o => o.Id == _creds.UserId).FirstOrDefaultAsync();
                        // Pages are rebuilt only when the status differs from the one the shell
                        // holds, so repeated syncs with an unchanged status cost nothing.
                        if (((ShellMasterDetailContainer)_shell).SubscriptionStatusTypeId != person.SubscriptionStatusTypeId)
                            ((ShellMasterDetailContainer)_shell).RefreshPages();
                    }
                }

            };

            // Does no work and reports success, so "VehicleId" actions finish immediately without
            // touching the server or the database.
            _sync.RegisterCustomSyncDownloadVisitor("VehicleId", async (syncAction) =>
            {
             
                return new SyncActionWithData { Success = true };
            });
        }


    }
}
