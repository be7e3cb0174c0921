/*
 * A stored card registration for a person as a SQLite row keyed by Guid, with masked card details,
 * customer IP and device information, the checkout id and the raw result.
 */
using SQLite;
using System;
using Torretec.Interfaces;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    public class PeachUserRegistration : ISyncTable
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public byte Status { get; set; }
        public DateTime Datestamp { get; set; }
        public Guid ChangedBy { get; set; }
        public Guid PersonId { get; set; }
        public string RegistrationId { get; set; }
        /// <summary>
        /// Only the last four digits and the BIN are kept, since the class has no field for a full
        /// card number.
        /// </summary>
        public string Last4Digits { get; set; }
        public string CardHolder { get; set; }
        public DateTime? CardExpiryDate { get; set; }
        public string Bin { get; set; }
        public string BinCountry { get; set; }
        public string CustomerIP { get; set; }
        public string CustomerIPCountry { get; set; }
        public string Device { get; set; }
        public string OS { get; set; }
        public string SDKVersion { get; set; }
        public string CheckoutId { get; set; }
        public string ResultJson { get; set; }
        public string ResultCode { get; set; }
        public string ResultCodeDescription { get; set; }
        /// <summary>
        /// RegistrationSuccess and IsDefault are nullable, so null means not set rather than false.
        /// </summary>
        public bool? RegistrationSuccess { get; set; }
        public bool? IsDefault { get; set; }
        public bool ServerCreated { get; set; }
    }
}
