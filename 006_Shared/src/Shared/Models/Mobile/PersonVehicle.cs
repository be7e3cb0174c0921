/*
 * Joins a person to a vehicle as a SQLite row keyed by Guid, with both ids optional and status,
 * timestamp and changed-by fields.
 */
using SQLite;
using System;
using Torretec.Interfaces;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    public class PersonVehicle : ISyncTable
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public byte Status { get; set; }
        public DateTime Datestamp { get; set; }
        public Guid ChangedById { get; set; }
        public Guid? PersonId { get; set; }
        public Guid? VehicleId { get; set; }
        public bool ServerCreated { get; set; }
    }
}
