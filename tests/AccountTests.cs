/*
 * Covers the account flows on the sign-in page that succeed, and holds helpers that
 * AccountRulesTests also uses. Partial returns the form the page's carousel currently shows, Fill
 * types into its entries by placeholder, and MenuHeaders reads the shell's side menu. Each test
 * creates an AppHarness and drives the UI through Screen. It then checks some of: the page shown,
 * the credentials held by the ICredentialService resolved from FreshIOC, and records in the
 * harness store or the local SQLite connection.
 */
using System.Linq;
using ELSANIA.Mobile.Shared.Models.Mobile;
using FreshMvvm;
using Newtonsoft.Json.Linq;
using OBRETOR.Core.Pages;
using OBRETOR.Pages;
using PanCardView;
using SQLite;
using Torretec.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;

namespace OBRETOR.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// Waits for the SignInPage, then returns the current view of the first CarouselView in it;
        /// the cast throws if that view is not a View. Callers fetch this again after a tap that
        /// can move the carousel, because a reference taken earlier still points at the old form.
        /// </summary>
        internal static View Partial(AppHarness app)
        {
            return (View)Screen.Find<CarouselView>(app.WaitForPage<SignInPage>()).CurrentView;
        }

        /// <summary>
        /// Takes placeholders and texts in pairs, so Fill(p, "Email", "x", "Password", "y") types
        /// into two entries in turn. Each Entry is matched by exact Placeholder under the partial,
        /// and Screen.Find throws when none matches. The array must hold an even count; with an odd
        /// count, reading index i + 1 throws IndexOutOfRangeException.
        /// </summary>
        internal static void Fill(View partial, params string[] placeholderThenText)
        {
            for (var i = 0; i < placeholderThenText.Length; i += 2)
                Screen.Type(Screen.Find<Entry>(partial, e => e.Placeholder == placeholderThenText[i]), placeholderThenText[i + 1]);
        }

        /// <summary>
        /// Expects the main page to be a MasterDetailPage whose Master is a NavigationPage, and any
        /// cast that does not hold throws. It reads the PageHeader of every item of the first
        /// ListView on that navigation's current page, in list order.
        /// </summary>
        internal static string[] MenuHeaders()
        {
            var shell = (MasterDetailPage)Application.Current.MainPage;
            var list = Screen.Find<ListView>(((NavigationPage)shell.Master).CurrentPage);
            return list.ItemsSource.Cast<INavigationItemModel>().Select(o => o.PageHeader).ToArray();
        }

        [Fact]
        public void SignInSavesCredentialsSyncsAndOpensTheTutorialInTheShell()
        {
            using (var app = new AppHarness())
            {
                // A ConditionType is stored before sign-in, so finding it by name in SQLite
                // afterwards shows that sign-in copied store data into the local database.
                app.Store.Put("ConditionType", new JObject { ["Id"] = "c0000000-0000-0000-0000-000000000001", ["Name"] = "Used" });
                SignInTests.SignIn(app);
                app.WaitForPage<TutorialPage>();

                var cred = FreshIOC.Container.Resolve<ICredentialService>();
                Assert.Equal(AppHarness.UserName, cred.UserName);
                Assert.Equal(app.User.Id, cred.UserId);
                var db = FreshIOC.Container.Resolve<SQLiteAsyncConnection>();
                Assert.NotNull(db.Table<Person>().Where(o => o.Id == app.User.Id).FirstOrDefaultAsync().Result);
                Assert.Equal("Used", db.Table<ConditionType>().FirstAsync().Result.Name);
                // The side menu must list exactly these headers, in this order.
                Assert.Equal(new[] { "Home Page", "Vehicles", "My Traders", "Activities", "Monthly subscription", "Settings", "Tutorial", "Sync Actions" }, MenuHeaders());
                var master = ((NavigationPage)((MasterDetailPage)Application.Current.MainPage).Master).CurrentPage;
                // Find returns the first Label of the master page in depth-first order, and that
                // label must hold the signed-in user's name.
                Assert.Equal(AppHarness.UserName, Screen.Find<Label>(master).Text);
            }
        }
            [Fact]
        public void WrongPasswordKeepsSignInWithItsAlertAndEmptyFieldsShowValidation()
        {
            using (var app = new AppHarness())
            {
                // Tapping Login with every field empty must raise the validation toast and show
                // the required-username message on the login form.
                Screen.Tap(Screen.Find<Button>(Partial(app), b => b.Text == "Login"));
                Assert.Contains("Validation Errors", Dialogs.Toasts);
                Assert.True(Screen.Find<Label>(Partial(app), l => l.Text == "A username is required.").IsVisible);

                SignInTests.SignIn(app, password: "wrong");
                Assert.Contains("check your username and password", AppHarness.Answer("Ok").Message);
                // The test waits until the page model is no longer busy, so the checks below see
                // the state after the failed sign-in has settled.
                AppHarness.WaitUntil(() => !((OBRETOR.PageModels.SignInPageModel)app.Page.BindingContext).GettingThingsReady);
                Assert.IsType<SignInPage>(app.Page);
                Assert.False(FreshIOC.Container.Resolve<ICredentialService>().DoCredentialsExist().Result);
            }
        }

        [Fact]
        public void RegisterCreatesTheAccountAndSignsIn()
        {
            using (var app = new AppHarness())
            {
                // The first Register tap switches to the register form. Partial is called again at
                // each step, so every lookup reads the form now shown.
                Screen.Tap(Screen.Find<Button>(Partial(app), b => b.Text == "Register"));
                Fill(Partial(app), "Email", "new@example.com", "First Name", "Nia", "Last Name", "Ew", "Whatsapp Number", "0820000000",
                    "Password", "Newpass123", "Confirm Password", "Newpass123");
                Screen.Tap(Screen.Find<Button>(Partial(app), b => b.Text == "Register"));
                app.WaitForPage<TutorialPage>();
                // The new account must be in the store under the typed email. Its id must be the
                // signed-in credential's UserId, and its Person record must carry the typed first
                // name.
                var user = app.Store.FindUser("new@example.com");
                Assert.Equal(user.Id, FreshIOC.Container.Resolve<ICredentialService>().UserId);
                Assert.Equal("Nia", app.Store.Get("Person", user.Id)["Firstname"].ToString());
            }
        }

        [Fact]
        public void ForgotPasswordMailsTheAddressGiven()
        {
            using (var app = new AppHarness())
            {
                // The Forgot prompt is answered with Reset and the harness user's name, and the
                // confirming alert that follows is answered with Ok.
                Screen.Tap(Screen.Find<Button>(Partial(app), b => b.Text == "Forgot"));
                AppHarness.Answer("Reset", AppHarness.UserName);
                Assert.Contains("password has been reset", AppHarness.Answer("Ok").Message);
                // Single throws unless exactly one mail is queued. That mail must go to this user,
                // and the account must now require a password change.
                Assert.Equal(AppHarness.UserName, app.Store.Outbox.Single().To);
                Assert.True(app.Store.FindUser(AppHarness.UserName).PasswordChangeRequired);
            }
        }

        [Fact]
        public void ChangePasswordWhenRequiredThenSignIn()
        {
            using (var app = new AppHarness())
            {
                // With the flag set before sign-in, sign-in must end on a toast asking for a new
                // password, and no credentials may be saved yet.
                app.User.PasswordChangeRequired = true;
                SignInTests.SignIn(app);
                AppHarness.WaitUntil(() => Dialogs.Toasts.Contains("Please specify new password"));
                Assert.False(FreshIOC.Container.Resolve<ICredentialService>().DoCredentialsExist().Result);
                // Matching new passwords must lead on to the tutorial page, store the new password
                // and clear the flag.
                Fill(Partial(app), "New Password", "Changed123", "Confirm New Password", "Changed123");
                Screen.Tap(Screen.Find<Button>(Partial(app), b => b.Text == "Update password"));
                app.WaitForPage<TutorialPage>();
                Assert.Equal("Changed123", app.Store.FindUser(AppHarness.UserName).Password);
                Assert.False(app.Store.FindUser(AppHarness.UserName).PasswordChangeRequired);
            }
        }
}
}
