/*
 * Wraps a SQLiteAsyncConnection to write entities and to queue SyncAction rows that describe
 * pending server calls. The save paths give an empty Id a new Guid and carry ServerCreated forward
 * from any stored copy. They skip queuing when an update changes nothing, then call AddSyncOption
 * to record a Create or Update with its URL; the Get and Delete variants record broker imports and
 * deletions. A new action is dropped when an unprocessed match was queued in the last five
 * minutes. Records are looked up by assembly-qualified type name through reflection, and
 * background sync is requested with a MessagingCenter message.
 */
using Xamarin.Forms;
using Torretec.Common.MessagingCenterMessages;
using Torretec.Common.Models;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using SQLite;
using SQLiteNetExtensionsAsync.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

namespace Torretec.Common.Repo
{

    public class RepoService : IRepoService<SQLiteAsyncConnection>
    {
        /// <summary>
        /// Every operation in this class runs on the connection supplied here.
        /// </summary>
        public RepoService(SQLiteAsyncConnection db)
        {
            this.Database = db;
        }

        public SQLiteAsyncConnection Database { get; set; }

        /// <summary>
        /// The flag is inverted, so the default skipSync = true saves without queuing a sync
        /// action, while passing false queues one.
        /// </summary>
        public async Task<bool> InsertOrUpdateSkipSync(object obj, bool skipSync = true)
        {
            return await this.InsertOrUpdate(obj, !skipSync);
        }

        /// <summary>
        /// The order is: carry ServerCreated forward, assign or check the Id, write the row, then
        /// queue. It returns true on every path that completes, and database exceptions propagate
        /// to the caller.
        /// </summary>
        public async Task<bool> InsertOrUpdate(object obj, bool addSync = false, bool autoBackgroundSync = false, string customSyncType = null, Guid? concurrentGroupingId = null)
        {
            // ISyncTable objects are also cast to IGuidPrimaryKey here, so they must implement
            // both.
            if (typeof(ISyncTable).IsAssignableFrom(obj.GetType()))
            {
                if (!((ISyncTable)obj).ServerCreated)
                {
                    // GetRecord returns null when the row is missing or the lookup fails, and in
                    // either case ServerCreated is left as the caller set it.
                    var existingObj = await this.GetRecord(obj.GetType().AssemblyQualifiedName, ((IGuidPrimaryKey)obj).Id);
                    if (existingObj != null && existingObj.ServerCreated) //if an object with the same Guid already exists and is true on server, step in
                        ((ISyncTable)obj).ServerCreated = true;
                }
            }

            //for the InsertOrUpdate PK issue being corrected
            if (typeof(IGuidPrimaryKey).IsAssignableFrom(obj.GetType()))
            {
                // A fresh Guid means the object is new, so no change check runs and a requested
                // sync is always queued. With an existing Id, a stored copy whose properties are
                // all equal turns addSync off.
                if (((IGuidPrimaryKey)obj).Id == Guid.Empty)
                    ((IGuidPrimaryKey)obj).Id = Guid.NewGuid();
                else //that has been set
                {
                    if (typeof(ISyncTable).IsAssignableFrom(obj.GetType()) && addSync)
                        addSync = await this.AnyNewChanges((IGuidPrimaryKey)obj);
                }
            }

            // InsertOrReplace writes the whole row keyed on the primary key, whether or not it
            // already exists.
            await this.Database.InsertOrReplaceAsync(obj);


            // When AddSyncOption runs it triggers the background sync itself. The else branch
            // still triggers one when nothing was queued, for example after an unchanged update.
            if (addSync && typeof(ISyncTable).IsAssignableFrom(obj.GetType()))
                await this.AddSyncOption(obj, autoBackgroundSync, customSyncType, concurrentGroupingId);
            else if (autoBackgroundSync)
                this.TriggerBackgroundSync();


            return true;
        }

        /// <summary>
        /// Returns true for an empty Id, a missing stored row or any exception, so any doubt
        /// results in a sync. Otherwise the result is the property comparison in AnyChanges.
        /// </summary>
        public async Task<bool> AnyNewChanges(IGuidPrimaryKey updated, bool primitivesOnly = false)
        {
            try
            {
                if (updated.Id == Guid.Empty)
                    return true;//obviously has changed - new

                var original = await GetRecord(((object)updated).GetType().AssemblyQualifiedName, updated.Id);
                if (original == null)
                    return true;//not existing yet - new
                return this.AnyChanges(original, updated, primitivesOnly);
            }
            catch (Exception)
            {
                return true;// default if something goes wrong
            }

        }

        /// <summary>
        /// Same flow as InsertOrUpdate, but the write also stores related child objects through
        /// SQLite-Net Extensions. An exception from the change check is swallowed, which leaves
        /// addSync as the caller passed it.
        /// </summary>
        public async Task<bool> InsertOrUpdateWithChildrenAsync(object obj, bool addSync = false, bool autoBackgroundSync = false, string customSyncType = null, Guid? concurrentGroupingId = null)
        {
            try
            {
                if (typeof(ISyncTable).IsAssignableFrom(obj.GetType()))
                {
                    if (!((ISyncTable)obj).ServerCreated)
                    {
                        var existingObj = await this.GetRecord(obj.GetType().AssemblyQualifiedName, ((IGuidPrimaryKey)obj).Id);
                        if (existingObj != null && existingObj.ServerCreated) //if an object with the same Guid already exists and is true on server, step in
                            ((ISyncTable)obj).ServerCreated = true;
                    }
                }

                //for the InsertOrUpdate PK issue being corrected
                if (typeof(IGuidPrimaryKey).IsAssignableFrom(obj.GetType()))
                {
                    if (((IGuidPrimaryKey)obj).Id == Guid.Empty)
                        ((IGuidPrimaryKey)obj).Id = Guid.NewGuid();
                    else //that has been set
                    {
                        try
                        {
                            if (typeof(ISyncTable).IsAssignableFrom(obj.GetType()) && addSync)
                                addSync = await this.AnyNewChanges((IGuidPrimaryKey)obj); //no changes means no sync
                        }
                        catch { }
                    }
                }

                // The true argument asks SQLite-Net Extensions to write relationships recursively.
                await this.Database.InsertOrReplaceWithChildrenAsync(obj, true);

                if (addSync && typeof(ISyncTable).IsAssignableFrom(obj.GetType()))
                    await this.AddSyncOption(obj, autoBackgroundSync, customSyncType, concurrentGroupingId);
                else if (autoBackgroundSync)
                    this.TriggerBackgroundSync();


                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a SyncAction keyed by Id and assembly-qualified type name: Update when the object
        /// is ServerCreated, otherwise Create. The action is returned even when the duplicate check
        /// stops it from being stored.
        /// </summary>
        public async Task<ISyncAction> AddSyncOption(object obj, bool autoBackgroundSync = false, string customSyncType = null, Guid? concurrentGroupingId = null)
        {
            var actionType = GetSyncActionObjectType(obj);

            // If a Create was ever queued for this Id and type, processed or not, the object is
            // treated as server created so that a second Create is not sent. This flag change is
            // made in memory only and is not saved by this method.
            if (!((ISyncTable)obj).ServerCreated) //it will not have the server generated/created id yet
            {
                var Id = ((IGuidPrimaryKey)obj).Id;
                var firstSyncAction = await this.Database.Table<SyncAction>().Where(o => o.AffectedId == Id && o.Type == actionType && o.MessageActionType == (byte)MessageActionType.Create).FirstOrDefaultAsync();
                if (firstSyncAction != null)
                    ((ISyncTable)obj).ServerCreated = true;
            }

            // Priority is 1 here, while get and delete actions use 0. The URL is computed after
            // the ServerCreated adjustment above.
            var newSyncAction = new SyncAction
            {
                AffectedId = ((IGuidPrimaryKey)obj).Id,
                DateAdded = DateTime.Now,
                MessageActionType = ((ISyncTable)obj).ServerCreated ? (byte)MessageActionType.Update : (byte)MessageActionType.Create,
                Priority = 1,
                Type = actionType,
                Url = GetSyncActionUrl(obj, customSyncType),
                FromBroker = false,
                MobileDbType = obj.GetType().Name,
                CustomSyncType = customSyncType,
                ConcurrentGroupingId = concurrentGroupingId
            };

            // Example: an unprocessed Update for the same Id and type added at 10:00 blocks a new
            // one at 10:03, but not at 10:06. Unlike the get and delete checks, FromBroker is not
            // compared here.
            var recentTime = DateTime.Now.AddMinutes(-5);
            //only add the new action IF it doesn't exist for the AffectedId and the Type within the last 5 minutes
            if (await this.Database.Table<SyncAction>().Where(o => o.AffectedId == newSyncAction.AffectedId && o.Type == newSyncAction.Type && o.MessageActionType == newSyncAction.MessageActionType && !o.Processed && o.DateAdded >= recentTime).CountAsync() == 0)
                await this.Database.InsertAsync(newSyncAction);

            if (autoBackgroundSync)
                this.TriggerBackgroundSync();

            return newSyncAction;
        }

        /// <summary>
        /// MessagingCenter.Send uses the SyncDataServiceMessage string as the sender and
        /// SyncDataServiceMessageBackGroundSync as the message name. Subscribers must register with
        /// a string sender type to receive it.
        /// </summary>
        public void TriggerBackgroundSync()
        {
            MessagingCenter.Send(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessageBackGroundSync);
        }

        /// <summary>
        /// Records an item imported from the broker: it marks the object ServerCreated in memory
        /// only and queues a Create with FromBroker true, Priority 0 and no Url. It always returns
        /// true.
        /// </summary>
        public async Task<bool> AddGetSyncOption(object obj, bool autoBackgroundSync = false)
        {
            var actionType = GetSyncActionObjectType(obj);

            ((ISyncTable)obj).ServerCreated = true;//a sync import

            var newSyncAction = new SyncAction
            {
                AffectedId = ((IGuidPrimaryKey)obj).Id,
                DateAdded = DateTime.Now,
                MessageActionType = (byte)MessageActionType.Create,
                Priority = 0,
                Type = actionType,
                FromBroker = true,
                MobileDbType = obj.GetType().Name
            };

            var recentTime = DateTime.Now.AddMinutes(-5);
            if (await this.Database.Table<SyncAction>().Where(o => o.FromBroker == newSyncAction.FromBroker && o.AffectedId == newSyncAction.AffectedId && o.Type == newSyncAction.Type && o.MessageActionType == newSyncAction.MessageActionType && !o.Processed && o.DateAdded >= recentTime).CountAsync() == 0)
                await this.Database.InsertAsync(newSyncAction);

            if (autoBackgroundSync)
                this.TriggerBackgroundSync();

            return true;
        }

        /// <summary>
        /// Queues a Delete for the object's Id with no Url. Only IGuidPrimaryKey is required,
        /// because the object is never cast to ISyncTable.
        /// </summary>
        public async Task<bool> AddDeleteSyncOption(object obj, bool autoBackgroundSync = false)
        {
            var actionType = GetSyncActionObjectType(obj);

            var newSyncAction = new SyncAction
            {
                AffectedId = ((IGuidPrimaryKey)obj).Id,
                DateAdded = DateTime.Now,
                MessageActionType = (byte)MessageActionType.Delete,
                Priority = 0,
                Type = actionType,
                FromBroker = false,
                MobileDbType = obj.GetType().Name
            };

            var recentTime = DateTime.Now.AddMinutes(-5);
            if (await this.Database.Table<SyncAction>().Where(o => o.FromBroker == newSyncAction.FromBroker && o.AffectedId == newSyncAction.AffectedId && o.Type == newSyncAction.Type && o.MessageActionType == newSyncAction.MessageActionType && !o.Processed && o.DateAdded >= recentTime).CountAsync() == 0)
                await this.Database.InsertAsync(newSyncAction);

            if (autoBackgroundSync)
                this.TriggerBackgroundSync();

            return true;
        }


        /// <summary>
        /// A plain insert with no ServerCreated carry-forward and no change check. Inserting a
        /// primary key that already exists raises SQLite's constraint error, which propagates to
        /// the caller.
        /// </summary>
        public async Task<bool> Insert(object obj, bool addSync = false, bool autoBackgroundSync = false, string customSyncType = null, Guid? concurrentGroupingId = null)
        {
            
            if (typeof(IGuidPrimaryKey).IsAssignableFrom(obj.GetType()))
            {
                // Both branches insert, and the only difference is that an empty Id first gets a
                // new Guid.
                if (((IGuidPrimaryKey)obj).Id == Guid.Empty)
                {
                    ((IGuidPrimaryKey)obj).Id = Guid.NewGuid();
                    await this.Database.InsertAsync(obj);
                }
                else //that has been set
                    await this.Database.InsertAsync(obj);
            }
            else
                await this.Database.InsertAsync(obj);

            if (addSync && typeof(ISyncTable).IsAssignableFrom(obj.GetType()))
                await this.AddSyncOption(obj, autoBackgroundSync, customSyncType, concurrentGroupingId);
            else if (autoBackgroundSync)
                this.TriggerBackgroundSync();

            return true;
        }

        /// <summary>
        /// The assembly-qualified name is what Type.GetType in GetRecord needs to resolve the type
        /// later.
        /// </summary>
        private string GetSyncActionObjectType(object obj)
        {
            return obj.GetType().AssemblyQualifiedName;
        }

        /// <summary>
        /// customSyncType only chooses the switch case, while the path always uses the class name
        /// with a leading MDB removed. Example: MDBTrip with no customSyncType switches on
        /// "MDBTrip" and takes the default case, giving api/Trip/create, or api/Trip/update once
        /// server created. Path.Combine joins with the platform's separator.
        /// </summary>
        private string GetSyncActionUrl(object obj, string customSyncType = null)
        {
            var serverCreated = ((ISyncTable)obj).ServerCreated;
            var type = customSyncType ?? obj.GetType().Name;
            string apiSyncType = obj.GetType().Name;
            if(apiSyncType.StartsWith("MDB"))
            {
                apiSyncType = apiSyncType.Substring(3, apiSyncType.Length -3);
            }

            switch (type)
            {
                // Reached only when customSyncType is "Trip" or the class itself is named Trip. An
                // unconfirmed trip goes to api/Trip/confirm instead of a create URL.
                case "Trip":
                    if (serverCreated)
                        return Path.Combine("api/" + apiSyncType, serverCreated ? "update" : "create");
                    else
                        return "api/Trip/confirm";

                default: return Path.Combine("api/" + apiSyncType, serverCreated ? "update" : "create");
            }
        }

        /// <summary>
        /// A null object returns true and does nothing. Delete errors are swallowed, so the Delete
        /// action is still queued and true is still returned.
        /// </summary>
        public async Task<bool> Delete(object obj, bool addSync = false, bool autoBackgroundSync = false)
        {
            if (obj == null) return true;
            try
            {
                await this.Database.DeleteAsync(obj);
            }
            catch (Exception) { }

            if (addSync)
                await this.AddDeleteSyncOption(obj, autoBackgroundSync);

            return true;//ie. completeley deleted
        }

        /// <summary>
        /// Selects unprocessed actions with fewer than 10 failures, or with 10 or more failures
        /// whose last failure is at least a day old. Example: FailedCount 12 with LastFail 30 hours
        /// ago is included, and with LastFail 5 hours ago it is not.
        /// </summary>
        public async Task<List<SyncAction>> GetOustandingSyncActions()
        {
            var OneDay = DateTime.Now.AddDays(-1);
            return await this.Database.Table<SyncAction>().Where(o => o.Processed == false && (o.FailedCount < 10 || o.FailedCount >= 10 && o.LastFail <= OneDay)).OrderBy(o => o.Priority).OrderBy(o => o.DateAdded).ToListAsync();
        }

        public async Task<bool> StillOutstandingAction(SyncAction syncAction)
        {
            var deb = this.Database.Table<SyncAction>().Where(o => o.Id == syncAction.Id);
            if (deb == null)
            {
                await this.Database.InsertOrReplaceAsync(syncAction);
                return true;
            }

            var OneDay = DateTime.Now.AddDays(-1);
            // Applies the same outstanding filter as GetOustandingSyncActions to this one Id, and
            // is true while the action is still pending.
            return await this.Database.Table<SyncAction>().Where(o => o.Id == syncAction.Id && o.Processed == false && (o.FailedCount < 10 || o.FailedCount >= 10 && o.LastFail <= OneDay)).OrderBy(o => o.Priority).OrderBy(o => o.DateAdded).CountAsync() > 0;
        }


        /// <summary>
        /// tableName must be an assembly-qualified type name. The save uses InsertOrUpdate
        /// defaults, so no sync action is queued and no background sync is triggered. It returns
        /// false when the record cannot be found or loaded.
        /// </summary>
        public async Task<bool> UpdateServerProcessed(string tableName, Guid Id)
        {
            var record = await this.GetRecord(tableName, Id);
            if (record == null)
                return false;
            record.ServerCreated = true;
            await InsertOrUpdate(record);
            return true;
        }

        /// <summary>
        /// Finds the GetWithChildrenAsync extension method for the connection's runtime type, makes
        /// it generic over the named type and invokes it. Because the method is static, Invoke
        /// ignores the Database target, so parameters must be the full argument list with the
        /// connection first. The Task's Result is read by reflection, and any failure returns null.
        /// </summary>
        public async Task<ISyncTable> GetRecordWithChildren(string name, params object[] parameters)
        {
            try
            {
                var type = Type.GetType(name);

                var method = GetExtensionMethods(typeof(ReadOperations).Assembly, ((object)Database).GetType()).FirstOrDefault(o => o.Name == "GetWithChildrenAsync")
                    .MakeGenericMethod(type);

                var dtoWebs = (Task)method.Invoke(this.Database, parameters);
                await dtoWebs;

                return (ISyncTable)dtoWebs.GetType().GetProperty("Result").GetValue(dtoWebs);
            }
            catch (Exception)
            {
                return null;
            }

        }


        /// <summary>
        /// Scans every non-generic, non-nested type for static extension methods whose first
        /// parameter type equals extendedType exactly, so a method declared for a base type is not
        /// matched.
        /// </summary>
        private IEnumerable<MethodInfo> GetExtensionMethods(Assembly assembly, Type extendedType)
        {
            return from type in assembly.GetTypes()
                   where !type.IsGenericType && !type.IsNested
                   from method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                   where method.IsDefined(typeof(System.Runtime.CompilerServices.ExtensionAttribute), false)
                   where method.GetParameters()[0].ParameterType == extendedType
                   select method;
        }

        /// <summary>
        /// Uses the first public method named FindAsync that reflection returns, made generic over
        /// the named type, with parameters normally being the primary key. An unknown type name, a
        /// failed call or a result that is not an ISyncTable all return null.
        /// </summary>
        public async Task<ISyncTable> GetRecord(string name, params object[] parameters)
        {

            try
            {
                var type = Type.GetType(name);

                var method = ((object)Database)
                    .GetType()
                    .GetMethods()
                    .FirstOrDefault(o => o.Name == "FindAsync")
                    .MakeGenericMethod(type);

                var dtoWebs = (Task)method.Invoke(this.Database, parameters);
                await dtoWebs;

                return (ISyncTable)dtoWebs.GetType().GetProperty("Result").GetValue(dtoWebs);
            }
            catch
            {
                return null;
            }

        }


        /// <summary>
        /// Accepts only a non-generic ICollection, which List&lt;T&gt; implements. A null, empty or
        /// non-collection argument returns false. Items are saved in order, and an exception stops
        /// the loop and returns false, with earlier items already written.
        /// </summary>
        public async Task<bool> InsertOrUpdateRange(object obj, bool addSync = false, bool autoBackgroundSync = false, string customSyncType = null, Guid? concurrentGroupingId = null)
        {
            try
            {
                var coll = (obj as System.Collections.ICollection);
                if (coll != null && coll.Count > 0)
                {

                    foreach (var ob in coll)
                        await InsertOrUpdate(ob, addSync, autoBackgroundSync, customSyncType, concurrentGroupingId);
                    return true;
                }

                else
                    return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Reads the public properties of newObject's type from both objects and compares them with
        /// object.Equals. Class-typed properties without their own Equals compare by reference, so
        /// a freshly loaded child object counts as a change. primitivesOnly keeps primitives,
        /// decimal, string and DateTime, which leaves out Guid and nullable properties.
        /// </summary>
        public bool AnyChanges(object originalObject, object newObject, bool primitivesOnly = false)
        {
            PropertyInfo[] objectProperties = null;
            if (primitivesOnly)
                objectProperties = newObject.GetType().GetProperties().Where(o => o.PropertyType.IsPrimitive || o.PropertyType == typeof(decimal) || o.PropertyType == typeof(string) || o.PropertyType == typeof(DateTime)).ToArray();
            else
                objectProperties = newObject.GetType().GetProperties().ToArray();
            return objectProperties.Any(p =>
                        !Equals(p.GetValue(originalObject, null), p.GetValue(newObject, null)));
        }
    }
}
