/*
 * One audit entry per payment result as a SQLite row keyed by Guid, holding the raw result JSON,
 * its code and description, a success flag and the payment type.
 */
using SQLite;
using System;
using Torretec.Interfaces;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    public class PeachPaymentAudit : ISyncTable
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public byte Status { get; set; }
        public DateTime Datestamp { get; set; }
        public Guid ChangedBy { get; set; }
        /// <summary>
        /// Required link to the PeachPayment row this entry audits, while the registration link
        /// below is optional.
        /// </summary>
        public Guid PeachPaymentId { get; set; }
        public string ResultJson { get; set; }
        public string ResultCode { get; set; }
        public string ResultCodeDescription { get; set; }
        public bool? ResultSuccess { get; set; }
        public Guid? PeachUserRegistrationId { get; set; }
        public string PaymentType { get; set; }
        public bool ServerCreated { get; set; }
    }
}
