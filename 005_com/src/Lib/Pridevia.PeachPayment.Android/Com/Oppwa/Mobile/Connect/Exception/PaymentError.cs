/*
 * Wraps a Java payment error object for managed code through JNI, so C# can build one, read and
 * change its error code, info and message, fetch preset errors from Java static getters, and write
 * it to an Android Parcel. Most members look up a JNI field or method ID once, keep it in a static
 * IntPtr, and then call through JNIEnv against the class reference that class_ref supplies.
 * Instance members compare the runtime type with ThresholdType; a managed subclass is sent to the
 * Java implementation by a non-virtual call. The n_ methods and their Get...Handler factories run
 * the other way, letting Java reach managed overrides through the names written in the Register
 * attributes. Strings passed to Java as arguments become JNI local references and are released in
 * finally blocks once the call returns.
 */
using System;
using Android.Runtime;

namespace Com.Oppwa.Mobile.Connect.Exception {
    /// <summary>
    /// Ties the managed type to the Java class by its JNI name; DoNotGenerateAcw stops a Java
    /// wrapper class being emitted for it, because the Java class already exists and is only
    /// wrapped here.
    /// </summary>
    [global::Android.Runtime.Register ("com/oppwa/mobile/connect/exception/PaymentError", DoNotGenerateAcw=true)]
    public class PaymentError : global::Java.Lang.Object, global::Android.OS.IParcelable {
        /// <summary>
        /// Zero means the CREATOR field ID has not been looked up yet; once set, every later read
        /// of Creator reuses it.
        /// </summary>
        static IntPtr CREATOR_jfieldId;

        /// <summary>
        /// The name CREATOR matches the public static field that Android's Parcelable contract
        /// requires for rebuilding objects from a Parcel.
        /// </summary>
        [global::Android.Runtime.Register ("CREATOR")]
        public static global::Android.OS.IParcelableCreator Creator {
            get {
                // The type descriptor must match the Java field's declared type exactly, or the
                // field lookup fails at runtime.
                if (CREATOR_jfieldId == IntPtr.Zero)
                    CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
                // The field's value is read again on every access. TransferLocalRef hands the
                // returned local reference to the wrapper, so nothing here has to free it.
                return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Holds the class reference once class_ref has found it, and stays zero until the first
        /// lookup.
        /// </summary>
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get {
                // Because java_class_handle is passed by ref, FindClass can keep its result there,
                // and later calls reuse it instead of searching by name again. Every ID lookup in
                // this class passes through here.
                return JNIEnv.FindClass ("com/oppwa/mobile/connect/exception/PaymentError", ref java_class_handle);
            }
        }
	
        /// <summary>
        /// Names the Java class whose own method bodies the non-virtual branches of the instance
        /// members call.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Every instance member compares this with GetType(). When they are equal the object is
        /// exactly PaymentError and a normal virtual Java call is made. Otherwise the call goes
        /// non-virtually to ThresholdClass, so a managed override that calls base does not loop
        /// back into itself through Java dispatch.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (PaymentError); }
        }

        /// <summary>
        /// Used when wrapping a Java object that already exists. transfer says whether this wrapper
        /// takes over the incoming reference (TransferLocalRef) or leaves it with the caller
        /// (DoNotTransfer).
        /// </summary>
        protected PaymentError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Cached ID of the (ErrorCode, String) Java constructor. It is used only when the object
        /// being built is exactly PaymentError; subclasses are created by type instead.
        /// </summary>
        static IntPtr id_ctor_Lcom_oppwa_mobile_connect_exception_ErrorCode_Ljava_lang_String_;
        /// <summary>
        /// This JNI signature is repeated in the calls below and must stay identical in every
        /// place; a mismatch shows up only at runtime, when the constructor is looked up.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Lcom/oppwa/mobile/connect/exception/ErrorCode;Ljava/lang/String;)V", "")]
        public unsafe PaymentError (global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode p0, string p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call starts with no handle, so a non-zero Handle here means this managed
            // object is already attached to a Java peer. The constructor then returns without
            // making a second Java object.
            if (Handle != IntPtr.Zero)
                return;

            // p1 becomes a JNI local reference. It is created before the try so that the finally
            // block below has it to delete.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                // The argument array lives on the stack for this call only, and its slots follow
                // the signature order. For new PaymentError(code, "x"), slot 0 holds code's handle
                // and slot 1 holds the Java string for "x".
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (native_p1);
                // A managed subclass needs its own Java class instantiated, so that Java calls to
                // overridden methods reach the managed overrides. StartCreateInstance is given the
                // runtime type so it can find that class and the matching constructor.
                if (((object) this).GetType () != typeof (PaymentError)) {
                    // SetHandle binds the new Java object to this wrapper and, with
                    // TransferLocalRef, takes over the local reference that StartCreateInstance
                    // returned.
                    SetHandle (
                        JNIEnv.StartCreateInstance (((object) this).GetType (), "(Lcom/oppwa/mobile/connect/exception/ErrorCode;Ljava/lang/String;)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                    // The Java constructor body runs here, after SetHandle. Any Java code it
                    // triggers therefore sees a managed peer that already has its handle.
                    JNIEnv.FinishCreateInstance (Handle, "(Lcom/oppwa/mobile/connect/exception/ErrorCode;Ljava/lang/String;)V", __args);
                    return;
                }
                // On the exact-type path, the constructor ID is resolved once on class_ref and
                // then reused by every later construction.
                if (id_ctor_Lcom_oppwa_mobile_connect_exception_ErrorCode_Ljava_lang_String_ == IntPtr.Zero)
                    id_ctor_Lcom_oppwa_mobile_connect_exception_ErrorCode_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/oppwa/mobile/connect/exception/ErrorCode;Ljava/lang/String;)V");
                // Allocation comes first, as in the subclass branch, but it uses the cached ID and
                // the class reference instead of a lookup by type.
                SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_oppwa_mobile_connect_exception_ErrorCode_Ljava_lang_String_, __args),
                    JniHandleOwnership.TransferLocalRef);
                // Completes construction by running the Java constructor with the same argument
                // array on the handle just bound.
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_oppwa_mobile_connect_exception_ErrorCode_Ljava_lang_String_, __args);
            } finally {
                // The string's local reference only had to live through the constructor call. It
                // is freed whether construction succeeded or threw, which keeps the JNI local
                // reference table from filling up.
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        /// <summary>
        /// A separate cached ID for the (ErrorCode, String, String) constructor, because JNI tells
        /// overloaded constructors apart by their signature.
        /// </summary>
        static IntPtr id_ctor_Lcom_oppwa_mobile_connect_exception_ErrorCode_Ljava_lang_String_Ljava_lang_String_;
        [global::Android.Runtime.Register (".ctor", "(Lcom/oppwa/mobile/connect/exception/ErrorCode;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe PaymentError (global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode p0, string p1, string p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The same early return as the two-argument constructor, for a wrapper that is already
            // bound to a Java object.
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_p1 = JNIEnv.NewString (p1);
            // p1 and p2 become two independent local references, and each is released once in the
            // finally block.
            IntPtr native_p2 = JNIEnv.NewString (p2);
            try {
                // Three slots in signature order: ErrorCode, then p1, then p2. Swapping the two
                // strings would still compile but would pass them to the wrong Java parameters.
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (p0);
                __args [1] = new JValue (native_p1);
                __args [2] = new JValue (native_p2);
                // A subclass instance is created through its own Java class, as in the
                // two-argument constructor, with the three-argument signature.
                if (((object) this).GetType () != typeof (PaymentError)) {
                    SetHandle (
                        JNIEnv.StartCreateInstance (((object) this).GetType (), "(Lcom/oppwa/mobile/connect/exception/ErrorCode;Ljava/lang/String;Ljava/lang/String;)V", __args),
                        JniHandleOwnership.TransferLocalRef);
                    JNIEnv.FinishCreateInstance (Handle, "(Lcom/oppwa/mobile/connect/exception/ErrorCode;Ljava/lang/String;Ljava/lang/String;)V", __args);
                    return;
                }

                // The ID is resolved only once, on the first exact-type construction with three
                // arguments.
                if (id_ctor_Lcom_oppwa_mobile_connect_exception_ErrorCode_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                    id_ctor_Lcom_oppwa_mobile_connect_exception_ErrorCode_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/oppwa/mobile/connect/exception/ErrorCode;Ljava/lang/String;Ljava/lang/String;)V");
                SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_oppwa_mobile_connect_exception_ErrorCode_Ljava_lang_String_Ljava_lang_String_, __args),
                    JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_oppwa_mobile_connect_exception_ErrorCode_Ljava_lang_String_Ljava_lang_String_, __args);
            } finally {
                // Both string references are freed here after the Java constructor has finished,
                // including when it threw.
                JNIEnv.DeleteLocalRef (native_p1);
                JNIEnv.DeleteLocalRef (native_p2);
            }
        }

        /// <summary>
        /// Caches the getErrorCode callback delegate. It is built on the first request and returned
        /// as is on every later one.
        /// </summary>
        static Delegate cb_getErrorCode;
#pragma warning disable 0169
        /// <summary>
        /// The ErrorCode getter's Register attribute names this method. That name is how the
        /// runtime finds the callback when a managed subclass overrides ErrorCode and Java needs to
        /// call into it.
        /// </summary>
        static Delegate GetGetErrorCodeHandler ()
        {
            // CreateDelegate wraps n_GetErrorCode so that a managed exception raised during the
            // callback is handled at the JNI boundary instead of unwinding through Java frames.
            if (cb_getErrorCode == null)
                cb_getErrorCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetErrorCode);
            return cb_getErrorCode;
        }

        /// <summary>
        /// Java calls this for getErrorCode on an object whose managed class overrides ErrorCode.
        /// jnienv is the calling thread's JNI environment and native__this is the Java object.
        /// </summary>
        static IntPtr n_GetErrorCode (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because native__this belongs to the Java caller. GetObject
            // finds or creates the managed wrapper without taking over that reference.
            global::Com.Oppwa.Mobile.Connect.Exception.PaymentError __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads the managed property, so a subclass override supplies the value.
            // ToLocalJniHandle returns a new local reference for Java to receive as the result.
            return JNIEnv.ToLocalJniHandle (__this.ErrorCode);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached getErrorCode ID for this binding's own class. The non-virtual branch below does
        /// its own lookup on each call instead of using it.
        /// </summary>
        static IntPtr id_getErrorCode;
        /// <summary>
        /// Caches the setErrorCode callback delegate, which the factory below fills on its first
        /// call.
        /// </summary>
        static Delegate cb_setErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_;
#pragma warning disable 0169
        /// <summary>
        /// The setter's Register attribute names this factory. Its Action signature returns
        /// nothing, matching Java's void setErrorCode.
        /// </summary>
        static Delegate GetSetErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_Handler ()
        {
            if (cb_setErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_ == null)
                cb_setErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_);
            return cb_setErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_;
        }

        /// <summary>
        /// native_p0 is the handle of the ErrorCode argument that Java passed to setErrorCode.
        /// </summary>
        static void n_SetErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Exception.PaymentError __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The argument is wrapped without taking ownership, because Java still owns the
            // reference it passed in. A zero handle here gives a null ErrorCode.
            global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (native_p0, JniHandleOwnership.DoNotTransfer);
            // Assigning through the property runs the managed setter, which may be a subclass
            // override.
            __this.ErrorCode = p0;
        }
#pragma warning restore 0169

        static IntPtr id_setErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_;
        /// <summary>
        /// The property is virtual so a subclass can override either accessor. Each accessor
        /// forwards to the Java getter or setter of the same name.
        /// </summary>
        public virtual unsafe global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCode {
            [Register ("getErrorCode", "()Lcom/oppwa/mobile/connect/exception/ErrorCode;", "GetGetErrorCodeHandler")]
            get {
                // The first read resolves the method ID on class_ref and stores it, so later reads
                // skip the lookup.
                if (id_getErrorCode == IntPtr.Zero)
                    id_getErrorCode = JNIEnv.GetMethodID (class_ref, "getErrorCode", "()Lcom/oppwa/mobile/connect/exception/ErrorCode;");

                // For the exact type this is a virtual call. For a subclass,
                // CallNonvirtualObjectMethod runs Java's own getErrorCode on ThresholdClass,
                // looking up its method ID on each such call. In both cases TransferLocalRef lets
                // the returned wrapper own the local reference.
                if (((object) this).GetType () == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.CallObjectMethod  (Handle, id_getErrorCode), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorCode", "()Lcom/oppwa/mobile/connect/exception/ErrorCode;")), JniHandleOwnership.TransferLocalRef);
            }
            // Links the setter to Java's setErrorCode and names the callback factory that is used
            // when a subclass overrides it.
            [Register ("setErrorCode", "(Lcom/oppwa/mobile/connect/exception/ErrorCode;)V", "GetSetErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_Handler")]
            set {
                if (id_setErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_ == IntPtr.Zero)
                    id_setErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_ = JNIEnv.GetMethodID (class_ref, "setErrorCode", "(Lcom/oppwa/mobile/connect/exception/ErrorCode;)V");

                // The single slot holds value's handle directly. No new local reference is made,
                // so nothing needs deleting afterwards.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (value);
                // The same exact-type test as the getter decides between a virtual and a
                // non-virtual call to setErrorCode.
                if (((object) this).GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_setErrorCode_Lcom_oppwa_mobile_connect_exception_ErrorCode_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setErrorCode", "(Lcom/oppwa/mobile/connect/exception/ErrorCode;)V"), __args);
            }
        }

        /// <summary>
        /// Caches the getErrorInfo callback delegate, filled once by the factory below.
        /// </summary>
        static Delegate cb_getErrorInfo;
#pragma warning disable 0169
        /// <summary>
        /// The ErrorInfo getter's Register attribute names this factory, so Java can reach a
        /// managed override of ErrorInfo.
        /// </summary>
        static Delegate GetGetErrorInfoHandler ()
        {
            if (cb_getErrorInfo == null)
                cb_getErrorInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetErrorInfo);
            return cb_getErrorInfo;
        }

        /// <summary>
        /// Java calls this when a managed subclass overrides the ErrorInfo getter.
        /// </summary>
        static IntPtr n_GetErrorInfo (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Oppwa.Mobile.Connect.Exception.PaymentError __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString turns the managed string into a new Java string local reference, which
            // goes back to Java as the method result.
            return JNIEnv.NewString (__this.ErrorInfo);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached getErrorInfo method ID, used only on the exact-type path.
        /// </summary>
        static IntPtr id_getErrorInfo;
        static Delegate cb_setErrorInfo_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Builds and caches the delegate Java uses to call a managed override of the ErrorInfo
        /// setter.
        /// </summary>
        static Delegate GetSetErrorInfo_Ljava_lang_String_Handler ()
        {
            if (cb_setErrorInfo_Ljava_lang_String_ == null)
                cb_setErrorInfo_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetErrorInfo_Ljava_lang_String_);
            return cb_setErrorInfo_Ljava_lang_String_;
        }

        /// <summary>
        /// native_p0 is the Java String handle that Java passed to setErrorInfo.
        /// </summary>
        static void n_SetErrorInfo_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Exception.PaymentError __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetString copies the Java string into a managed string. DoNotTransfer leaves Java's
            // reference untouched.
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            // Hands the copied string to the managed setter, which may be a subclass override.
            __this.ErrorInfo = p0;
        }
#pragma warning restore 0169

        static IntPtr id_setErrorInfo_Ljava_lang_String_;
        /// <summary>
        /// A string-typed view of the Java errorInfo value. It is converted across JNI on every get
        /// and set and never stored on the managed side.
        /// </summary>
        public virtual unsafe string ErrorInfo {
            [Register ("getErrorInfo", "()Ljava/lang/String;", "GetGetErrorInfoHandler")]
            get {
                // Resolved once on the first read and reused by every exact-type read after it.
                if (id_getErrorInfo == IntPtr.Zero)
                    id_getErrorInfo = JNIEnv.GetMethodID (class_ref, "getErrorInfo", "()Ljava/lang/String;");

                // GetString with TransferLocalRef converts the returned Java string and also
                // releases its local reference, so no cleanup step follows.
                if (((object) this).GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getErrorInfo), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorInfo", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
            // Links the setter to Java's setErrorInfo and to the callback factory above.
            [Register ("setErrorInfo", "(Ljava/lang/String;)V", "GetSetErrorInfo_Ljava_lang_String_Handler")]
            set {
                // Resolved once on the first write and reused after that.
                if (id_setErrorInfo_Ljava_lang_String_ == IntPtr.Zero)
                    id_setErrorInfo_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setErrorInfo", "(Ljava/lang/String;)V");

                // The Java string is created before the try, so the finally block can always
                // release it once the call is done.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    // One slot holding the Java string reference made just above.
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_value);
                    // The same exact-type dispatch rule as the getter.
                    if (((object) this).GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setErrorInfo_Ljava_lang_String_, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setErrorInfo", "(Ljava/lang/String;)V"), __args);
                } finally {
                    // Freed even if the Java setter throws. The Java side needed the reference
                    // only for the duration of the call.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Caches the getErrorMessage callback delegate.
        /// </summary>
        static Delegate cb_getErrorMessage;
#pragma warning disable 0169
        /// <summary>
        /// The ErrorMessage getter's Register attribute names this factory, for subclasses that
        /// override ErrorMessage.
        /// </summary>
        static Delegate GetGetErrorMessageHandler ()
        {
            if (cb_getErrorMessage == null)
                cb_getErrorMessage = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetErrorMessage);
            return cb_getErrorMessage;
        }

        /// <summary>
        /// Reached from Java when getErrorMessage is overridden in managed code.
        /// </summary>
        static IntPtr n_GetErrorMessage (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Oppwa.Mobile.Connect.Exception.PaymentError __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The managed value goes back to Java as a new Java string local reference.
            return JNIEnv.NewString (__this.ErrorMessage);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached getErrorMessage method ID for exact-type reads.
        /// </summary>
        static IntPtr id_getErrorMessage;
        static Delegate cb_setErrorMessage_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Builds and caches the delegate Java uses to call a managed override of the ErrorMessage
        /// setter.
        /// </summary>
        static Delegate GetSetErrorMessage_Ljava_lang_String_Handler ()
        {
            if (cb_setErrorMessage_Ljava_lang_String_ == null)
                cb_setErrorMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetErrorMessage_Ljava_lang_String_);
            return cb_setErrorMessage_Ljava_lang_String_;
        }

        /// <summary>
        /// Receives the Java String passed to setErrorMessage.
        /// </summary>
        static void n_SetErrorMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Exception.PaymentError __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Copies the Java string into a managed string without releasing the caller's
            // reference.
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            // Goes through the managed setter, which may be a subclass override.
            __this.ErrorMessage = p0;
        }
#pragma warning restore 0169

        static IntPtr id_setErrorMessage_Ljava_lang_String_;
        /// <summary>
        /// Like ErrorInfo, each get and set crosses JNI and converts the string, so nothing is
        /// cached on the managed side.
        /// </summary>
        public virtual unsafe string ErrorMessage {
            [Register ("getErrorMessage", "()Ljava/lang/String;", "GetGetErrorMessageHandler")]
            get {
                // Looked up once on the first exact-type or subclass read.
                if (id_getErrorMessage == IntPtr.Zero)
                    id_getErrorMessage = JNIEnv.GetMethodID (class_ref, "getErrorMessage", "()Ljava/lang/String;");

                // Converts the returned Java string and releases its local reference in a single
                // step.
                if (((object) this).GetType () == ThresholdType)
                    return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getErrorMessage), JniHandleOwnership.TransferLocalRef);
                else
                    return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getErrorMessage", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
            }
            // Connects the setter to Java's setErrorMessage and to its callback factory.
            [Register ("setErrorMessage", "(Ljava/lang/String;)V", "GetSetErrorMessage_Ljava_lang_String_Handler")]
            set {
                // Resolved once on the first write and reused after that.
                if (id_setErrorMessage_Ljava_lang_String_ == IntPtr.Zero)
                    id_setErrorMessage_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setErrorMessage", "(Ljava/lang/String;)V");

                // Created before the try so its release in finally is always reached after the
                // call.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JValue* __args = stackalloc JValue [1];
                    __args [0] = new JValue (native_value);
                    // Exact type: virtual call. Subclass: Java's own setErrorMessage on
                    // ThresholdClass, with its ID looked up each time.
                    if (((object) this).GetType () == ThresholdType)
                        JNIEnv.CallVoidMethod  (Handle, id_setErrorMessage_Ljava_lang_String_, __args);
                    else
                        JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setErrorMessage", "(Ljava/lang/String;)V"), __args);
                } finally {
                    // Releases the argument string after the Java setter returns or throws.
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Static IDs must come from GetStaticMethodID; an ID from GetMethodID is not valid for a
        /// static call.
        /// </summary>
        static IntPtr id_getNoAvailablePaymentMethodsError;
        /// <summary>
        /// Static, so there is no ThresholdType check: a static Java method has no virtual dispatch
        /// for a subclass to intercept.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError NoAvailablePaymentMethodsError {
            [Register ("getNoAvailablePaymentMethodsError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetNoAvailablePaymentMethodsErrorHandler")]
            get {
                // The first read does both the class lookup through class_ref and the method
                // lookup. Later reads make only the static call.
                if (id_getNoAvailablePaymentMethodsError == IntPtr.Zero)
                    id_getNoAvailablePaymentMethodsError = JNIEnv.GetStaticMethodID (class_ref, "getNoAvailablePaymentMethodsError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    // Wraps whatever handle the Java getter returns. If Java returns null, the
                    // handle is zero and the property yields null.
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getNoAvailablePaymentMethodsError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Each preset error has its own cached ID because each is a distinct Java method.
        /// </summary>
        static IntPtr id_getPaymentMethodNotAvailableError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentMethodNotAvailableError {
            [Register ("getPaymentMethodNotAvailableError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentMethodNotAvailableErrorHandler")]
            get {
                // The descriptor reads as: no parameters, returns a PaymentError object. The L
                // prefix and trailing semicolon enclose the Java class name.
                if (id_getPaymentMethodNotAvailableError == IntPtr.Zero)
                    id_getPaymentMethodNotAvailableError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentMethodNotAvailableError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    // The call takes no arguments, so no local references are made before it and
                    // the finally block has nothing to release.
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentMethodNotAvailableError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsBankAccountBankCodeInvalidError;
        /// <summary>
        /// Whether repeated reads give the same Java object is decided by the Java getter.
        /// GetObject only maps whatever handle comes back.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsBankAccountBankCodeInvalidError {
            [Register ("getPaymentParamsBankAccountBankCodeInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsBankAccountBankCodeInvalidErrorHandler")]
            get {
                // The method name string must match the Java name exactly, including case. A wrong
                // name surfaces as a Java NoSuchMethodError on the first read, not at build time.
                if (id_getPaymentParamsBankAccountBankCodeInvalidError == IntPtr.Zero)
                    id_getPaymentParamsBankAccountBankCodeInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsBankAccountBankCodeInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsBankAccountBankCodeInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsBankAccountBicInvalidError;
        /// <summary>
        /// The returned wrapper's ErrorCode, ErrorInfo and ErrorMessage are read from the Java
        /// object on each access, not copied at this point.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsBankAccountBicInvalidError {
            [Register ("getPaymentParamsBankAccountBicInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsBankAccountBicInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsBankAccountBicInvalidError == IntPtr.Zero)
                    id_getPaymentParamsBankAccountBicInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsBankAccountBicInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsBankAccountBicInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsBankAccountHolderInvalidError;
        /// <summary>
        /// The setters on the result write to the Java object. If the Java getter hands out a
        /// shared instance, a change made through them is visible to later readers of this
        /// property.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsBankAccountHolderInvalidError {
            [Register ("getPaymentParamsBankAccountHolderInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsBankAccountHolderInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsBankAccountHolderInvalidError == IntPtr.Zero)
                    id_getPaymentParamsBankAccountHolderInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsBankAccountHolderInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsBankAccountHolderInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsBankAccountIbanInvalidError;
        /// <summary>
        /// Every read of this property makes a JNI call. A caller that needs the value several
        /// times can keep the returned reference.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsBankAccountIbanInvalidError {
            [Register ("getPaymentParamsBankAccountIbanInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsBankAccountIbanInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsBankAccountIbanInvalidError == IntPtr.Zero)
                    id_getPaymentParamsBankAccountIbanInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsBankAccountIbanInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsBankAccountIbanInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsBankAccountNumberInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsBankAccountNumberInvalidError {
            [Register ("getPaymentParamsBankAccountNumberInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsBankAccountNumberInvalidErrorHandler")]
            get {
                // Resolved once; static method IDs stay valid while the class reference they came
                // from stays valid.
                if (id_getPaymentParamsBankAccountNumberInvalidError == IntPtr.Zero)
                    id_getPaymentParamsBankAccountNumberInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsBankAccountNumberInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsBankAccountNumberInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsBankNameInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsBankNameInvalidError {
            [Register ("getPaymentParamsBankNameInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsBankNameInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsBankNameInvalidError == IntPtr.Zero)
                    id_getPaymentParamsBankNameInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsBankNameInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsBankNameInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsCardBrandInvalidError;
        /// <summary>
        /// Like the other presets, it takes no input and simply forwards to the Java static getter
        /// of the same name.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsCardBrandInvalidError {
            [Register ("getPaymentParamsCardBrandInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsCardBrandInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsCardBrandInvalidError == IntPtr.Zero)
                    id_getPaymentParamsCardBrandInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsCardBrandInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsCardBrandInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsCardCvvInvalidError;
        /// <summary>
        /// The static call returns a local reference, and the wrapper takes it over through
        /// TransferLocalRef.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsCardCvvInvalidError {
            [Register ("getPaymentParamsCardCvvInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsCardCvvInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsCardCvvInvalidError == IntPtr.Zero)
                    id_getPaymentParamsCardCvvInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsCardCvvInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsCardCvvInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsCardExpiredError;
        /// <summary>
        /// Only the cached ID and the Java method name differ from the getters around it; the call
        /// sequence is the same.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsCardExpiredError {
            [Register ("getPaymentParamsCardExpiredError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsCardExpiredErrorHandler")]
            get {
                if (id_getPaymentParamsCardExpiredError == IntPtr.Zero)
                    id_getPaymentParamsCardExpiredError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsCardExpiredError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsCardExpiredError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsCardHolderInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsCardHolderInvalidError {
            [Register ("getPaymentParamsCardHolderInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsCardHolderInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsCardHolderInvalidError == IntPtr.Zero)
                    id_getPaymentParamsCardHolderInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsCardHolderInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsCardHolderInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsCardMonthInvalidError;
        /// <summary>
        /// The descriptor is the same as for every other preset getter, so only the method name
        /// distinguishes them at lookup.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsCardMonthInvalidError {
            [Register ("getPaymentParamsCardMonthInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsCardMonthInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsCardMonthInvalidError == IntPtr.Zero)
                    id_getPaymentParamsCardMonthInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsCardMonthInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsCardMonthInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsCardNumberInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsCardNumberInvalidError {
            [Register ("getPaymentParamsCardNumberInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsCardNumberInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsCardNumberInvalidError == IntPtr.Zero)
                    id_getPaymentParamsCardNumberInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsCardNumberInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsCardNumberInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsCardYearInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsCardYearInvalidError {
            [Register ("getPaymentParamsCardYearInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsCardYearInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsCardYearInvalidError == IntPtr.Zero)
                    id_getPaymentParamsCardYearInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsCardYearInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsCardYearInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsCheckoutIdInvalidError;
        /// <summary>
        /// Any Java exception thrown by the getter is raised on the managed side from the static
        /// call.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsCheckoutIdInvalidError {
            [Register ("getPaymentParamsCheckoutIdInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsCheckoutIdInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsCheckoutIdInvalidError == IntPtr.Zero)
                    id_getPaymentParamsCheckoutIdInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsCheckoutIdInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsCheckoutIdInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsCountryCodeInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsCountryCodeInvalidError {
            [Register ("getPaymentParamsCountryCodeInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsCountryCodeInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsCountryCodeInvalidError == IntPtr.Zero)
                    id_getPaymentParamsCountryCodeInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsCountryCodeInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsCountryCodeInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsEmailInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsEmailInvalidError {
            [Register ("getPaymentParamsEmailInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsEmailInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsEmailInvalidError == IntPtr.Zero)
                    id_getPaymentParamsEmailInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsEmailInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsEmailInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsGooglePayTokenInvalidError;
        /// <summary>
        /// Preset getter with the same zero-argument, object-returning shape as the others.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsGooglePayTokenInvalidError {
            [Register ("getPaymentParamsGooglePayTokenInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsGooglePayTokenInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsGooglePayTokenInvalidError == IntPtr.Zero)
                    id_getPaymentParamsGooglePayTokenInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsGooglePayTokenInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsGooglePayTokenInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsInvalidError {
            [Register ("getPaymentParamsInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsInvalidError == IntPtr.Zero)
                    id_getPaymentParamsInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsMobilePhoneInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsMobilePhoneInvalidError {
            [Register ("getPaymentParamsMobilePhoneInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsMobilePhoneInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsMobilePhoneInvalidError == IntPtr.Zero)
                    id_getPaymentParamsMobilePhoneInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsMobilePhoneInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsMobilePhoneInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsNationalIdentifierInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsNationalIdentifierInvalidError {
            [Register ("getPaymentParamsNationalIdentifierInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsNationalIdentifierInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsNationalIdentifierInvalidError == IntPtr.Zero)
                    id_getPaymentParamsNationalIdentifierInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsNationalIdentifierInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsNationalIdentifierInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsPaymentSchemeInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsPaymentSchemeInvalidError {
            [Register ("getPaymentParamsPaymentSchemeInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsPaymentSchemeInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsPaymentSchemeInvalidError == IntPtr.Zero)
                    id_getPaymentParamsPaymentSchemeInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsPaymentSchemeInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsPaymentSchemeInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsSofortCountryInvalidError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsSofortCountryInvalidError {
            [Register ("getPaymentParamsSofortCountryInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsSofortCountryInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsSofortCountryInvalidError == IntPtr.Zero)
                    id_getPaymentParamsSofortCountryInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsSofortCountryInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsSofortCountryInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsTokenInvalidError;
        /// <summary>
        /// Reads go straight to the Java static getter each time; nothing is memoised except the
        /// method ID.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsTokenInvalidError {
            [Register ("getPaymentParamsTokenInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsTokenInvalidErrorHandler")]
            get {
                if (id_getPaymentParamsTokenInvalidError == IntPtr.Zero)
                    id_getPaymentParamsTokenInvalidError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsTokenInvalidError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsTokenInvalidError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentParamsTokenizationUnsupportedError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentParamsTokenizationUnsupportedError {
            [Register ("getPaymentParamsTokenizationUnsupportedError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentParamsTokenizationUnsupportedErrorHandler")]
            get {
                if (id_getPaymentParamsTokenizationUnsupportedError == IntPtr.Zero)
                    id_getPaymentParamsTokenizationUnsupportedError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentParamsTokenizationUnsupportedError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentParamsTokenizationUnsupportedError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentProviderConnectionFailureError;
        /// <summary>
        /// A null result from Java comes back as a null managed reference.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentProviderConnectionFailureError {
            [Register ("getPaymentProviderConnectionFailureError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentProviderConnectionFailureErrorHandler")]
            get {
                if (id_getPaymentProviderConnectionFailureError == IntPtr.Zero)
                    id_getPaymentProviderConnectionFailureError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentProviderConnectionFailureError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentProviderConnectionFailureError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentProviderNotInitializedError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentProviderNotInitializedError {
            [Register ("getPaymentProviderNotInitializedError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentProviderNotInitializedErrorHandler")]
            get {
                if (id_getPaymentProviderNotInitializedError == IntPtr.Zero)
                    id_getPaymentProviderNotInitializedError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentProviderNotInitializedError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentProviderNotInitializedError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentProviderSecurityInvalidChecksumError;
        /// <summary>
        /// Resolved lazily on first use, like every other preset getter.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentProviderSecurityInvalidChecksumError {
            [Register ("getPaymentProviderSecurityInvalidChecksumError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentProviderSecurityInvalidChecksumErrorHandler")]
            get {
                if (id_getPaymentProviderSecurityInvalidChecksumError == IntPtr.Zero)
                    id_getPaymentProviderSecurityInvalidChecksumError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentProviderSecurityInvalidChecksumError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentProviderSecurityInvalidChecksumError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getPaymentProviderSecuritySSLValidationError;
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError PaymentProviderSecuritySSLValidationError {
            [Register ("getPaymentProviderSecuritySSLValidationError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetPaymentProviderSecuritySSLValidationErrorHandler")]
            get {
                if (id_getPaymentProviderSecuritySSLValidationError == IntPtr.Zero)
                    id_getPaymentProviderSecuritySSLValidationError = JNIEnv.GetStaticMethodID (class_ref, "getPaymentProviderSecuritySSLValidationError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentProviderSecuritySSLValidationError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        static IntPtr id_getTransactionAbortedError;
        /// <summary>
        /// The same static-call-and-wrap sequence as every other preset getter.
        /// </summary>
        public unsafe static global::Com.Oppwa.Mobile.Connect.Exception.PaymentError TransactionAbortedError {
            [Register ("getTransactionAbortedError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;", "GetGetTransactionAbortedErrorHandler")]
            get {
                if (id_getTransactionAbortedError == IntPtr.Zero)
                    id_getTransactionAbortedError = JNIEnv.GetStaticMethodID (class_ref, "getTransactionAbortedError", "()Lcom/oppwa/mobile/connect/exception/PaymentError;");
                try {
                    return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getTransactionAbortedError), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        /// <summary>
        /// Caches the describeContents callback delegate.
        /// </summary>
        static Delegate cb_describeContents;
#pragma warning disable 0169
        /// <summary>
        /// The DescribeContents method's Register attribute names this factory, for subclasses that
        /// override it.
        /// </summary>
        static Delegate GetDescribeContentsHandler ()
        {
            if (cb_describeContents == null)
                cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
            return cb_describeContents;
        }

        /// <summary>
        /// The result is a primitive int, returned straight to Java with no reference conversion.
        /// </summary>
        static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
        {
            // Wraps the Java object without taking ownership, so the managed override can be
            // called.
            global::Com.Oppwa.Mobile.Connect.Exception.PaymentError __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.DescribeContents ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached describeContents ID, used only when the object is exactly PaymentError.
        /// </summary>
        static IntPtr id_describeContents;
        [global::Android.Runtime.Register ("describeContents", "()I", "GetDescribeContentsHandler")]
        public virtual unsafe int DescribeContents ()
        {
            if (id_describeContents == IntPtr.Zero)
                id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");

            // An int result needs no wrapping. The branch only chooses between virtual and
            // non-virtual dispatch.
            if (((object) this).GetType () == ThresholdType)
                return JNIEnv.CallIntMethod  (Handle, id_describeContents);
            else
                return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "describeContents", "()I"));
        }

        /// <summary>
        /// Its own ID, because this factory's signature takes a String and so differs from the
        /// zero-argument presets.
        /// </summary>
        static IntPtr id_getPaymentProviderConnectionMalformedResponseError_Ljava_lang_String_;
        [global::Android.Runtime.Register ("getPaymentProviderConnectionMalformedResponseError", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/exception/PaymentError;", "")]
        public static unsafe global::Com.Oppwa.Mobile.Connect.Exception.PaymentError GetPaymentProviderConnectionMalformedResponseError (string p0)
        {
            if (id_getPaymentProviderConnectionMalformedResponseError_Ljava_lang_String_ == IntPtr.Zero)
                id_getPaymentProviderConnectionMalformedResponseError_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getPaymentProviderConnectionMalformedResponseError", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/exception/PaymentError;");
            // p0 becomes a Java string local reference before the try, so the finally block can
            // release it.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // One slot, holding the string reference made just above.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // Unlike the preset getters, this static call is given the args array. The result
                // is wrapped with TransferLocalRef.
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentProviderConnectionMalformedResponseError_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // The returned PaymentError has its own handle, so releasing the argument's local
                // reference does not affect it.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }
        
        /// <summary>
        /// Cached ID for the String-taking getPaymentProviderInternalError factory.
        /// </summary>
        static IntPtr id_getPaymentProviderInternalError_Ljava_lang_String_;
        [global::Android.Runtime.Register ("getPaymentProviderInternalError", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/exception/PaymentError;", "")]
        public static unsafe global::Com.Oppwa.Mobile.Connect.Exception.PaymentError GetPaymentProviderInternalError (string p0)
        {
            if (id_getPaymentProviderInternalError_Ljava_lang_String_ == IntPtr.Zero)
                id_getPaymentProviderInternalError_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getPaymentProviderInternalError", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/exception/PaymentError;");
            // The string reference is taken before the try so the finally block always pairs with
            // it.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // The result handle belongs to the returned wrapper through TransferLocalRef.
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (JNIEnv.CallStaticObjectMethod (class_ref, id_getPaymentProviderInternalError_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // Released after the call, whether it returned or threw.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Caches the writeToParcel callback delegate.
        /// </summary>
        static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
        /// <summary>
        /// The delegate's parameters match Java's writeToParcel(Parcel, int) plus the environment
        /// and this pointers.
        /// </summary>
        static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
        {
            if (cb_writeToParcel_Landroid_os_Parcel_I == null)
                cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
            return cb_writeToParcel_Landroid_os_Parcel_I;
        }

        /// <summary>
        /// Java calls this when a managed subclass overrides WriteToParcel. native_p0 is the Parcel
        /// and native_p1 the flags as a plain int.
        /// </summary>
        static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
        {
            global::Com.Oppwa.Mobile.Connect.Exception.PaymentError __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The Parcel is wrapped without ownership because Java still holds it; the cast states
            // the static type explicitly.
            global::Android.OS.Parcel p0 = (Android.OS.Parcel) global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The cast keeps the int's bits: 0 becomes ParcelableWriteFlags.None, and a value with
            // no named member still passes through with its numeric value.
            global::Android.OS.ParcelableWriteFlags p1 = (global::Android.OS.ParcelableWriteFlags) native_p1;
            // Runs the managed WriteToParcel, which may be a subclass override.
            __this.WriteToParcel (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Cached writeToParcel method ID for exact-type calls.
        /// </summary>
        static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
        [global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
        public virtual unsafe void WriteToParcel (Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
        {
            if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
                id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");

            // Two slots in signature order: the Parcel handle, then the flags as int.
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (p0);
            // Casting back to int reverses the callback's cast, so the flag bits round-trip
            // unchanged between Java and managed code.
            __args [1] = new JValue ((int) p1);
            // Exact type: virtual call. Subclass: Java's own writeToParcel on ThresholdClass, so a
            // managed override that calls base does not recurse.
            if (((object) this).GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToParcel", "(Landroid/os/Parcel;I)V"), __args);
        }
    }
}
