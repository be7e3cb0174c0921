// Stand-in for Plugin.FirebasePushNotification (+ .Abstractions): the FCM token, topics and the notifications that Firebase delivers, raised by the driver.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.FirebasePushNotification.Abstractions;

namespace Plugin.FirebasePushNotification.Abstractions
{
    public class NotificationUserCategory
    {
    }

    public class FirebasePushNotificationTokenEventArgs : EventArgs
    {
        public FirebasePushNotificationTokenEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }

    public class FirebasePushNotificationDataEventArgs : EventArgs
    {
        public FirebasePushNotificationDataEventArgs(IDictionary<string, object> data)
        {
            Data = data;
        }

        public IDictionary<string, object> Data { get; }
    }

    public class FirebasePushNotificationResponseEventArgs : EventArgs
    {
        public FirebasePushNotificationResponseEventArgs(IDictionary<string, object> data)
        {
            Data = data;
        }

        public IDictionary<string, object> Data { get; }
    }

    public class FirebasePushNotificationErrorEventArgs : EventArgs
    {
        public FirebasePushNotificationErrorEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    public interface IFirebasePushNotification
    {
        string Token { get; }
        string[] SubscribedTopics { get; }
        event EventHandler<FirebasePushNotificationTokenEventArgs> OnTokenRefresh;
        event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationReceived;
        event EventHandler<FirebasePushNotificationResponseEventArgs> OnNotificationOpened;
        event EventHandler<FirebasePushNotificationErrorEventArgs> OnNotificationError;
        void Subscribe(string[] topics);
        void Unsubscribe(string[] topics);
        void UnsubscribeAll();
        Task RegisterForPushNotifications();
        void RemoveNotification(string tag, int id);
    }
}

namespace Plugin.FirebasePushNotification
{
    public static class CrossFirebasePushNotification
    {
        static readonly Implementation current = new Implementation();

        // A new app process (Phone.Reset) starts without the old one's handlers; token and topics stay with Firebase.
        static CrossFirebasePushNotification()
        {
            Xamarin.Forms.Stubs.Phone.Resetting += current.ClearHandlers;
        }

        public static IFirebasePushNotification Current => current;

        // Recorded: each notification the app removed from the shade (tag, id).
        public static readonly ConcurrentQueue<(string Tag, int Id)> Removed = new ConcurrentQueue<(string Tag, int Id)>();

        // Driver: Firebase hands the app a data message (as FirebaseMessagingService does while the app runs).
        public static void Deliver(IDictionary<string, object> data)
        {
            current.Raise(data);
        }

        // Driver: Firebase issues a new token (null = a fresh one) and tells the app.
        public static void RefreshToken(string token = null)
        {
            current.Refresh(token ?? "fcm-" + Guid.NewGuid().ToString("N"));
        }

        internal static void EnsureToken(bool reset)
        {
            if (reset || string.IsNullOrEmpty(current.Token))
                RefreshToken();
        }

        class Implementation : IFirebasePushNotification
        {
            readonly ConcurrentDictionary<string, bool> topics = new ConcurrentDictionary<string, bool>();

            public string Token { get; private set; }

            public string[] SubscribedTopics => topics.Keys.OrderBy(t => t, StringComparer.Ordinal).ToArray();

            public event EventHandler<FirebasePushNotificationTokenEventArgs> OnTokenRefresh;
            public event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationReceived;
            public event EventHandler<FirebasePushNotificationResponseEventArgs> OnNotificationOpened;
            public event EventHandler<FirebasePushNotificationErrorEventArgs> OnNotificationError;

            /// <summary>
            /// Topics are kept only in this in-memory set. The plugin also subscribes and
            /// unsubscribes with Firebase Messaging, so the server sends to those topics.
            /// </summary>
            public void Subscribe(string[] names)
            {
                foreach (var name in names)
                    topics[name] = true;
            }

            public void Unsubscribe(string[] names)
            {
                foreach (var name in names)
                    topics.TryRemove(name, out _);
            }

            public void UnsubscribeAll()
            {
                topics.Clear();
            }

            public Task RegisterForPushNotifications()
            {
                if (string.IsNullOrEmpty(Token))
                    RefreshToken();
                else
                    OnTokenRefresh?.Invoke(this, new FirebasePushNotificationTokenEventArgs(Token));
                return Task.CompletedTask;
            }

            /// <summary>
            /// Only records the tag and id in Removed, while the Android plugin cancels the shown
            /// notification through the system notification manager.
            /// </summary>
            public void RemoveNotification(string tag, int id)
            {
                Removed.Enqueue((tag, id));
            }

            internal void Refresh(string token)
            {
                Token = token;
                OnTokenRefresh?.Invoke(this, new FirebasePushNotificationTokenEventArgs(token));
            }

            internal void ClearHandlers()
            {
                OnTokenRefresh = null;
                OnNotificationReceived = null;
                OnNotificationOpened = null;
                OnNotificationError = null;
            }

            internal void Raise(IDictionary<string, object> data)
            {
                OnNotificationReceived?.Invoke(this, new FirebasePushNotificationDataEventArgs(data));
            }
        }
    }

    // The Android side: set-up from the Application and the intents that reach the activity.
    public static class FirebasePushNotificationManager
    {
        public static string DefaultNotificationChannelId { get; set; }

        public static string DefaultNotificationChannelName { get; set; }

        public static void Initialize(global::Android.Content.Context context, bool resetToken)
        {
            Initialize(context, null, resetToken);
        }

        /// <summary>
        /// notificationCategories is ignored here, and resetToken gives a new token at once, on the
        /// calling thread. The plugin instead asks Firebase to delete and reissue the token in the
        /// background, and the new token arrives later through OnTokenRefresh.
        /// </summary>
        public static void Initialize(global::Android.Content.Context context, NotificationUserCategory[] notificationCategories, bool resetToken)
        {
            CrossFirebasePushNotification.EnsureToken(resetToken);
        }

        // A tapped notification's data travels in the intent's extras; no notification is tapped here, so no intent holds any.
        public static void ProcessIntent(global::Android.App.Activity activity, global::Android.Content.Intent intent, bool enableDelayedResponse)
        {
        }
    }
}
