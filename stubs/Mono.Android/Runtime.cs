// Stand-in for Mono.Android's JNI layer (Android.Runtime, Java.Lang, Java.Interop): there is no Java VM here. Handles are counters in a managed table; calls return defaults.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace Java.Interop
{
    public static class JniRuntime
    {
        static long last;
        static readonly ConcurrentDictionary<IntPtr, object> values = new ConcurrentDictionary<IntPtr, object>();
        static readonly ConcurrentDictionary<IntPtr, WeakReference<Java.Lang.Object>> peers = new ConcurrentDictionary<IntPtr, WeakReference<Java.Lang.Object>>();
        static readonly ConcurrentDictionary<string, IntPtr> ids = new ConcurrentDictionary<string, IntPtr>();
        static readonly ConcurrentDictionary<IntPtr, string> names = new ConcurrentDictionary<IntPtr, string>();

        public static IntPtr NewHandle()
        {
            return new IntPtr(Interlocked.Increment(ref last));
        }

        public static IntPtr Id(string key)
        {
            return ids.GetOrAdd(key, k =>
            {
                var h = NewHandle();
                names[h] = k;
                return h;
            });
        }

        public static string NameOf(IntPtr id)
        {
            string name;
            return names.TryGetValue(id, out name) ? name : null;
        }

        public static IntPtr Store(object value)
        {
            if (value == null)
                return IntPtr.Zero;
            var h = NewHandle();
            values[h] = value;
            return h;
        }

        public static object Load(IntPtr handle, bool release)
        {
            object value;
            if (release)
                values.TryRemove(handle, out value);
            else
                values.TryGetValue(handle, out value);
            return value;
        }

        public static void Register(IntPtr handle, Java.Lang.Object peer)
        {
            if (handle != IntPtr.Zero)
                peers[handle] = new WeakReference<Java.Lang.Object>(peer);
        }

        public static void Unregister(IntPtr handle)
        {
            WeakReference<Java.Lang.Object> gone;
            peers.TryRemove(handle, out gone);
        }

        public static Java.Lang.Object Peer(IntPtr handle)
        {
            WeakReference<Java.Lang.Object> w;
            Java.Lang.Object peer;
            return handle != IntPtr.Zero && peers.TryGetValue(handle, out w) && w.TryGetTarget(out peer) ? peer : null;
        }

        public static string ClassName(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var reg = t.GetCustomAttribute<Android.Runtime.RegisterAttribute>(false);
                if (reg != null)
                    return reg.Name;
            }
            // When no RegisterAttribute is found up the base chain, this stub uses the full type
            // name with dots turned to slashes, while Xamarin.Android gives such types a generated
            // package name.
            return type.FullName.Replace('.', '/');
        }
    }
}

namespace Java.Lang
{
    public class Object : Android.Runtime.IJavaObject, IDisposable
    {
        public Object()
        {
            SetHandle(Java.Interop.JniRuntime.NewHandle(), Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle { get; private set; }

        protected virtual IntPtr ThresholdClass
        {
            get { return Android.Runtime.JNIEnv.FindClass(Java.Interop.JniRuntime.ClassName(GetType())); }
        }

        protected virtual Type ThresholdType
        {
            get { return typeof(Object); }
        }

        protected void SetHandle(IntPtr value, Android.Runtime.JniHandleOwnership transfer)
        {
            Handle = value;
            Java.Interop.JniRuntime.Register(value, this);
        }

        /// <summary>
        /// Unlike Xamarin.Android, which makes a new managed wrapper when no peer exists, this stub
        /// gives only a live registered peer or null and ignores transfer.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) where T : class
        {
            return Java.Interop.JniRuntime.Peer(handle) as T;
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, Android.Runtime.JniHandleOwnership transfer) where T : class
        {
            return GetObject<T>(handle, transfer);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            Java.Interop.JniRuntime.Unregister(Handle);
            Handle = IntPtr.Zero;
        }
    }

    public abstract class Enum : Object
    {
        readonly string name;

        protected Enum(string name)
        {
            this.name = name;
        }

        protected Enum(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override string ToString()
        {
            return name ?? base.ToString();
        }
    }

    public sealed class Integer : Object
    {
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The signature and connector are dropped in this stub; only Name is kept.
        /// </summary>
        public RegisterAttribute(string name, string signature, string connector) : this(name)
        {
        }

        public string Name { get; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)] long j;
        [FieldOffset(0)] double d;
        [FieldOffset(0)] IntPtr l;

        public JValue(bool value) : this()
        {
            j = value ? 1 : 0;
        }

        public JValue(int value) : this()
        {
            j = value;
        }

        public JValue(double value) : this()
        {
            d = value;
        }

        public JValue(IntPtr value) : this()
        {
            l = value;
        }

        public JValue(IJavaObject value) : this()
        {
            l = value == null ? IntPtr.Zero : value.Handle;
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// The delegate comes back unwrapped in this stub, unlike Xamarin.Android, which wraps it
        /// so that exceptions reach UnhandledExceptionRaiser; in this stub only Dispatch routes
        /// them there.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }

    public class JavaSet<T>
    {
        public static IntPtr ToLocalJniHandle(ICollection<T> items)
        {
            return Java.Interop.JniRuntime.Store(items);
        }

        public static ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return Java.Interop.JniRuntime.Load(handle, transfer != JniHandleOwnership.DoNotTransfer) as ICollection<T>;
        }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception e)
        {
            Exception = e;
        }

        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static void Reset()
        {
            UnhandledExceptionRaiser = null;
        }

        // Android calls into managed code through JNI: an exception that leaves a callback goes to the raiser first.
        public static void Dispatch(Action callback)
        {
            try
            {
                callback();
            }
            catch (Exception e)
            {
                var args = new RaiseThrowableEventArgs(e);
                UnhandledExceptionRaiser?.Invoke(null, args);
                if (!args.Handled)
                    throw;
            }
        }
    }
}
