/*
 * Defines the record classes for vehicles, offers and notifications that sqlite-net maps to local
 * tables, each keyed by a Guid Id marked [PrimaryKey]. Every class has the same Status, Datestamp,
 * ChangedById and ServerCreated columns beside its own data, and each implements IGuidPrimaryKey
 * and ISyncTable. Related rows point at each other only through Guid properties, such as
 * VehicleModel.VehicleMakeId and VehicleVariant.VehicleModelId. The classes themselves never
 * resolve these links. VehicleOffer is the only class with a property kept out of its table.
 */
using System;
using System.ComponentModel;
using MobileRepo;
using Torretec.Interfaces;
using SQLite;

namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    /// <summary>
    /// Links a vehicle to a file cabinet through two nullable Guids, so a row can be stored with
    /// either side unset.
    /// </summary>
    public class VehicleFileCabinet : IGuidPrimaryKey, ISyncTable
    {
        public VehicleFileCabinet()
        {

        }
        /// <summary>
        /// sqlite-net takes this attribute as the table's primary key. Because it is a Guid with no
        /// auto-increment, nothing here generates it, and the caller assigns a unique value before
        /// inserting.
        /// </summary>
        [PrimaryKey]
        public System.Guid Id
        {
            get;
            set;
        }
        
        
        /// <summary>
        /// Stored as a raw byte; this file gives its values no meaning.
        /// </summary>
        public byte Status
        {
            get;
            set;
        }
        
        public System.DateTime Datestamp
        {
            get;
            set;
        }
        
        public System.Guid ChangedById
        {
            get;
            set;
        }
        
        
        public System.Nullable<System.Guid> VehicleId
        {
            get;
            set;
        }
        
        
        public System.Nullable<System.Guid> FileCabinetId
        {
            get;
            set;
        }

        

        public bool ServerCreated
        {
            get;
            set;
        }

        
    }
}
namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    /// <summary>
    /// Sits at the top of the make, model and variant chain: VehicleModel refers to a make through
    /// VehicleMakeId, and VehicleVariant refers to a model through VehicleModelId.
    /// </summary>
    public class VehicleMake : IGuidPrimaryKey, ISyncTable
    {
        [PrimaryKey]
        public System.Guid Id
        {
            get;
            set;
        }
        
        
        public byte Status
        {
            get;
            set;
        }
        
        public System.DateTime Datestamp
        {
            get;
            set;
        }
        
        public System.Guid ChangedById
        {
            get;
            set;
        }
        
        public string Name
        {
            get;
            set;
        }

        public bool ServerCreated
        {
            get;
            set;
        }

        public bool UserHasType
        {
            get;
            set;
        }
    }
}
namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    /// <summary>
    /// Middle of the chain. It is found from a make by matching VehicleMakeId against
    /// VehicleMake.Id, and variants point back to it.
    /// </summary>
    public class VehicleModel : IGuidPrimaryKey, ISyncTable
    {
        public VehicleModel()
        {

        }

        [PrimaryKey]
        public System.Guid Id
        {
            get;
            set;
        }
        
        
        public byte Status
        {
            get;
            set;
        }
        
        public System.DateTime Datestamp
        {
            get;
            set;
        }
        
        public System.Guid ChangedById
        {
            get;
            set;
        }
        
        
        /// <summary>
        /// Nullable, so a model can be saved without a make. A row with null here matches no
        /// VehicleMake in a lookup by make.
        /// </summary>
        public System.Nullable<System.Guid> VehicleMakeId
        {
            get;
            set;
        }
        
        public string Name
        {
            get;
            set;
        }

        
        
        public bool ServerCreated
        {
            get;
            set;
        }

        public bool UserHasType
        {
            get;
            set;
        }


    }
}
namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    /// <summary>
    /// Records an offer on a vehicle. It keeps the offering party's contact details as plain
    /// columns beside a Person object that is not stored.
    /// </summary>
    public class VehicleOffer : IGuidPrimaryKey, ISyncTable, INotifyPropertyChanged
    {

        [PrimaryKey]
        public System.Guid Id
        {
            get;
            set;
        }
        
        
        public byte Status
        {
            get;
            set;
        }
        
        public System.DateTime Datestamp
        {
            get;
            set;
        }
        
        public System.Guid ChangedById
        {
            get;
            set;
        }
        
        
        public System.Nullable<System.Guid> VehicleId
        {
            get;
            set;
        }
        
        
        public System.Nullable<System.Guid> PersonId
        {
            get;
            set;
        }
        
        
        /// <summary>
        /// This is a separate column from PersonId, so the offer row holds two person references
        /// that can differ.
        /// </summary>
        public System.Nullable<System.Guid> OfferPersonId
        {
            get;
            set;
        }
        
        
        /// <summary>
        /// Nullable, so an offer can be saved without an amount. Null and 0 are stored as different
        /// values.
        /// </summary>
        public System.Nullable<decimal> Amount
        {
            get;
            set;
        }
        
        
        public string Comments
        {
            get;
            set;
        }

        public bool ServerCreated
        {
            get;
            set;
        }

        /// <summary>
        /// These contact columns are persisted. They stay available after a reload even though
        /// OfferPerson itself is not saved.
        /// </summary>
        public string OfferPerson_WhatsappName
        {
            get;
            set;
        }

        
        public string OfferPerson_WhatsappNumber
        {
            get;
            set;
        }

        /// <summary>
        /// sqlite-net leaves [Ignore] members out of the table. A VehicleOffer read back from the
        /// database has this null until other code fills it.
        /// </summary>
        [Ignore]
        public Person OfferPerson
        {
            get;
            set;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    /// <summary>
    /// Holds one free-text extra option per row for a vehicle. Nothing here limits how many rows
    /// one vehicle can have.
    /// </summary>
    public class VehicleOption : IGuidPrimaryKey, ISyncTable
    {

        public VehicleOption()
        {

        }
        [PrimaryKey]
        public System.Guid Id
        {
            get;
            set;
        }
        
        
        public byte Status
        {
            get;
            set;
        }
        
        public System.DateTime Datestamp
        {
            get;
            set;
        }
        
        public System.Guid ChangedById
        {
            get;
            set;
        }
        
        public System.Nullable<System.Guid> VehicleId
        {
            get;
            set;
        }
        
        public string ExtraOption
        {
            get;
            set;
        }

        public bool ServerCreated
        {
            get;
            set;
        }

        
    }
}
namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    public class VehicleVariant : IGuidPrimaryKey, ISyncTable
    {

        public VehicleVariant()
        {

        }

        [PrimaryKey]
        public System.Guid Id
        {
            get;
            set;
        }
        
        
        public byte Status
        {
            get;
            set;
        }
        
        public System.DateTime Datestamp
        {
            get;
            set;
        }
        
        public System.Guid ChangedById
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable link to VehicleModel.Id. A variant with null here belongs to no model in a
        /// lookup by model.
        /// </summary>
        public System.Nullable<System.Guid> VehicleModelId
        {
            get;
            set;
        }
        
        public string Name
        {
            get;
            set;
        }
        
        
        public bool ServerCreated
        {
            get;
            set;
        }

        public bool UserHasType
        {
            get;
            set;
        }
    }
}
namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    /// <summary>
    /// Holds a notification's title, body and JSON payload. Per-user delivery records live in
    /// VMNotificationUser.
    /// </summary>
    public class VMNotification : IGuidPrimaryKey, ISyncTable
    {

        public VMNotification()
        {

        }

        [PrimaryKey]
        public System.Guid Id
        {
            get;
            set;
        }
        
        
        public byte Status
        {
            get;
            set;
        }
        
        public System.DateTime Datestamp
        {
            get;
            set;
        }
        
        public System.Guid ChangedById
        {
            get;
            set;
        }
        
        
        /// <summary>
        /// Both flags are nullable bools, so each holds true, false or unset, and readers have to
        /// handle all three.
        /// </summary>
        public Nullable<System.Boolean> PhoneDataTrigger
        {
            get;
            set;
        }
        public Nullable<System.Boolean> PushNotification
        {
            get;
            set;
        }
        
        public string Title
        {
            get;
            set;
        }
        
        public string Body
        {
            get;
            set;
        }
        
        
        /// <summary>
        /// Kept as an unparsed string; no code in this class reads or validates its content.
        /// </summary>
        public string JSON
        {
            get;
            set;
        }

        public bool ServerCreated
        {
            get;
            set;
        }
    }
}
namespace ELSANIA.Mobile.Shared.Models.Mobile
{
    /// <summary>
    /// Joins a user to a notification, one row per pair. Unlike the vehicle links, both ids here
    /// are non-nullable Guids, so a row always carries two values.
    /// </summary>
    public class VMNotificationUser : IGuidPrimaryKey, ISyncTable
    {

        public VMNotificationUser()
        {

        }
        [PrimaryKey]
        public System.Guid Id
        {
            get;
            set;
        }
        
        
        public byte Status
        {
            get;
            set;
        }
        
        public System.DateTime Datestamp
        {
            get;
            set;
        }
        
        public System.Guid ChangedById
        {
            get;
            set;
        }
        
        public System.Guid UserId
        {
            get;
            set;
        }
        
        /// <summary>
        /// Matches VMNotification.Id when looking up the notification this user received.
        /// </summary>
        public System.Guid VMNotificationId
        {
            get;
            set;
        }
        
        
        public bool ServerCreated
        {
            get;
            set;
        }
 
    }
}
