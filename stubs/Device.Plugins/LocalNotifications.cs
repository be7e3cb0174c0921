// Stand-in for Plugin.LocalNotifications: the notification shade, recorded for the driver.
using System.Collections.Concurrent;

namespace Plugin.LocalNotifications
{
    public class LocalNotification
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string Body { get; set; }
    }

    public class LocalNotificationsImplementation
    {
        public void Show(string title, string body, int id = 0)
        {
            var notification = new LocalNotification { Id = id, Title = title, Body = body };
            CrossLocalNotifications.Shown.Enqueue(notification);
            CrossLocalNotifications.Active[id] = notification;
        }

        public void Cancel(int id)
        {
            CrossLocalNotifications.Active.TryRemove(id, out _);
        }
    }

    public static class CrossLocalNotifications
    {
        public static LocalNotificationsImplementation Current { get; } = new LocalNotificationsImplementation();

        // Recorded: every notification shown, in order.
        public static readonly ConcurrentQueue<LocalNotification> Shown = new ConcurrentQueue<LocalNotification>();

        // The shade now: shown and not cancelled, by id (a new one with the same id replaces the old).
        public static readonly ConcurrentDictionary<int, LocalNotification> Active = new ConcurrentDictionary<int, LocalNotification>();
    }
}
