/*
 * One value of a metadata template item, held in whichever nullable typed field suits it: bit,
 * string, Guid, integer, float or date. Values can be grouped by MetadataItemValueGroupId and
 * ordered by Sequence, and may point to a file cabinet both by id and by object.
 */
using Torretec.Interfaces;
using System;

namespace Torretec.Common.Models
{
    public class TorretecMetadataItemValue : ITorretecMetadataItemValue
    {
        public Guid Id { get; set; }
        public byte Status { get; set; }
        public DateTime Datestamp { get; set; }
        public Guid ChangedById { get; set; }
        public Guid MetadataTemplateItemId { get; set; }
        public bool? BitValue { get; set; }
        public string StringValue { get; set; }
        public Guid? GuidValue { get; set; }
        public int? IntegerValue { get; set; }
        public double? FloatValue { get; set; }
        public DateTime? DateValue { get; set; }
        public Guid? MetadataItemValueGroupId { get; set; }
        public int? Sequence { get; set; }
        public Guid? FileCabinetId { get; set; }
        public bool ServerCreated { get; set; }
        public ITorretecFileCabinet FileCabinet { get; set; }
    }
}
