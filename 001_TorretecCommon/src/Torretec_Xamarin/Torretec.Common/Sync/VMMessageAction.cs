/*
 * Describes one message action: its kind, a type name and route, and the affected record as either
 * a Guid or an int.
 */
using System;

namespace Torretec.Common.Sync
{
    public class VMMessageAction
    {
        public MessageActionType MessageActionType { get; set; }
        public Guid? AffectedId { get; set; }

        public string Type { get; set; }

        public string Route { get; set; }

        public int? iAffectedId { get; set; }
        public Guid Id { get; set; }
    }
}
