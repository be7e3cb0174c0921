using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FreshMvvm;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OBRETOR.Core.Pages;
using RabbitMQ.Client;
using SQLite;
using Torretec.Common;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using Xunit;
using Vehicle = ELSANIA.Mobile.Shared.Models.Mobile.Vehicle;

namespace OBRETOR.Tests
{
    // Needs the broker of .ci/run (rabbitmq-server with the vhost and user the app names) on this machine.
    public class BrokerTests
    {
        // The message a server sends when a record changed: a list of VMMessageAction, as 002 reads it.
        public static string Message(Guid id, string type = "Vehicle") => JsonConvert.SerializeObject(new List<VMMessageAction>
        {
            new VMMessageAction { Id = Guid.NewGuid(), AffectedId = id, Type = type, MessageActionType = MessageActionType.Update }
        });

        // Waits until the server's record is in the app's SQLite, fetched by a sync of the action the message made.
        public static void AssertFetched(AppHarness app, Guid id, string colour)
        {
            var db = FreshIOC.Container.Resolve<SQLiteAsyncConnection>();
            AppHarness.WaitUntil(() => db.Table<SyncAction>().Where(a => a.AffectedId == id && a.FromBroker && a.Processed).CountAsync().Result == 1);
            Assert.Equal(colour, db.Table<Vehicle>().Where(v => v.Id == id).FirstAsync().Result.Colour);
        }

        /// <summary>
        /// The vhost must be the one the app's queues live in, or ConsumerCount never finds them.
        /// </summary>
        static readonly ConnectionFactory Broker = new ConnectionFactory { HostName = "127.0.0.1", VirtualHost = "/carbon", UserName = "admin", Password = "<broker-password>" };

        /// <summary>
        /// Example: user id a1-b2 and device id c3-d4 give "OBRETOR.a1_b2.c3d4".
        /// </summary>
        public static string Queue(AppHarness app) => "OBRETOR." + app.User.Id.ToString().Replace("-", "_") + "." + FreshIOC.Container.Resolve<ICredentialService>().DeviceId.Replace("-", "");

        // How many of the app's consumers the broker has on the queue (none before the app declared it).
        public static uint Consumers(string queue)
        {
            using (var connection = Broker.CreateConnection())
            using (var channel = connection.CreateModel())
                try { return channel.ConsumerCount(queue); } catch (RabbitMQ.Client.Exceptions.OperationInterruptedException) { return 0; }
        }

        // Once signed in, the app's consumer comes up and starts a background sync: waits until that sync is over.
        public static void WaitForTheAppsOwnSync(AppHarness app)
        {
            // A consumer alone is not enough; the sync it started must also have left no service
            // running.
            AppHarness.WaitUntil(() => Consumers(Queue(app)) == 1 && !Android.App.Instrumentation.RunningServices.Any());
        }

        [Fact]
        public void AMessageOnTheAppsQueueIsSyncedAfterSignInAndAfterAResume()
        {
            using (var app = new AppHarness())
            using (var connection = Broker.CreateConnection())
            using (var channel = connection.CreateModel())
            {
                SignInTests.SignIn(app);
                app.WaitForPage<TutorialPage>();
                var queue = Queue(app);
                try
                {
                    foreach (var colour in new[] { "Blue", "Green" })
                    {
                        var id = (Guid)app.Store.Put("Vehicle", new JObject { ["Status"] = 0, ["Colour"] = colour, ["ChangedById"] = app.User.Id })["Id"];
                        // On the second pass this waits for the consumer made after the restart,
                        // before anything is published.
                        AppHarness.WaitUntil(() => Consumers(queue) == 1);
                        // Routed through amq.topic with the queue name as routing key.
                        channel.BasicPublish("amq.topic", queue, null, Encoding.UTF8.GetBytes(Message(id)));
                        AssertFetched(app, id, colour);
                        app.Stop();
                        // The consumer must be gone after Stop, so the next colour proves it comes
                        // back on resume.
                        AppHarness.WaitUntil(() => Consumers(queue) == 0);
                        app.Start();
                    }
                }
                finally
                {
                    // The broker keeps the queue after the test, so it is deleted even when an
                    // assertion fails.
                    channel.QueueDelete(queue);
                }
            }
        }
    }
}
