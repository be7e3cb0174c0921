/*
 * Binds the payment SDK's Java service class to managed code so that .NET can create it, call its
 * Java methods and subclass it. Each Java method gets three parts: a cached JNI method ID for
 * calls from managed code into Java, a static n_ callback that runs when Java calls a method that
 * a managed subclass overrides, and a Get…Handler that builds and caches the delegate for that
 * callback. Every managed call first resolves the Java class through class_ref. It then uses
 * virtual dispatch when the object is exactly ConnectService, and non-virtual dispatch through
 * ThresholdClass when it is a managed subclass. The class handle, method IDs and delegates are all
 * static, so every instance shares them.
 */
using System;
using Android.Runtime;

namespace Com.Oppwa.Mobile.Connect.Service
{
    /// <summary>
    /// <para>Service that wraps the functionality of the payment SDK.</para>
    /// </summary>
    // Metadata.xml XPath class reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/class[@name='ConnectService']"
    [global::Android.Runtime.Register("com/oppwa/mobile/connect/service/ConnectService", DoNotGenerateAcw = true)]
    public class ConnectService : global::Android.App.Service, global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener
    {
        /// <summary>
        /// Holds the JNI class reference that JNIEnv.FindClass fills in through its ref argument on
        /// first use, so later reads of class_ref reuse it instead of searching again. The new
        /// modifier hides the same-named inherited member, which gives this class its own cache for
        /// its own Java class.
        /// </summary>
        internal static new IntPtr java_class_handle;

        /// <summary>
        /// Every method ID lookup below starts from this class reference, so it must resolve before
        /// any of them run. The class is named by its slash-separated JNI path, not the dotted Java
        /// name.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get => JNIEnv.FindClass("com/oppwa/mobile/connect/service/ConnectService", ref java_class_handle);
        }

        /// <summary>
        /// The dispatch code in every wrapper calls straight into this Java class when the object
        /// is a subclass, so it must name the same class that ThresholdType names.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// Returns exactly typeof(ConnectService), not GetType(). This lets each wrapper's
        /// GetType() == ThresholdType test tell a plain instance, which gets a virtual call, from a
        /// managed subclass, which gets a non-virtual call.
        /// </summary>
        protected override global::System.Type ThresholdType
        {
            get { return typeof (ConnectService); }
        }

        /// <summary>
        /// Wraps a Java object that already exists instead of creating one. transfer tells the base
        /// class whether it takes ownership of javaReference or leaves that reference with the
        /// caller.
        /// </summary>
        protected ConnectService(IntPtr javaReference, JniHandleOwnership transfer) :
            base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Cached JNI ID of the Java no-argument constructor. It is resolved on the first
        /// construction of a plain ConnectService and reused afterwards; the subclass path never
        /// reads it.
        /// </summary>
        static IntPtr id_ctor;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/class[@name='ConnectService']/constructor[@name='ConnectService' and count(parameter)=0]"
        [global::Android.Runtime.Register (".ctor", "()V", "")]
        public ConnectService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means this peer is already attached to a Java object, so the
            // constructor must not create a second one.
            if (Handle != IntPtr.Zero)
                return;

            // For a managed subclass, the Java object must be an instance of that subclass's own
            // Java class, not ConnectService. Otherwise Java calls to overridden methods would
            // never reach the managed overrides. So creation is keyed on the runtime type plus the
            // constructor signature.
            if (GetType () != typeof (ConnectService)) {
                // StartCreateInstance allocates the Java object. TransferLocalRef hands the
                // returned local reference to this peer, which then owns it.
                SetHandle (
                        JNIEnv.StartCreateInstance (GetType (), "()V"),
                        JniHandleOwnership.TransferLocalRef);
                // FinishCreateInstance runs the Java constructor on the allocated object. Setting
                // the handle between the start and finish steps ties the Java object to this peer
                // before the constructor body executes.
                JNIEnv.FinishCreateInstance (Handle, "()V");
                // Returning here keeps the exact-type path below from creating a second Java
                // object.
                return;
            }

            // Only an exact ConnectService reaches this point. The constructor ID is looked up
            // once and shared by every later instance.
            if (id_ctor == IntPtr.Zero)
                id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
            SetHandle (
                    JNIEnv.StartCreateInstance (class_ref, id_ctor), 
                    JniHandleOwnership.TransferLocalRef);
            // Same two-step creation as the subclass branch, but it uses the cached class
            // reference and constructor ID instead of the runtime type and a signature string.
            JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
        }

        /// <summary>
        /// Delegate for the Java-to-managed callback of the no-argument a. It is created on first
        /// request and kept in a static field, so it stays reachable for as long as Java may call
        /// it.
        /// </summary>
        static Delegate cb_a;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on A() names this method. The runtime uses it to obtain the
        /// native callback when a managed subclass overrides A.
        /// </summary>
        static Delegate GetAHandler ()
        {
            // Built only once; later calls return the same wrapped delegate around n_A.
            if (cb_a == null)
                cb_a = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_A);
            return cb_a;
        }

        /// <summary>
        /// Runs when Java calls a on an object whose managed class overrides A. The managed result
        /// is turned back into a JNI handle for the Java caller.
        /// </summary>
        static IntPtr n_A (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer, because the reference belongs to the calling Java frame. GetObject
            // finds or makes the managed peer without taking ownership of that reference.
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // ToLocalJniHandle gives Java a new local reference for whatever the managed override
            // returned.
            return JNIEnv.ToLocalJniHandle (__this.A ());
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for the Java method a with no arguments. It is filled on the first call to A()
        /// and reused after that.
        /// </summary>
        static IntPtr id_a;
        /// <summary>
        /// Three Java methods here share the name a, so only the descriptor after the name tells
        /// them apart. It must match the Java signature exactly, including the IPaymentProvider
        /// return type.
        /// </summary>
        [global::Android.Runtime.Register ("a", "()Lcom/oppwa/mobile/connect/provider/IPaymentProvider;", "GetAHandler")]
        protected virtual global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider? A ()
        {
            // The ID is resolved against class_ref, so it always refers to ConnectService's own a.
            // It is only used on the exact-type branch.
            if (id_a == IntPtr.Zero)
                id_a = JNIEnv.GetMethodID (class_ref, "a", "()Lcom/oppwa/mobile/connect/provider/IPaymentProvider;");
            // For an exact ConnectService this is an ordinary virtual JNI call. For a subclass, a
            // virtual call would come back through n_A into the managed override, and a base.A()
            // there would loop forever. The non-virtual call on ThresholdClass runs
            // ConnectService's Java code instead, and that branch looks up its method ID on every
            // call rather than caching it. In both branches TransferLocalRef gives the returned
            // local reference to the managed wrapper.
            if (GetType () == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (JNIEnv.CallObjectMethod (Handle, id_a), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "a", "()Lcom/oppwa/mobile/connect/provider/IPaymentProvider;")), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Callback delegate for a(ProviderMode), cached separately from the one for the
        /// no-argument a.
        /// </summary>
        static Delegate cb_a_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of the ProviderMode overload of A, and used only when a
        /// subclass overrides that overload.
        /// </summary>
        static Delegate GetA_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_Handler ()
        {
            if (cb_a_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ == null)
                cb_a_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_A_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_);
            return cb_a_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_;
        }

        /// <summary>
        /// Java entry point for a(ProviderMode). It wraps the receiver and the argument, then
        /// dispatches to the managed method.
        /// </summary>
        static void n_A_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The argument is wrapped with DoNotTransfer as well, because Java still owns the
            // reference passed in native_p0.
            global::Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode? p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            // A virtual call, so a subclass override is what actually runs.
            __this.A (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for a(ProviderMode). It needs its own cache because JNI identifies a method by
        /// its name and descriptor together, and the no-argument a has a different descriptor.
        /// </summary>
        static IntPtr id_a_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_;
        [global::Android.Runtime.Register ("a", "(Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)V", "GetA_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_Handler")]
        protected virtual unsafe void A (global::Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode? p0)
        {
            // Lazy lookup on first use; the ID stays valid for as long as the class stays loaded.
            if (id_a_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ == IntPtr.Zero)
                id_a_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ = JNIEnv.GetMethodID (class_ref, "a", "(Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)V");
            // One JValue slot per Java parameter, allocated on the stack for this call only; this
            // stack allocation is why the method is declared unsafe.
            JValue* __args = stackalloc JValue [1];
            // The JValue carries p0's Java reference, so JNI receives an object argument in the
            // slot the descriptor expects.
            __args [0] = new JValue (p0);
            // Same split as in A(): a virtual call for an exact ConnectService, and a non-virtual
            // call on ThresholdClass for a subclass, so the managed override is not entered again.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_a_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "a", "(Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)V"), __args);
        }

        /// <summary>
        /// Callback delegate for a(ITransactionListener), kept apart from the ProviderMode
        /// overload's delegate even though both are named a in Java.
        /// </summary>
        static Delegate cb_a_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of A(ITransactionListener); the runtime asks for it only
        /// when a managed subclass overrides that overload.
        /// </summary>
        static Delegate GetA_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler ()
        {
            if (cb_a_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == null)
                cb_a_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_A_Lcom_oppwa_mobile_connect_provider_ITransactionListener_);
            return cb_a_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
        }

        /// <summary>
        /// Java entry point for a(ITransactionListener). The listener handle is wrapped as the
        /// managed ITransactionListener interface before the call reaches the managed method.
        /// </summary>
        static void n_A_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.A (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for a(ITransactionListener); its descriptor differs from the ProviderMode
        /// overload only in the parameter type.
        /// </summary>
        static IntPtr id_a_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
        [global::Android.Runtime.Register ("a", "(Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V", "GetA_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler")]
        protected virtual unsafe void A (global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener? p0)
        {
            if (id_a_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == IntPtr.Zero)
                id_a_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNIEnv.GetMethodID (class_ref, "a", "(Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V");
            // A single slot holds the listener's Java reference for this call.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // Exact type makes a virtual call through the cached ID; a subclass makes a
            // non-virtual call on ThresholdClass with a fresh lookup.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_a_Lcom_oppwa_mobile_connect_provider_ITransactionListener_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "a", "(Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V"), __args);
        }

        /// <summary>
        /// Delegate for b. It takes the same parameter type as a(ITransactionListener) but is a
        /// separate Java method, so it has its own delegate and ID.
        /// </summary>
        static Delegate cb_b_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of B and used only when a subclass overrides B.
        /// </summary>
        static Delegate GetB_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler ()
        {
            if (cb_b_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == null)
                cb_b_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_B_Lcom_oppwa_mobile_connect_provider_ITransactionListener_);
            return cb_b_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
        }

        /// <summary>
        /// Java entry point for b. It wraps both handles without taking ownership, then calls the
        /// virtual B.
        /// </summary>
        static void n_B_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener? p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.B (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for b(ITransactionListener), resolved against class_ref on the first call.
        /// </summary>
        static IntPtr id_b_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
        [global::Android.Runtime.Register ("b", "(Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V", "GetB_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler")]
        protected virtual unsafe void B (global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener? p0)
        {
            if (id_b_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == IntPtr.Zero)
                id_b_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNIEnv.GetMethodID (class_ref, "b", "(Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V");
            // Stack slot for the single listener argument of b.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // Virtual dispatch for an exact ConnectService, non-virtual dispatch for a subclass so
            // that its override of B is not re-entered.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_b_Lcom_oppwa_mobile_connect_provider_ITransactionListener_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "b", "(Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V"), __args);
        }

        /// <summary>
        /// Delegate for the Java callback that reports a failed brands validation request with a
        /// PaymentError.
        /// </summary>
        static Delegate cb_brandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of BrandsValidationRequestFailed, and used when a
        /// managed subclass overrides it so that Java's call reaches the override.
        /// </summary>
        static Delegate GetBrandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_Handler ()
        {
            if (cb_brandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_ == null)
                cb_brandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_BrandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_);
            return cb_brandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_;
        }

        /// <summary>
        /// Java entry point: wraps the receiver and the PaymentError, then calls the virtual
        /// managed method.
        /// </summary>
        static void n_BrandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Oppwa.Mobile.Connect.Exception.PaymentError? p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.BrandsValidationRequestFailed (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for brandsValidationRequestFailed, cached on the first managed call.
        /// </summary>
        static IntPtr id_brandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_;
        [global::Android.Runtime.Register ("brandsValidationRequestFailed", "(Lcom/oppwa/mobile/connect/exception/PaymentError;)V", "GetBrandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_Handler")]
        public virtual unsafe void BrandsValidationRequestFailed (global::Com.Oppwa.Mobile.Connect.Exception.PaymentError? p0)
        {
            if (id_brandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_ == IntPtr.Zero)
                id_brandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_ = JNIEnv.GetMethodID (class_ref, "brandsValidationRequestFailed", "(Lcom/oppwa/mobile/connect/exception/PaymentError;)V");
            // One slot for the PaymentError reference, in the position the descriptor gives it.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // Plain instances call the Java method virtually. Subclasses call ConnectService's
            // Java implementation directly, which is what a base call from an override must reach.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_brandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "brandsValidationRequestFailed", "(Lcom/oppwa/mobile/connect/exception/PaymentError;)V"), __args);
        }

        /// <summary>
        /// Delegate for the success counterpart, which passes a BrandsValidation instead of an
        /// error.
        /// </summary>
        static Delegate cb_brandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of BrandsValidationRequestSucceeded.
        /// </summary>
        static Delegate GetBrandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_Handler ()
        {
            if (cb_brandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_ == null)
                cb_brandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_BrandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_);
            return cb_brandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_;
        }

        /// <summary>
        /// Java entry point: the BrandsValidation argument is wrapped without taking ownership
        /// before dispatch.
        /// </summary>
        static void n_BrandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Oppwa.Mobile.Connect.Payment.BrandsValidation? p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.BrandsValidation> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.BrandsValidationRequestSucceeded (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for brandsValidationRequestSucceeded; it is separate from the failure method's
        /// ID because both the name and the descriptor differ.
        /// </summary>
        static IntPtr id_brandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_;
        [global::Android.Runtime.Register ("brandsValidationRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/BrandsValidation;)V", "GetBrandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_Handler")]
        public virtual unsafe void BrandsValidationRequestSucceeded (global::Com.Oppwa.Mobile.Connect.Payment.BrandsValidation? p0)
        {
            if (id_brandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_ == IntPtr.Zero)
                id_brandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_ = JNIEnv.GetMethodID (class_ref, "brandsValidationRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/BrandsValidation;)V");
            // Stack slot for the BrandsValidation reference.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // Same exact-type versus subclass choice as every other wrapper in this class.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_brandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "brandsValidationRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/BrandsValidation;)V"), __args);
        }

        /// <summary>
        /// Delegate for imagesRequestFailed, which carries no payload.
        /// </summary>
        static Delegate cb_imagesRequestFailed;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of ImagesRequestFailed.
        /// </summary>
        static Delegate GetImagesRequestFailedHandler ()
        {
            // The delegate type has only the environment and receiver parameters, matching the ()V
            // descriptor.
            if (cb_imagesRequestFailed == null)
                cb_imagesRequestFailed = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ImagesRequestFailed);
            return cb_imagesRequestFailed;
        }

        /// <summary>
        /// Java entry point with no argument to wrap; it only resolves the managed peer and calls
        /// it.
        /// </summary>
        static void n_ImagesRequestFailed (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.ImagesRequestFailed ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for imagesRequestFailed.
        /// </summary>
        static IntPtr id_imagesRequestFailed;
        [global::Android.Runtime.Register ("imagesRequestFailed", "()V", "GetImagesRequestFailedHandler")]
        public virtual void ImagesRequestFailed ()
        {
            // With no parameters there is no JValue buffer, so this method is not unsafe, and the
            // JNI call overload without an argument array is used.
            if (id_imagesRequestFailed == IntPtr.Zero)
                id_imagesRequestFailed = JNIEnv.GetMethodID (class_ref, "imagesRequestFailed", "()V");
            // Virtual call for an exact instance, non-virtual call on ThresholdClass for a
            // subclass.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_imagesRequestFailed);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "imagesRequestFailed", "()V"));
        }

        /// <summary>
        /// Delegate for imagesRequestSucceeded, which passes an ImagesRequest.
        /// </summary>
        static Delegate cb_imagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of ImagesRequestSucceeded.
        /// </summary>
        static Delegate GetImagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_Handler ()
        {
            if (cb_imagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_ == null)
                cb_imagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_ImagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_);
            return cb_imagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_;
        }

        /// <summary>
        /// Java entry point: wraps the ImagesRequest argument and forwards it to the virtual
        /// managed method.
        /// </summary>
        static void n_ImagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Oppwa.Mobile.Connect.Payment.ImagesRequest? p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.ImagesRequest> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.ImagesRequestSucceeded (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for imagesRequestSucceeded, cached after the first lookup.
        /// </summary>
        static IntPtr id_imagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_;
        [global::Android.Runtime.Register ("imagesRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/ImagesRequest;)V", "GetImagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_Handler")]
        public virtual unsafe void ImagesRequestSucceeded (global::Com.Oppwa.Mobile.Connect.Payment.ImagesRequest? p0)
        {
            if (id_imagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_ == IntPtr.Zero)
                id_imagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_ = JNIEnv.GetMethodID (class_ref, "imagesRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/ImagesRequest;)V");
            // Stack slot for the ImagesRequest reference.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // Exact-type check picks between a virtual and a non-virtual JNI call.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_imagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "imagesRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/ImagesRequest;)V"), __args);
        }

        /// <summary>
        /// Delegate for onBind. Unlike the SDK callbacks, this method returns a value, so the
        /// delegate is a Func that produces a handle.
        /// </summary>
        static Delegate cb_onBind_Landroid_content_Intent_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of OnBind, which lets a managed subclass's override
        /// receive Java's onBind call.
        /// </summary>
        static Delegate GetOnBind_Landroid_content_Intent_Handler ()
        {
            if (cb_onBind_Landroid_content_Intent_ == null)
                cb_onBind_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnBind_Landroid_content_Intent_);
            return cb_onBind_Landroid_content_Intent_;
        }

        /// <summary>
        /// Java entry point for onBind. The Intent is wrapped without taking ownership, and the
        /// IBinder from the managed override goes back to Java as a new local reference.
        /// </summary>
        static IntPtr n_OnBind_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.Content.Intent? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.OnBind (p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for onBind, keyed by its Intent-to-IBinder descriptor.
        /// </summary>
        static IntPtr id_onBind_Landroid_content_Intent_;
        [global::Android.Runtime.Register ("onBind", "(Landroid/content/Intent;)Landroid/os/IBinder;", "GetOnBind_Landroid_content_Intent_Handler")]
        public override unsafe global::Android.OS.IBinder OnBind (global::Android.Content.Intent? p0)
        {
            if (id_onBind_Landroid_content_Intent_ == IntPtr.Zero)
                id_onBind_Landroid_content_Intent_ = JNIEnv.GetMethodID (class_ref, "onBind", "(Landroid/content/Intent;)Landroid/os/IBinder;");
            // One slot for the Intent reference.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // Declared before the branch because both the virtual path and the non-virtual path
            // assign it.
            global::Android.OS.IBinder __ret;
            // Either branch gives the returned local reference to the IBinder wrapper with
            // TransferLocalRef.
            if (GetType () == ThresholdType)
                __ret = global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallObjectMethod  (Handle, id_onBind_Landroid_content_Intent_, __args), JniHandleOwnership.TransferLocalRef)!;
            else
                __ret = global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onBind", "(Landroid/content/Intent;)Landroid/os/IBinder;"), __args), JniHandleOwnership.TransferLocalRef)!;
            return __ret;
        }

        /// <summary>
        /// Delegate for paymentConfigRequestFailed, which reports a PaymentError.
        /// </summary>
        static Delegate cb_paymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of PaymentConfigRequestFailed.
        /// </summary>
        static Delegate GetPaymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_Handler ()
        {
            if (cb_paymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_ == null)
                cb_paymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_PaymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_);
            return cb_paymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_;
        }

        /// <summary>
        /// Java entry point: wraps the PaymentError and calls the virtual managed method.
        /// </summary>
        static void n_PaymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Oppwa.Mobile.Connect.Exception.PaymentError? p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.PaymentConfigRequestFailed (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for paymentConfigRequestFailed, looked up on class_ref on the first call.
        /// </summary>
        static IntPtr id_paymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_;
        [global::Android.Runtime.Register ("paymentConfigRequestFailed", "(Lcom/oppwa/mobile/connect/exception/PaymentError;)V", "GetPaymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_Handler")]
        public virtual unsafe void PaymentConfigRequestFailed (global::Com.Oppwa.Mobile.Connect.Exception.PaymentError? p0)
        {
            if (id_paymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_ == IntPtr.Zero)
                id_paymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_ = JNIEnv.GetMethodID (class_ref, "paymentConfigRequestFailed", "(Lcom/oppwa/mobile/connect/exception/PaymentError;)V");
            // Stack slot for the PaymentError reference.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // Subclasses take the non-virtual path so that Java runs ConnectService's own
            // implementation.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_paymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "paymentConfigRequestFailed", "(Lcom/oppwa/mobile/connect/exception/PaymentError;)V"), __args);
        }

        /// <summary>
        /// Delegate for paymentConfigRequestSucceeded, which passes a CheckoutInfo.
        /// </summary>
        static Delegate cb_paymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of PaymentConfigRequestSucceeded.
        /// </summary>
        static Delegate GetPaymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_Handler ()
        {
            if (cb_paymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_ == null)
                cb_paymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_PaymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_);
            return cb_paymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_;
        }

        /// <summary>
        /// Java entry point: wraps the CheckoutInfo argument before dispatching it.
        /// </summary>
        static void n_PaymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Oppwa.Mobile.Connect.Payment.CheckoutInfo? p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.CheckoutInfo> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.PaymentConfigRequestSucceeded (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for paymentConfigRequestSucceeded.
        /// </summary>
        static IntPtr id_paymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_;
        [global::Android.Runtime.Register ("paymentConfigRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/CheckoutInfo;)V", "GetPaymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_Handler")]
        public virtual unsafe void PaymentConfigRequestSucceeded (global::Com.Oppwa.Mobile.Connect.Payment.CheckoutInfo? p0)
        {
            if (id_paymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_ == IntPtr.Zero)
                id_paymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_ = JNIEnv.GetMethodID (class_ref, "paymentConfigRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/CheckoutInfo;)V");
            // Stack slot for the CheckoutInfo reference.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // Virtual call for an exact instance, non-virtual call on ThresholdClass for a
            // subclass.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_paymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "paymentConfigRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/CheckoutInfo;)V"), __args);
        }

        /// <summary>
        /// Delegate for transactionCompleted, which passes a Transaction.
        /// </summary>
        static Delegate cb_transactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of TransactionCompleted.
        /// </summary>
        static Delegate GetTransactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_Handler ()
        {
            if (cb_transactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_ == null)
                cb_transactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_TransactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_);
            return cb_transactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_;
        }

        /// <summary>
        /// Java entry point: wraps the Transaction and forwards it to the virtual managed method.
        /// </summary>
        static void n_TransactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Oppwa.Mobile.Connect.Provider.Transaction? p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.Transaction> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.TransactionCompleted (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for transactionCompleted, cached after the first lookup.
        /// </summary>
        static IntPtr id_transactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_;
        [global::Android.Runtime.Register ("transactionCompleted", "(Lcom/oppwa/mobile/connect/provider/Transaction;)V", "GetTransactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_Handler")]
        public virtual unsafe void TransactionCompleted (global::Com.Oppwa.Mobile.Connect.Provider.Transaction? p0)
        {
            if (id_transactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_ == IntPtr.Zero)
                id_transactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_ = JNIEnv.GetMethodID (class_ref, "transactionCompleted", "(Lcom/oppwa/mobile/connect/provider/Transaction;)V");
            // Stack slot for the Transaction reference.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // The same dispatch rule as everywhere else, so a subclass's override is never
            // re-entered by its own base call.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_transactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "transactionCompleted", "(Lcom/oppwa/mobile/connect/provider/Transaction;)V"), __args);
        }

        /// <summary>
        /// Delegate for transactionFailed, the only callback here with two arguments, so its Action
        /// type has four parameters: environment, receiver, transaction and error.
        /// </summary>
        static Delegate cb_transactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_;
#pragma warning disable 0169
        /// <summary>
        /// Named by the Register attribute of TransactionFailed.
        /// </summary>
        static Delegate GetTransactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_Handler ()
        {
            if (cb_transactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_ == null)
                cb_transactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_TransactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_);
            return cb_transactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_;
        }

        /// <summary>
        /// Java entry point: native_p0 is the Transaction and native_p1 the PaymentError, in the
        /// order the Java descriptor lists them.
        /// </summary>
        static void n_TransactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Com.Oppwa.Mobile.Connect.Service.ConnectService __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Service.ConnectService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Oppwa.Mobile.Connect.Provider.Transaction? p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.Transaction> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            // Both arguments are wrapped with DoNotTransfer, because the calling Java frame still
            // owns the references.
            global::Com.Oppwa.Mobile.Connect.Exception.PaymentError? p1 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.PaymentError> (native_p1, JniHandleOwnership.DoNotTransfer)!;
            __this.TransactionFailed (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Method ID for transactionFailed; its descriptor lists the Transaction first and the
        /// PaymentError second.
        /// </summary>
        static IntPtr id_transactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_;
        [global::Android.Runtime.Register ("transactionFailed", "(Lcom/oppwa/mobile/connect/provider/Transaction;Lcom/oppwa/mobile/connect/exception/PaymentError;)V", "GetTransactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_Handler")]
        public virtual unsafe void TransactionFailed (global::Com.Oppwa.Mobile.Connect.Provider.Transaction? p0, global::Com.Oppwa.Mobile.Connect.Exception.PaymentError? p1)
        {
            if (id_transactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_ == IntPtr.Zero)
                id_transactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_ = JNIEnv.GetMethodID (class_ref, "transactionFailed", "(Lcom/oppwa/mobile/connect/provider/Transaction;Lcom/oppwa/mobile/connect/exception/PaymentError;)V");
            // Two stack slots, one for each Java parameter.
            JValue* __args = stackalloc JValue [2];
            // The slots follow the descriptor's order. Swapping them would pass the error where
            // Java expects the transaction.
            __args [0] = new JValue (p0);
            __args [1] = new JValue (p1);
            // Exact-type instances call virtually through the cached ID; subclasses call
            // ConnectService's Java implementation non-virtually with a fresh method ID lookup.
            if (GetType () == ThresholdType)
                JNIEnv.CallVoidMethod  (Handle, id_transactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_, __args);
            else
                JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "transactionFailed", "(Lcom/oppwa/mobile/connect/provider/Transaction;Lcom/oppwa/mobile/connect/exception/PaymentError;)V"), __args);
        }
    }
}
