/*
 * Joins a person to an update report type as a SQLite row keyed by Guid, with both ids optional
 * and status, timestamp and changed-by fields.
 */
using SQLite;
using System;
using Torretec.Interfaces;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    public class PersonUpdateReportType : ISyncTable
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public byte Status { get; set; }
        public DateTime Datestamp { get; set; }
        public Guid ChangedById { get; set; }
        public Guid? PersonId { get; set; }
        public Guid? UpdateReportTypeId { get; set; }
        public bool ServerCreated { get; set; }
    }
}
