using System.Linq;
using OBRETOR.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Stubs;
using Xunit;

namespace OBRETOR.Tests
{
    public class LandingTests
    {
        static void Tile<TPage>(AppHarness app, string tile) where TPage : Page
        {
            var landing = TradersTests.Open<LandingPage>(app, "Home Page");
            Screen.Tap((View)Screen.Find<Label>(landing, l => l.Text == tile).Parent);
            app.WaitForPage<TPage>();
        }

        [Fact]
        public void LandingTilesOpenTheirPages()
        {
            using (var app = new AppHarness())
            {
                Tile<LinkedContactsPage>(app, "My Traders");
                Tile<ActivitiesPage>(app, "Activities");
                Tile<SettingsPage>(app, "Settings");
                Tile<VehicleListPage>(app, "Vehicles");
            }
        }
    }
}
