// Stand-in for Mono.Android's Android.Runtime.JNIEnv: no Java VM here. Class, method and field ids are interned names, strings and arrays sit in a managed handle table, calls return defaults (a builder method returning its own class returns the receiver).
using System;
using Java.Interop;

namespace Android.Runtime
{
    public static unsafe class JNIEnv
    {
        public static IntPtr FindClass(string name)
        {
            return JniRuntime.Id(name);
        }

        public static IntPtr FindClass(string name, ref IntPtr cached)
        {
            if (cached == IntPtr.Zero)
                cached = FindClass(name);
            return cached;
        }

        public static IntPtr GetObjectClass(IntPtr obj)
        {
            var peer = JniRuntime.Peer(obj);
            return peer == null ? IntPtr.Zero : FindClass(JniRuntime.ClassName(peer.GetType()));
        }

        /// <summary>
        /// The class is ignored in this stub, so any handle with a live registered peer counts as
        /// an instance, unlike JNI, which checks the class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr cls)
        {
            return JniRuntime.Peer(obj) != null;
        }

        public static string GetClassNameFromInstance(IntPtr obj)
        {
            var peer = JniRuntime.Peer(obj);
            return peer == null ? null : JniRuntime.ClassName(peer.GetType()).Replace('/', '.');
        }

        /// <summary>
        /// Unlike JNI, no new reference is made in this stub: the same handle comes back, and
        /// DeleteGlobalRef below does nothing.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle)
        {
            return handle;
        }

        public static void DeleteGlobalRef(IntPtr handle)
        {
        }

        /// <summary>
        /// In this stub, deleting a local ref drops a stored string or array from the handle table,
        /// so later loads of that handle give null.
        /// </summary>
        public static void DeleteLocalRef(IntPtr handle)
        {
            JniRuntime.Load(handle, true);
        }

        public static IntPtr GetMethodID(IntPtr cls, string name, string sig)
        {
            return JniRuntime.Id(JniRuntime.NameOf(cls) + "\n" + name + "\n" + sig);
        }

        public static IntPtr GetStaticMethodID(IntPtr cls, string name, string sig)
        {
            return GetMethodID(cls, name, sig);
        }

        public static IntPtr GetStaticFieldID(IntPtr cls, string name, string sig)
        {
            return GetMethodID(cls, name, sig);
        }

        /// <summary>
        /// This stub always gives IntPtr.Zero here rather than reading a Java field.
        /// </summary>
        public static IntPtr GetStaticObjectField(IntPtr cls, IntPtr field)
        {
            return IntPtr.Zero;
        }

        public static IntPtr StartCreateInstance(Type type, string sig, JValue* args)
        {
            return JniRuntime.NewHandle();
        }

        public static IntPtr StartCreateInstance(Type type, string sig)
        {
            return JniRuntime.NewHandle();
        }

        public static IntPtr StartCreateInstance(IntPtr cls, IntPtr ctor, JValue* args)
        {
            return JniRuntime.NewHandle();
        }

        public static IntPtr StartCreateInstance(IntPtr cls, IntPtr ctor)
        {
            return JniRuntime.NewHandle();
        }

        public static void FinishCreateInstance(IntPtr instance, string sig, JValue* args)
        {
        }

        public static void FinishCreateInstance(IntPtr instance, string sig)
        {
        }

        public static void FinishCreateInstance(IntPtr instance, IntPtr cls, IntPtr ctor, JValue* args)
        {
        }

        public static void FinishCreateInstance(IntPtr instance, IntPtr cls, IntPtr ctor)
        {
        }

        /// <summary>
        /// A method id names "class\nname\nsig", and the receiver is returned only when the
        /// signature ends by returning that class. For example, class "a/B" with sig "(I)La/B;"
        /// gives obj back, and any other method gives IntPtr.Zero.
        /// </summary>
        static IntPtr Returned(IntPtr obj, IntPtr method)
        {
            var parts = (JniRuntime.NameOf(method) ?? "").Split('\n');
            return parts.Length == 3 && parts[2].EndsWith(")L" + parts[0] + ";") ? obj : IntPtr.Zero;
        }

        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr method, JValue* args)
        {
            return Returned(obj, method);
        }

        public static IntPtr CallObjectMethod(IntPtr obj, IntPtr method)
        {
            return Returned(obj, method);
        }

        public static IntPtr CallNonvirtualObjectMethod(IntPtr obj, IntPtr cls, IntPtr method, JValue* args)
        {
            return Returned(obj, method);
        }

        public static IntPtr CallNonvirtualObjectMethod(IntPtr obj, IntPtr cls, IntPtr method)
        {
            return Returned(obj, method);
        }

        public static IntPtr CallStaticObjectMethod(IntPtr cls, IntPtr method, JValue* args)
        {
            return IntPtr.Zero;
        }

        public static IntPtr CallStaticObjectMethod(IntPtr cls, IntPtr method)
        {
            return IntPtr.Zero;
        }

        public static void CallVoidMethod(IntPtr obj, IntPtr method, JValue* args)
        {
        }

        public static void CallVoidMethod(IntPtr obj, IntPtr method)
        {
        }

        public static void CallNonvirtualVoidMethod(IntPtr obj, IntPtr cls, IntPtr method, JValue* args)
        {
        }

        public static void CallNonvirtualVoidMethod(IntPtr obj, IntPtr cls, IntPtr method)
        {
        }

        public static bool CallBooleanMethod(IntPtr obj, IntPtr method, JValue* args)
        {
            return false;
        }

        public static bool CallBooleanMethod(IntPtr obj, IntPtr method)
        {
            return false;
        }

        public static bool CallNonvirtualBooleanMethod(IntPtr obj, IntPtr cls, IntPtr method, JValue* args)
        {
            return false;
        }

        public static bool CallNonvirtualBooleanMethod(IntPtr obj, IntPtr cls, IntPtr method)
        {
            return false;
        }

        public static int CallIntMethod(IntPtr obj, IntPtr method, JValue* args)
        {
            return 0;
        }

        public static int CallIntMethod(IntPtr obj, IntPtr method)
        {
            return 0;
        }

        public static int CallNonvirtualIntMethod(IntPtr obj, IntPtr cls, IntPtr method, JValue* args)
        {
            return 0;
        }

        public static int CallNonvirtualIntMethod(IntPtr obj, IntPtr cls, IntPtr method)
        {
            return 0;
        }

        public static double CallDoubleMethod(IntPtr obj, IntPtr method, JValue* args)
        {
            return 0;
        }

        public static double CallDoubleMethod(IntPtr obj, IntPtr method)
        {
            return 0;
        }

        public static double CallNonvirtualDoubleMethod(IntPtr obj, IntPtr cls, IntPtr method, JValue* args)
        {
            return 0;
        }

        public static double CallNonvirtualDoubleMethod(IntPtr obj, IntPtr cls, IntPtr method)
        {
            return 0;
        }

        public static IntPtr NewString(string value)
        {
            return JniRuntime.Store(value);
        }

        public static string GetString(IntPtr handle, JniHandleOwnership transfer)
        {
            return JniRuntime.Load(handle, transfer != JniHandleOwnership.DoNotTransfer) as string;
        }

        public static IntPtr NewArray<T>(T[] array)
        {
            return JniRuntime.Store(array?.Clone());
        }

        public static Array GetArray(IntPtr handle, JniHandleOwnership transfer, Type elementType)
        {
            return JniRuntime.Load(handle, transfer != JniHandleOwnership.DoNotTransfer) as Array;
        }

        public static T[] GetArray<T>(IntPtr handle)
        {
            return JniRuntime.Load(handle, false) as T[];
        }

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            var array = JniRuntime.Load(src, false) as T[];
            if (array != null && dest != null)
                Array.Copy(array, dest, Math.Min(array.Length, dest.Length));
        }

        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            var array = JniRuntime.Load(dest, false) as T[];
            if (array != null && src != null)
                Array.Copy(src, array, Math.Min(array.Length, src.Length));
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }
    }
}
