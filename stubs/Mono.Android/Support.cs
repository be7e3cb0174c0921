// Stand-in for Mono.Android's Android.Resource, Android.Util, Android.Views and the Android Support libraries (NotificationCompat, AppCompatDelegate); no Java VM here.
using Android.App;
using Android.Content;

namespace Android.Util
{
    public static class Log
    {
        /// <summary>
        /// Returns 0 here, while Android's Log.d returns the number of bytes written.
        /// </summary>
        public static int Debug(string tag, string msg)
        {
            System.Diagnostics.Debug.WriteLine("D/" + tag + ": " + msg);
            return 0;
        }
    }
}

namespace Android.Views
{
    public enum WindowFeatures
    {
        ActionBar = 8
    }

    public class Window : Java.Lang.Object
    {
        /// <summary>
        /// Always true here, while Android reports whether the feature is supported.
        /// </summary>
        public bool RequestFeature(WindowFeatures featureId)
        {
            return true;
        }
    }
}

namespace Android
{
    // Android's own resources (android.R); only the ids that the app uses.
    public sealed class Resource
    {
        public sealed class Drawable
        {
            public const int IcPopupSync = 17301603;
        }
    }
}

namespace Android.Support.V4.App
{
    public static class NotificationCompat
    {
        public class Builder
        {
            readonly string channelId;
            string title, text;
            bool ongoing;
            int smallIcon;

            public Builder(Context context, string channelId)
            {
                this.channelId = channelId;
            }

            public Builder SetSmallIcon(int icon)
            {
                smallIcon = icon;
                return this;
            }

            public Builder SetContentTitle(string value)
            {
                title = value;
                return this;
            }

            public Builder SetContentText(string value)
            {
                text = value;
                return this;
            }

            public Builder SetOngoing(bool value)
            {
                ongoing = value;
                return this;
            }

            public Notification Build()
            {
                return new Notification(channelId, title, text, ongoing, smallIcon);
            }
        }
    }
}

namespace Android.Support.V7.App
{
    public static class AppCompatDelegate
    {
        public static bool CompatVectorFromResourcesEnabled { get; set; }
    }
}
