// Stand-in for Mono.Android's Android.Content, Android.Content.PM, Android.Net and Android.OS: contexts, intents, service connections, uris, bundles, binders; no Java VM here.
using System;
using Android.App;
using Android.Runtime;

namespace Android.Content
{
    [Flags]
    public enum Bind
    {
        AutoCreate = 1
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";

        protected Context()
        {
        }

        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public virtual ComponentName StartService(Intent service)
        {
            return ActiveServices.Start(service);
        }

        public virtual ComponentName StartForegroundService(Intent service)
        {
            return ActiveServices.Start(service);
        }

        public virtual bool StopService(Intent service)
        {
            return ActiveServices.Stop(service?.ComponentType);
        }

        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags)
        {
            return ActiveServices.Bind(service, conn, flags);
        }

        public virtual void UnbindService(IServiceConnection conn)
        {
            ActiveServices.Unbind(conn);
        }

        /// <summary>
        /// Only "notification" gives a service in this stub, and any other name gives null, whereas
        /// Android returns the matching system service for each name it knows.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            return name == NotificationService ? NotificationManager.Instance : null;
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
            Component = new ComponentName(type.Assembly.GetName().Name, type.FullName);
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public ComponentName Component { get; }

        public string Action { get; }

        public Android.Net.Uri Data { get; }

        public string DataString => Data?.ToString();

        internal Type ComponentType { get; }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; }
        public string ClassName { get; }
    }

    public interface IServiceConnection : IJavaObject
    {
        void OnServiceConnected(ComponentName name, Android.OS.IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        readonly string value;

        Uri(string value)
        {
            this.value = value;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));
        }

        public override string ToString()
        {
            return value;
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public enum LaunchMode
    {
        SingleTask = 2
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public interface IBinder : IJavaObject
    {
    }

    public class Binder : Java.Lang.Object, IBinder
    {
    }

    public enum BuildVersionCodes
    {
        O = 26,
        Q = 29
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// This stub always reports Q (29), whereas on a device this gives the API level the
            /// device runs.
            /// </summary>
            public static BuildVersionCodes SdkInt
            {
                get { return BuildVersionCodes.Q; }
            }
        }
    }

    [Flags]
    public enum ParcelableWriteFlags
    {
        None = 0
    }

    public class Parcel : Java.Lang.Object
    {
    }

    public interface IParcelable : IJavaObject
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator : IJavaObject
    {
    }
}
