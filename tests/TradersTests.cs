/*
 * Drives the My Traders screens as a person would: list, search, add through the form, edit,
 * delete, import from the phonebook, save offline, and open the phonebook without contacts
 * permission. Each test seeds server records through app.Store, opens the page with Open, and
 * answers action sheets and dialogs with AppHarness.Answer in the order the app shows them.
 * Results are checked on the visible CollectionView, on the server copy in app.Store, or in the
 * local SQLite tables. Most checks poll with WaitUntil or WaitFor because saves and syncs finish
 * asynchronously. Shared static state such as the contact list, connectivity and permissions is
 * changed inside try and reset in finally.
 */
using System;
using System.Linq;
using ButtonCircle.FormsPlugin.Abstractions;
using ELSANIA.Mobile.Shared.Models.Mobile;
using FreshMvvm;
using Newtonsoft.Json.Linq;
using OBRETOR.Core.Pages;
using OBRETOR.PageModels;
using OBRETOR.Pages;
using Plugin.Connectivity;
using Plugin.ContactService;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Plugin.ContactService.Shared;
using SQLite;
using Torretec.Common.Models;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;

namespace OBRETOR.Tests
{
    public class TradersTests
    {
        // Signs in and picks a page from the shell's menu, as a person does.
        public static TPage Open<TPage>(AppHarness app, string menuItem) where TPage : Page
        {
            // Signs in only when the shell is not already the main page, then waits for the
            // tutorial page that sign-in leads to.
            if (!(Application.Current.MainPage is MasterDetailPage))
            {
                SignInTests.SignIn(app);
                app.WaitForPage<TutorialPage>();
            }
            // The cast throws if MainPage is not the MasterDetailPage by this point.
            var shell = (MasterDetailPage)Application.Current.MainPage;
            var menu = Screen.Find<ListView>(shell.Master);
            // Single throws unless exactly one menu item carries this header.
            menu.SendItemTapped(menu.Items.Cast<NavigationItemModel>().Single(i => i.PageHeader == menuItem));
            return app.WaitForPage<TPage>();
        }

        // A trader linked to the person, stored as the server stores what reached it through create.
        public static JObject Trader(AppHarness app, string name, string number)
        {
            // Stores the person already marked as created on the server with Status 0. The link's
            // LinkedPersonId is read from the object Put returns, so the Id must be set on it by
            // then.
            var person = app.Store.Put("Person", new JObject { ["WhatsappName"] = name, ["WhatsappNumber"] = number, ["Firstname"] = name, ["Status"] = 0, ["ServerCreated"] = true });
            app.Store.Put("PersonLinkedContact", new JObject { ["PersonId"] = app.User.Id, ["LinkedPersonId"] = person["Id"], ["Status"] = 0, ["ServerCreated"] = true });
            return person;
        }

        // The person taps the add button on the traders list and chooses to enter the details.
        static LinkedContactPage NewTraderForm(AppHarness app, Page page)
        {
            // Taps the page's CircleButton, then picks "Enter Details" on the action sheet that
            // follows.
            Screen.Find<CircleButton>(page).SendClicked();
            AppHarness.Answer("Enter Details");
            return app.WaitForPage<LinkedContactPage>();
        }

        // Back on the traders list, which loads them again as it appears ("Loading contacts..."): waits till it has.
        static void BackOnTheList(AppHarness app, CollectionView list, object shownBefore)
        {
            // ItemsSource is compared by reference: the reload counts as done once the list has a
            // new source and no loading dialog is up. Callers must capture shownBefore before the
            // action that leads back here.
            app.WaitForPage<LinkedContactsPage>();
            AppHarness.WaitUntil(() => list.ItemsSource != shownBefore && !Dialogs.IsLoading);
        }

        /// <summary>
        /// Ids are compared as strings so a JToken or Guid argument both match. Returns null when
        /// the user has no link to that person, which the delete checks rely on.
        /// </summary>
        static JObject Link(AppHarness app, object personId) =>
            app.Store.All("PersonLinkedContact").FirstOrDefault(l => (string)l["LinkedPersonId"] == personId.ToString());

        [Fact]
        public void MyTradersListSearchAddEditDelete()
        {
            using (var app = new AppHarness())
            {
                // Two traders exist on the server before the list first loads, so it must show
                // exactly two.
                Trader(app, "Alice Auto", "0821110000");
                Trader(app, "Bob Bakkie", "0832220000");
                var page = Open<LinkedContactsPage>(app, "My Traders");
                var list = Screen.Find<CollectionView>(page);
                AppHarness.WaitUntil(() => list.Items.Count == 2);

                // The list filters as the text changes, without a search button press. A lowercase
                // query matching one capitalised name leaves a single row.
                Screen.Type(Screen.Find<SearchBar>(page), "bob");
                Assert.Equal("Bob Bakkie", ((Person)list.Items.Cast<object>().Single()).WhatsappName);
                // Clearing the search restores both rows before the add flow starts.
                Screen.Type(Screen.Find<SearchBar>(page), "");

                var form = NewTraderForm(app, page);
                Screen.Type(Screen.Find<Entry>(form, e => e.Placeholder == "Whatsapp Name"), "Carol Cars");
                Screen.Type(Screen.Find<Entry>(form, e => e.Placeholder == "Whatsapp #"), "0843330000");
                Screen.Tap(Screen.Find<Button>(form, b => b.Text == "Save"));
                // The new trader must reach the server twice over: first the person, then the link
                // from the signed-in user to it.
                var carol = AppHarness.WaitFor(() => app.Store.All("Person").FirstOrDefault(p => (string)p["WhatsappName"] == "Carol Cars"));
                AppHarness.WaitFor(() => Link(app, carol["Id"]));
                Assert.Equal(app.User.Id.ToString(), (string)Link(app, carol["Id"])["PersonId"]);
                app.WaitForPage<LinkedContactsPage>();
                // The list reloads on return and shows three traders.
                AppHarness.WaitUntil(() => list.Items.Count == 3);

                // Tapping a row opens an action sheet; "Edit" reopens the same form filled with
                // this trader.
                list.SendItemTapped(list.Items.Cast<Person>().Single(p => p.WhatsappName == "Carol Cars"));
                AppHarness.Answer("Edit");
                form = app.WaitForPage<LinkedContactPage>();
                Screen.Type(Screen.Find<Entry>(form, e => e.Placeholder == "Company"), "Carol's Cars");
                // Captured before Save so BackOnTheList can tell when the list has reloaded.
                var shown = list.ItemsSource;
                Screen.Tap(Screen.Find<Button>(form, b => b.Text == "Save"));
                // The edit is confirmed on the server copy of the same person id.
                AppHarness.WaitUntil(() => (string)app.Store.Get("Person", (Guid)carol["Id"])["CompanyName"] == "Carol's Cars");

                BackOnTheList(app, list, shown);
                list.SendItemTapped(list.Items.Cast<Person>().Single(p => p.WhatsappName == "Carol Cars"));
                // Delete asks for confirmation and "Ok" accepts it. Both the person and the user's
                // link must then be gone from the server, and a toast must report the removal.
                AppHarness.Answer("Delete");
                AppHarness.Answer("Ok");
                AppHarness.WaitUntil(() => app.Store.Get("Person", (Guid)carol["Id"]) == null && Link(app, carol["Id"]) == null);
                AppHarness.WaitUntil(() => list.Items.Count == 2);
                Assert.Contains("Sucessfully removed", Dialogs.Toasts);
            }
        }

        [Fact]
        public void ImportTradersFromThePhonebook()
        {
            using (var app = new AppHarness())
            {
                Trader(app, "Alice Auto", "0821110000");
                // The contact list is static, so it is filled under a lock. It holds one contact
                // matching the seeded trader, one new contact with an email, and one with no
                // number.
                lock (CrossContactService.Contacts)
                {
                    CrossContactService.Contacts.Clear();
                    CrossContactService.Contacts.Add(new Contact { Name = "Alice Auto", Number = "0821110000" });
                    CrossContactService.Contacts.Add(new Contact { Name = "Dave Diesel", Number = "0844440000", Email = "dave@example.com" });
                    CrossContactService.Contacts.Add(new Contact { Name = "No Number" });
                }
                try
                {
                    var page = Open<LinkedContactsPage>(app, "My Traders");
                    // Only the seeded trader is listed before the import.
                    AppHarness.WaitUntil(() => Screen.Find<CollectionView>(page).Items.Count == 1);
                    Screen.Find<CircleButton>(page).SendClicked();
                    AppHarness.Answer("From phonebook");
                    var phonebook = app.WaitForPage<ContactsPage>();
                    var list = Screen.Find<CollectionView>(phonebook);
                    // The phonebook lists two contacts, so the one without a number is left out.
                    // The contact already a trader starts selected.
                    AppHarness.WaitUntil(() => list.Items.Count == 2 && list.SelectedItems.Count == 1);
                    var contacts = list.Items.Cast<ContactsPageModel.PhoneContact>().ToList();
                    Assert.Equal("Alice Auto", ((ContactsPageModel.PhoneContact)list.SelectedItems[0]).Name);
                    // Tapping the new contact adds it to the selection; the existing trader stays
                    // selected.
                    list.SendItemTapped(contacts.Single(c => c.Name == "Dave Diesel"));
                    Screen.Tap(Screen.Find<Button>(phonebook, b => b.Text == "Save"));

                    // The imported person keeps the contact's email and is linked to the user. The
                    // trader already on the server is not stored a second time.
                    var dave = AppHarness.WaitFor(() => app.Store.All("Person").FirstOrDefault(p => (string)p["WhatsappName"] == "Dave Diesel"));
                    Assert.Equal("dave@example.com", (string)dave["Email"]);
                    Assert.Equal(app.User.Id.ToString(), (string)AppHarness.WaitFor(() => Link(app, dave["Id"]))["PersonId"]);
                    Assert.Single(app.Store.All("Person"), p => (string)p["WhatsappName"] == "Alice Auto");
                    page = app.WaitForPage<LinkedContactsPage>();
                    AppHarness.WaitUntil(() => Screen.Find<CollectionView>(page).Items.Count == 2);
                }
                finally
                {
                    // Cleared under the same lock so later tests start with no contacts.
                    lock (CrossContactService.Contacts)
                        CrossContactService.Contacts.Clear();
                }
            }
        }

        [Fact]
        public void CancelAndNoMatchLeaveTheTradersAsTheyAre()
        {
            using (var app = new AppHarness())
            {
                var alice = Trader(app, "Alice Auto", "0821110000");
                var page = Open<LinkedContactsPage>(app, "My Traders");
                var list = Screen.Find<CollectionView>(page);
                AppHarness.WaitUntil(() => list.Items.Count == 1);
                // Visibility is toggled on the message's parent, not the label, so the checks read
                // the parent.
                var none = Screen.Find<Label>(page, l => l.Text == "No contacts found");
                Assert.False(((View)none.Parent).IsVisible);
                // A query matching nothing hides the list and shows the message; clearing the
                // query brings the list back.
                Screen.Type(Screen.Find<SearchBar>(page), "zzz");
                Assert.True(((View)none.Parent).IsVisible);
                Assert.False(list.IsVisible);
                Screen.Type(Screen.Find<SearchBar>(page), "");
                Assert.True(list.IsVisible);

                // Cancel on the add action sheet must leave the list page in place. The fixed
                // sleep gives any wrong navigation time to happen before the check.
                Screen.Find<CircleButton>(page).SendClicked();
                AppHarness.Answer("Cancel");
                System.Threading.Thread.Sleep(300);
                Assert.IsType<LinkedContactsPage>(app.Page);

                // The filled form is cancelled, so nothing may be saved locally or on the server.
                var form = NewTraderForm(app, page);
                Screen.Type(Screen.Find<Entry>(form, e => e.Placeholder == "Whatsapp Name"), "Never Saved");
                var shown = list.ItemsSource;
                Screen.Tap(Screen.Find<Button>(form, b => b.Text == "Cancel"));
                BackOnTheList(app, list, shown);

                // Delete followed by Cancel on the confirmation must keep the trader.
                list.SendItemTapped(list.Items.Cast<Person>().Single());
                AppHarness.Answer("Delete");
                AppHarness.Answer("Cancel");
                // The local database must hold no unsaved person and still exactly one link. The
                // server must still hold the seeded trader and its link.
                var db = FreshIOC.Container.Resolve<SQLiteAsyncConnection>();
                System.Threading.Thread.Sleep(300);
                Assert.Equal(0, db.Table<Person>().Where(p => p.WhatsappName == "Never Saved").CountAsync().Result);
                Assert.Equal(1, db.Table<PersonLinkedContact>().CountAsync().Result);
                Assert.Single(list.Items);
                Assert.NotNull(app.Store.Get("Person", (Guid)alice["Id"]));
                Assert.NotNull(Link(app, alice["Id"]));
                Assert.DoesNotContain(app.Store.All("Person"), p => (string)p["WhatsappName"] == "Never Saved");
            }
        }

        [Fact]
        public void TraderAddedOfflineReachesTheServerOnceOnline()
        {
            using (var app = new AppHarness())
            {
                // Connectivity goes off only after the page is open, so just the save happens
                // offline. It is turned back on in finally even if an assert fails.
                var page = Open<LinkedContactsPage>(app, "My Traders");
                CrossConnectivity.SetConnected(false);
                try
                {
                    var form = NewTraderForm(app, page);
                    Screen.Type(Screen.Find<Entry>(form, e => e.Placeholder == "Whatsapp Name"), "Erin Export");
                    Screen.Type(Screen.Find<Entry>(form, e => e.Placeholder == "Whatsapp #"), "0855550000");
                    Screen.Tap(Screen.Find<Button>(form, b => b.Text == "Save"));
                    var list = Screen.Find<CollectionView>(app.WaitForPage<LinkedContactsPage>());
                    // The offline save still shows the trader in the list at once. After half a
                    // second the server must still not have it.
                    AppHarness.WaitUntil(() => list.Items.Count == 1);
                    System.Threading.Thread.Sleep(500);
                    Assert.DoesNotContain(app.Store.All("Person"), p => (string)p["WhatsappName"] == "Erin Export");
                }
                finally
                {
                    CrossConnectivity.SetConnected(true);
                }
                // Once back online, the stored person and its link must reach the server without
                // further taps.
                var erin = AppHarness.WaitFor(() => app.Store.All("Person").FirstOrDefault(p => (string)p["WhatsappName"] == "Erin Export"));
                AppHarness.WaitFor(() => Link(app, erin["Id"]));
            }
        }

        [Fact]
        public void PhonebookWithoutContactsPermissionOffersNothing()
        {
            // Passing false defers start-up until Start below, so the permission can be denied
            // before the app first asks for it.
            using (var app = new AppHarness(false))
            {
                // Both the current status and the answer to a request are Denied, so asking again
                // cannot grant access.
                CrossPermissions.Statuses[Permission.Contacts] = CrossPermissions.Answers[Permission.Contacts] = PermissionStatus.Denied;
                lock (CrossContactService.Contacts)
                    CrossContactService.Contacts.Add(new Contact { Name = "Dave Diesel", Number = "0844440000" });
                try
                {
                    app.Start();
                    var page = Open<LinkedContactsPage>(app, "My Traders");
                    Screen.Find<CircleButton>(page).SendClicked();
                    AppHarness.Answer("From phonebook");
                    var phonebook = app.WaitForPage<ContactsPage>();
                    // Even with a contact on the phone, the page shows the no-contacts message and
                    // an empty list.
                    AppHarness.WaitUntil(() => ((View)Screen.Find<Label>(phonebook, l => l.Text == "No contacts found").Parent).IsVisible);
                    Assert.Empty(Screen.Find<CollectionView>(phonebook).Items);
                    // Save with nothing to import returns to the list and creates no link.
                    Screen.Tap(Screen.Find<Button>(phonebook, b => b.Text == "Save"));
                    app.WaitForPage<LinkedContactsPage>();
                    var db = FreshIOC.Container.Resolve<SQLiteAsyncConnection>();
                    Assert.Equal(0, db.Table<PersonLinkedContact>().CountAsync().Result);
                }
                finally
                {
                    // Removes the permission entries and the contact so later tests see the
                    // defaults.
                    CrossPermissions.Answers.TryRemove(Permission.Contacts, out _);
                    CrossPermissions.Statuses.TryRemove(Permission.Contacts, out _);
                    lock (CrossContactService.Contacts)
                        CrossContactService.Contacts.Clear();
                }
            }
        }
    }
}
