/*
 * Content of a file cabinet entry: a Data string, a FilePath and the ServerCreated flag.
 */
using Torretec.Interfaces;
using System;

namespace Torretec.Common.Models
{
    public class TorretecFileCabinetDocument : ITorretecFileCabinetDocument
    {
        public Guid Id { get; set; }
        public string Data { get; set; }
        public bool ServerCreated { get; set; }
        public string FilePath { get; set; }
    }
}
