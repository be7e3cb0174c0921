/*
 * A card payment result as a SQLite row keyed by Guid. It holds the amounts, currency, brand, raw
 * result JSON and code, checkout, transaction and invoice ids, and an optional subscription
 * payment link.
 */
using SQLite;
using System;
using Torretec.Interfaces;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    public class PeachPayment : ISyncTable
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public byte Status { get; set; }
        public DateTime Datestamp { get; set; }
        public Guid ChangedBy { get; set; }
        public decimal? Amount { get; set; }
        public string Currency { get; set; }
        public string Brand { get; set; }
        public string Type { get; set; }
        public string ResultJson { get; set; }
        public string ResultCode { get; set; }
        public string ResultCodeDescription { get; set; }
        public bool? PaymentSuccess { get; set; }
        public string CheckOutId { get; set; }
        public string TransactionId { get; set; }
        public string InvoiceId { get; set; }
        public decimal? ProcessedAmount { get; set; }
        public Guid? SubscriptionPaymentId { get; set; }
        public string PaymentId { get; set; }
        public bool ServerCreated { get; set; }
        #region "Client Side Only"
        /// <summary>
        /// [Ignore] keeps this computed label out of the table.
        /// </summary>
        [Ignore]
        public string FriendlyPaymentSuccess
        {
            // Only an explicit true reads as success, so both false and null give "Payment
            // Failed".
            get { return PaymentSuccess == true ? "Payment Successful" : "Payment Failed"; }
        }
        #endregion
    }
}
