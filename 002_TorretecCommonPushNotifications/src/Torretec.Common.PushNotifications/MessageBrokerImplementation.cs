/*
 * Runs one shared RegisterMessageBrokerAndFCM instance off the caller's thread. Start creates it,
 * points it at the broker on port 5672 with the given user, device and project, then runs Execute
 * on a thread-pool task. Stop aborts that same instance on another task. A fault in either task is
 * flattened and written to the console rather than thrown to the caller. Stop uses the instance
 * stored by Start, so Start must run first.
 */
using Torretec.Interfaces;
using System;

namespace Torretec.Common.PushNotifications
{
    public static class MessageBrokerImplementation
    {
        /// <summary>
        /// Each Start call replaces this, so Stop only reaches the most recently started instance.
        /// </summary>
        private static RegisterMessageBrokerAndFCM pull;

        /// <summary>
        /// registerFCM and useWso2 go straight to Execute. An empty firebaseServerKey makes the
        /// later token check return without doing anything.
        /// </summary>
        public static void Start(string username, string deviceId,string appName, int projectId, bool registerFCM = true, string firebaseServerKey = "", bool useWso2=true)
        {
            pull = new RegisterMessageBrokerAndFCM(false, appName);
            pull.SetProperties(ServerAddress.BrokerHost("203.0.113.10"), 5672, "admin", "<broker-password>", username, deviceId, projectId, firebaseServerKey);
            try
            {
                // Execute runs on a thread-pool task, so Start returns before registration or the
                // broker connection has finished.
                System.Threading.Tasks.Task.Factory.StartNew(() => {
                    pull.Execute(registerFCM,useWso2); }
                 ).ContinueWith(tsk => {
                    try
                    {
                        // OnlyOnFaulted runs this only when Execute threw. Handle returning true
                        // marks every inner exception as handled, so nothing is rethrown.
                        tsk.Exception.Flatten().Handle((ex) =>
                        {
                            Console.WriteLine("FCM Implementation Error:" + ex.Message);
                            return true;
                        });
                    }
                    catch { }
                }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
            }
            catch { }
        }
        public static void Stop()
        {
            try
            {
                // If Start never ran, the exception from the null instance is logged by the same
                // continuation below.
                System.Threading.Tasks.Task.Factory.StartNew(() => { pull.Stop(); }
                 ).ContinueWith(tsk => {
                     try
                     {
                         tsk.Exception.Flatten().Handle((ex) =>
                         {
                             Console.WriteLine("FCM Implementation Error:" + ex.Message);
                             return true;
                         });
                     }
                     catch { }
                 }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
            }
            catch { }
        }

    }
}
