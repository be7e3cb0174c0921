/*
 * Holds the shared SignIn helper and a test of app start. At launch the sign-in page shows, with
 * an empty local database whose core tables already exist. After sign-in the tutorial shows, and
 * after a restart with stored credentials the shell opens directly.
 */
using System.Linq;
using FreshMvvm;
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
    public class SignInTests
    {
        /// <summary>
        /// Defaults to the harness's own user name and password. It only fills in the form and taps
        /// Login, so callers wait for the page that follows.
        /// </summary>
        public static void SignIn(AppHarness app, string userName = AppHarness.UserName, string password = AppHarness.Password)
        {
            var page = app.WaitForPage<SignInPage>();
            // The fields sit inside the carousel's current view, so the searches are limited to
            // it.
            var signIn = (View)Screen.Find<CarouselView>(page).CurrentView;
            Screen.Type(Screen.Find<Entry>(signIn, e => e.Placeholder == "Username"), userName);
            Screen.Type(Screen.Find<Entry>(signIn, e => e.Placeholder == "Password"), password);
            Screen.Tap(Screen.Find<Button>(signIn, b => b.Text == "Login"));
        }

        [Fact]
        public void StartShowsSignInThenTheShellOnceSignedIn()
        {
            using (var app = new AppHarness())
            {
                Assert.IsType<SignInPage>(app.Page);
                var db = FreshIOC.Container.Resolve<SQLiteAsyncConnection>();
                Assert.Equal(0, db.Table<ELSANIA.Mobile.Shared.Models.Mobile.Vehicle>().CountAsync().Result);
                // GetTableInfoAsync returns no columns for a table that does not exist, so
                // NotEmpty shows each of these tables was created before sign-in.
                Assert.All(new[] { "SyncAction", "Settings", "Person", "VehicleMake", "VehicleVariant" }, t => Assert.NotEmpty(db.GetTableInfoAsync(t).Result));

                SignIn(app);
                app.WaitForPage<TutorialPage>();
                Assert.True(FreshIOC.Container.Resolve<ICredentialService>().DoCredentialsExist().Result);

                // After a restart the saved credentials skip sign-in, so MainPage is the shell
                // right away.
                app.Restart();
                Assert.IsAssignableFrom<MasterDetailPage>(Application.Current.MainPage);
            }
        }
    }
}
