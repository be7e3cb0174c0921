/*
 * A stored file entry with name, description, type, status and change stamp, and its content
 * attached through FileCabinetDocument. ServerCreated decides whether a sync sends a create or an
 * update.
 */
using Torretec.Interfaces;
using System;

namespace Torretec.Common.Models
{
    public class TorretecFileCabinet : ITorretecFileCabinet
    {
        public Guid Id { get; set; }
        public byte Status { get; set; }
        public DateTime Datestamp { get; set; }
        public Guid ChangedById { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string FileType { get; set; }
        public bool ServerCreated { get; set; }
        public ITorretecFileCabinetDocument FileCabinetDocument { get; set; }
    }
}
