/*
 * Tests the signed-in shell. A user created with a given subscription status sees only Monthly
 * subscription. The tutorial carousel leads to the landing page, whose tiles open their pages and
 * return with Back. Signing out clears the stored credentials and allows signing in again.
 */
using System.Linq;
using FreshMvvm;
using Newtonsoft.Json.Linq;
using OBRETOR.Core.Pages;
using OBRETOR.PageModels;
using OBRETOR.Pages;
using PanCardView;
using Torretec.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;

namespace OBRETOR.Tests
{
    public class ShellTests
    {
        [Fact]
        public void SuspendedSubscriptionShowsOnlyTheMonthlySubscription()
        {
            using (var app = new AppHarness())
            {
                // AddUser takes extra Person fields; this one gives the new user a set
                // subscription status id.
                app.Store.AddUser("late@example.com", "Secret123", new JObject { ["SubscriptionStatusTypeId"] = "51E854DC-EAD4-4467-B545-9CB257DCC7B4" });
                SignInTests.SignIn(app, "late@example.com");
                // The test waits for the shell itself, since this user's menu is read without
                // passing the tutorial.
                AppHarness.WaitUntil(() => Application.Current.MainPage is MasterDetailPage);
                Assert.Equal(new[] { "Monthly subscription" }, AccountTests.MenuHeaders());
            }
        }

        [Fact]
        public void TutorialNextAndDoneThenLandingTilesNavigateAndBackReturns()
        {
            using (var app = new AppHarness())
            {
                SignInTests.SignIn(app);
                var tutorial = app.WaitForPage<TutorialPage>();
                var carousel = Screen.Find<CarouselView>(tutorial);
                // Each Next moves the carousel on by one, so after the i-th tap SelectedIndex is
                // i. Three taps reach the slide holding Get Started.
                for (var i = 1; i <= 3; i++)
                {
                    Screen.Tap(Screen.Find<Button>((View)carousel.CurrentView, b => b.Text == "Next"));
                    Assert.Equal(i, carousel.SelectedIndex);
                }
                Screen.Tap(Screen.Find<Button>((View)carousel.CurrentView, b => b.Text == "Get Started"));
                var landing = app.WaitForPage<LandingPage>();
                // The landing label greets the signed-in user name.
                Assert.Equal("Welcome " + AppHarness.UserName, Screen.Find<Label>(landing).Text);

                // Each tile's label is paired with the page model type the opened page must be
                // bound to.
                var tiles = new (string, System.Type)[] { ("Vehicles", typeof(VehicleListPageModel)), ("My Traders", typeof(LinkedContactsPageModel)),
                    ("Activities", typeof(ActivitiesPageModel)), ("Settings", typeof(SettingsPageModel)) };
                foreach (var (tile, pageModel) in tiles)
                {
                    // Tiles are Frames whose Content is a Label with the tile text. The cast in
                    // the filter assumes every Frame on the landing page holds a Label.
                    Screen.Tap(Screen.Find<Frame>(landing, f => ((Label)f.Content).Text == tile));
                    AppHarness.WaitUntil(() => pageModel.IsInstanceOfType(app.Page.BindingContext));
                    // Back must be handled, and it must return to the same landing page instance.
                    Assert.True(Screen.PressBack());
                    Assert.Same(landing, app.WaitForPage<LandingPage>());
                }
            }
        }

        [Fact]
        public void SignOutReturnsToSignInWithTheCredentialsGone()
        {
            using (var app = new AppHarness())
            {
                SignInTests.SignIn(app);
                app.WaitForPage<TutorialPage>();
                var shell = (MasterDetailPage)Application.Current.MainPage;
                // The drawer is opened before tapping Sign out and must be closed once sign-in
                // shows again.
                shell.IsPresented = true;
                Screen.Tap(Screen.Find<Button>(app.Page, b => b.Text == "Sign out"));
                app.WaitForPage<SignInPage>();
                Assert.False(shell.IsPresented);
                // The credential check is async; Result blocks until it answers.
                Assert.False(FreshIOC.Container.Resolve<ICredentialService>().DoCredentialsExist().Result);

                // A second sign-in after signing out must reach the tutorial again.
                SignInTests.SignIn(app);
                app.WaitForPage<TutorialPage>();
            }
        }
    }
}
