/*
 * Checks that a subscription status changed on the server while the user is signed in reaches the
 * menu on the next Person sync, leaving Monthly subscription as its only item.
 */
using System.Collections.Generic;
using ELSANIA.Mobile.Shared.Models.Mobile;
using FreshMvvm;
using OBRETOR.Core.Pages;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using Xunit;

namespace OBRETOR.Tests
{
    public class ShellRulesTests
    {
        [Fact]
        public void SubscriptionSuspendedWhileSignedInShrinksTheMenuOnTheNextSync()
        {
            using (var app = new AppHarness())
            {
                SignInTests.SignIn(app);
                app.WaitForPage<TutorialPage>();
                // The app's own sync is allowed to finish before the server record changes.
                BrokerTests.WaitForTheAppsOwnSync(app);
                var person = app.Store.Get("Person", app.User.Id).DeepClone() as Newtonsoft.Json.Linq.JObject;
                // The status is set on a deep copy, which Put then stores as the server's Person.
                person["SubscriptionStatusTypeId"] = "51E854DC-EAD4-4467-B545-9CB257DCC7B4";
                app.Store.Put("Person", person);

                // A sync action for Person with AffectedId set to the user fetches that one
                // record. Wait blocks until the sync ends; the menu may still change afterwards,
                // hence the wait below.
                FreshIOC.Container.Resolve<ISyncDataProvider<SyncAction>>()
                    .SyncData(new List<SyncAction> { new SyncAction(typeof(Person), null) { AffectedId = app.User.Id } }).Wait();
                AppHarness.WaitUntil(() => AccountTests.MenuHeaders().Length == 1);
                Assert.Equal("Monthly subscription", AccountTests.MenuHeaders()[0]);
            }
        }
    }
}
