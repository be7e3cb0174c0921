/*
 * Metadata for a stored file as a SQLite row keyed by Guid, with name, description and type
 * strings alongside status, timestamp and changed-by fields.
 */
using SQLite;
using System;
using Torretec.Interfaces;
using System.ComponentModel;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    public class FileCabinet : ISyncTable
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public byte Status { get; set; }
        public DateTime Datestamp { get; set; }
        public Guid ChangedById { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string FileType { get; set; }
        public bool ServerCreated { get; set; }
    }
}
