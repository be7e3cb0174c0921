/*
 * A person's profile and subscription state as a SQLite row keyed by Guid. Three computed
 * properties are added that are never stored: whether the subscription is active, a subscription
 * status label, and a display name built from the name fields.
 */
using SQLite;
using System;
using Torretec.Interfaces;
using System.ComponentModel;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    public class Person : ISyncTable
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public byte Status { get; set; }
        public DateTime Datestamp { get; set; }
        public Guid ChangedById { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public DateTime? DOB { get; set; }
        public string WhatsappName { get; set; }
        public string WhatsappNumber { get; set; }
        public bool? SendUpdatePushNotifications { get; set; }
        public double? CacheDataDurationHours { get; set; }
        public DateTime? RegistrationDate { get; set; }
        public DateTime? TrialEndDate { get; set; }
        public Guid? SyncDataTypeId { get; set; }
        /// <summary>
        /// Compared against fixed Guids by the computed properties below, and a null value matches
        /// none of them.
        /// </summary>
        public Guid? SubscriptionStatusTypeId { get; set; }
        public bool? IsSubscribed { get; set; }
        public DateTime? SubscriptionAnniversaryDate { get; set; }
        public int? SubscriptionPaymentDay { get; set; }
        public string Comments { get; set; }
        public string MobileNumber { get; set; }
        public string CompanyName { get; set; }
        public string InvoicedTo { get; set; }
        public string CompanyRegistration { get; set; }
        public string Email { get; set; }
        public bool ServerCreated { get; set; }
        #region "Client Side Only"
        [Ignore]
        public bool ActiveSubscription
        {
            get
            {
                // True only when the id equals the same Guid that FriendlySubscriptionStatus
                // reports as active, so null gives false.
                return SubscriptionStatusTypeId == new Guid("B1058504-1841-4BFF-A149-8B798140EF2B");
            }
        }
        [Ignore]
        public string FriendlySubscriptionStatus
        {
            get
            {
                // Checked in order: the active Guid first, then the trial Guid, whose label shows
                // TrialEndDate in dd MMM yyyy form or leaves it blank when null. Any other value,
                // including null, reads as suspended.
                if (SubscriptionStatusTypeId == new Guid("B1058504-1841-4BFF-A149-8B798140EF2B"))
                    return "Active Subscription";
                else if (SubscriptionStatusTypeId == new Guid("4960F37B-4C5B-4464-8E37-9074241D8389"))
                    return string.Format("Trial Subscription (Ends {0})", TrialEndDate?.ToString("dd MMM yyyy"));
                else
                    return "Suspended Subscription";
            }
        }

        [Ignore]
        public string DisplayName
        {
            get
            {
                // Builds the name from the parts that are present. Ann, Lee and Annie give "Ann
                // Lee (Annie)", and Annie alone gives "Annie". Ann and Lee alone give "Ann Lee "
                // with a trailing space, and no parts give an empty string.
                string displayName = "";
                if (!string.IsNullOrEmpty(Firstname))
                    displayName += Firstname + " ";

                if (!string.IsNullOrEmpty(Lastname))
                    displayName += Lastname + " ";

                if (!string.IsNullOrEmpty(WhatsappName))
                {
                    if (displayName.Length == 0)
                        displayName = WhatsappName;
                    else
                        displayName += "(" + WhatsappName + ")";
                }

                return displayName;
            }
        }
        #endregion

    }
}
