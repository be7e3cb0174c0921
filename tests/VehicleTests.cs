/*
 * Exercises the vehicle screens end to end. It covers the detail view with lookup pickers, saving
 * and archiving, offers, the photo gallery, sharing, and the list's paging, search, filters and
 * sort. Each test builds server data with SeedLookups, Seed, With and SeedPicture before calling
 * app.Start, because AppHarness(false) defers start-up. Navigation reuses TradersTests.Open, and
 * helpers such as PickLookup, ShowTab, Filter and Visible drive the controls a person would touch.
 * Results are read on screen through Shown, Offers and Photos, locally through Local, and on the
 * server through app.Store, mostly by polling.
 */
using System;
using System.Linq;
using ELSANIA.Mobile.Shared.Models.Mobile;
using Newtonsoft.Json.Linq;
using ButtonCircle.FormsPlugin.Abstractions;
using GenericFormBuilder.Domain.Controls.CustomControls;
using OBRETOR.Controls;
using Torretec.Common.FormBuilder.Models;
using OBRETOR.Pages;
using OBRETOR.PageModels;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;

namespace OBRETOR.Tests
{
    public class VehicleTests
    {
        /// <summary>
        /// Generated once and shared by every test in the class, so lookup rows and vehicles refer
        /// to the same make, model and body type ids.
        /// </summary>
        static readonly Guid Toyota = Guid.NewGuid(), Ford = Guid.NewGuid(), Corolla = Guid.NewGuid(), Sedan = Guid.NewGuid();

        static void SeedLookups(AppHarness app)
        {
            // Corolla belongs to the Toyota make. No Ford model is seeded here, so a test needing
            // one adds it itself.
            app.Store.Put("VehicleMake", new JObject { ["Id"] = Toyota, ["Name"] = "Toyota" });
            app.Store.Put("VehicleMake", new JObject { ["Id"] = Ford, ["Name"] = "Ford" });
            app.Store.Put("VehicleModel", new JObject { ["Id"] = Corolla, ["Name"] = "Corolla", ["VehicleMakeId"] = Toyota });
            app.Store.Put("BodyType", new JObject { ["Id"] = Sedan, ["Name"] = "Sedan" });
        }

        /// <summary>
        /// Registration is "CA " plus day, and the datestamp grows with day, so a higher day is a
        /// newer vehicle; the list shows days 1, 2 and 3 as "3,2,1". Day must be a valid day of the
        /// month or the DateTime constructor throws.
        /// </summary>
        static JObject Seed(AppHarness app, int day, Guid make, string colour, int year, int mileage)
        {
            return app.Store.Put("Vehicle", new JObject
            {
                ["Id"] = Guid.NewGuid(), ["Status"] = 0, ["Datestamp"] = new DateTime(2026, 1, day, 10, 0, 0).ToString("s"), ["ChangedById"] = app.User.Id,
                ["VehicleMakeId"] = make, ["Year"] = year, ["Colour"] = colour, ["Mileage"] = mileage, ["Registration"] = "CA " + day
            });
        }

        // Focuses a lookup entry, optionally searches in its popup and picks the item shown as `name`.
        public static void PickLookup(AppHarness app, string placeholder, string name, string search = null)
        {
            // Only an entry with this placeholder whose ItemsSource is already set is tapped, so
            // the picker has its lookups before the popup opens.
            Screen.Tap(app.Find<EntryLookupBinding>(e => e.Placeholder == placeholder && e.ItemsSource != null));
            var popup = app.WaitForPage<DropdownSearchPopup>();
            if (search != null)
                Screen.Type(Screen.Find<SearchBar>(popup), search);
            var list = Screen.Find<ListView>(popup);
            // Polls because the popup's list may fill after it opens or after the search narrows
            // it.
            var item = AppHarness.WaitFor(() => list.Items.Cast<ControlLookup>().FirstOrDefault(l => l.DisplayText == name));
            list.SendItemTapped(item);
            // Waits for the popup to close so the next step acts on the page beneath.
            AppHarness.WaitUntil(() => !(Screen.CurrentPage is DropdownSearchPopup));
        }

        // The registrations the vehicle list shows, in order.
        static string Shown(VehicleListPage page) => string.Join(",", Screen.Find<CollectionView>(page).Items.Cast<Vehicle>().Select(v => v.Registration.Substring(3)));

        // What the person sees: the element and all its parents are visible.
        public static bool Shows(Element e) => e == null || e is Page || (!(e is VisualElement v) || v.IsVisible) && Shows(e.Parent);

        /// <summary>
        /// Finds an element matching the filter that is also visible through every parent. This
        /// separates controls with the same placeholder in shown and hidden sections.
        /// </summary>
        public static T Visible<T>(AppHarness app, Func<T, bool> match) where T : Element => app.Find<T>(e => match(e) && Shows(e));

        // Taps the vehicle in the list once it shows (with its picture, when it has one).
        static VehicleDetailPage OpenVehicle(AppHarness app, string registration, bool picture = false)
        {
            // Opens the Vehicles page from the menu each time. With picture set, it waits until
            // the row also has a PicturePath before tapping.
            var list = Screen.Find<CollectionView>(TradersTests.Open<VehicleListPage>(app, "Vehicles"));
            list.SendItemTapped(AppHarness.WaitFor(() => list.Items.Cast<Vehicle>().FirstOrDefault(v => v.Registration == registration && (!picture || v.PicturePath != null))));
            return app.WaitForPage<VehicleDetailPage>();
        }

        /// <summary>
        /// Reads the vehicle straight from the local SQLite table and blocks on Result; returns
        /// null until the row exists.
        /// </summary>
        static Vehicle Local(Guid id) => FreshMvvm.FreshIOC.Container.Resolve<SQLite.SQLiteAsyncConnection>().Table<Vehicle>().Where(v => v.Id == id).FirstOrDefaultAsync().Result;

        [Fact]
        public void DetailShowsEditsWithLookupsSavesAndArchives()
        {
            using (var app = new AppHarness(false))
            {
                SeedLookups(app);
                var ranger = Guid.NewGuid();
                // A Ford model gives the model picker something to offer once the make changes to
                // Ford.
                app.Store.Put("VehicleModel", new JObject { ["Id"] = ranger, ["Name"] = "Ranger", ["VehicleMakeId"] = Ford });
                var car = Seed(app, 1, Toyota, "Red", 2015, 120000);
                car["VehicleModelId"] = Corolla;
                car["BodyTypeId"] = Sedan;
                // Stored again so the server record carries the model and body type before
                // start-up.
                app.Store.Put("Vehicle", car);
                var id = (Guid)car["Id"];
                app.Start();

                var page = OpenVehicle(app, "CA 1");
                // The detail shows names resolved from the stored ids, and the mileage with a
                // thousands separator: 120000 appears as "120,000".
                Assert.Equal("Toyota", Visible<Entry>(app, e => e.Placeholder == "Make").Text);
                Assert.Equal("Corolla", Visible<Entry>(app, e => e.Placeholder == "Model").Text);
                Assert.Equal("120,000", Visible<Entry>(app, e => e.Placeholder == "Mileage").Text);

                // The edit button switches the page into edit mode; the Save button becoming
                // visible marks that.
                Screen.Tap(Visible<CircleButton>(app, b => b.Icon == "md-create"));
                AppHarness.WaitUntil(() => Shows(Screen.Find<Button>(page, b => b.Text == "Save")));
                // Typing "fo" narrows the make popup. Picking Ford must let the model picker offer
                // Ranger.
                PickLookup(app, "Make", "Ford", "fo");
                PickLookup(app, "Model", "Ranger");
                Screen.Type(Visible<Entry>(app, e => e.Placeholder == "Colour"), "Silver");
                // Typed without a separator; the server must end up with the plain integer 130000.
                Screen.Type(Visible<Entry>(app, e => e.Placeholder == "Mileage"), "130000");
                Screen.Tap(Visible<Button>(app, b => b.Text == "Save"));

                // The local row is saved first with the new model id and its model name. The
                // server copy is then polled until its colour changes, and its make, model and
                // mileage are checked.
                AppHarness.WaitUntil(() => Local(id)?.Colour == "Silver");
                Assert.Equal(ranger, Local(id).VehicleModelId);
                Assert.Equal("Ranger", Local(id).VehicleModel_Name);
                var stored = AppHarness.WaitFor(() => (string)app.Store.Get("Vehicle", id)["Colour"] == "Silver" ? app.Store.Get("Vehicle", id) : null);
                Assert.Equal(Ford, (Guid)stored["VehicleMakeId"]);
                Assert.Equal(ranger, (Guid)stored["VehicleModelId"]);
                Assert.Equal(130000, (int)stored["Mileage"]);
                AppHarness.WaitUntil(() => Visible<Entry>(app, e => e.Placeholder == "Make").Text == "Ford");

                Screen.PressBack();
                var list = app.WaitForPage<VehicleListPage>();
                // Single throws unless the list shows exactly one options button, one per listed
                // vehicle.
                var options = Screen.FindAll<CircleButton>(list, b => b.Icon == "md-more-vert").Single();
                Screen.Tap(options);
                // Archive is picked from the options sheet. The second Answer fills the reason
                // prompt and returns it so its title can be checked.
                AppHarness.Answer("Archive");
                var prompt = AppHarness.Answer("Archive", "Sold to a dealer");
                Assert.Equal("Reason for archiving", prompt.Title);
                // The archived vehicle leaves the list. The server copy gets Status 2 and the
                // typed reason in StatusComments.
                AppHarness.WaitUntil(() => Screen.Find<CollectionView>(list).Items.Count == 0);
                AppHarness.WaitUntil(() => (int)app.Store.Get("Vehicle", id)["Status"] == 2);
                Assert.Equal("Sold to a dealer", (string)app.Store.Get("Vehicle", id)["StatusComments"]);
            }
        }

        /// <summary>
        /// The tab bar is taken to be the last CollectionView on the page. The page title switching
        /// to the tab name marks that the tab is shown.
        /// </summary>
        static void ShowTab(VehicleDetailPage page, string tab)
        {
            var bar = Screen.FindAll<CollectionView>(page).Last();
            bar.SendItemTapped(bar.Items.Cast<Torretec.Common.Models.NavigationItemModel>().First(i => i.PageHeader == tab));
            AppHarness.WaitUntil(() => page.Title == tab);
        }

        /// <summary>
        /// Renders each offer as trader name and amount, comma-joined in list order, for whole-list
        /// comparisons.
        /// </summary>
        static string Offers(ListView list) => string.Join(",", list.Items.Cast<VehicleOffer>().Select(o => o.OfferPerson_WhatsappName + " " + o.Amount));

        [Fact]
        public void OffersAreAddedEditedAndDeleted()
        {
            using (var app = new AppHarness(false))
            {
                // Guid.Empty as make leaves the vehicle without one. Two traders are seeded so the
                // offer picker has a second trader to choose.
                var car = Seed(app, 1, Guid.Empty, "Red", 2015, 120000);
                var sam = TradersTests.Trader(app, "Sam", "0820000001");
                TradersTests.Trader(app, "Jan", "0820000002");
                // The seeded offer carries its trader's name, so the list must show it as that
                // name with 40000 before anything is added.
                var seeded = app.Store.Put("VehicleOffer", new JObject { ["Id"] = Guid.NewGuid(), ["Status"] = 1, ["Datestamp"] = "2026-01-02T10:00:00", ["ChangedById"] = app.User.Id,
                    ["VehicleId"] = car["Id"], ["PersonId"] = app.User.Id, ["OfferPersonId"] = sam["Id"], ["OfferPerson_WhatsappName"] = "Sam", ["Amount"] = 40000 });
                app.Start();

                var page = OpenVehicle(app, "CA 1");
                ShowTab(page, "Offers");
                var offers = Screen.Find<ListView>(Screen.Find<OBRETOR.Views.VehicleDetails.VehicleOffers>(page));
                AppHarness.WaitUntil(() => Offers(offers) == "Sam 40000");

                Screen.Tap(Screen.Find<CircleButton>(Screen.Find<OBRETOR.Views.VehicleDetails.VehicleOffers>(page), b => b.Icon == "md-add"));
                app.WaitForPage<OfferDetailPage>();
                PickLookup(app, "Trader", "Jan");
                Screen.Type(app.Find<Entry>(e => e.Placeholder == "Amount"), "50000");
                Screen.Tap(app.Find<Button>(b => b.Text == "Save"));
                app.WaitForPage<VehicleDetailPage>();
                // The new offer is listed above the seeded one. Its id is read from the first row,
                // and the server amount is polled through a nullable cast, which stays null until
                // the record exists.
                AppHarness.WaitUntil(() => Offers(offers) == "Jan 50000,Sam 40000");
                var added = (VehicleOffer)offers.Items[0];
                AppHarness.WaitUntil(() => (decimal?)app.Store.Get("VehicleOffer", added.Id)?["Amount"] == 50000);

                offers.SendItemTapped(added);
                // Tapping an offer shows an action sheet titled with its trader's name.
                Assert.Equal("Jan", AppHarness.Answer("Edit").Title);
                app.WaitForPage<OfferDetailPage>();
                Screen.Type(app.Find<Entry>(e => e.Placeholder == "Amount"), "55000");
                Screen.Tap(app.Find<Button>(b => b.Text == "Save"));
                app.WaitForPage<VehicleDetailPage>();
                AppHarness.WaitUntil(() => Offers(offers) == "Jan 55000,Sam 40000");
                AppHarness.WaitUntil(() => (decimal?)app.Store.Get("VehicleOffer", added.Id)?["Amount"] == 55000);

                // The second row is the seeded offer. Delete then Ok removes it from the list and
                // from the server.
                offers.SendItemTapped(offers.Items[1]);
                AppHarness.Answer("Delete");
                AppHarness.Answer("Ok");
                AppHarness.WaitUntil(() => Offers(offers) == "Jan 55000");
                AppHarness.WaitUntil(() => app.Store.Get("VehicleOffer", (Guid)seeded["Id"]) == null);
            }
        }

        // A picture already on the server for the vehicle: its file cabinet, document (with the bytes) and link.
        static Guid SeedPicture(AppHarness app, JObject car, byte[] data)
        {
            // One id keys both the file cabinet and its document, which holds the bytes as base64.
            // The VehicleFileCabinet link gets its own id and ties the cabinet to the vehicle.
            var id = Guid.NewGuid();
            app.Store.Put("FileCabinet", new JObject { ["Id"] = id, ["FileName"] = "front.jpg", ["Status"] = 1 });
            app.Store.Put("FileCabinetDocument", new JObject { ["Id"] = id, ["Data"] = Convert.ToBase64String(data) });
            app.Store.Put("VehicleFileCabinet", new JObject { ["Id"] = Guid.NewGuid(), ["VehicleId"] = car["Id"], ["FileCabinetId"] = id, ["Datestamp"] = "2026-01-01T10:00:00" });
            return id;
        }

        /// <summary>
        /// Reads the document bound to each rendered gallery child, in display order.
        /// </summary>
        static FileCabinetDocument[] Photos(Telerik.XamarinForms.DataControls.RadListView list) => list.Children.ToArray().Select(c => (FileCabinetDocument)c.BindingContext).ToArray();

        [Fact]
        public void PhotosAreDownloadedAddedUploadedSetAsDefaultViewedAndDeleted()
        {
            using (var app = new AppHarness(false))
            {
                var car = Seed(app, 1, Guid.Empty, "Red", 2015, 120000);
                // Points the vehicle's main picture at an id that no seeded link has.
                car["MainVehicleFileCabinetId"] = Guid.NewGuid();
                app.Store.Put("Vehicle", car);
                var front = SeedPicture(app, car, new byte[] { 1, 2, 3 });
                // The file the gallery pick will return is written beside the data folder, under
                // its own name.
                var picked = System.IO.Path.Combine(app.DataFolder + "-gallery", "side.jpg");
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(picked));
                System.IO.File.WriteAllBytes(picked, new byte[] { 7, 8, 9, 10 });
                app.Start();
                // Unchecks the one checked box on the Settings page and saves. The toast confirms
                // the setting was stored before the gallery is opened, where the test then expects
                // a Download button.
                var settings = TradersTests.Open<SettingsPage>(app, "Settings");
                var auto = app.Find<Telerik.XamarinForms.Primitives.RadCheckBox>(c => c.IsChecked == true);
                auto.IsChecked = false;
                Screen.Tap(Screen.Find<Button>(settings, b => b.Text == "Save"));
                AppHarness.WaitUntil(() => Dialogs.Toasts.Contains("Settings updated"));

                var list = Screen.Find<CollectionView>(TradersTests.Open<VehicleListPage>(app, "Vehicles"));
                list.SendItemTapped(AppHarness.WaitFor(() => list.Items.Cast<Vehicle>().FirstOrDefault(v => v.PicturePath != null)));
                var page = app.WaitForPage<VehicleDetailPage>();
                ShowTab(page, "Gallery");
                var gallery = Screen.Find<OBRETOR.Views.VehicleDetails.VehicleGallery>(page);
                var pictures = Screen.Find<Telerik.XamarinForms.DataControls.RadListView>(gallery);
                // Download fetches the full-size picture. Its file under DataFolder must hold
                // exactly the seeded bytes.
                Screen.Tap(app.Find<Button>(b => b.Text == "Download" && Shows(b), gallery));
                var downloaded = AppHarness.WaitFor(() => Photos(pictures).FirstOrDefault(d => d.Id == front && d.FullSizeFilePath != null));
                Assert.Equal(new byte[] { 1, 2, 3 }, System.IO.File.ReadAllBytes(System.IO.Path.Combine(app.DataFolder, downloaded.FullSizeFilePath)));

                // The queued path is what the next gallery pick returns. Cancel on the add sheet
                // must leave it queued, as the Contains check confirms.
                Plugin.Media.CrossMedia.Files.Enqueue(picked);
                Screen.Tap(Screen.Find<CircleButton>(gallery, b => b.Icon == "md-add"));
                AppHarness.Answer("Cancel");
                System.Threading.Thread.Sleep(300);
                Assert.Contains(picked, Plugin.Media.CrossMedia.Files);
                Screen.Tap(Screen.Find<CircleButton>(gallery, b => b.Icon == "md-add"));
                // "From Gallery" uses the queued file. The new photo must reach the server as a
                // document with the same bytes, a cabinet with the file's name, and a link to this
                // vehicle.
                AppHarness.Answer("From Gallery");
                var added = AppHarness.WaitFor(() => Photos(pictures).FirstOrDefault(d => d.Id != front));
                var uploaded = AppHarness.WaitFor(() => app.Store.Get("FileCabinetDocument", added.Id));
                Assert.Equal(new byte[] { 7, 8, 9, 10 }, Convert.FromBase64String((string)uploaded["Data"]));
                Assert.Equal("side.jpg", (string)app.Store.Get("FileCabinet", added.Id)["FileName"]);
                var link = AppHarness.WaitFor(() => app.Store.All("VehicleFileCabinet").FirstOrDefault(l => (Guid)l["FileCabinetId"] == added.Id));
                Assert.Equal((Guid)car["Id"], (Guid)link["VehicleId"]);

                // View opens an ImagePopup showing the full-size file; the back button closes it
                // and returns to the detail.
                pictures.SendItemTapped(added);
                AppHarness.Answer("View");
                var popup = app.WaitForPage<ImagePopup>();
                Assert.Equal(added.FullSizeFilePath, ((FileImageSource)((FFImageLoading.Forms.CachedImage)popup.Content).Source).File);
                popup.SendBackButtonPressed();
                app.WaitForPage<VehicleDetailPage>();

                pictures.SendItemTapped(added);
                // Set as Default stores the link's id, not the cabinet's id, in
                // MainVehicleFileCabinetId. A checkbox then shows on that photo's row.
                AppHarness.Answer("Set as Default");
                AppHarness.WaitUntil(() => (Guid?)app.Store.Get("Vehicle", (Guid)car["Id"])["MainVehicleFileCabinetId"] == (Guid)link["Id"]);
                Assert.True(Shows(Screen.Find<Telerik.XamarinForms.Primitives.RadCheckBox>(pictures.Children[Array.IndexOf(Photos(pictures), added)])));

                // Cancel on the downloaded photo's sheet changes nothing. Deleting the added photo
                // leaves one photo, removes its local file, and deletes its server link.
                pictures.SendItemTapped(downloaded);
                AppHarness.Answer("Cancel");
                pictures.SendItemTapped(added);
                AppHarness.Answer("Delete");
                AppHarness.Answer("Ok");
                AppHarness.WaitUntil(() => Photos(pictures).Count() == 1);
                Assert.False(System.IO.File.Exists(added.FullSizeFilePath));
                AppHarness.WaitUntil(() => app.Store.Get("VehicleFileCabinet", (Guid)link["Id"]) == null);
            }
        }

        [Fact]
        public void VehicleDetailsAndPhotosAreShared()
        {
            using (var app = new AppHarness(false))
            {
                SeedLookups(app);
                var car = Seed(app, 1, Toyota, "Red", 2015, 120000);
                SeedPicture(app, car, new byte[] { 4, 5, 6 });
                app.Start();
                // The share request lists are static and cleared here, so the first request found
                // belongs to this test.
                Xamarin.Essentials.Share.Requests.Clear();
                Xamarin.Essentials.Share.FileRequests.Clear();
                // Waits for a downloaded full-size photo in the gallery so there is a file to
                // share.
                var page = OpenVehicle(app, "CA 1", true);
                // The share icon is the SvgCachedImage in the page's title view; both share
                // options start from it.
                var share = Screen.Find<FFImageLoading.Svg.Forms.SvgCachedImage>(NavigationPage.GetTitleView(page));
                ShowTab(page, "Gallery");
                var pictures = Screen.Find<Telerik.XamarinForms.DataControls.RadListView>(page);
                AppHarness.WaitUntil(() => Photos(pictures).Any(p => p.FullSizeFilePath != null));

                Screen.Tap(share);
                // The shared text uses the make as its title and lists the colour and the
                // formatted mileage.
                AppHarness.Answer("Share vehicle details");
                var text = AppHarness.WaitFor(() => Xamarin.Essentials.Share.Requests.FirstOrDefault());
                Assert.Equal("Toyota", text.Title);
                Assert.Contains("Colour: Red", text.Text);
                Assert.Contains("Mileage: 120,000", text.Text);

                Screen.Tap(share);
                AppHarness.Answer("Share vehicle photos");
                // Sharing photos goes through SharePhotosPage. Its Share sends the seeded
                // picture's bytes, and the clipboard then holds the same text as the details
                // share.
                Screen.Tap(app.Find<Button>(b => b.Text == "Share", app.WaitForPage<SharePhotosPage>()));
                var files = AppHarness.WaitFor(() => Xamarin.Essentials.Share.FileRequests.FirstOrDefault());
                Assert.Equal(new byte[] { 4, 5, 6 }, System.IO.File.ReadAllBytes(files.Files.Single().FullPath));
                Assert.Equal(text.Text, Xamarin.Essentials.Clipboard.GetTextAsync().Result);
            }
        }

        [Fact]
        public void ListLoadsPagesSearchesFiltersAndSorts()
        {
            using (var app = new AppHarness(false))
            {
                SeedLookups(app);
                // Seeds 25 vehicles: every fifth is a blue Ford and the rest are red Toyotas. Year
                // is 2000 + i and mileage is i * 1000, and a higher i is newer.
                for (var i = 1; i <= 25; i++)
                    Seed(app, i, i % 5 == 0 ? Ford : Toyota, i % 5 == 0 ? "Blue" : "Red", 2000 + i, i * 1000);
                app.Start();
                var page = TradersTests.Open<VehicleListPage>(app, "Vehicles");
                var model = (VehicleListPageModel)page.BindingContext;
                // The first page holds 20 vehicles, newest first: 25 down to 6.
                var all = string.Join(",", Enumerable.Range(6, 20).Reverse());
                AppHarness.WaitUntil(() => Shown(page) == all);
                // The top row is vehicle 25, a Ford because 25 % 5 == 0.
                Assert.Equal("Ford", ((Vehicle)Screen.Find<CollectionView>(page).Items[0]).VehicleMake_Name);
                // The button shows the remaining count, 25 - 20 = 5. After loading, all 25 show
                // and ShowLoadMore turns false.
                Screen.Tap(app.Find<Button>(b => b.Text == "Load more (5 remaining)" && b.IsVisible));
                AppHarness.WaitUntil(() => Shown(page) == all + ",5,4,3,2,1" && !model.ShowLoadMore);

                var search = app.Find<SearchBar>();
                // Search runs on the search button. "ford" matches the five Fords, 25, 20, 15, 10
                // and 5, all within one page. Clearing the text returns to the paged list without
                // pressing the button.
                Screen.Type(search, "ford");
                search.OnSearchButtonPressed();
                AppHarness.WaitUntil(() => Shown(page) == "25,20,15,10,5");
                Screen.Type(search, "");
                AppHarness.WaitUntil(() => Shown(page) == all && model.ShowLoadMore);

                Screen.Tap(app.Find<CircleButton>(b => b.Icon == "md-filter-list"));
                app.WaitForPage<FiltersPage>();
                // Toyota with Min Year 2016 keeps i >= 16 that is not a multiple of 5. That gives
                // 16 to 19 and 21 to 24, fewer than a page, so there is no load more.
                PickLookup(app, "Make", "Toyota");
                Screen.Type(app.Find<Entry>(e => e.Placeholder == "Min Year"), "2016");
                Screen.Tap(app.Find<Button>(b => b.Text == "Filter"));
                AppHarness.WaitUntil(() => Shown(app.WaitForPage<VehicleListPage>()) == "24,23,22,21,19,18,17,16" && !model.ShowLoadMore);

                Screen.Tap(app.Find<CircleButton>(b => b.Icon == "md-sort"));
                var sortPage = app.WaitForPage<SortPage>();
                var lists = Screen.FindAll<CollectionView>(sortPage).ToList();
                // The first list sets the direction and the second the field. Ascending mileage
                // rises with i, so the filtered set reads 16 up to 24.
                lists[0].SendItemTapped(lists[0].Items.Cast<ControlLookup>().First(l => l.DisplayText == "Ascending"));
                lists[1].SendItemTapped(lists[1].Items.Cast<ControlLookup>().First(l => l.DisplayText == "Mileage"));
                Screen.Tap(app.Find<Button>(b => b.Text == "Sort"));
                AppHarness.WaitUntil(() => Shown(app.WaitForPage<VehicleListPage>()) == "16,17,18,19,21,22,23,24");

                Screen.Tap(app.Find<CircleButton>(b => b.Icon == "md-filter-list"));
                app.WaitForPage<FiltersPage>();
                // Clearing the filters keeps the ascending sort, so the first page reads 1 to 20.
                // Clearing the sort returns to newest first with 5 remaining.
                Screen.Tap(app.Find<Button>(b => b.Text == "Clear"));
                AppHarness.WaitUntil(() => Shown(app.WaitForPage<VehicleListPage>()) == string.Join(",", Enumerable.Range(1, 20)));
                Screen.Tap(app.Find<CircleButton>(b => b.Icon == "md-sort"));
                app.WaitForPage<SortPage>();
                Screen.Tap(app.Find<Button>(b => b.Text == "Clear"));
                AppHarness.WaitUntil(() => Shown(app.WaitForPage<VehicleListPage>()) == all && model.LoadMoreText == "Load more (5 remaining)" && !model.Loading);
            }
        }

        /// <summary>
        /// Merge overwrites matching keys in car itself, so the caller's object changes too. The
        /// merged record is then stored again.
        /// </summary>
        static JObject With(AppHarness app, JObject car, JObject changes)
        {
            car.Merge(changes);
            return app.Store.Put("Vehicle", car);
        }

        /// <summary>
        /// Opens the filters page, lets fill set fields, applies, and waits for the list. Fields
        /// set earlier keep their values between calls, which the second call in the next test
        /// relies on.
        /// </summary>
        static void Filter(AppHarness app, Action fill)
        {
            Screen.Tap(app.Find<CircleButton>(b => b.Icon == "md-filter-list"));
            app.WaitForPage<FiltersPage>();
            fill();
            Screen.Tap(app.Find<Button>(b => b.Text == "Filter"));
            app.WaitForPage<VehicleListPage>();
        }

        [Fact]
        public void FiltersMustAllHoldAndTheirBoundsAreInclusive()
        {
            using (var app = new AppHarness(false))
            {
                SeedLookups(app);
                Seed(app, 1, Toyota, "Red", 2010, 50000);
                Seed(app, 2, Toyota, "Red", 2012, 60000);
                Seed(app, 3, Toyota, "Red", 2012, 60001);
                Seed(app, 4, Toyota, "Red", 2013, 40000);
                Seed(app, 5, Ford, "Red", 2011, 30000);
                Seed(app, 7, Toyota, "Blue", 2011, 30000);
                // ToList copies the records first because With writes to the store during the
                // loop. DeepClone keeps the stored objects from being merged in place.
                foreach (var car in app.Store.All("Vehicle").ToList())
                    With(app, (JObject)car.DeepClone(), new JObject { ["BodyTypeId"] = Sedan });
                // Seeded after the loop, so vehicle 6 is the only one without the Sedan body type.
                Seed(app, 6, Toyota, "Red", 2011, 30000);
                app.Start();
                var page = TradersTests.Open<VehicleListPage>(app, "Vehicles");
                AppHarness.WaitUntil(() => Shown(page) == "7,6,5,4,3,2,1");

                // Vehicle 7 is blue, 6 has no body type, 5 is a Ford, 4 is from 2013, and 3 has
                // 60001 on the clock. Vehicle 2, at exactly 2012 and 60000, passes, so both maxima
                // are inclusive.
                Filter(app, () =>
                {
                    PickLookup(app, "Make", "Toyota");
                    PickLookup(app, "Body Type", "Sedan");
                    Screen.Type(app.Find<Entry>(e => e.Placeholder == "Colour"), "Red");
                    Screen.Type(app.Find<Entry>(e => e.Placeholder == "Max Year"), "2012");
                    Screen.Type(app.Find<Entry>(e => e.Placeholder == "Max Mileage"), "60000");
                });
                AppHarness.WaitUntil(() => Shown(page) == "2,1");

                // The make, body type and colour filters stay set. With Min Mileage 50000,
                // vehicles 3 (60001), 2 (60000) and 1 (exactly 50000) pass, while 4 at 40000 does
                // not.
                Filter(app, () =>
                {
                    Screen.Type(app.Find<Entry>(e => e.Placeholder == "Max Year"), "");
                    Screen.Type(app.Find<Entry>(e => e.Placeholder == "Max Mileage"), "");
                    Screen.Type(app.Find<Entry>(e => e.Placeholder == "Min Mileage"), "50000");
                });
                AppHarness.WaitUntil(() => Shown(page) == "3,2,1");
            }
        }

        [Fact]
        public void SearchWordsMatchAnyColumnAndMustAllMatch()
        {
            using (var app = new AppHarness(false))
            {
                SeedLookups(app);
                Seed(app, 1, Toyota, "Red", 2010, 1000);
                // Vehicle 2 is a blue Toyota whose model is Corolla, so only a model-name search
                // finds it.
                With(app, Seed(app, 2, Toyota, "Blue", 2010, 1000), new JObject { ["VehicleModelId"] = Corolla });
                Seed(app, 3, Ford, "Dark red", 2010, 1000);
                // Vehicle 4 is a blue Ford whose registration becomes "CA RED", so "red" matches
                // it through the registration column; Shown lists it as "RED".
                With(app, Seed(app, 4, Ford, "Blue", 2010, 1000), new JObject { ["Registration"] = "CA RED" });
                app.Start();
                var page = TradersTests.Open<VehicleListPage>(app, "Vehicles");
                AppHarness.WaitUntil(() => Shown(page) == "RED,3,2,1");
                var search = app.Find<SearchBar>();

                Screen.Type(search, "red");
                search.OnSearchButtonPressed();
                // "red" matches the colours "Red" and "Dark red" and the registration "CA RED",
                // regardless of case.
                AppHarness.WaitUntil(() => Shown(page) == "RED,3,1");
                // Both words must match, each in any column. "oyo" matches Toyota and "red" the
                // colour, so only vehicle 1 fits; vehicle 2 is blue.
                Screen.Type(search, "oyo red");
                search.OnSearchButtonPressed();
                AppHarness.WaitUntil(() => Shown(page) == "1");
                Screen.Type(search, "corolla");
                search.OnSearchButtonPressed();
                AppHarness.WaitUntil(() => Shown(page) == "2");
                Screen.Type(search, "green");
                search.OnSearchButtonPressed();
                // A word matching nothing empties the list and shows the "No vehicles to display"
                // label.
                AppHarness.WaitUntil(() => Shown(page) == "" && Shows(app.Find<Label>(l => l.Text == "No vehicles to display")));
            }
        }

        [Fact]
        public void PagesCountOnlyListedVehiclesThatMatch()
        {
            using (var app = new AppHarness(false))
            {
                SeedLookups(app);
                // Seeds 45 vehicles: 1 to 20 are Fords and 21 to 45 Toyotas, and 43 to 45 are
                // archived with Status 2. The day 1 + i % 28 keeps the date valid, and
                // registrations use i itself.
                for (var i = 1; i <= 45; i++)
                    With(app, Seed(app, 1 + i % 28, i <= 20 ? Ford : Toyota, "Red", 2000 + i, i), new JObject { ["Registration"] = "CA " + i, ["Status"] = i > 42 ? 2 : 0 });
                app.Start();
                var page = TradersTests.Open<VehicleListPage>(app, "Vehicles");
                var model = (VehicleListPageModel)page.BindingContext;
                var list = Screen.Find<CollectionView>(page);
                // Only the 42 unarchived vehicles count: the first page holds 20, leaving 42 - 20
                // = 22.
                AppHarness.WaitUntil(() => list.Items.Count == 20 && model.LoadMoreText == "Load more (22 remaining)");
                var search = app.Find<SearchBar>();
                Screen.Type(search, "ford");
                search.OnSearchButtonPressed();
                // Searching "ford" returns all 20 Fords on one page, so no load more shows.
                AppHarness.WaitUntil(() => list.Items.Cast<Vehicle>().Count(v => v.VehicleMake_Name == "Ford") == 20 && !model.ShowLoadMore);
                Screen.Type(search, "");
                AppHarness.WaitUntil(() => list.Items.Cast<Vehicle>().Any(v => v.VehicleMake_Name == "Toyota") && model.ShowLoadMore);

                // The paging counts go 42 - 20 = 22, then 42 - 40 = 2. The last page ends at
                // exactly 42 rows, all with Status 0.
                Screen.Tap(app.Find<Button>(b => b.Text == "Load more (22 remaining)" && Shows(b)));
                AppHarness.WaitUntil(() => list.Items.Count == 40);
                Screen.Tap(app.Find<Button>(b => b.Text == "Load more (2 remaining)" && Shows(b)));
                AppHarness.WaitUntil(() => list.Items.Count == 42 && !model.ShowLoadMore && !model.Loading);
                Assert.All(list.Items.Cast<Vehicle>(), v => Assert.Equal(0, v.Status));
            }
        }
    }
}
