/*
 * Tests push registration and the forced-update check on a signed-in app. The first test follows
 * the device record the app sends on sign-in and the topics it subscribes. It then checks a token
 * refresh and three kinds of incoming message. The theory sets the app build before the harness
 * starts and compares it with the server project's versions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FreshMvvm;
using Newtonsoft.Json.Linq;
using OBRETOR.Core.Pages;
using Plugin.FirebasePushNotification;
using Torretec.Interfaces;
using Xamarin.Essentials;
using Xamarin.Forms.Stubs;
using Xunit;

namespace OBRETOR.Tests
{
    public class PushTests
    {
        [Fact]
        public void SignInRegistersTheDeviceAndNotificationsAreHandled()
        {
            using (var app = new AppHarness())
            {
                SignInTests.SignIn(app);
                app.WaitForPage<TutorialPage>();
                // The device id is compared without dashes, as the app registers it on the server.
                var deviceId = FreshIOC.Container.Resolve<ICredentialService>().DeviceId.Replace("-", "");
                // Store.Devices is read only inside a lock on Store.Gate, here and in the refresh
                // wait below.
                var device = AppHarness.WaitFor(() => { lock (app.Store.Gate) return app.Store.Devices.FirstOrDefault(d => (string)d["DeviceId"] == deviceId); });
                Assert.Equal(CrossFirebasePushNotification.Current.Token, (string)device["DroidToken"]);
                Assert.Equal(app.User.Id.ToString(), (string)device["Username"]);
                // The per-device topic is OBRETOR_, then the user id upper-cased with dashes
                // turned into underscores, then _ and the dashless device id. For example, user id
                // ab-cd gives OBRETOR_AB_CD_ followed by the device id.
                Assert.Contains("OBRETOR_" + app.User.Id.ToString().Replace("-", "_").ToUpper() + "_" + deviceId, CrossFirebasePushNotification.Current.SubscribedTopics);
                Assert.Contains("OBRETOR", CrossFirebasePushNotification.Current.SubscribedTopics);
                // After a token refresh the server must hold a device with the new token.
                CrossFirebasePushNotification.RefreshToken();
                AppHarness.WaitUntil(() => { lock (app.Store.Gate) return app.Store.Devices.Any(d => (string)d["DroidToken"] == CrossFirebasePushNotification.Current.Token); });

                var id = (Guid)app.Store.Put("Vehicle", new JObject { ["Status"] = 0, ["Colour"] = "Teal", ["ChangedById"] = app.User.Id })["Id"];
                // A message with an ext entry makes the app fetch the named vehicle, which
                // BrokerTests.AssertFetched checks by its colour.
                CrossFirebasePushNotification.Deliver(new Dictionary<string, object> { ["ext"] = BrokerTests.Message(id), ["body"] = "Vehicle changed" });
                BrokerTests.AssertFetched(app, id, "Teal");

                // A remove message carries a tag and an id. The app removes the notification with
                // tag offer and the id parsed as the number 42.
                CrossFirebasePushNotification.Deliver(new Dictionary<string, object> { ["remove"] = "1", ["tag"] = "offer", ["id"] = "42" });
                Assert.Contains(("offer", 42), CrossFirebasePushNotification.Removed);
                CrossFirebasePushNotification.Deliver(new Dictionary<string, object> { ["body"] = "New offer received" });
                // Of the three messages, only the plain body without ext or remove became a toast.
                Assert.Equal(new[] { "New offer received" }, Dialogs.Toasts.Where(t => t.Contains("offer") || t.Contains("changed")));
            }
        }

        [Theory]
        [InlineData("11", true)]
        [InlineData("12", false)]
        public void AnAppOlderThanTheServersVersionMustUpdate(string version, bool updateRequired)
        {
            // AppInfo.BuildString is static and shared between tests, so the old value is kept and
            // restored in finally.
            var before = AppInfo.BuildString;
            AppInfo.BuildString = version;
            try
            {
                // AppHarness(false) does not start the app, so the project record can be added
                // before Start reads it.
                using (var app = new AppHarness(false))
                {
                    // The server requires version 12. Build "11" must be told to update, and build
                    // "12" must not.
                    lock (app.Store.Gate)
                        app.Store.Projects.Add(new JObject { ["Id"] = 1, ["LatestVersion"] = "12", ["MinimumRequiredAndroidAppVersion"] = "v12", ["MinimumRequiredIosAppVersion"] = "v12", ["AndroidAppUrl"] = "market://obretor" });
                    app.Start();
                    SignInTests.SignIn(app);
                    app.WaitForPage<TutorialPage>();
                    if (updateRequired)
                    {
                        Assert.Equal("Update Required", AppHarness.Answer("Update now").Title);
                        // Choosing "Update now" finishes the current activity and opens the store
                        // link from AndroidAppUrl.
                        AppHarness.WaitUntil(() => Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.IsFinishing);
                        Assert.Contains(new Uri("market://obretor"), Phone.OpenedUris);
                    }
                    else
                    {
                        // Without an update, the test waits until the comms service has read
                        // LatestAppVersion. The short sleep gives a late dialog time to show
                        // before the check that none did.
                        AppHarness.WaitUntil(() => ((Torretec.Common.WebApiCommsService)FreshIOC.Container.Resolve<IWebApiComms>()).LatestAppVersion == "12");
                        System.Threading.Thread.Sleep(500);
                        Assert.DoesNotContain(Dialogs.History, d => d.Title == "Update Required");
                    }
                }
            }
            finally
            {
                AppInfo.BuildString = before;
            }
        }
    }
}
