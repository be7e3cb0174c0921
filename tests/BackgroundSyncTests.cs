/*
 * Checks that the background-sync message makes the app run its sync service, which delivers a
 * local edit to the server and then stops. The test signs in and waits out the sync the app starts
 * by itself, so no service is running. It then renames the user's Person row and sends the
 * message. Finally it polls until the service is gone and checks both the local SyncAction table
 * and the server's record.
 */
using System;
using System.Linq;
using FreshMvvm;
using OBRETOR.Core.Pages;
using SQLite;
using Torretec.Common.MessagingCenterMessages;
using Torretec.Common.Sync;
using Torretec.Common.Sync.BackgroundService.Android;
using Torretec.Interfaces;
using Xamarin.Forms;
using Xunit;
using Person = ELSANIA.Mobile.Shared.Models.Mobile.Person;

namespace OBRETOR.Tests
{
    public class BackgroundSyncTests
    {
        [Fact]
        public void TheBackGroundSyncMessageRunsTheSyncServiceUntilTheActionsAreDone()
        {
            using (var app = new AppHarness())
            {
                SignInTests.SignIn(app);
                app.WaitForPage<TutorialPage>();
                BrokerTests.WaitForTheAppsOwnSync(app);
                Func<bool> running = () => Android.App.Instrumentation.RunningServices.OfType<SyncDataService>().Any();
                var db = FreshIOC.Container.Resolve<SQLiteAsyncConnection>();
                var person = db.Table<Person>().Where(p => p.Id == app.User.Id).FirstAsync().Result;
                person.Firstname = "Renamed";
                // Saved through IRepoService rather than straight on the connection, so the edit
                // takes the app's own save path, which the later sync has to deliver.
                FreshIOC.Container.Resolve<IRepoService<SQLiteAsyncConnection>>().InsertOrUpdate(person, true, false).Wait();

                MessagingCenter.Send(MessagingCenterMessages.SyncDataServiceMessage, MessagingCenterMessages.SyncDataServiceMessageBackGroundSync);
                // Checked straight after Send with no wait, so the service has to be started
                // synchronously by whoever handles the message.
                Assert.True(running());
                Assert.Equal("Data syncing", Android.App.Instrumentation.ForegroundNotifications.Last().Title);
                AppHarness.WaitUntil(() => !running());
                // No unprocessed SyncAction rows plus the server's Firstname together show that
                // the edit went out and was marked done.
                Assert.Equal(0, db.Table<SyncAction>().Where(a => !a.Processed).CountAsync().Result);
                Assert.Equal("Renamed", (string)app.Store.Get("Person", app.User.Id)["Firstname"]);
            }
        }
    }
}
