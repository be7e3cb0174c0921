/*
 * Tests the sync queue. Saving through the repo service queues SyncAction rows, and SyncData sends
 * them to the server in app.Store or fetches records from it, marking each action processed.
 * SignedIn starts each test with a signed-in app whose startup syncs are over. Db, Repo and Sync
 * resolve the container's current services on every access. The tests cover choosing create or
 * update, merging edits made within five minutes, retry counting, token expiry, broker actions,
 * the Sync Actions page and offline behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ELSANIA.Mobile.Shared.Models.Mobile;
using FreshMvvm;
using Newtonsoft.Json.Linq;
using OBRETOR.Core.Pages;
using Plugin.Connectivity;
using SQLite;
using Torretec.Common.FormBuilder.Pages;
using Torretec.Common.MessagingCenterMessages;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;

namespace OBRETOR.Tests
{
    public class SyncTests
    {
        /// <summary>
        /// Expression-bodied, so each access asks the container again and gets the services
        /// registered for the running harness.
        /// </summary>
        private static SQLiteAsyncConnection Db => FreshIOC.Container.Resolve<SQLiteAsyncConnection>();
        private static IRepoService<SQLiteAsyncConnection> Repo => FreshIOC.Container.Resolve<IRepoService<SQLiteAsyncConnection>>();
        private static ISyncDataProvider<SyncAction> Sync => FreshIOC.Container.Resolve<ISyncDataProvider<SyncAction>>();

        /// <summary>
        /// tokenSeconds sets how long server tokens last. It is set before Start and sign-in, so
        /// even the first token gets that lifetime.
        /// </summary>
        private static AppHarness SignedIn(int tokenSeconds = 3600)
        {
            var app = new AppHarness(false);
            app.Store.TokenLifetimeSeconds = tokenSeconds;
            app.Start();
            var brokerSync = false;
            // Subscribed before sign-in so the background-sync message is not missed. The handler
            // only sets a flag that the wait below polls.
            MessagingCenter.Subscribe<string>(app, MessagingCenterMessages.SyncDataServiceMessageBackGroundSync, m => brokerSync = true);
            SignInTests.SignIn(app);
            app.WaitForPage<TutorialPage>();
            // Once the broker is started it asks for a background sync; let that one end before a test queues actions.
            SpinWait.SpinUntil(() => brokerSync, 10000);
            // If no message comes within 10 seconds, SpinUntil just returns and setup goes on. The
            // short sleep and one more SyncData then handle whatever the startup left queued.
            Thread.Sleep(200);
            Sync.SyncData().Wait();
            return app;
        }

        [Fact]
        public async Task SavedRecordIsUploadedThenUpdatedAndDeletedOnTheServer()
        {
            using (var app = SignedIn())
            {
                var offer = new VehicleOffer { Amount = 1000, Comments = "first", PersonId = app.User.Id, Datestamp = DateTime.Now };
                // Saving with true queues one unprocessed action for the new record, and for a
                // record not yet on the server that action is a Create.
                await Repo.InsertOrUpdate(offer, true);
                var queued = await Db.Table<SyncAction>().Where(a => a.AffectedId == offer.Id && !a.Processed).ToListAsync();
                Assert.Equal((byte)MessageActionType.Create, Assert.Single(queued).MessageActionType);

                await Sync.SyncData();
                Assert.Equal("first", (string)app.Store.Get("VehicleOffer", offer.Id)["Comments"]);
                var saved = await Db.FindAsync<VehicleOffer>(offer.Id);
                // After upload the local row is marked ServerCreated, which decides that later
                // saves queue updates.
                Assert.True(saved.ServerCreated);

                saved.Comments = "second";
                await Repo.InsertOrUpdate(saved, true);
                await Sync.SyncData();
                Assert.Equal("second", (string)app.Store.Get("VehicleOffer", offer.Id)["Comments"]);

                // Delete with true also queues an action. After the sync the server record is gone
                // and no action for any record is left unprocessed.
                await Repo.Delete(saved, true);
                await Sync.SyncData();
                Assert.Null(app.Store.Get("VehicleOffer", offer.Id));
                Assert.Equal(0, await Db.Table<SyncAction>().Where(a => !a.Processed).CountAsync());
            }
        }

        [Fact]
        public async Task DownloadActionFetchesARecordFromTheServer()
        {
            using (var app = SignedIn())
            {
                var id = Guid.NewGuid();
                app.Store.Put("Activity", new JObject { ["Id"] = id, ["PersonId"] = app.User.Id, ["Description"] = "Offer received", ["Datestamp"] = "2026-12-01T10:00:00" });

                // An action built from just the type and AffectedId downloads that record. It is
                // stored locally as ServerCreated, and the action is saved and marked processed.
                await Sync.SyncData(new List<SyncAction> { new SyncAction(typeof(Activity)) { AffectedId = id } });

                var row = await Db.FindAsync<Activity>(id);
                Assert.Equal("Offer received", row.Description);
                Assert.True(row.ServerCreated);
                Assert.True((await Db.FindAsync<SyncAction>(a => a.AffectedId == id)).Processed);
            }
        }

        [Fact]
        public async Task SyncActionsPageListsSyncsAndDeletesTheOutstandingActions()
        {
            using (var app = SignedIn())
            {
                var first = new VehicleOffer { Amount = 500, Comments = "first", Datestamp = DateTime.Now };
                await Repo.InsertOrUpdate(first, true);
                var page = TradersTests.Open<SyncActionsPage>(app, "Sync Actions");
                var list = app.Find<ListView>(l => l.IsVisible, page);
                Assert.Equal(first.Id, Assert.Single(list.Items.Cast<SyncAction>()).AffectedId);
                Assert.Equal("1 item(s)", Screen.Find<Label>(page, l => l.Text?.EndsWith("item(s)") == true).Text);

                Screen.Tap(Screen.Find<Button>(page, b => b.Text == "Sync Now"));
                AppHarness.WaitUntil(() => !list.Items.Cast<object>().Any());
                Assert.Equal("first", (string)app.Store.Get("VehicleOffer", first.Id)["Comments"]);

                var second = new VehicleOffer { Amount = 600, Comments = "second", Datestamp = DateTime.Now };
                await Repo.InsertOrUpdate(second, true);
                TradersTests.Open<OBRETOR.Pages.LandingPage>(app, "Home Page");
                TradersTests.Open<SyncActionsPage>(app, "Sync Actions");
                AppHarness.WaitUntil(() => list.Items.Cast<SyncAction>().Any());
                Assert.Equal(second.Id, Assert.Single(list.Items.Cast<SyncAction>()).AffectedId);

                Screen.Tap(Screen.Find<Button>(page, b => b.Text == "Clear"));
                AppHarness.WaitUntil(() => Dialogs.Toasts.Contains("Deleted all sync actions"));
                Assert.Empty(list.Items.Cast<object>());
                Assert.Equal(0, await Db.Table<SyncAction>().CountAsync());
                Assert.Null(app.Store.Get("VehicleOffer", second.Id));
            }
        }

        [Fact]
        public async Task FailingCallReachesTheServersLog()
        {
            using (var app = SignedIn())
            {
                var id = Guid.NewGuid();
                // The id exists nowhere on the server, so the GET fails with NotFound. The store
                // logs the call with its URL, method, result and the signed-in user's id.
                await Sync.SyncData(new List<SyncAction> { new SyncAction(typeof(Activity)) { AffectedId = id } });

                var logged = app.Store.FailedApiCalls.Single(c => ((string)c["Url"]).EndsWith("api/activity/" + id));
                Assert.Equal("GET", (string)logged["Type"]);
                Assert.StartsWith("NotFound", (string)logged["Result"]);
                Assert.Equal(app.User.Id, (Guid)logged["UserId"]);
            }
        }

        /// <summary>
        /// Returns the unprocessed actions for one record id.
        /// </summary>
        private static Task<List<SyncAction>> Queued(Guid id) => Db.Table<SyncAction>().Where(a => a.AffectedId == id && !a.Processed).ToListAsync();

        [Fact]
        public async Task ServerCreatedDecidesCreateOrUpdate()
        {
            using (var app = SignedIn())
            {
                var offer = new VehicleOffer { Comments = "new", Datestamp = DateTime.Now };
                await Repo.InsertOrUpdate(offer, true);
                // A record not yet on the server queues its create URL.
                Assert.Equal("api/VehicleOffer/create", Assert.Single(await Queued(offer.Id)).Url);
                offer.Comments = "changed before the create was sent";
                await Repo.InsertOrUpdate(offer, true);
                // A second save before any sync queues a second action next to the create instead
                // of changing it. The two action types must be 0 and 1, compared after sorting.
                Assert.Equal(new byte[] { 0, 1 }, (await Queued(offer.Id)).Select(a => a.MessageActionType).OrderBy(t => t));

                var id = Guid.NewGuid();
                app.Store.Put("Activity", new JObject { ["Id"] = id, ["Description"] = "from the server", ["Datestamp"] = "2026-12-01T10:00:00" });
                await Sync.SyncData(new List<SyncAction> { new SyncAction(typeof(Activity)) { AffectedId = id } });
                // A downloaded row is ServerCreated, so saving the same id queues a single Update
                // to the Activity update URL.
                await Repo.InsertOrUpdate(new Activity { Id = id, Description = "edited", Datestamp = DateTime.Now }, true);
                var update = Assert.Single(await Queued(id));
                Assert.Equal(((byte)MessageActionType.Update, "api/Activity/update"), (update.MessageActionType, update.Url));

                await Sync.SyncData();
                Assert.Equal("edited", (string)app.Store.Get("Activity", id)["Description"]);
                // The create and the later change both reach the server, which ends with the
                // latest comments, and the queue is left empty.
                Assert.Equal("changed before the create was sent", (string)app.Store.Get("VehicleOffer", offer.Id)["Comments"]);
                Assert.Empty(await Db.Table<SyncAction>().Where(a => !a.Processed).ToListAsync());
            }
        }

        [Fact]
        public async Task ChangesWithinFiveMinutesQueueOneActionAndUnchangedSavesNone()
        {
            using (var app = SignedIn())
            {
                var offer = new VehicleOffer { Comments = "a", Datestamp = DateTime.Now };
                // Once synced, the offer is on the server, so later changes queue updates.
                await Repo.InsertOrUpdate(offer, true);
                await Sync.SyncData();

                // Two changed saves and one unchanged save close together leave a single queued
                // update.
                offer.Comments = "b";
                await Repo.InsertOrUpdate(offer, true);
                offer.Comments = "c";
                await Repo.InsertOrUpdate(offer, true);
                await Repo.InsertOrUpdate(offer, true);
                var update = Assert.Single(await Queued(offer.Id));

                // Moving the queued update six minutes back puts it outside the five-minute
                // window, so the next change queues a second action.
                update.DateAdded = DateTime.Now.AddMinutes(-6);
                await Db.UpdateAsync(update);
                offer.Comments = "d";
                await Repo.InsertOrUpdate(offer, true);
                Assert.Equal(2, (await Queued(offer.Id)).Count);

                await Sync.SyncData();
                Assert.Equal("d", (string)app.Store.Get("VehicleOffer", offer.Id)["Comments"]);
                // With the queue emptied by the last sync, a new change queues exactly one action
                // again.
                offer.Comments = "e";
                await Repo.InsertOrUpdate(offer, true);
                Assert.Single(await Queued(offer.Id));
            }
        }

        [Fact]
        public async Task FailedActionIsCountedAndRetriedUntilTenFailuresThenDaily()
        {
            using (var app = SignedIn())
            {
                var id = Guid.NewGuid();
                // The server already holds this vehicle with another random ChangedById, and the
                // update sent from the app is answered Forbidden.
                app.Store.Put("Vehicle", new JObject { ["Id"] = id, ["Status"] = 0, ["ChangedById"] = Guid.NewGuid(), ["Colour"] = "Red" });
                await Repo.InsertOrUpdate(new Vehicle { Id = id, Colour = "Blue", ServerCreated = true }, true);

                // The failed action stays queued with FailedCount 1 and the Forbidden response.
                // The call is logged and the server still holds Red.
                await Sync.SyncData();
                var failed = Assert.Single(await Queued(id));
                Assert.Equal(1, failed.FailedCount);
                Assert.StartsWith("Forbidden", failed.ErrorResponse);
                Assert.Contains(app.Store.FailedApiCalls, c => ((string)c["Url"]).EndsWith("api/vehicle/updateMobile/" + id));
                Assert.Equal("Red", (string)app.Store.Get("Vehicle", id)["Colour"]);

                // Each further sync retries the action and raises the count while it is below ten.
                await Sync.SyncData();
                Assert.Equal(2, (await Queued(id))[0].FailedCount);

                failed = (await Queued(id))[0];
                // At a count of ten with a recent LastFail the action is skipped, so the count
                // stays 10.
                failed.FailedCount = 10;
                await Db.UpdateAsync(failed);
                await Sync.SyncData();
                Assert.Equal(10, (await Queued(id))[0].FailedCount);

                // With LastFail two days back it is retried once more and reaches 11, the daily
                // retry after ten failures.
                failed.LastFail = DateTime.Now.AddDays(-2);
                await Db.UpdateAsync(failed);
                await Sync.SyncData();
                Assert.Equal(11, (await Queued(id))[0].FailedCount);
            }
        }

        [Fact]
        public async Task ExpiredTokenIsRefreshedOrSignedInAgainBeforeAnUpload()
        {
            // A two-second token lifetime lets the test wait for the token to expire.
            using (var app = SignedIn(2))
            {
                var cred = FreshIOC.Container.Resolve<ICredentialService>();
                var first = cred.AccessToken;
                AppHarness.WaitUntil(() => cred.TokenExpires < DateTime.UtcNow);

                var offer = new VehicleOffer { Comments = "after expiry", Datestamp = DateTime.Now };
                await Repo.InsertOrUpdate(offer, true);
                // The upload still succeeds after expiry, and the access token has changed.
                await Sync.SyncData();
                Assert.NotNull(app.Store.Get("VehicleOffer", offer.Id));
                Assert.NotEqual(first, cred.AccessToken);

                // Saves the access token again with "no longer valid" as the third value. After it
                // expires again, the next upload must still reach the server with the new
                // comments.
                await cred.SaveAccessToken(cred.AccountName, cred.AccessToken, "no longer valid");
                AppHarness.WaitUntil(() => cred.TokenExpires < DateTime.UtcNow);
                offer.Comments = "refresh refused";
                await Repo.InsertOrUpdate(offer, true);
                await Sync.SyncData();
                Assert.Equal("refresh refused", (string)app.Store.Get("VehicleOffer", offer.Id)["Comments"]);
            }
        }

        [Fact]
        public async Task BrokerDownloadMapsTheTypeNameAndABrokerDeleteRemovesTheRow()
        {
            using (var app = SignedIn())
            {
                var id = Guid.NewGuid();
                app.Store.Put("Activity", new JObject { ["Id"] = id, ["Description"] = "mapped", ["Datestamp"] = "2026-12-01T10:00:00" });
                // Builds a broker action that names its type only through the Type and
                // MobileDbType strings, with FromBroker and UseTypeMapping set.
                SyncAction Broker(MessageActionType type) => new SyncAction { AffectedId = id, Type = "Activity", MobileDbType = "Activity", FromBroker = true, UseTypeMapping = true, MessageActionType = (byte)type, DateAdded = DateTime.Now };

                await Sync.SyncData(new List<SyncAction> { Broker(MessageActionType.Update) });
                // A broker Update downloads the record into the local Activity table.
                Assert.Equal("mapped", (await Db.FindAsync<Activity>(id)).Description);

                // A broker Delete removes the local row.
                await Sync.SyncData(new List<SyncAction> { Broker(MessageActionType.Delete) });
                Assert.Null(await Db.FindAsync<Activity>(id));
            }
        }

        [Fact]
        public async Task OfflineSyncKeepsTheActionsTillTheConnectionReturns()
        {
            using (var app = SignedIn())
            {
                // The app goes offline before the save and comes back online in finally, even if a
                // step fails.
                CrossConnectivity.SetConnected(false);
                try
                {
                    var offer = new VehicleOffer { Comments = "offline", Datestamp = DateTime.Now };
                    await Repo.InsertOrUpdate(offer, true);
                    var page = TradersTests.Open<SyncActionsPage>(app, "Sync Actions");
                    var list = app.Find<ListView>(l => l.IsVisible, page);
                    // Sync Now shows a no-connection toast, and a direct SyncData returns false.
                    // The action stays listed and nothing reaches the server.
                    Screen.Tap(Screen.Find<Button>(page, b => b.Text == "Sync Now"));
                    Assert.Contains("No data connection to do the sync", Dialogs.Toasts);
                    Assert.False(await Sync.SyncData());
                    Assert.Single(list.Items.Cast<SyncAction>());
                    Assert.Null(app.Store.Get("VehicleOffer", offer.Id));

                    // Restoring the connection alone sends the queued action and empties the list,
                    // with no further sync call from the test.
                    CrossConnectivity.SetConnected(true);
                    AppHarness.WaitUntil(() => app.Store.Get("VehicleOffer", offer.Id) != null && !list.Items.Cast<object>().Any());
                }
                finally
                {
                    CrossConnectivity.SetConnected(true);
                }
            }
        }
    }
}
