/*
 * Checks that activities reach the local database through push announcements and are listed and
 * cleared on the Activities page. Announce builds the push payload, and the tests wait on the row
 * count of the SQLite Activity table. The first test announces two of three stored activities,
 * then checks the list's count and newest-first order before Clear All. The second clears one
 * announced activity, then checks that a later push brings in only the activity it names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FreshMvvm;
using Newtonsoft.Json.Linq;
using OBRETOR.Pages;
using Plugin.FirebasePushNotification;
using SQLite;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;
using Activity = ELSANIA.Mobile.Shared.Models.Mobile.Activity;

namespace OBRETOR.Tests
{
    public class ActivitiesTests
    {
        // The backend tells the phone about new activities with a push whose "ext" holds the sync actions.
        static void Announce(params object[] activityIds)
        {
            // Each id becomes one action with a fresh Guid as its own Id and the id as text in
            // AffectedId. The array is serialized to a JSON string, so Announce(a, b) sends a
            // two-element array naming a and b.
            var actions = new JArray(activityIds.Select(id => new JObject { ["Id"] = Guid.NewGuid(), ["AffectedId"] = id.ToString(), ["Type"] = "CustomActivity", ["MessageActionType"] = 1 }));
            CrossFirebasePushNotification.Deliver(new Dictionary<string, object> { ["ext"] = actions.ToString() });
        }

        [Fact]
        public void ActivitiesArriveByPushListNewestFirstAndClearAll()
        {
            using (var app = new AppHarness())
            {
                // Three activities are stored, but only the first two are announced later. The
                // local table and the list are therefore expected to hold exactly two.
                var older = app.Store.Put("Activity", new JObject { ["PersonId"] = app.User.Id, ["Datestamp"] = "2026-03-01T09:00:00", ["Description"] = "Vehicle shared" });
                var newer = app.Store.Put("Activity", new JObject { ["PersonId"] = app.User.Id, ["Datestamp"] = "2026-03-02T09:00:00", ["Description"] = "Offer received" });
                app.Store.Put("Activity", new JObject { ["PersonId"] = app.User.Id, ["Datestamp"] = "2026-03-03T09:00:00", ["Description"] = "Not announced" });
                SignInTests.SignIn(app);
                app.WaitForPage<OBRETOR.Core.Pages.TutorialPage>();
                Announce(older["Id"], newer["Id"]);
                var db = FreshIOC.Container.Resolve<SQLiteAsyncConnection>();
                AppHarness.WaitUntil(() => db.Table<Activity>().CountAsync().Result == 2);

                // The list must show the activity with the later Datestamp first, although it was
                // stored second.
                var page = TradersTests.Open<ActivitiesPage>(app, "Activities");
                var list = Screen.Find<ListView>(page);
                AppHarness.WaitUntil(() => list.Items.Cast<object>().Count() == 2);
                Assert.Equal(new[] { "Offer received", "Vehicle shared" }, list.Items.Cast<Activity>().Select(a => a.Description));

                // Clear All must empty both the list and the local table, and report it with a
                // toast.
                Screen.Tap(Screen.Find<Button>(page, b => b.Text == "Clear All"));
                AppHarness.WaitUntil(() => !list.Items.Cast<object>().Any());
                Assert.Equal(0, db.Table<Activity>().CountAsync().Result);
                Assert.Contains("Deleted all activites", Dialogs.Toasts);
            }
        }

        [Fact]
        public void ALaterPushDownloadsOnlyTheNewlyAnnouncedActivity()
        {
            using (var app = new AppHarness())
            {
                var first = app.Store.Put("Activity", new JObject { ["PersonId"] = app.User.Id, ["Datestamp"] = "2026-03-01T09:00:00", ["Description"] = "First" });
                var second = app.Store.Put("Activity", new JObject { ["PersonId"] = app.User.Id, ["Datestamp"] = "2026-03-02T09:00:00", ["Description"] = "Second" });
                var page = TradersTests.Open<ActivitiesPage>(app, "Activities");
                // Before any push, the page shows its empty-state label.
                Assert.True(Screen.Find<Label>(page, l => l.Text == "No activities found").IsVisible);
                // The first activity is announced, downloaded and cleared, so the table is empty
                // before the second push.
                Announce(first["Id"]);
                var db = FreshIOC.Container.Resolve<SQLiteAsyncConnection>();
                AppHarness.WaitUntil(() => db.Table<Activity>().CountAsync().Result == 1);
                Screen.Tap(Screen.Find<Button>(page, b => b.Text == "Clear All"));
                AppHarness.WaitUntil(() => db.Table<Activity>().CountAsync().Result == 0);

                Announce(second["Id"]);
                AppHarness.WaitUntil(() => db.Table<Activity>().CountAsync().Result == 1);
                // After the count reaches one, a short pause keeps the contents check below from
                // running while another download could still arrive. Only Second may be present.
                System.Threading.Thread.Sleep(300);
                Assert.Equal(new[] { "Second" }, db.Table<Activity>().ToListAsync().Result.Select(a => a.Description));
            }
        }
    }
}
