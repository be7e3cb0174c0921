/*
 * Lists the model types the sync provider may store and hands it a dictionary keyed by each type's
 * short name; the provider must be registered before this runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FreshMvvm;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using Torretec.Interfaces.Strategy;
using ELSANIA.Mobile.Shared.Models.Mobile;

namespace OBRETOR.Bootstrap
{
    // Maps the type names the server's broker messages carry to the app's tables.
    class SetupDatabaseMapping : IStrategy
    {
        public async Task Run()
        {
            var tables = new[]
            {
                typeof(Activity), typeof(BodyType), typeof(ConditionType), typeof(FileCabinet), typeof(FileCabinetDocument),
                typeof(FuelType), typeof(PeachPayment), typeof(PeachUserRegistration), typeof(Person), typeof(PersonLinkedContact),
                typeof(PersonUpdateReportType), typeof(SubscriptionPayment), typeof(SubscriptionStatusType), typeof(SyncDataType),
                typeof(TransmissionType), typeof(UpdateReportType), typeof(Vehicle), typeof(VehicleFileCabinet), typeof(VehicleMake),
                typeof(VehicleModel), typeof(VehicleOffer), typeof(VehicleOption), typeof(VehicleVariant)
            };
            // Keys come from Type.Name without the namespace, e.g. typeof(Vehicle) gives the key
            // "Vehicle"; two types with the same short name would make ToDictionary throw.
            FreshIOC.Container.Resolve<ISyncDataProvider<SyncAction>>().RegisterTypeMappings(tables.ToDictionary(o => o.Name, o => o));
        }
    }
}
