/*
 * Ties the message broker to the activity lifecycle: it starts the broker on resume only when
 * connect is true, and stops it on pause and on destroy.
 */
using Plugin.FirebasePushNotification;
using Plugin.FirebasePushNotification.Abstractions;

namespace Torretec.Common.PushNotifications.Android
{
    public class TorretecPushNotificationMainActivityService
    {
        /// <summary>
        /// The fifth argument passed to Start is always false.
        /// </summary>
        public void OnResume(bool connect, string username, string deviceId, string appName , int projectId ,string firebaseServerKey = "", bool useWSO2 = true)
        {
            if (connect)
            {
                MessageBrokerImplementation.Start(username, deviceId, appName,projectId, false, firebaseServerKey, useWSO2);
            }
        }
        public void OnCreate()
        {

        }
        public void UnregisterManagers()
        {
            MessageBrokerImplementation.Stop();
        }
        public void OnPause()
        {
            UnregisterManagers();
        }
        public void OnDestroy()
        {
            UnregisterManagers();
        }
    }
}
