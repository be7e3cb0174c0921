/*
 * One metadata value held in whichever typed field fits: bit, string, GUID, integer, float or
 * date. It can also be a file cabinet, reached by id, whose document holds string data.
 */
using System;

namespace Torretec.Interfaces
{
    public interface ITorretecMetadataItemValue
    {
        bool? BitValue { get; set; }
        string StringValue { get; set; }
        Guid? GuidValue { get; set; }
        int? IntegerValue { get; set; }
        double? FloatValue { get; set; }
        DateTime? DateValue { get; set; }
        Guid? FileCabinetId { get; set; }
        ITorretecFileCabinet FileCabinet { get; set; }
    }

    public interface ITorretecFileCabinet
    {
        ITorretecFileCabinetDocument FileCabinetDocument { get; set; }
    }

    public interface ITorretecFileCabinetDocument
    {
        string Data { get; set; }
    }
}
