/*
 * End-to-end tests of the monthly subscription screen. Each test signs in through Open with a
 * chosen subscription status, then taps buttons and answers dialogs through the harness. It checks
 * three things: the server records in app.Store, the local SQLite rows reached through the
 * FreshIOC container, and the menu. The outcome of the outside checkout is arranged in advance by
 * PayInCheckout, which queues the activity result the app will get back. Without it the checkout
 * gives its default answer, which the first test shows ends in an error. The helpers find controls
 * by visible text, so they depend on the exact button labels and dialog titles.
 */
using System;
using System.Linq;
using Android.App;
using FreshMvvm;
using Newtonsoft.Json.Linq;
using OBRETOR.PageModels;
using OBRETOR.Pages;
using SQLite;
using Stubs.Server;
using Torretec.Common.Models;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;
using Person = ELSANIA.Mobile.Shared.Models.Mobile.Person;
using PeachUserRegistration = ELSANIA.Mobile.Shared.Models.Mobile.PeachUserRegistration;

namespace OBRETOR.Tests
{
    public class PaymentTests
    {
        /// <summary>
        /// An expression-bodied property, so the container is asked on every access and each test
        /// reads whatever connection it holds at that moment.
        /// </summary>
        static SQLiteAsyncConnection Db => FreshIOC.Container.Resolve<SQLiteAsyncConnection>();

        // Signs in with the given subscription status on the server and opens "Monthly subscription" from the menu.
        static PaymentMethodsPage Open(AppHarness app, string status)
        {
            // The status is changed on a deep copy, so the object the store holds is left as it
            // was until Put writes the edited copy back.
            var person = (JObject)app.Store.Get("Person", app.User.Id).DeepClone();
            person["SubscriptionStatusTypeId"] = status;
            app.Store.Put("Person", person);
            SignInTests.SignIn(app);
            // Sign in ends on the tutorial, which a suspended subscription's menu doesn't hold.
            if (status != Payments.SuspendedStatus)
                app.WaitForPage<OBRETOR.Core.Pages.TutorialPage>();
            // From here the same steps as after a restart open the page, which is why FromMenu is
            // kept separate.
            return FromMenu(app);
        }

        static PaymentMethodsPage FromMenu(AppHarness app)
        {
            var menu = Menu(app);
            // The menu may fill after the page appears, so WaitFor is given a lookup that yields
            // null until the "Monthly subscription" item exists. The item it returns is then sent
            // as the tap.
            menu.SendItemTapped(AppHarness.WaitFor(() => Items(menu).FirstOrDefault(i => i.PageHeader == "Monthly subscription")));
            var page = app.WaitForPage<PaymentMethodsPage>();
            // The page counts as ready only when no loading dialog is up and the model has a
            // SubscriptionStatus text, so later reads of the status or buttons do not race the
            // first load.
            AppHarness.WaitUntil(() => !Dialogs.IsLoading && !string.IsNullOrEmpty(Model(page).SubscriptionStatus));
            return page;
        }

        /// <summary>
        /// The menu is the ListView on the current page of the NavigationPage set as Master of the
        /// MasterDetailPage. It first waits for MainPage to become a MasterDetailPage; the cast
        /// throws if Master is not a NavigationPage.
        /// </summary>
        static ListView Menu(AppHarness app) => Screen.Find<ListView>(((NavigationPage)AppHarness.WaitFor(() => Xamarin.Forms.Application.Current.MainPage as MasterDetailPage).Master).CurrentPage);

        /// <summary>
        /// Menu items are read as NavigationItemModel; Cast throws if the ListView holds anything
        /// else.
        /// </summary>
        static NavigationItemModel[] Items(ListView menu) => menu.Items.Cast<NavigationItemModel>().ToArray();

        static PaymentMethodsPageModel Model(Page page) => (PaymentMethodsPageModel)page.BindingContext;

        /// <summary>
        /// Only visible buttons pass the filter, so a hidden button with the same text is never
        /// returned.
        /// </summary>
        static Button ButtonOn(Page page, string text) => Screen.Find<Button>(page, b => b.Text == text && b.IsVisible);

        // The person completes (or declines) the payment in the outside checkout activity, which then answers Ok.
        static void PayInCheckout(AppHarness app, bool success = true)
        {
            // Call this before the tap that opens the checkout, since the Ok result is queued
            // ahead of it. The callback given with the result looks up the newest registration
            // whose RegistrationSuccess is still null and completes its CheckoutId with the given
            // success flag. That is the registration the following tap creates.
            Instrumentation.NextActivityResult = new Instrumentation.ActivityResult(Result.Ok, null, () =>
                app.Store.CompletePayment((string)app.Store.All("PeachUserRegistration").Last(r => r["RegistrationSuccess"] == null)["CheckoutId"], success));
        }

        static void Subscribe(Page page, string day)
        {
            // Subscribe goes through two prompts in order. An Ok on the price confirmation comes
            // first, then the day is typed into the "Payment day" prompt and confirmed with
            // Subscribe. Each Title assert checks the right dialog was answered.
            Screen.Tap(ButtonOn(page, "Subscribe"));
            Assert.Equal("R500 Monthly Subscription", AppHarness.Answer("Ok").Title);
            Assert.Equal("Payment day", AppHarness.Answer("Subscribe", day).Title);
        }

        static JObject ServerPerson(AppHarness app) => app.Store.Get("Person", app.User.Id);

        /// <summary>
        /// Reads the signed-in user's local Person row, blocking on the async query with Result.
        /// </summary>
        static Person LocalPerson(AppHarness app) => Db.Table<Person>().Where(p => p.Id == app.User.Id).FirstAsync().Result;

        static PaymentMethodsPageModel.GenericCardModel AddCard(AppHarness app, Page page, int count)
        {
            // The checkout result is queued first, because the Add Card tap starts the checkout
            // right away.
            PayInCheckout(app);
            Screen.Tap(ButtonOn(page, "Add Card"));
            // Adding a card is confirmed through a dialog titled "R1 Reservation".
            Assert.Equal("R1 Reservation", AppHarness.Answer("Ok").Title);
            // The card list is the CollectionView whose ItemsSource is an ObservableCollection of
            // GenericCardModel; that type is what tells it apart from the bottom bar.
            var cards = Screen.Find<CollectionView>(page, c => c.ItemsSource is System.Collections.ObjectModel.ObservableCollection<PaymentMethodsPageModel.GenericCardModel>);
            // Waits until both the model list and the rendered item views reach count, so the
            // returned card is also on screen.
            AppHarness.WaitUntil(() => Model(page).ListItems.Count == count && cards.ItemViews.Count() == count);
            // The new card is matched by the Id of the last registration on the server, the one
            // the checkout just completed. Single throws if the list holds no such card or more
            // than one.
            return Model(page).ListItems.Single(c => c.Id == Guid.Parse((string)app.Store.All("PeachUserRegistration").Last()["Id"]));
        }

        [Fact]
        public void SubscribeWithTheCheckoutsDefaultAnswerLeavesTheUserUnsubscribedAndShowsTheError()
        {
            using (var app = new AppHarness())
            {
                var page = Open(app, Payments.TrialStatus);
                // Taken before the tap, so the test can check that exactly one checkout activity
                // was started.
                var started = Instrumentation.StartedActivities.Count;
                // Maps today into 1 to 28. For example, on the 30th, 30 % 28 + 1 = 3, and on the
                // 28th, 28 % 28 + 1 = 1. The day is always a valid entry, and the test can compare
                // it with what the server stored.
                var day = DateTime.Today.Day % 28 + 1;
                Subscribe(page, day.ToString());
                // No checkout result was queued, so the payment fails and an alert with this
                // message is shown.
                Assert.Equal("Could not create payment", AppHarness.WaitFor(() => Dialogs.History.FirstOrDefault(d => d.Kind == "Alert")).Message);
                Assert.Equal(started + 1, Instrumentation.StartedActivities.Count);
                // The pro rata toast and the saved payment day show that these steps ran before
                // the payment failed. The status still stays trial and no audit record is written.
                Assert.Contains("Pro rata calculated", Dialogs.Toasts);
                Assert.Equal(day, (int)ServerPerson(app)["SubscriptionPaymentDay"]);
                Assert.Empty(app.Store.All("PeachPaymentAudit"));
                Assert.Equal(Payments.TrialStatus, (string)ServerPerson(app)["SubscriptionStatusTypeId"]);
                Assert.False(LocalPerson(app).ActiveSubscription);
                // The Subscribe button is still offered after the failure.
                Assert.NotNull(ButtonOn(page, "Subscribe"));
            }
        }

        [Fact]
        public void SubscribeWithACompletedPaymentActivatesTheSubscriptionAndRefreshesTheMenu()
        {
            using (var app = new AppHarness())
            {
                var page = Open(app, Payments.SuspendedStatus);
                var menu = Menu(app);
                // Under the suspended status the menu holds only this one item. After a completed
                // payment it is rebuilt with 8 items.
                Assert.Equal(new[] { "Monthly subscription" }, Items(menu).Select(i => i.PageHeader));
                // The not-subscribed notice is visible before paying.
                Assert.True(Screen.Find<Label>(page, l => l.Text.StartsWith("You are currently not subscribed")).IsVisible);
                PayInCheckout(app);
                Subscribe(page, DateTime.Today.Day.ToString());
                // The audit record and the rebuilt menu are waited for together, as both appear
                // some time after the checkout returns.
                AppHarness.WaitUntil(() => app.Store.All("PeachPaymentAudit").Count == 1 && Items(menu).Length == 8);
                Assert.Equal(Payments.ActiveStatus, (string)ServerPerson(app)["SubscriptionStatusTypeId"]);
                Assert.True(LocalPerson(app).ActiveSubscription);
                // The page model's status text changes after the server status does, so it is
                // waited for separately before the button check.
                AppHarness.WaitUntil(() => Model(page).SubscriptionStatus == "Active Subscription");
                Assert.NotNull(ButtonOn(page, "Unsubscribe"));
                Assert.DoesNotContain(Dialogs.History, d => d.Kind == "Alert");
            }
        }

        [Fact]
        public void AddCardStoresTheCompletedRegistrationAndListsIt()
        {
            using (var app = new AppHarness())
            {
                var page = Open(app, Payments.ActiveStatus);
                // IsEmpty is true before any card is added.
                Assert.True(Model(page).IsEmpty);
                var card = AddCard(app, page, 1);
                // The first card added becomes the default card.
                Assert.True(card.IsDefault);
                // The registration is marked successful both on the server and in the local table,
                // and the one reservation payment leaves one audit record.
                Assert.True((bool)app.Store.Get("PeachUserRegistration", card.Id)["RegistrationSuccess"]);
                Assert.True(Db.Table<PeachUserRegistration>().Where(r => r.Id == card.Id).FirstAsync().Result.RegistrationSuccess);
                Assert.Single(app.Store.All("PeachPaymentAudit"));
            }
        }

        [Fact]
        public void SetACardPrimary()
        {
            using (var app = new AppHarness())
            {
                var page = Open(app, Payments.ActiveStatus);
                var first = AddCard(app, page, 1);
                var second = AddCard(app, page, 2);
                // A second card does not take over the default.
                Assert.False(second.IsDefault);
                // The card list is matched here by reference to the model's ListItems.
                Screen.Find<CollectionView>(page, c => c.ItemsSource == Model(page).ListItems).SendItemTapped(second);
                // A non-default card's action sheet offers making it primary, deleting it, or
                // Cancel; the test picks the first.
                Assert.Equal(new[] { "Make this my primary card", "Delete this card", "Cancel" }, AppHarness.Answer("Make this my primary card").Buttons);
                // The switch is checked in the model first, then on the server, where the old
                // default must also lose IsDefault.
                AppHarness.WaitUntil(() => Model(page).ListItems.Single(c => c.IsDefault).Id == second.Id);
                AppHarness.WaitUntil(() => (bool)app.Store.Get("PeachUserRegistration", second.Id)["IsDefault"] && !(bool)app.Store.Get("PeachUserRegistration", first.Id)["IsDefault"]);
            }
        }

        [Fact]
        public void DeleteACard()
        {
            using (var app = new AppHarness())
            {
                var page = Open(app, Payments.ActiveStatus);
                var card = AddCard(app, page, 1);
                // The only card is also the default one.
                Screen.Find<CollectionView>(page, c => c.ItemsSource == Model(page).ListItems).SendItemTapped(card);
                // For the default card the sheet leaves out the primary option, offering only
                // Delete and Cancel.
                Assert.Equal(new[] { "Delete this card", "Cancel" }, AppHarness.Answer("Delete this card").Buttons);
                // Deleting asks again in a dialog titled "Delete Item", answered Ok.
                Assert.Equal("Delete Item", AppHarness.Answer("Ok").Title);
                AppHarness.WaitUntil(() => Dialogs.Toasts.Contains("Sucessfully Removed card") && Model(page).ListItems.Count == 0);
                // After the toast wait the local row must already be gone, while the server delete
                // is waited for on its own.
                Assert.Null(Db.Table<PeachUserRegistration>().Where(r => r.Id == card.Id).FirstOrDefaultAsync().Result);
                AppHarness.WaitUntil(() => app.Store.Get("PeachUserRegistration", card.Id) == null);
            }
        }

        [Fact]
        public void Unsubscribe()
        {
            using (var app = new AppHarness())
            {
                var page = Open(app, Payments.ActiveStatus);
                Screen.Tap(ButtonOn(page, "Unsubscribe"));
                // Unsubscribing is confirmed through a dialog titled "Unsubscribe".
                Assert.Equal("Unsubscribe", AppHarness.Answer("Ok").Title);
                // The bool? cast reads a missing or null IsSubscribed as null, so the wait only
                // ends on an explicit false.
                AppHarness.WaitUntil(() => (bool?)ServerPerson(app)["IsSubscribed"] == false);
                Assert.False(LocalPerson(app).IsSubscribed);
                // The menu is built again, and shows its first page.
                AppHarness.WaitUntil(() => app.Page is LandingPage && Items(Menu(app)).Length == 8);
            }
        }

        [Fact]
        public void PaymentHistoryListsPaymentsAndEmailsAnInvoice()
        {
            using (var app = new AppHarness())
            {
                var page = Open(app, Payments.TrialStatus);
                PayInCheckout(app);
                Subscribe(page, DateTime.Today.Day.ToString());
                // The subscription must be active before the Payments tab has a payment to list.
                AppHarness.WaitUntil(() => Model(page).ActiveSubscription);
                // The bottom bar is the CollectionView bound to BottomBarNav. Tapping its Payments
                // entry switches the same page in place, which the title change shows.
                var tabs = Screen.Find<CollectionView>(page, c => c.ItemsSource == Model(page).BottomBarNav);
                tabs.SendItemTapped(Model(page).BottomBarNav.Single(i => i.PageHeader == "Payments"));
                AppHarness.WaitUntil(() => page.Title == "Payments");
                var history = Screen.Find<ListView>(page);
                AppHarness.WaitUntil(() => history.Items.Cast<object>().Any());
                // Single requires exactly one history entry, the subscription payment, whose
                // Amount matches the 500 price.
                var payment = (ELSANIA.Mobile.Shared.Models.Mobile.PeachPayment)history.Items.Cast<object>().Single();
                Assert.Equal(500m, payment.Amount);
                history.SendItemTapped(payment);
                // Tapping a payment offers "Email invoice". The mail lands in the store outbox,
                // addressed to the signed-in user, with the payment Id in its subject.
                AppHarness.Answer("Email invoice");
                AppHarness.WaitUntil(() => Dialogs.Toasts.Contains("Invoice emailed."));
                Assert.Contains(app.Store.Outbox, m => m.To == AppHarness.UserName && m.Subject == "Invoice " + payment.Id);
            }
        }

        [Fact]
        public void ACancelledPromptOrAnInvalidDayOpensNoCheckout()
        {
            using (var app = new AppHarness())
            {
                var page = Open(app, Payments.TrialStatus);
                // Nothing here may start an activity, so the count must be the same at the end.
                var started = Instrumentation.StartedActivities.Count;
                Screen.Tap(ButtonOn(page, "Subscribe"));
                AppHarness.Answer("Ok");
                // Cancel on the day prompt abandons the flow even though a valid day, 5, was
                // typed.
                AppHarness.Answer("Cancel", "5");
                // "32" is out of range and "first" is not a number. Each adds one "Not a valid
                // day" toast, so the running count is 1 after the first loop and 2 after the
                // second.
                foreach (var day in new[] { "32", "first" })
                {
                    Subscribe(page, day);
                    AppHarness.WaitUntil(() => Dialogs.Toasts.Count(t => t == "Not a valid day") == (day == "32" ? 1 : 2));
                }
                // No registration on the server shows that no checkout was ever created.
                Assert.Empty(app.Store.All("PeachUserRegistration"));
                Assert.Equal(started, Instrumentation.StartedActivities.Count);
            }
        }

        [Fact]
        public void ADeclinedPaymentShowsTheBanksAnswerAndOffersNoInvoice()
        {
            using (var app = new AppHarness())
            {
                var page = Open(app, Payments.SuspendedStatus);
                // The queued checkout result reports the payment as not successful.
                PayInCheckout(app, success: false);
                Subscribe(page, DateTime.Today.Day.ToString());
                // The wait expects the "transaction declined" toast twice. After that the status
                // stays suspended, no local subscription is active and the menu keeps its single
                // item.
                AppHarness.WaitUntil(() => Dialogs.Toasts.Count(t => t == "transaction declined") == 2);
                Assert.Equal(Payments.SuspendedStatus, (string)ServerPerson(app)["SubscriptionStatusTypeId"]);
                Assert.False(LocalPerson(app).ActiveSubscription);
                Assert.Single(Items(Menu(app)));
                // After a restart the page is opened fresh from the menu, so the history comes
                // from a new load.
                app.Restart();
                page = FromMenu(app);
                // Taps the second bottom-bar entry by index; the ListView found next is its
                // history list.
                Screen.Find<CollectionView>(page, c => c.ItemsSource == Model(page).BottomBarNav).SendItemTapped(Model(page).BottomBarNav[1]);
                var history = Screen.Find<ListView>(page);
                AppHarness.WaitUntil(() => history.Items.Cast<object>().Any());
                // The dialog count is taken before tapping the declined payment. WaitForIdleSync
                // lets the tap's work finish, and the count must not have grown: no invoice option
                // is offered.
                var dialogs = Dialogs.History.Count;
                history.SendItemTapped(history.Items.Cast<object>().Single());
                Instrumentation.WaitForIdleSync();
                Assert.Equal(dialogs, Dialogs.History.Count);
            }
        }

        [Fact]
        public void TheShopperResultUrlReportsTheCheckoutAfterTheBanksPage()
        {
            using (var app = new AppHarness())
            {
                var page = Open(app, Payments.TrialStatus);
                // No checkout result is queued, so the checkout gives its default answer and the
                // alert appears; the test then delivers return links to the activity by hand.
                Subscribe(page, DateTime.Today.Day.ToString());
                AppHarness.WaitFor(() => Dialogs.History.FirstOrDefault(d => d.Kind == "Alert"));
                var activity = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
                // An unrelated web link on the activity's new intent must not lead to any payment
                // record.
                Instrumentation.CallActivityOnNewIntent(activity, new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse("https://example.com/other")));
                Assert.Empty(app.Store.All("PeachPaymentAudit"));
                // The checkout is completed on the server first, so the result link that follows
                // finds a finished payment.
                app.Store.CompletePayment((string)app.Store.All("PeachUserRegistration").Single()["CheckoutId"]);
                // The app's own result link on a new intent makes it check the checkout. That
                // produces the audit record and the active subscription awaited below.
                Instrumentation.CallActivityOnNewIntent(activity, new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse("vpatestpeachpayment://result?id=1")));
                AppHarness.WaitUntil(() => app.Store.All("PeachPaymentAudit").Count == 1 && Model(page).ActiveSubscription);
                Assert.True(LocalPerson(app).ActiveSubscription);
            }
        }
    }
}
