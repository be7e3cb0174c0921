/*
 * SQLite table row for an app user, keyed by the Guid Id, with contact and device details.
 */
using SQLite;
using System;

namespace Torretec.Common.Models
{
    public class User
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public String Username { get; set; }
        public String DeviceId { get; set; }
        public String Email { get; set; }
        public String PhoneNumber { get; set; }
        public String DisplayName { get; set; }
    }
}
