/*
 * Tests the Settings page. Saving stores the page size locally and a push preference on the
 * server. Clearing cached data removes vehicle rows and pictures but keeps settings. Requesting a
 * data export mails the user online and fails offline. Vehicle seeds the server with a listed
 * vehicle, its photo file, document and link, and one offer. Pages are opened from the menu
 * through TradersTests.Open.
 */
using System;
using System.IO;
using System.Linq;
using ELSANIA.Mobile.Shared.Models.Mobile;
using FreshMvvm;
using Newtonsoft.Json.Linq;
using OBRETOR.Pages;
using Plugin.Connectivity;
using SQLite;
using Telerik.XamarinForms.Primitives;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;
using Settings = MobileRepo.Models.Settings;

namespace OBRETOR.Tests
{
    public class SettingsTests
    {
        // A listed vehicle of the person with one offer and one photo.
        public static JObject Vehicle(AppHarness app)
        {
            // The vehicle belongs to the signed-in user and is marked ServerCreated. The returned
            // object carries the Id that the linked photo and offer rows refer to.
            var vehicle = app.Store.Put("Vehicle", new JObject { ["Status"] = 0, ["Datestamp"] = "2026-01-01T10:00:00", ["ChangedById"] = app.User.Id, ["Year"] = 2015, ["Colour"] = "Red", ["ServerCreated"] = true });
            // One Guid is used as the Id of both the file record and its document, and the
            // VehicleFileCabinet row ties that file to the vehicle.
            var photo = Guid.NewGuid();
            app.Store.Put("FileCabinet", new JObject { ["Id"] = photo, ["FileName"] = "front.jpg" });
            app.Store.Put("FileCabinetDocument", new JObject { ["Id"] = photo, ["Data"] = Convert.ToBase64String(new byte[] { 0xFF, 0xD8, 1, 2, 3 }) });
            app.Store.Put("VehicleFileCabinet", new JObject { ["VehicleId"] = vehicle["Id"], ["FileCabinetId"] = photo, ["Datestamp"] = "2026-01-01T10:00:00" });
            app.Store.Put("VehicleOffer", new JObject { ["VehicleId"] = vehicle["Id"], ["Amount"] = 100000 });
            return vehicle;
        }

        [Fact]
        public void SaveSettingsClearCachedDataAndExportData()
        {
            using (var app = new AppHarness())
            {
                Vehicle(app);
                var db = FreshIOC.Container.Resolve<SQLiteAsyncConnection>();
                TradersTests.Open<VehicleListPage>(app, "Vehicles");
                var pictures = Path.Combine(FileSystem.AppDataDirectory, "OBRETOR");
                // Opening Vehicles triggers the download. The wait ends once the photo document
                // row exists locally and the pictures folder under AppDataDirectory has been
                // created.
                AppHarness.WaitUntil(() => db.Table<FileCabinetDocument>().CountAsync().Result == 1 && Directory.Exists(pictures));
                Assert.Equal(1, db.Table<Vehicle>().CountAsync().Result);

                var page = TradersTests.Open<SettingsPage>(app, "Settings");
                var pageCount = Screen.Find<Entry>(page, e => e.Placeholder.StartsWith("Vehicles to load"));
                // The entry shows the default of 20 before it is changed to 35.
                AppHarness.WaitUntil(() => pageCount.Text == "20");
                Screen.Type(pageCount, "35");
                // The checkbox carries no text, so it is found by the path of its IsChecked
                // binding.
                Screen.Find<RadCheckBox>(page, c => ((Binding)c.GetBinding(RadCheckBox.IsCheckedProperty)).Path == "Person.SendUpdatePushNotifications").IsChecked = true;
                Screen.Tap(Screen.Find<Button>(page, b => b.Text == "Save"));
                AppHarness.WaitUntil(() => (bool?)app.Store.Get("Person", app.User.Id)["SendUpdatePushNotifications"] == true);
                // The page count is kept only in the local Settings table: no Settings record
                // reaches the server, while the push flag does reach the Person record.
                Assert.Equal(35, db.Table<Settings>().FirstAsync().Result.PageCount);
                Assert.Empty(app.Store.All("Settings"));
                Assert.Contains("Settings updated", Dialogs.Toasts);

                Screen.Tap(Screen.Find<Button>(page, b => b.Text == "Clear all cached data"));
                AppHarness.WaitUntil(() => Dialogs.Toasts.Contains("Cached data cleared"));
                // Clearing removes the pictures folder and every vehicle, offer, photo link, file
                // and document row, but keeps the single Settings row.
                Assert.False(Directory.Exists(pictures));
                Assert.Equal(0, db.Table<Vehicle>().CountAsync().Result + db.Table<VehicleOffer>().CountAsync().Result + db.Table<VehicleFileCabinet>().CountAsync().Result
                    + db.Table<FileCabinet>().CountAsync().Result + db.Table<FileCabinetDocument>().CountAsync().Result);
                Assert.Equal(1, db.Table<Settings>().CountAsync().Result);

                Screen.Tap(Screen.Find<Button>(page, b => b.Text == "Export data"));
                AppHarness.WaitUntil(() => Dialogs.Toasts.Contains("Data will be emailed shortly"));
                // Single throws unless exactly one export mail is in the outbox.
                var mail = app.Store.Outbox.Single(m => m.Subject == "Your data export");
                Assert.Equal(AppHarness.UserName, mail.To);
            }
        }

        [Fact]
        public void ExportDataOfflineSaysItFailedAndSendsNothing()
        {
            using (var app = new AppHarness())
            {
                var page = TradersTests.Open<SettingsPage>(app, "Settings");
                // The app is taken offline before the tap. The connection is restored in finally,
                // so a failing wait cannot leave later tests offline.
                CrossConnectivity.SetConnected(false);
                try
                {
                    Screen.Tap(Screen.Find<Button>(page, b => b.Text == "Export data"));
                    AppHarness.WaitUntil(() => Dialogs.Toasts.Contains("Failed to request data export"));
                }
                finally
                {
                    CrossConnectivity.SetConnected(true);
                }
                // After the offline failure nothing has been mailed and the loading dialog has
                // been closed.
                Assert.Empty(app.Store.Outbox);
                Assert.False(Dialogs.IsLoading);
            }
        }
    }
}
