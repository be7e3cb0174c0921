/*
 * Describes one queued sync operation as a sqlite-net row keyed by a Guid, plus a wrapper that
 * pairs an action with its payload and outcome. Rows are either loaded by sqlite-net or built from
 * a model type through the second constructor.
 */
using Torretec.Interfaces;
using System;

using SQLite;

namespace Torretec.Common.Sync
{
    public class SyncAction : ISyncAction
    {
        /// <summary>
        /// sqlite-net uses this constructor when reading rows and then fills the columns from the
        /// row, so only a fresh Id is assigned here.
        /// </summary>
        public SyncAction()
        {
            this.Id = Guid.NewGuid();
        }

        public SyncAction(Type type, string customSyncType = null)
        {
            this.DateAdded = DateTime.Now;
            // The assembly-qualified name lets Type.GetType resolve the type later across
            // assemblies, while MobileDbType keeps only the short name, so a class Foo gives Foo.
            this.Type = type.AssemblyQualifiedName;
            this.FromBroker = true;
            this.Id = Guid.NewGuid();
            this.MobileDbType = type.Name;
            this.CustomSyncType = customSyncType;
        }


        [PrimaryKey]
        public Guid Id { get; set; }

        public byte MessageActionType { get; set; }

        //this can be null when a new object created
        public Guid? AffectedId { get; set; }

        public string Type { get; set; }
        public string Url { get; set; }
        public bool Processed { get; set; }
        public DateTime? DateAdded { get; set; }
        public int Priority { get; set; }
        public bool FromBroker { get; set; }
        public int? iAffectedId { get; set; }
        public string MobileDbType { get; set; }
        public Guid? GroupingId { get; set; }
        public int FailedCount { get; set; }
        public DateTime? LastFail { get; set; }
        public string CustomSyncType { get; set; }
        public bool? UseTypeMapping { get; set; }
        public bool? WithChildren { get; set; }

        /// <summary>
        /// Ignore means sqlite-net stores no column for this property, and it gives null when
        /// AffectedId is null.
        /// </summary>
        [Ignore]
        public string sAffectedId { get { return this.AffectedId?.ToString(); } }
        public string ExtraData { get; set; }
        public bool? Background { get; set; }

        public int? CustomProgressCount { get; set; }
        public string ErrorResponse { get; set; }
        public Guid? ConcurrentGroupingId { get; set; }
    }

    public class SyncActionWithData : ISyncActionWithData
    {
        public ISyncAction SyncAction { get; set; }
        public object Data { get; set; }
        public bool Success { get; set; }
    }
}
