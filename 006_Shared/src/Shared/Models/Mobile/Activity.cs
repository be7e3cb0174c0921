/*
 * A logged activity stored as a SQLite row keyed by Guid, holding its time, a SyncType string,
 * optional person and affected-record ids, and a description.
 */
using SQLite;
using System;
using Torretec.Interfaces;
using System.ComponentModel;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    public class Activity : ISyncTable
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public DateTime Datestamp { get; set; }
        public string SyncType { get; set; }
        public Guid? PersonId { get; set; }
        public Guid? AffectedId { get; set; }
        public string Description { get; set; }
        public bool ServerCreated { get; set; }
    }
}
