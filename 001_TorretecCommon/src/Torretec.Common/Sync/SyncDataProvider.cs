/*
 * Runs an offline-first sync queue. Pending SyncAction rows in the local SQLite database are sent
 * to a web API, and changes announced by the broker are pulled down into local tables. SyncData
 * picks the eligible actions and passes each one to ProcessSyncAction. ProcessSyncAction calls
 * DoSyncAction, which sends the action to a custom visitor, an upload, a download or a delete
 * path, and then records success or failure on the stored row. Callers register per-type visitor
 * dictionaries that can replace the mapping, the URL or the whole sync step, and they must do so
 * before actions of that type run. One shared SyncActionProgress instance collects counts and is
 * broadcast through MessagingCenter to drive a local notification.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using Torretec.Common.MessagingCenterMessages;
using Torretec.Common.Models;
using Torretec.Common.SqlModels;
using Torretec.Interfaces;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Plugin.LocalNotifications;
using SQLite;
using SQLiteNetExtensionsAsync.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Torretec.Common.Sync
{

    /// <summary>
    /// Lookups in the visitor dictionaries use either the action's MobileDbType or its
    /// CustomSyncType string as the key, depending on the path taken.
    /// </summary>
    public class SyncDataProvider : ISyncDataProvider<SyncAction>
    {
        /// <summary>
        /// Backing field for BlockTillAppIsLoaded, whose setter starts a sync when this flag goes
        /// from true to false.
        /// </summary>
        private bool _blockTillAppIsLoaded;

        private IWebApiComms _api;
        private IRepoService<SQLiteAsyncConnection> _repoProvider;
        private ICredentialService _cred;
        /// <summary>
        /// The semaphore has a count of 1, so only one full-queue SyncData run can be active at a
        /// time. Runs given an explicit action list do not take it.
        /// </summary>
        public SemaphoreSlim slim;
        /// <summary>
        /// Nullable flag; only an explicit true limits syncing to WiFi, and null behaves like
        /// false.
        /// </summary>
        public bool? SyncOnWifiOnly { get; set; }
        /// <summary>
        /// Stops SyncData early, but only while BlockTillAppIsLoaded is also true.
        /// </summary>
        public bool? BlockAllSyncing { get; set; }


        /// <summary>
        /// Optional per-MobileDbType converters that turn a local record into the object posted to
        /// the API. Types without an entry post the record itself.
        /// </summary>
        private readonly IDictionary<string, Func<ISyncTable, Task<object>>> MappingUploadVisitors = new Dictionary<string, Func<ISyncTable, Task<object>>>();
        private readonly IDictionary<string, Func<ISyncTable, Task<object>>> MappingDownloadVisitors = new Dictionary<string, Func<ISyncTable, Task<object>>>();
        /// <summary>
        /// Visitors that take over the whole step for an action. They are keyed by CustomSyncType
        /// or MobileDbType, and their Success result decides whether the action counts as done.
        /// </summary>
        private readonly IDictionary<string, Func<SyncAction, Task<ISyncActionWithData>>> CustomSyncUploadVisitors = new Dictionary<string, Func<SyncAction, Task<ISyncActionWithData>>>();
        private readonly IDictionary<string, Func<SyncAction, Task<ISyncActionWithData>>> CustomSyncDownloadVisitors = new Dictionary<string, Func<SyncAction, Task<ISyncActionWithData>>>();
        /// <summary>
        /// Callbacks run after a downloaded object has been stored, keyed by MobileDbType or
        /// CustomSyncType.
        /// </summary>
        private readonly IDictionary<string, Func<ISyncTable, Task<bool>>> ActionDownloadCompleteVisitors = new Dictionary<string, Func<ISyncTable, Task<bool>>>();
        private readonly IDictionary<string, Func<ISyncTable, Task<string>>> CustomURLUploadVisitor = new Dictionary<string, Func<ISyncTable, Task<string>>>();
        private readonly IDictionary<string, Func<ISyncAction, Task<string>>> CustomURLDownloadVisitor = new Dictionary<string, Func<ISyncAction, Task<string>>>();
        /// <summary>
        /// Maps a short type key from the broker to a CLR Type. Actions with UseTypeMapping get
        /// their Type replaced by the assembly-qualified name so that Type.GetType can resolve it.
        /// </summary>
        private readonly IDictionary<string, Type> TypeMapping = new Dictionary<string, Type>();
        /// <summary>
        /// Shared progress state. It is filled by SyncData, read by the notification handlers and
        /// OnDestroy, and replaced by ClearProgress.
        /// </summary>
        private SyncActionProgress Progress = new SyncActionProgress();

        public SyncDataProvider(IWebApiComms api, IRepoService<SQLiteAsyncConnection> repoProvider, ICredentialService cred)
        {
            _api = api;
            _repoProvider = repoProvider;
            _cred = cred;
            slim = new SemaphoreSlim(1);
            TypeMapping = new Dictionary<string, Type>();

            // Fire-and-forget: each message starts a full SyncData on the thread pool. The Task
            // returned by StartNew is not awaited, so errors and the result are not seen here.
            MessagingCenter.Subscribe(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessageBackGroundSyncOffline, (string message) => {
                Task.Factory.StartNew(async () =>
                {
                    await SyncData();
                });
            });

            // A network change only broadcasts the background-sync message; any sync it causes
            // depends on whoever subscribes to that message.
            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;

            // Keeps a single local notification up to date with progress while
            // ShowProgressLocalNotification is on. Every show and cancel uses id 889, so a new
            // message replaces the previous one.
            MessagingCenter.Subscribe<string, SyncActionProgress>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "Trigger", (o, progress) =>
            {
                if (ShowProgressLocalNotification)
                {
                    // The +1 in the divisor keeps this below 100 and avoids dividing by zero. For
                    // example, CurrentCount 3 and TotalCount 9 give 3 / 10 * 100 = 30%.
                    double progressPercent = ((double)progress.CurrentCount / ((double)progress.TotalCount + 1.0)) * 100;

                    // The notification shows only while a sync is marked in progress and the
                    // counts are in range. Otherwise the same notification id is cleared.
                    if (progress.SyncInProgress && progress.TotalCount > 0 && progress.CurrentCount <= progress.TotalCount)
                    {
                        CrossLocalNotifications.Current.Show("Syncing data", $"{Math.Round(progressPercent, 0)}% complete. Current item: {progress.Type}", 889);
                    }
                    else
                    {
                        CrossLocalNotifications.Current.Cancel(889);
                    }
                }
            });
            // Raised by SyncData when there is no connection. It shows how many queued objects are
            // waiting, or clears the notification when the total is zero.
            MessagingCenter.Subscribe<string, SyncActionProgress>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "OfflineTrigger", (o, progress) =>
            {
                if (ShowProgressLocalNotification)
                {
                    if (progress.TotalCount > 0)
                    {
                        CrossLocalNotifications.Current.Show("Sync data required", $"{progress.TotalCount} object(s) require syncing", 889);
                    }
                    else
                    {
                        CrossLocalNotifications.Current.Cancel(889);
                    }
                }
            });
        }

        private void Current_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            // Sends the message name as the sender with no payload.
            MessagingCenter.Send(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessageBackGroundSync);
        }

        /// <summary>
        /// Decides which sync path handles an action; the order of the checks matters. An explicit
        /// CustomSyncType always goes to the custom visitors. A broker action whose MobileDbType
        /// has a custom download visitor goes there next. A local non-delete action whose
        /// MobileDbType has a custom upload visitor goes there after that. The remaining cases are
        /// split by FromBroker and by MessageActionType 2, which this code handles as a delete.
        /// </summary>
        public async Task<bool> DoSyncAction(SyncAction action)
        {
            try
            {
                if (!string.IsNullOrEmpty(action.CustomSyncType))
                {
                    if (action.FromBroker)
                    {
                        return (await CustomDownloadAction(action));
                    }
                    else
                    {
                        return (await CustomUploadAction(action));
                    }
                }

                if (action.FromBroker && CustomSyncDownloadVisitors.ContainsKey(action.MobileDbType))
                    return (await CustomDownloadAction(action));

                if (!action.FromBroker && action.MessageActionType != 2 && CustomSyncUploadVisitors.ContainsKey(action.MobileDbType))
                    return (await CustomUploadAction(action));

                if (action.FromBroker)
                {
                    // A delete from the broker only removes the local row; nothing is sent to the
                    // API.
                    if (action.MessageActionType == 2)
                        return (await DeleteRecord(action));

                    return await DownloadAction(action);
                }

                // A local delete is sent to the server through DeleteAction.
                if (action.MessageActionType == 2)
                    return await DeleteAction(action);

                return await UploadAction(action);

            }
            catch (Exception ex)
            {
                // The error is appended, not replaced, so text already written to ErrorResponse by
                // a failed API call is kept. The action is then reported as not completed rather
                // than thrown.
                action.ErrorResponse += ex.Message + " -  " + ex.InnerException?.Message;

                return false;
            }
        }

        /// <summary>
        /// Removes the local copy of a record the broker reports as deleted. A record that is
        /// already missing still counts as success.
        /// </summary>
        private async Task<bool> DeleteRecord(SyncAction action)
        {
            if (action.UseTypeMapping == true)
            {
                if (!TypeMapping.ContainsKey(action.Type))
                {
                    throw new Exception("No Typemapping registered for " + action.Type);
                }

                // Rewrites action.Type on the action object itself, so the resolved
                // assembly-qualified name is what gets saved with the action later.
                action.Type = TypeMapping[action.Type].AssemblyQualifiedName;
            }

            var rec = await _repoProvider.GetRecord(action.Type, action.AffectedId);

            if (rec != null)
            {
                // Passes true as the recursive flag of the SQLiteNetExtensions delete, so related
                // child rows are removed with the record.
                await _repoProvider.Database.DeleteAsync(rec, true);
            }

            return true;
        }

        /// <summary>
        /// Dictionary.Add throws on a key that is already registered, so each type key can be
        /// mapped only once.
        /// </summary>
        public void RegisterTypeMappings(Dictionary<string, Type> types)
        {
            foreach (var type in types)
            {
                TypeMapping.Add(type);
            }
        }

        /// <summary>
        /// A CustomSyncType visitor wins over a MobileDbType visitor. When neither is registered
        /// the method throws, and DoSyncAction turns that into a failed action.
        /// </summary>
        private async Task<bool> CustomUploadAction(SyncAction action)
        {
            if (!string.IsNullOrEmpty(action.CustomSyncType))
                if (CustomSyncUploadVisitors.ContainsKey(action.CustomSyncType))
                    return (await CustomSyncUploadVisitors[action.CustomSyncType].Invoke(action)).Success;

            if (CustomSyncUploadVisitors.ContainsKey(action.MobileDbType))
                return (await CustomSyncUploadVisitors[action.MobileDbType].Invoke(action)).Success;

            throw new Exception(action.Type + " has not been registered as a CustomUploadAction. You must call RegisterCustomSyncUploadVisitor()");
        }

        /// <summary>
        /// When a CustomSyncType visitor succeeds, the matching completion callback receives the
        /// visitor's Data, cast to ISyncTable. The MobileDbType fallback skips the completion
        /// callback.
        /// </summary>
        private async Task<bool> CustomDownloadAction(SyncAction action)
        {
            if (!string.IsNullOrEmpty(action.CustomSyncType))
                if (CustomSyncDownloadVisitors.ContainsKey(action.CustomSyncType))
                {
                    var task = await CustomSyncDownloadVisitors[action.CustomSyncType].Invoke(action);

                    if (task.Success && ActionDownloadCompleteVisitors.ContainsKey(action.CustomSyncType))
                    {
                        await ActionDownloadCompleteVisitors[action.CustomSyncType].Invoke((ISyncTable)task.Data);
                    }

                    return task.Success;
                }

            if (CustomSyncDownloadVisitors.ContainsKey(action.MobileDbType))
                return (await CustomSyncDownloadVisitors[action.MobileDbType].Invoke(action)).Success;

            throw new Exception(action.CustomSyncType + " has not been registered as a CustomDownloadAction. You must call RegisterCustomSyncDownloadVisitor()");
        }

        /// <summary>
        /// Runs one action and records the outcome in the database. On success it marks the action
        /// and its duplicates processed and broadcasts the result. On failure it adds to the stored
        /// failure count, which GetOutstandingActionsQuery uses to throttle retries.
        /// </summary>
        public async Task<bool> ProcessSyncAction(SyncAction syncAction)
        {
            var complete = await DoSyncAction(syncAction);

            if (complete)
            {
                syncAction.Processed = true;
                await _repoProvider.InsertOrUpdate(syncAction);
                // Queued copies with the same target, action type, URL and custom type are closed
                // as well, so the same change is not sent again.
                await MarkSameSyncActionsAsProcessed(syncAction);

                if (syncAction.FromBroker)
                {
                    // Raised only for broker downloads. The type reported is CustomSyncType when
                    // set, otherwise MobileDbType.
                    OnSuccessProcess?.Invoke(null, new SuccessProcessParams()
                    {
                        SyncAction = syncAction,
                        Type = syncAction.CustomSyncType ?? syncAction.MobileDbType
                    });
                    // The message key is the type name, so pages listening for a given type can
                    // refresh after its data arrives.
                    MessagingCenter.Send(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, syncAction.CustomSyncType ?? syncAction.MobileDbType, syncAction);
                }

                if (syncAction.GroupingId != null && syncAction.GroupingId != Guid.Empty)
                {
                    // Lets listeners wait for a whole group of related actions by GroupingId.
                    MessagingCenter.Send(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "GroupingId", syncAction.GroupingId.Value);
                }

                MessagingCenter.Send(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "SyncAction", syncAction);
            }
            else
            {
                // Reloads the stored row because the passed-in action may be a priority-list copy
                // that is out of date.
                var action = await _repoProvider.Database.Table<SyncAction>().Where(o => o.Id == syncAction.Id).FirstOrDefaultAsync();

                if (action == null)
                    return false;

                // Another run may already have processed this action, for example through
                // MarkSameSyncActionsAsProcessed. In that case it counts as done and no failure is
                // recorded.
                if (action.Processed)
                    return true;

                action.FailedCount++;
                action.LastFail = DateTime.Now;
                // Keeps the error text that DoSyncAction or the API call wrote on the in-memory
                // action.
                action.ErrorResponse = syncAction.ErrorResponse;
                await _repoProvider.InsertOrUpdate(action);
            }

            return complete;
        }

        /// <summary>
        /// Duplicates must match on every listed column and still be unprocessed. The action
        /// itself, already saved as processed, is therefore not fetched again.
        /// </summary>
        private async Task MarkSameSyncActionsAsProcessed(SyncAction syncAction)
        {
            var sameSyncActions = await _repoProvider.Database.Table<SyncAction>().Where(o =>
                  o.Type == syncAction.Type && o.AffectedId == syncAction.AffectedId && o.MobileDbType == syncAction.MobileDbType && o.Processed == false && o.Url == syncAction.Url && o.MessageActionType == syncAction.MessageActionType
                  && o.WithChildren == syncAction.WithChildren && o.CustomSyncType == syncAction.CustomSyncType).ToListAsync();

            foreach (var item in sameSyncActions)
            {
                item.Processed = true;
                await _repoProvider.InsertOrUpdate(item);
            }
        }

        /// <summary>
        /// Selects unprocessed actions, ordered by Priority and then DateAdded. Actions that have
        /// failed 10 or more times are retried only once their last failure is at least a day old.
        /// For example, FailedCount 12 with LastFail 30 hours ago is included, but the same count
        /// with LastFail 5 hours ago is not.
        /// </summary>
        public AsyncTableQuery<SyncAction> GetOutstandingActionsQuery()
        {
            var OneDay = DateTime.Now.AddDays(-1);

            return _repoProvider.Database.Table<SyncAction>()
                    .Where(o => o.Processed == false
                     && (o.FailedCount < 10 || o.FailedCount >= 10 && o.LastFail <= OneDay))
                    .OrderBy(o => o.Priority)
                    .OrderBy(o => o.DateAdded);
        }

        /// <summary>
        /// Same filter and order as GetOutstandingActionsQuery, limited to actions that carry a
        /// non-empty ConcurrentGroupingId.
        /// </summary>
        public AsyncTableQuery<SyncAction> GetOutstandingConcurrentActionsQuery()
        {
            var OneDay = DateTime.Now.AddDays(-1);

            return _repoProvider.Database.Table<SyncAction>()
                    .Where(o => o.Processed == false
                     && (o.FailedCount < 10 || o.FailedCount >= 10 && o.LastFail <= OneDay)
                     && o.ConcurrentGroupingId != null && o.ConcurrentGroupingId != Guid.Empty)
                    .OrderBy(o => o.Priority)
                    .OrderBy(o => o.DateAdded);
        }
        /// <summary>
        /// Sends the shared Progress object on the UI thread. The Trigger subscriber in the
        /// constructor then updates the notification.
        /// </summary>
        private void TriggerProgressMessage()
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                MessagingCenter.Send(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "Trigger", Progress);
            });
        }
        /// <summary>
        /// Processes either the whole outstanding queue (no argument) or a given list of actions,
        /// one at a time in list order. The return value is true even when actions fail, and also
        /// when the WiFi or blocking checks skip the run. It is false only when the device is
        /// offline.
        /// </summary>
        public async Task<bool> SyncData(List<SyncAction> priorityListItems = null)
        {
            bool slimLocked = false;
            if (priorityListItems != null)
            {
                // Background actions are filtered out only when SkipBackground is set. Each id is
                // counted once, weighted by CustomProgressCount, which defaults to 1.
                foreach (var action in priorityListItems.Where(o => { return (SkipBackground == false || (SkipBackground && o.Background != true)); }).Select(o => new { o.Id, CustomProgressCount = o.CustomProgressCount ?? 1 }))
                {
                    try
                    {
                        if (!Progress.TotalSyncActions.ContainsKey(action.Id))
                            Progress.TotalSyncActions.Add(action.Id, action.CustomProgressCount);
                    }
                    catch
                    {

                    }



                }

                TriggerProgressMessage();
            }

            // Syncing is skipped only when both BlockTillAppIsLoaded and BlockAllSyncing are true.
            // Progress totals registered above stay in place.
            if (BlockTillAppIsLoaded)
            {
                if (BlockAllSyncing == true)
                {
                    return true;
                }
            }

            // Applies only when the connectivity plugin is supported on the platform. A non-WiFi
            // connection then ends the run with true and sends nothing.
            if (SyncOnWifiOnly == true)
                if(CrossConnectivity.IsSupported)
                if (CrossConnectivity.Current.ConnectionTypes.Contains(Plugin.Connectivity.Abstractions.ConnectionType.WiFi) == false)
                {
                    return true;
                }

            if (CrossConnectivity.Current.IsConnected == false)
            {
                // Reports pending work through the OfflineTrigger subscriber before giving up.
                MessagingCenter.Send(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, "OfflineTrigger", Progress);


                return false;
            }


            try
            {
                if (priorityListItems == null)
                {
                    // Totals are registered before waiting on the semaphore, so the notification
                    // reflects queued work even while another run holds the lock.
                    foreach (var action in (await GetOutstandingActionsQuery()
                        .ToListAsync()).Where(o => { return (SkipBackground == false || (SkipBackground && o.Background != true)); }).Select(o => new { o.Id, CustomProgressCount = o.CustomProgressCount ?? 1 }))
                    {
                        try
                        {
                            if (!Progress.TotalSyncActions.ContainsKey(action.Id))
                                Progress.TotalSyncActions.Add(action.Id, action.CustomProgressCount);
                        }
                        catch
                        {

                        }

                    }


                    System.Console.WriteLine("SyncDataService Slim Block Wait");

                    // Only full-queue runs wait here. List runs from SyncConcurrentActions skip
                    // the lock, so several groups can sync at the same time.
                    await slim.WaitAsync();
                    System.Console.WriteLine("SyncDataService Slim Block Wait Complete");

                    System.Console.WriteLine("SyncDataService Slim Block Start");

                    slimLocked = true;
                }

                var actions = new List<SyncAction>();

                if(priorityListItems == null)
                {
                    // The queue is read again after the lock is taken, because the run that held
                    // it may already have processed some of these actions.
                    actions = (await GetOutstandingActionsQuery().ToListAsync()).Where(o => { return (SkipBackground == false || (SkipBackground && o.Background != true)); }).ToList();

                    System.Console.WriteLine("SyncDataService priorityListItems empty");
                }
                else
                {
                    actions = priorityListItems;
                }

                // SyncInProgress is set only when there is work, so an empty run does not show the
                // notification.
                if (actions.Count > 0)
                {
                    Progress.SyncInProgress = true;
                    TriggerProgressMessage();
                }


                foreach (var syncAction in actions)
                {
                    try
                    {
                        if (SkipBackground)
                        {
                            if (syncAction.Background == true)
                            {
                                continue;
                            }
                        }

                        // Priority-list actions may not exist in the table yet. They are inserted
                        // so that ProcessSyncAction can update them and the eligibility check
                        // below can find them.
                        var action = await _repoProvider.Database.Table<SyncAction>().Where(o => o.Id == syncAction.Id).FirstOrDefaultAsync();
                        if(action == null)
                        {
                            await _repoProvider.Database.InsertOrReplaceAsync(syncAction);
                        };

                        var OneDay = DateTime.Now.AddDays(-1);

                        // Checks again, by id, that the action is still unprocessed and within the
                        // retry rule. An action that no longer qualifies counts as complete for
                        // progress and is skipped.
                        if (!(await _repoProvider.Database.Table<SyncAction>().Where(o => o.Id == syncAction.Id && o.Processed == false
                         && (o.FailedCount < 10 || o.FailedCount >= 10 && o.LastFail <= OneDay))
                        .OrderBy(o => o.Priority)
                        .OrderBy(o => o.DateAdded).CountAsync() > 0))
                        {
                            try
                            {
                                if (!Progress.CompleteSyncActions.ContainsKey(syncAction.Id))
                                    Progress.CompleteSyncActions.Add(syncAction.Id, syncAction.CustomProgressCount ?? 1);
                            }
                            catch
                            {

                            }
                            continue;
                        }
                        
                        // The success result is not checked here; a failure has already been
                        // recorded on the stored row by ProcessSyncAction.
                        await ProcessSyncAction(syncAction);
                    

                        try
                        {
                            // Counts the action as handled for progress whether it succeeded or
                            // failed, so the notification can reach its end.
                            if (!Progress.CompleteSyncActions.ContainsKey(syncAction.Id))
                                Progress.CompleteSyncActions.Add(syncAction.Id, syncAction.CustomProgressCount ?? 1);
                        }
                        catch
                        {

                        }
                        Progress.Type = syncAction.MobileDbType ?? syncAction.CustomSyncType;
                        TriggerProgressMessage();

                    }
                    catch (Exception ex)
                    {
                        // Records the failure on the in-memory action, raises OnError, and reports
                        // it to the API. The loop then moves on to the next action.
                        syncAction.FailedCount++;
                        syncAction.LastFail = DateTime.Now;
                        syncAction.ErrorResponse = ex == null ? "Exception is null" : JsonConvert.SerializeObject(ex);
                        OnError?.Invoke(this, new { Method = $"foreach (var syncAction in actions)", Exception = ex });
                        await _api.SendFailedAPICall("Syncaction exception - " + JsonConvert.SerializeObject(syncAction), ex.Message + " - " + ex.InnerException?.Message, "SYNCACTION", "SYNCACTION", _cred.UserId);
                    }

                }
            }
            catch (Exception ex)
            {
                OnError?.Invoke(this, new { Method = $"SyncData", Exception = ex });
                await _api.SendFailedAPICall("SyncNormal exception", ex.Message + " - " + ex.InnerException?.Message, "SyncNormal", "SyncNormal", _cred.UserId);
            }
            finally
            {
                // Releases the semaphore only if this call acquired it, so list runs never release
                // a lock they did not take.
                if (slimLocked)
                {
                    slim.Release();

                    slimLocked = false;

                    System.Console.WriteLine("SyncDataService Slim Block Release");
                }

                try
                {
                    // Ends the in-progress state only once handled counts reach the totals. A
                    // partial run leaves the notification showing.
                    if (Progress.CurrentCount >= Progress.TotalCount)
                    {
                        Progress.SyncInProgress = false;
                        TriggerProgressMessage();
                    }
                }
                catch
                {

                }

            }



            return true;
        }



        /// <summary>
        /// Only runs when called with a null or empty list; a non-empty list returns false at once.
        /// Outstanding actions that carry a ConcurrentGroupingId are grouped by that id, ordered by
        /// DateAdded within each group, and each group is passed to SyncData as a list. Up to 4
        /// groups sync at once, while actions inside a group stay in order.
        /// </summary>
        private async Task<bool> SyncConcurrentActions(List<SyncAction> actions)
        {
            if (actions != null && actions.Count > 0)
                return false;
            var actions2 = (await GetOutstandingConcurrentActionsQuery().ToListAsync()).Where(o => { return (SkipBackground == false || (SkipBackground && o.Background != true)); }).ToList();


            System.Console.WriteLine("SyncDataService SyncConcurrentACtions");

      
            await RunWithMaxDegreeOfConcurrency(4, actions2.GroupBy(o => o.ConcurrentGroupingId).Select(o => new {
                o.Key,
                Actions = o.OrderBy(i => i.DateAdded).ToList()
            }).ToList(), async (action) =>
            {
                await SyncData(action.Actions);
            });

            return true;
        }

        /// <summary>
        /// Select starts each task lazily as the loop reaches it. When 4 are running, the loop
        /// waits for any one to finish and drops all finished tasks before starting more. For
        /// example, with 6 groups the first 4 start, and the 5th starts as soon as one of them
        /// finishes.
        /// </summary>
        private async Task RunWithMaxDegreeOfConcurrency<T>(int maxDegreeOfConcurrency, IEnumerable<T> collection, Func<T, Task> taskFactory)
        {
            var activeTasks = new List<Task>(maxDegreeOfConcurrency);
            foreach (var task in collection.Select(taskFactory))
            {
                activeTasks.Add(task);
                if (activeTasks.Count == maxDegreeOfConcurrency)
                {
                    await Task.WhenAny(activeTasks.ToArray());
                    activeTasks.RemoveAll(t => t.IsCompleted);
                }
            }
            // ContinueWith completes whether or not the tasks faulted, so exceptions from the
            // group runs do not propagate to the caller.
            await Task.WhenAll(activeTasks.ToArray()).ContinueWith(t =>
            {
                //observe exceptions here
            });
        }

        /// <summary>
        /// Loads the local record named by Type and AffectedId, maps it if an upload visitor is
        /// registered, and posts it. Exceptions raise OnError and return false, so they never reach
        /// DoSyncAction's catch.
        /// </summary>
        private async Task<bool> UploadAction(SyncAction action)
        {
            try
            {
                var rec = await _repoProvider.GetRecord(action.Type, action.AffectedId);

                var dto = await GetUploadMappedObject(action.MobileDbType, rec);


                var success = await InsertUpdateOrDeleteCall(action, dto, action.AffectedId.ToString());

                // After a successful create (MessageActionType 1), the local record is flagged
                // ServerCreated and saved.
                if (success && !action.FromBroker && action.MessageActionType == 1)
                {
                    rec.ServerCreated = true;
                    await _repoProvider.InsertOrUpdate(rec);
                }

                return success;
            }
            catch (Exception ex)
            {
                OnError?.Invoke(this, new { Method = nameof(UploadAction), Exception = ex });

                return false;
            }
        }

        /// <summary>
        /// Returns the visitor's result when the type has one, otherwise the record unchanged.
        /// </summary>
        private async Task<object> GetUploadMappedObject(string type, ISyncTable record)
        {
            if (MappingUploadVisitors.ContainsKey(type))
                return await MappingUploadVisitors[type].Invoke(record);

            return record;
        }

        private async Task<object> GetDownloadMappedObject(string type, ISyncTable record)
        {
            if (MappingDownloadVisitors.ContainsKey(type))
            {
                return await MappingDownloadVisitors[type].Invoke(record);
            }

            return record;
        }

        /// <summary>
        /// Downloads a single object for MessageActionType 0 or 1; other types return default(T)
        /// without a call. The default URL is built from the lowercased MobileDbType and the id,
        /// for example MobileDbType "Customer" gives "api/customer/{id}". A registered URL visitor
        /// replaces it. An empty token is passed, and on failure the error is stored but Data is
        /// still returned.
        /// </summary>
        public async Task<T> GetDownloadedObject<T>(SyncAction action)
        {
            if (action.MessageActionType == 1 || action.MessageActionType == 0)
            {
                if (string.IsNullOrEmpty(action.Url))
                {
                    // The generated URL is written back onto the action, so it is kept when the
                    // action is saved.
                    action.Url = $"api/{action.MobileDbType.ToLower()}/{action.AffectedId.ToString()}";
                }

                var token = "";

                if (CustomURLDownloadVisitor.ContainsKey(action.MobileDbType))
                    action.Url = await CustomURLDownloadVisitor[action.MobileDbType].Invoke(action);

                var result = await _api.GetAsync<T>(action.Url, token);
                if (result.Success == false)
                {
                    action.ErrorResponse = $"{result.ErrorCode} - {result.Error}";
                }
                return result.Data;
            }
            return default(T);
        }

        /// <summary>
        /// List form of GetDownloadedObject, used when the action has no AffectedId. It defaults to
        /// "api/{lowercased type}" and works for any MessageActionType.
        /// </summary>
        public async Task<T> GetDownloadedObjects<T>(SyncAction action)
        {
            if (string.IsNullOrEmpty(action.Url))
            {
                action.Url = $"api/{action.MobileDbType.ToLower()}";
            }

            var token = "";

            if (CustomURLDownloadVisitor.ContainsKey(action.MobileDbType))
                action.Url = await CustomURLDownloadVisitor[action.MobileDbType].Invoke(action);

            var result = await _api.GetAsync<T>(action.Url, token);
            if (result.Success == false)
            {
                action.ErrorResponse = $"{result.ErrorCode} - {result.Error}";
            }
            return result.Data;
        }

        /// <summary>
        /// MessageActionType 1 posts to action.Url and succeeds on result.Success.
        /// MessageActionType 0 appends the id to the URL and succeeds only when the API returns a
        /// non-empty Guid. Any other type returns false. When a URL visitor is registered, dto must
        /// implement ISyncTable or the cast throws.
        /// </summary>
        private async Task<bool> InsertUpdateOrDeleteCall(SyncAction action, object dto, string updateId = "")
        {
            if (action.MessageActionType == 1)
            {
                if (CustomURLUploadVisitor.ContainsKey(action.MobileDbType))
                    action.Url = await CustomURLUploadVisitor[action.MobileDbType].Invoke((ISyncTable)dto);

                var result = await _api.PostAsync<CreateResult>(action.Url, dto);
                if (result.Success == false)
                {
                    action.ErrorResponse = $"{result.ErrorCode} - {result.Error}";
                }
                return result.Success;
            }

            else if (action.MessageActionType == 0)
            {
                // Path.Combine joins with the platform separator, which is '/' on Android and iOS.
                // So "api/customer" and an id give "api/customer/{id}".
                action.Url = Path.Combine(action.Url, updateId);

                if (CustomURLUploadVisitor.ContainsKey(action.MobileDbType))
                    action.Url = await CustomURLUploadVisitor[action.MobileDbType].Invoke((ISyncTable)dto);

                var result = await _api.PostAsync<Guid?>(action.Url, dto);
                if (result.Success == false)
                {
                    action.ErrorResponse = $"{result.ErrorCode} - {result.Error}";
                }
                return result.Data != null && result.Data != Guid.Empty;
            }

            return false;
        }

        /// <summary>
        /// Sends a delete for a local deletion to "api/{lowercased type}/delete/{id}" unless the
        /// action already has a URL. No body is posted, and success follows the API result.
        /// </summary>
        private async Task<bool> DeleteAction(SyncAction action)
        {
            try
            {
                if (string.IsNullOrEmpty(action.Url))
                {
                    action.Url = $"api/{action.MobileDbType.ToLower()}/delete/{action.AffectedId.ToString()}";
                }

                var result = await _api.PostAsync<Guid?>(action.Url, null);
                if (result.Success == false)
                {
                    action.ErrorResponse = $"{result.ErrorCode} - {result.Error}";
                }
                return result.Success;
            }
            catch (Exception ex)
            {
                OnError?.Invoke(this, new { Method = nameof(DeleteAction), Exception = ex });

                return false;
            }
        }

        public event EventHandler<object> OnError;
        public event EventHandler<ISuccessProcessParams> OnSuccessProcess;

        /// <summary>
        /// When true, actions with Background == true are left out of progress totals and skipped
        /// by SyncData.
        /// </summary>
        public bool SkipBackground { get; set; } = false;

        public bool ShowProgressLocalNotification { get; set; } = false;

        /// <summary>
        /// Setting this from true to false starts a full SyncData in the background, so work held
        /// back during startup runs once loading finishes.
        /// </summary>
        public bool BlockTillAppIsLoaded
        {
            get
            {
                return _blockTillAppIsLoaded;
            }
            set
            {
                if (_blockTillAppIsLoaded && !value)
                {
                    Task.Factory.StartNew(async () =>
                    {
                        return await SyncData();
                    });
                }

                _blockTillAppIsLoaded = value;
            }
        }

        /// <summary>
        /// Each Register method uses Dictionary.Add, which throws if a visitor is already
        /// registered for the same type key.
        /// </summary>
        public void RegisterUploadVisitor(string type, Func<ISyncTable, Task<object>> action)
        {
            MappingUploadVisitors.Add(type, action);
        }

        public void RegisterDownloadVisitor(string type, Func<ISyncTable, Task<object>> action)
        {
            MappingDownloadVisitors.Add(type, action);
        }

        public void RegisterCustomSyncUploadVisitor(string type, Func<SyncAction, Task<ISyncActionWithData>> action)
        {
            CustomSyncUploadVisitors.Add(type, action);
        }

        public void RegisterCustomSyncDownloadVisitor(string type, Func<SyncAction, Task<ISyncActionWithData>> action)
        {
            CustomSyncDownloadVisitors.Add(type, action);
        }

        public void RegisterActionDownloadCompleteVisitor(string type, Func<ISyncTable, Task<bool>> action)
        {
            ActionDownloadCompleteVisitors.Add(type, action);
        }

        /// <summary>
        /// Reflection is used because the target type comes from a string at run time. The method
        /// fetches either one object or, when AffectedId is empty, the whole list for the type. It
        /// sets UserId and ServerCreated, maps and stores each item, and runs any completion
        /// callback. Exceptions raise OnError and are rethrown so that DoSyncAction records the
        /// message.
        /// </summary>
        private async Task<bool> DownloadAction(SyncAction action)
        {
            try
            {
                if (action.UseTypeMapping == true)
                {
                    if (!TypeMapping.ContainsKey(action.Type))
                    {
                        throw new Exception("No Typemapping registered for " + action.Type);
                    }

                    action.Type = TypeMapping[action.Type].AssemblyQualifiedName;
                }

                if (action.AffectedId == null || action.AffectedId == Guid.Empty)
                {
                    // Type.GetType needs a resolvable name, which the TypeMapping rewrite above
                    // provides as an assembly-qualified name.
                    var typeA = Type.GetType(action.Type);
                    // Builds the closed List<T> type so that GetDownloadedObjects deserializes the
                    // response as a list.
                    var listType = Activator.CreateInstance(typeof(List<>).MakeGenericType(typeA)).GetType();

                    MethodInfo methodE = typeof(SyncDataProvider).GetMethod("GetDownloadedObjects").MakeGenericMethod(listType);

                    var dtoWebs = (Task)methodE.Invoke(this, new object[] { action });
                    await dtoWebs;

                    // Task has no typed result here, so the Result property of the concrete
                    // Task<T> is read by reflection.
                    object objValue = dtoWebs.GetType().GetProperty("Result").GetValue(dtoWebs);

                    foreach (var dtoWeb in (System.Collections.ICollection)(objValue))
                    {
                        // Stamps the current user onto downloaded rows that carry a user id.
                        if (dtoWeb is IUserId)
                        {
                            ((IUserId)dtoWeb).UserId = _cred.UserId;
                        }

                        if (dtoWeb is ISyncTable)
                        {
                            ((ISyncTable)dtoWeb).ServerCreated = true;
                            // ServerCreated is set before mapping, so the flag is present on the
                            // object the download visitor receives.
                            var mapped = await GetDownloadMappedObject(action.MobileDbType, (ISyncTable)dtoWeb);

                            if (action.WithChildren == true)
                            {
                                await _repoProvider.InsertOrUpdateWithChildrenAsync(mapped);
                            }
                            else
                            {
                                await _repoProvider.InsertOrUpdate(mapped);
                            }
                        }
                        else
                        {
                            // Items that do not implement ISyncTable skip mapping and are always
                            // stored with children.
                            await _repoProvider.InsertOrUpdateWithChildrenAsync(dtoWeb);
                        }

                        if (ActionDownloadCompleteVisitors.ContainsKey(action.MobileDbType))
                        {
                            // The callback gets the downloaded object, not the mapped one, cast to
                            // ISyncTable.
                            await ActionDownloadCompleteVisitors[action.MobileDbType].Invoke((ISyncTable)dtoWeb);
                        }
                    }

                    return true;
                }

                // Single-object path, used when AffectedId is set; it mirrors the list branch for
                // one result.
                var typeS = Type.GetType(action.Type);
                MethodInfo method = typeof(SyncDataProvider).GetMethod("GetDownloadedObject").MakeGenericMethod(typeS);
                var dtoWebTask = (Task)method.Invoke(this, new object[] { action });

                await dtoWebTask;

                var dtoWeb2 = dtoWebTask.GetType().GetProperty("Result").GetValue(dtoWebTask);

                if (dtoWeb2 is IUserId)
                {
                    ((IUserId)dtoWeb2).UserId = _cred.UserId;
                }

                if (dtoWeb2 is ISyncTable)
                {
                    ((ISyncTable)dtoWeb2).ServerCreated = true;
                    var result = await GetDownloadMappedObject(action.MobileDbType, (ISyncTable)dtoWeb2);

                    if (action.WithChildren == true)
                    {
                        await _repoProvider.InsertOrUpdateWithChildrenAsync(result);
                    }
                    else
                    {
                        await _repoProvider.InsertOrUpdate(result);
                    }

                    if (ActionDownloadCompleteVisitors.ContainsKey(action.MobileDbType))
                    {
                        await ActionDownloadCompleteVisitors[action.MobileDbType].Invoke((ISyncTable)dtoWeb2);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                OnError?.Invoke(this, new { Method = nameof(DownloadAction), Exception = ex });
                throw ex;
            }

        }


        /// <summary>
        /// Called when the app is closed. It leaves a notification with the number of objects still
        /// to sync, or clears it when nothing is left, and always returns false.
        /// </summary>
        public bool OnDestroy()
        {
            if (ShowProgressLocalNotification)
            {
                if (Progress.TotalCount - Progress.CurrentCount > 0)
                {
                    CrossLocalNotifications.Current.Show("Sync data required", $"{Progress.TotalCount - Progress.CurrentCount} object(s) require syncing", 889);
                }
                else
                {
                    CrossLocalNotifications.Current.Cancel(889);
                }

            }

            return false;
        }


        public void RegisterCustomUrlUploadVisitor(string type, Func<ISyncTable, Task<string>> action)
        {
            CustomURLUploadVisitor.Add(type, action);
        }

        public void RegisterCustomUrlDownloadVisitor(string type, Func<ISyncAction, Task<string>> action)
        {
            CustomURLDownloadVisitor.Add(type, action);
        }

        /// <summary>
        /// Starts progress counting over by replacing the shared instance. Later Trigger messages
        /// carry the new object.
        /// </summary>
        public void ClearProgress()
        {
            Progress = new SyncActionProgress();
        }
    }
}
