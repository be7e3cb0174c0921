/*
 * Syncs items of T, optionally taking a priority list, and raises OnSuccessProcess with a type and
 * sync action. Custom upload, download and URL visitors are registered by type name, and type
 * names are mapped to CLR types.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Torretec.Interfaces
{
    public interface ISyncDataProvider<T>
    {
        bool SkipBackground { get; set; }

        event EventHandler<ISuccessProcessParams> OnSuccessProcess;

        Task<bool> SyncData(List<T> priorityListItems = null);
        void ClearProgress();
        bool OnDestroy();
        void RegisterCustomSyncUploadVisitor(string type, Func<T, Task<ISyncActionWithData>> action);
        void RegisterCustomSyncDownloadVisitor(string type, Func<T, Task<ISyncActionWithData>> action);
        void RegisterCustomUrlUploadVisitor(string type, Func<ISyncTable, Task<string>> action);
        void RegisterTypeMappings(Dictionary<string, Type> types);
    }
}
