/*
 * Storage over a database of type T. Each write takes flags for adding it to sync and for starting
 * a background sync, plus an optional custom sync type and an optional grouping id, and reports
 * success as a bool. AnyNewChanges tells whether a record has changed, optionally comparing
 * primitive fields only. GetRecord fetches a sync record by name and parameters.
 */
using System;
using System.Threading.Tasks;

namespace Torretec.Interfaces
{
    public interface IRepoService<T>
    {
        T Database { get; set; }

        Task<bool> InsertOrUpdate(object obj, bool addSync = false, bool autoBackgroundSync = false, string customSyncType = null, Guid? concurrentGroupingId = null);
        Task<bool> InsertOrUpdateRange(object obj, bool addSync = false, bool autoBackgroundSync = false, string customSyncType = null, Guid? concurrentGroupingId = null);
        Task<bool> InsertOrUpdateWithChildrenAsync(object obj, bool addSync = false, bool autoBackgroundSync = false, string customSyncType = null, Guid? concurrentGroupingId = null);
        Task<bool> Delete(object obj, bool addSync = false, bool autoBackgroundSync = false);
        Task<bool> AnyNewChanges(IGuidPrimaryKey updated, bool primitivesOnly = false);
        Task<ISyncTable> GetRecord(string name, params object[] parameters);
        void TriggerBackgroundSync();
    }
}
