/*
 * A sync action names the record it affects. With data, it also carries the result and a success
 * flag; success-process parameters pair a type name with the action.
 */
using System;

namespace Torretec.Interfaces
{
    public interface ISyncAction
    {
        Guid? AffectedId { get; set; }
    }

    public interface ISyncActionWithData
    {
        ISyncAction SyncAction { get; set; }
        object Data { get; set; }
        bool Success { get; set; }
    }

    public interface ISuccessProcessParams
    {
        string Type { get; set; }
        ISyncAction SyncAction { get; set; }
    }
}
