/*
 * Creates the local SQLite schema, with one table per model type including SyncAction, on the
 * connection registered in the FreshIOC container. The generic CreateTablesAsync overloads take
 * five types per call, and the last type is created on its own. Any failure is rethrown to whoever
 * runs the strategy.
 */
using System;
using System.Threading.Tasks;
using FreshMvvm;
using Torretec.Common;
using Torretec.Common.Models;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using Torretec.Interfaces.Strategy;
using ELSANIA.Mobile.Shared.Models.Mobile;
using MobileRepo.Models;
using MobileRepo.Repo;
using SQLite;
using OBRETOR.Configuration;
using OBRETOR.Helpers;

namespace OBRETOR.Bootstrap
{
    class SetupDatabase : IStrategy
    {
        public object Parameter { get; set; }
        public object Result { get; private set; }

        public async Task Run()
        {
            try
            {
                SQLiteAsyncConnection db = FreshIOC.Container.Resolve<SQLiteAsyncConnection>();

                // In sqlite-net, CreateTablesAsync creates missing tables and adds new columns to
                // existing ones, so it can run on every start without dropping stored rows.
                await db.CreateTablesAsync<SyncAction, User, Activity, ConditionType, Settings>();
                await db.CreateTablesAsync<BodyType, FileCabinet, FileCabinetDocument, FuelType, PeachPayment>();
                await db.CreateTablesAsync<PeachUserRegistration, Person, PersonLinkedContact, PersonUpdateReportType, SubscriptionPayment>();
                await db.CreateTablesAsync<SubscriptionStatusType, SyncDataType, TransmissionType, UpdateReportType, Vehicle>();
                await db.CreateTablesAsync<VehicleFileCabinet, VehicleMake, VehicleModel, VehicleOffer, VehicleOption>();
                await db.CreateTableAsync<VehicleVariant>();

            }
            catch (Exception e)
            {

                throw e;
            }
        }
    }
}
