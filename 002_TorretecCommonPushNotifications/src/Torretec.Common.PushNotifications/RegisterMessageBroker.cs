/*
 * Links a mobile app to two notification paths: a RabbitMQ queue named per app, user and device,
 * and Firebase push topics. Both paths decode a JSON list of VMMessageAction, turn each entry into
 * a SyncAction row in the local SQLite store, skipping ids already stored, and then send a
 * background-sync message through MessagingCenter. Callers construct the class, call SetProperties
 * to fill the connection factory, then call Execute. Execute registers push topics, probes the
 * broker, reports the result through ConnectionStatus and starts consuming when the consumer is
 * not already running. Stop aborts the channel and connection and marks the consumer stopped, so a
 * later Execute can start it again.
 */
using Acr.UserDialogs;
using Torretec.Common.MessagingCenterMessages;
using Torretec.Common.Sync;
using Torretec.Interfaces;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Plugin.FirebasePushNotification;
using Plugin.FirebasePushNotification.Abstractions;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using RabbitMQ.Client.Exceptions;
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Torretec.Common.PushNotifications
{
    public class RegisterMessageBrokerAndFCM
    {
        /// <summary>
        /// Set by StartConsume and aborted by Stop. The probe in Execute opens its own short-lived
        /// connection instead.
        /// </summary>
        private IConnection conn;
        private IModel channel;
        private string _username;
        private ConnectionFactory factory;
        public delegate void LastSyncedHandler(string date);
        public LastSyncedHandler LastSynced;
        public delegate void ConnectionStatusHandler(bool status);
        /// <summary>
        /// Invoked through ExecuteOnResult with the outcome of the connection probe in Execute.
        /// </summary>
        public ConnectionStatusHandler ConnectionStatus;
        private bool _pollOnly;
        private string _appName;

        /// <summary>
        /// Starts as true so the first Execute calls StartConsume. StartConsume clears it on
        /// success, and Stop sets it again.
        /// </summary>
        private bool stopped = true;
        /// <summary>
        /// Makes sure the Firebase event handlers are attached once per instance, even when Execute
        /// runs repeatedly.
        /// </summary>
        private bool notificationHandlersAttached;

        private IWebApiComms _api;
        private string _firebaseServerKey;
        private IRepoService<SQLiteAsyncConnection> _db;
        private string _deviceId;
        private int _projectId;

        /// <summary>
        /// With pollOnly true, Execute never starts the consumer. Automatic and topology recovery
        /// let the client reconnect every 5 seconds and redeclare its queues and bindings after a
        /// network drop. The 10 second heartbeat lets a dead connection be detected. The API client
        /// and the database are resolved from the container here, so both must be registered before
        /// this class is constructed.
        /// </summary>
        public RegisterMessageBrokerAndFCM(bool pollOnly, string appName)
        {
            factory = new ConnectionFactory();
            factory.AutomaticRecoveryEnabled = true;
            factory.TopologyRecoveryEnabled = true;
            factory.NetworkRecoveryInterval = new TimeSpan(0, 0, 5);
            factory.RequestedHeartbeat = (UInt16)(10);
            _pollOnly = pollOnly;
            _api = FreshTinyIoC.FreshTinyIoCContainer.Current.Resolve<IWebApiComms>();
            _db = FreshTinyIoC.FreshTinyIoCContainer.Current.Resolve<IRepoService<SQLiteAsyncConnection>>();
            _appName = appName;
        }
        /// <summary>
        /// Only fills the factory and the identity fields; no connection opens until Execute or
        /// StartConsume. username and deviceId, together with the app name, make up both the queue
        /// name and the push topic.
        /// </summary>
        public void SetProperties(string host, int port, string uid, string pwd, string username, string deviceId, int projectId, string firebaseServerKey = "")
        {
            _ = global::RabbitMQ.Client.Protocols.AMQP_0_9_1;
            factory.VirtualHost = "/carbon";
            factory.UserName = uid;
            factory.Password = pwd;
            factory.HostName = host;
            factory.Port = port;
            factory.HandshakeContinuationTimeout = TimeSpan.FromSeconds(30);
            _username = username;
            _deviceId = deviceId;
            _projectId = projectId;
            _firebaseServerKey = firebaseServerKey;
        }
        /// <summary>
        /// Abort is used rather than Close, so shutdown does not wait on the broker when the link
        /// is already broken. Setting stopped lets the next Execute reconnect.
        /// </summary>
        public void Stop()
        {
            if (channel != null && channel.IsOpen)
            {
                channel.Abort();
            }
            if (conn != null && conn.IsOpen)
            {
                conn.Abort();
            }
            stopped = true;
        }
        /// <summary>
        /// The topic names must match those built in RegisterPushNotifications and
        /// Current_OnTokenRefresh, or the unsubscribe will not match the subscription.
        /// </summary>
        public void UnregisterPushNotifications()
        {
            CrossFirebasePushNotification.Current.Unsubscribe(new[] { _appName, _appName + "_" + RemoveInvalidChars(_username).ToUpper() + "_" + _deviceId });
        }
        /// <summary>
        /// Makes a user name fit for queue and topic names. Spaces and the other listed symbols
        /// become underscores, @ is dropped, and dots and any unlisted characters pass through
        /// unchanged. For example, "a b@c-d" becomes "a_bc_d".
        /// </summary>
        private string RemoveInvalidChars(string val)
        {
            return val.Replace("~", "_").Replace("!", "_").Replace("@", "")
                        .Replace("#", "_").Replace(";", "_").Replace("%", "_")
                        .Replace("^", "_").Replace(" ", "_").Replace("*", "_")
                        .Replace("+", "_").Replace("=", "_").Replace("{", "_")
                        .Replace("}", "_").Replace("|", "_").Replace("<", "_")
                        .Replace(">", "_").Replace("-", "_");
        }
        /// <summary>
        /// Counts consecutive OperationInterruptedException retries in StartConsume. It is reset to
        /// zero after a successful start.
        /// </summary>
        private int AutoRetryCount = 0;
        /// <summary>
        /// Declares a durable, non-exclusive queue that is not auto-deleted, named app.user.device.
        /// It is bound to amq.topic with the same string as routing key, so a message published
        /// with that key reaches only this device's queue. For app "Drv", user "a b" and device
        /// "42", the name is "Drv.a_b.42".
        /// </summary>
        public void StartConsume()
        {
            try
            {
                conn = factory.CreateConnection(); //create conn;
                channel = conn.CreateModel(); //create channel
                channel.ExchangeDeclare("amq.topic", "topic", true, false, null);
                var queueName = channel.QueueDeclare(_appName + "." + RemoveInvalidChars(_username) + "." + _deviceId, true, false, false, null).QueueName; //create your qanem / uid
                //durable +ve
                //exclusive - false
                //arguements - null -
                channel.QueueBind(queueName, "amq.topic", _appName + "." + RemoveInvalidChars(_username) + "." + _deviceId, null); //bind qaneme with topic
                EventingBasicConsumer cons = new EventingBasicConsumer(channel); //create consummer
                cons.Received += (o, e) =>
                {
                    Console.WriteLine("WSO2 message received");
                    try
                    {
                        byte[] data = e.Body;
                        var result = DoResult(data);
                        // The message is acked only when DoResult returns true. DoResult either
                        // returns true or throws, so a failed message stays unacked and the broker
                        // requeues it once the channel closes.
                        if (result)
                        {
                            channel.BasicAck(e.DeliveryTag, false);
                            Console.WriteLine("WSO2 message processed");
                        }
                        //have to ack after processing
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("WSO2 Error Received - " + ex.Message + " - " + ex.InnerException?.Message);
                    }
                };

                cons.Registered += (model, ea) =>
                {
                    Console.WriteLine("WSO2 Registered - " + ea.ConsumerTag);
                };
                cons.Shutdown += (a, e) =>
                {

                };
                cons.Unregistered += (a, b) =>
                {
                    Console.WriteLine("WSO2 UnRegistered - " + b.ConsumerTag);
                };
                // With autoAck set to false, each message stays unacknowledged until the Received
                // handler acks it.
                channel.BasicConsume(queueName, false, cons); //consume with ack;
                // Reached only after every declare, bind and consume call has succeeded.
                stopped = false;
                AutoRetryCount = 0;
            }
            catch (OperationInterruptedException ex)
            {
                // Allows up to 3 retries. Each retry tears down any half-open channel or
                // connection before calling this method again, and a success inside a retry resets
                // the count.
                if(AutoRetryCount < 3)
                {
                    AutoRetryCount++;
                    Stop();
                    StartConsume();
                }
                System.Console.WriteLine("WSO2 Error OperationInterruptedException - " + ex.Message + " - " + ex.InnerException?.Message);
            }
            catch (Exception ex)
            {
                Console.WriteLine("WSO2 Error - " + ex.Message + " - " + ex.InnerException?.Message);
                // Any other failure is shown to the user as a toast and is not retried.
                UserDialogs.Instance.Toast("Could not connect messagebroker");
            }
            // Sent on both success and failure, so the background sync still runs without a broker
            // connection.
            MessagingCenter.Send<string>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessageBackGroundSync);

        }
        /// <summary>
        /// Registers the current Firebase token with the server for this user, device and project,
        /// then checks that the token is still valid.
        /// </summary>
        private async Task<bool> SendRegistrationDetails()
        {
            await _api.SubscribeNotifications(_username, CrossFirebasePushNotification.Current.Token, _deviceId, _projectId);
            await ValidateToken();
            return true;
        }
        /// <summary>
        /// Skipped when the device is offline or no server key is set. An empty token starts a
        /// fresh registration. Otherwise the token is looked up at the Firebase instance-id info
        /// endpoint using the server key.
        /// </summary>
        private async Task ValidateToken()
        {
            if (!CrossConnectivity.Current.IsConnected || String.IsNullOrEmpty(_firebaseServerKey))
                return;
            if (string.IsNullOrEmpty(CrossFirebasePushNotification.Current.Token))
            {
                await CrossFirebasePushNotification.Current.RegisterForPushNotifications();
            }
            else
            {
                HttpClient client = new HttpClient(new HttpClientHandler()
                {
                    AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
                });
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("key", "=" + _firebaseServerKey);
                var response = await client.GetAsync("https://iid.googleapis.com/iid/info/" + CrossFirebasePushNotification.Current.Token + "?details=true");
                var objVal = JsonConvert.DeserializeObject<FCMValidateToken>(await response.Content.ReadAsStringAsync());
                // A failed HTTP status is not treated as an invalid token; only a successful
                // response whose Error is set triggers re-registration.
                if (response.IsSuccessStatusCode && !string.IsNullOrEmpty(objVal.Error)) //invalid token
                {
                    await CrossFirebasePushNotification.Current.RegisterForPushNotifications();
                }
            }
        }

        /// <summary>
        /// Matches the JSON of the token info response; only Error is read here.
        /// </summary>
        public class FCMValidateToken
        {
            public string Error { get; set; } //NotRegistered
            public FCMRel Rel { get; set; }
            public string ApplicationVersion { get; set; }
        }
        public class FCMRel
        {
            public object Topics { get; set; }
        }
        /// <summary>
        /// Errors from the server call are swallowed, so callers always get true.
        /// </summary>
        public async Task<bool> SendUnRegistrationDetails()
        {
            try
            {
                await _api.UnSubscribeNotifications(_username, CrossFirebasePushNotification.Current.Token, _deviceId, _projectId);
            }
            catch { }
            return true;

        }

        /// <summary>
        /// When Firebase issues a new token, the topics are subscribed again and the new token is
        /// sent to the server on a background task.
        /// </summary>
        private void Current_OnTokenRefresh(object source, FirebasePushNotificationTokenEventArgs e)
        {
            try
            {
                CrossFirebasePushNotification.Current.Subscribe(new[] { _appName, _appName + "_" + RemoveInvalidChars(_username).ToUpper() + "_" + _deviceId });
                Task.Factory.StartNew(() => { return SendRegistrationDetails(); });
            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Message types in this list get Priority 0 and all other types get 1, so a TripPayment
        /// entry is stored with Priority 0.
        /// </summary>
        private List<string> priorityTypes = new List<string>() { "TripPayment" };
        /// <summary>
        /// The body is a UTF-8 JSON array of VMMessageAction. Each entry becomes a SyncAction
        /// marked FromBroker and UseTypeMapping, and its Type fills both Type and MobileDbType. An
        /// entry whose Id already exists in the SyncAction table is skipped; otherwise
        /// InsertOrUpdate stores it. After the loop, a background-sync message is sent and true is
        /// returned. Any JSON or database failure reaches the caller as an exception.
        /// </summary>
        public bool DoResult(byte[] data)
        {
            try
            {
                var res = JsonConvert.DeserializeObject<List<VMMessageAction>>(Encoding.UTF8.GetString(data, 0, data.Length));

                foreach (var messageAction in res)
                {
                    var syncAction = new Torretec.Common.Sync.SyncAction()
                    {
                        AffectedId = messageAction.AffectedId,
                        DateAdded = DateTime.Now,
                        MessageActionType = (byte)messageAction.MessageActionType,
                        Priority = priorityTypes.Contains(messageAction.Type) ? (byte)0 : (byte)1,
                        Type = messageAction.Type,
                        MobileDbType = messageAction.Type,
                        iAffectedId = messageAction.iAffectedId,
                        FromBroker = true,
                        Id = messageAction.Id,
                        UseTypeMapping = true,
                    };
                    if (messageAction.Route != null)
                    {
                        // When a Route is present, it is joined onto the server base address to
                        // form the URL that sync will use.
                        syncAction.Url = Path.Combine(ServerAddress.Of("http://203.0.113.10:8097/"), messageAction.Route);

                    }
                    // Each insert is started and waited on before the next entry, so entries are
                    // stored in list order. A duplicate Id later in the same message is therefore
                    // caught by the count check.
                    var res2 = Task.Factory.StartNew(async () =>
                    {
                        if (await _db.Database.Table<Torretec.Common.Sync.SyncAction>().Where(o => o.Id == syncAction.Id).CountAsync() != 0) return true;
                        var res3 = await _db.InsertOrUpdate(syncAction);
                        return res3;

                    }).Result.Result;

                }

                MessagingCenter.Send<string>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessageBackGroundSync);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Push registration failures are ignored so they cannot block the broker step. With
        /// useWSO2, the broker is probed by opening and disposing a throwaway connection, and its
        /// open state goes to ConnectionStatus. Any probe failure reports false and aborts the
        /// existing consumer. Without the broker, only the background-sync message is sent.
        /// </summary>
        public void Execute(bool registerFCM, bool useWSO2 = true)
        {
            try
            {
                if (registerFCM)  //only do for mobile
                    RegisterPushNotifications();
            }
            catch (Exception)
            {
            }
            if(useWSO2)
            {
                try
                {
                    using (IConnection connection = this.factory.CreateConnection())
                    {
                        ExecuteOnResult(connection.IsOpen);
                        // StartConsume runs only when the consumer is stopped and pollOnly is
                        // false; it opens its own connection rather than using the probe.
                        if (this.stopped && !this._pollOnly)
                        {
                            StartConsume();
                        }
                    }
                }
                catch (Exception)
                {
                    ExecuteOnResult(false);
                    Stop();
                }
            }
            else
                MessagingCenter.Send<string>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessageBackGroundSync);
        }
        /// <summary>
        /// Starts sending the registration without waiting for it, then subscribes to two topics.
        /// One is the app name; the other is app_USER_device, with the cleaned user name in upper
        /// case, such as Drv_A_B_42. The subscription repeats on every call, but the event handlers
        /// are attached only on the first call.
        /// </summary>
        public void RegisterPushNotifications()
        {
            SendRegistrationDetails();
            CrossFirebasePushNotification.Current.Subscribe(new[] { _appName, _appName + "_" + RemoveInvalidChars(_username).ToUpper() + "_" + _deviceId });
            if (notificationHandlersAttached)
                return;
            notificationHandlersAttached = true;
            CrossFirebasePushNotification.Current.OnTokenRefresh += Current_OnTokenRefresh;

            // On platforms other than Android, opening a notification that carries an ext payload
            // parses it into message actions and sends them as a CustomOpenPage message.
            if (Device.RuntimePlatform != "Android") //done in notification helper android class
            {
                CrossFirebasePushNotification.Current.OnNotificationOpened += (object s, FirebasePushNotificationResponseEventArgs p) =>
                {
                    if (((IDictionary<string, object>)p.Data).ContainsKey("ext"))
                    {
                        var res = JsonConvert.DeserializeObject<List<VMMessageAction>>(((IDictionary<string, object>)p.Data)["ext"].ToString());
                        MessagingCenter.Send<string, List<VMMessageAction>>("CustomOpenPage", "CustomOpenPage", res);
                    }
                };
            }


            CrossFirebasePushNotification.Current.OnNotificationReceived += (object source, FirebasePushNotificationDataEventArgs p) =>
            {

            };
            // Handles each incoming push on the main thread. A remove value of "1" withdraws the
            // notification identified by its tag and numeric id. Otherwise, an ext payload is
            // stored the same way DoResult stores broker messages. Without ext, the body text is
            // shown as a toast, and aps.alert.body wins when both body keys exist.
            CrossFirebasePushNotification.Current.OnNotificationReceived += (s, p) =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (((IDictionary<string, object>)p.Data).ContainsKey("remove") && p.Data["remove"].ToString() == "1")
                    {
                        try
                        {
                            // A missing tag or id, or an id that is not a number, lands in the
                            // catch below.
                            CrossFirebasePushNotification.Current.RemoveNotification(((IDictionary<string, object>)p.Data)["tag"].ToString(), Int32.Parse(((IDictionary<string, object>)p.Data)["id"].ToString()));
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Exception while removing notification: " + ex.Message + ex.InnerException?.Message);
                        }
                    }
                    else
                    {
                        string message = "";
                        if (((IDictionary<string, object>)p.Data).ContainsKey("body"))
                        {
                            message = ((IDictionary<string, object>)p.Data)["body"].ToString();
                        }
                        if (((IDictionary<string, object>)p.Data).ContainsKey("aps.alert.body"))
                        {
                            message = ((IDictionary<string, object>)p.Data)["aps.alert.body"].ToString();
                        }
                        if (((IDictionary<string, object>)p.Data).ContainsKey("ext"))
                        {
                            var res = JsonConvert.DeserializeObject<List<VMMessageAction>>(((IDictionary<string, object>)p.Data)["ext"].ToString());
                            foreach (var messageAction in res)
                            {
                                var syncAction = new Torretec.Common.Sync.SyncAction()
                                {
                                    AffectedId = messageAction.AffectedId,
                                    DateAdded = DateTime.Now,
                                    MessageActionType = (byte)messageAction.MessageActionType,
                                    Priority = priorityTypes.Contains(messageAction.Type) ? (byte)0 : (byte)1,
                                    Type = messageAction.Type,
                                    MobileDbType = messageAction.Type,
                                    iAffectedId = messageAction.iAffectedId,
                                    FromBroker = true,
                                    Id = messageAction.Id,
                                    UseTypeMapping = true,
                                };
                                if (messageAction.Route !=null)
                                {
                                    syncAction.Url = Path.Combine(ServerAddress.Of("http://203.0.113.10:8097/"), messageAction.Route);

                                }
                                // The main-thread callback waits here until each row has been
                                // stored, keeping inserts in list order.
                                var res2 = Task.Factory.StartNew(async () =>
                                {
                                    if (await _db.Database.Table<Torretec.Common.Sync.SyncAction>().Where(o => o.Id == syncAction.Id).CountAsync() != 0) return true;
                                    var res3 = await _db.InsertOrUpdate(syncAction);
                                    return res3;

                                }).Result.Result;

                            }

                            MessagingCenter.Send<string>(MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessage, MessagingCenterMessages.MessagingCenterMessages.SyncDataServiceMessageBackGroundSync);
                        }
                        else
                        {
                            // The message stays empty when neither body key exists, so no toast is
                            // shown.
                            if (message != "")
                            {
                                UserDialogs.Instance.Toast(message);
                            }
                        }
                    }
                });
            };
        }

        /// <summary>
        /// Passes a connection result to ConnectionStatus. Nothing happens when no handler is
        /// attached.
        /// </summary>
        public void ExecuteOnResult(bool success)
        {
            ConnectionStatus?.Invoke(success);
        }

        public void ExecuteOnResult(int number)
        {

        }

        public void ExecuteOnResult(byte[] data)
        {

        }
    }

}
