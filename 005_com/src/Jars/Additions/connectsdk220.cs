/*
 * Wraps a Java object that implements the Java IPaymentProvider interface so managed code can call
 * it through JNI, and supplies static callbacks that let Java call into a managed implementation
 * of the same interface. For a managed-to-Java call, the code looks up a Java method ID on first
 * use against the object's own class reference, packs the arguments into a stack-allocated JValue
 * array and calls through JNIEnv. Strings and arrays are first turned into local Java references
 * and released after the call. For a Java-to-managed call, the n_ methods find the managed
 * IPaymentProvider for the receiver handle, convert each argument and forward to the matching
 * member. The class_ref global reference taken in the constructor is shared by every method-ID
 * lookup and is released in Dispose.
 */
using System;
using Android.Runtime;

namespace Com.Oppwa.Mobile.Connect.Provider
{
	/// <summary>
	/// <para>The <c> IPaymentProvider </c> interface is the main point of interaction between your app and the OPPWA Connect API.<para> It allows you to configure the payment provider, configure to test and live mode, register a transaction and send transactions.</para>  <para>This interface defines the payment provider methods that are implemented by the Connect SDK library. <para>To manage the payment provider, use an instance of <c> OPPPaymentProvider </c>. To implement this Interface on you own is not intended nor necessary. </para></para></para>
	/// </summary>
	/// <java-name>
	/// com/oppwa/mobile/connect/provider/IPaymentProvider
	/// </java-name>
	[global::Android.Runtime.Register ("com/oppwa/mobile/connect/provider/IPaymentProvider", DoNotGenerateAcw=true)]
	internal class IPaymentProviderInvoker : global::Java.Lang.Object, global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider {
		/// <summary>
		/// Class reference for the interface type itself, looked up once when the type is
		/// initialized. Validate tests incoming handles against it, so it must exist before any
		/// instance is constructed.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/oppwa/mobile/connect/provider/IPaymentProvider");

		/// <summary>
		/// Global reference to the wrapped object's concrete runtime class, not to the interface.
		/// Method IDs are resolved against it. It is zero until the constructor body runs and again
		/// after Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Gives the base Java.Lang.Object the concrete class held in class_ref as this wrapper's
		/// threshold class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Pairs with ThresholdClass by reporting this invoker type as the managed side of the
		/// threshold.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (IPaymentProviderInvoker); }
		}

		/// <summary>
		/// Forwards to the generic Java.Lang.Object.GetObject, so the result is typed as
		/// IPaymentProvider. The transfer argument decides whether the wrapper takes over the
		/// handle or leaves it with the caller.
		/// </summary>
		public static new global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, before the handle is stored. An object whose Java
		/// class does not implement the interface is rejected with an InvalidCastException that
		/// names its actual class. Without this check it would be wrapped and would only fail on
		/// its first method call.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.oppwa.mobile.connect.provider.IPaymentProvider"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference before the base disposal runs. Zeroing the field
		/// means a second Dispose skips the delete instead of releasing the same reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Because Validate has already run in the base call, Handle is known to implement the
		/// interface when the body starts.
		/// </summary>
		public IPaymentProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is only valid in the current JNI
			// frame. It is promoted to a global reference in class_ref, and the local reference is
			// deleted at once so it does not accumulate.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate handed to the runtime so Java calls to getContext reach n_GetContext. It is
		/// built on first request and reused afterward.
		/// </summary>
		static Delegate cb_getContext;
#pragma warning disable 0169
		/// <summary>
		/// Creates the native wrapper around n_GetContext only while cb_getContext is still null.
		/// Each later request returns the same delegate.
		/// </summary>
		static Delegate GetGetContextHandler ()
		{
			if (cb_getContext == null)
				cb_getContext = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContext);
			return cb_getContext;
		}

		/// <summary>
		/// Entry point for a Java call. The receiver is borrowed (DoNotTransfer), so the wrapper
		/// does not delete it. The Context result goes back as a new local reference, which the
		/// Java caller then owns.
		/// </summary>
		static IntPtr n_GetContext (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Context);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache for the getContext method ID; zero means it has not been looked up
		/// yet.
		/// </summary>
		IntPtr id_getContext;
		public unsafe global::Android.Content.Context Context {
			get {
				// The lookup uses the exact JNI signature, a method with no arguments returning
				// android.content.Context. A mismatch in name or signature makes the lookup fail
				// at the first call.
				if (id_getContext == IntPtr.Zero)
					id_getContext = JNIEnv.GetMethodID (class_ref, "getContext", "()Landroid/content/Context;");
				// TransferLocalRef passes the local reference returned by the call to the managed
				// wrapper, which becomes responsible for releasing it.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (JNIEnv.CallObjectMethod (Handle, id_getContext), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached callback delegate for Java calls to getProviderMode, built once by
		/// GetGetProviderModeHandler.
		/// </summary>
		static Delegate cb_getProviderMode;
#pragma warning disable 0169
		static Delegate GetGetProviderModeHandler ()
		{
			if (cb_getProviderMode == null)
				cb_getProviderMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProviderMode);
			return cb_getProviderMode;
		}

		/// <summary>
		/// Reads ProviderMode from the managed implementation and returns it to Java as a fresh
		/// local reference.
		/// </summary>
		static IntPtr n_GetProviderMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ProviderMode);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached callback delegate for Java calls to setProviderMode. The Action signature carries
		/// the environment, the receiver and the one mode argument.
		/// </summary>
		static Delegate cb_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_;
#pragma warning disable 0169
		static Delegate GetSetProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_Handler ()
		{
			if (cb_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ == null)
				cb_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_);
			return cb_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_;
		}

		/// <summary>
		/// Both the receiver and the mode argument are borrowed references, so neither is deleted
		/// here. The managed implementation's setter receives the wrapped mode object.
		/// </summary>
		static void n_SetProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ProviderMode = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter and setter keep separate method-ID caches because they resolve two different
		/// Java methods.
		/// </summary>
		IntPtr id_getProviderMode;
		IntPtr id_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_;
		public unsafe global::Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode ProviderMode {
			get {
				if (id_getProviderMode == IntPtr.Zero)
					id_getProviderMode = JNIEnv.GetMethodID (class_ref, "getProviderMode", "()Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;");
				// The returned mode object is wrapped with TransferLocalRef, so its local
				// reference is owned and released by the managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode> (JNIEnv.CallObjectMethod (Handle, id_getProviderMode), JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (id_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ == IntPtr.Zero)
					id_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ = JNIEnv.GetMethodID (class_ref, "setProviderMode", "(Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)V");
				// Holds one JValue slot per Java parameter. stackalloc keeps the array on the
				// stack only for this call, so nothing needs freeing. The mode object's existing
				// handle is passed directly, and no new reference is created.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (value);
				JNIEnv.CallVoidMethod  (Handle, id_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_, __args);
			}
		}

		/// <summary>
		/// Cached callback delegate for Java calls to registerTransaction. It takes the receiver
		/// plus two object arguments.
		/// </summary>
		static Delegate cb_registerTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
#pragma warning disable 0169
		static Delegate GetRegisterTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler ()
		{
			if (cb_registerTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == null)
				cb_registerTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RegisterTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_);
			return cb_registerTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		}

		/// <summary>
		/// Wraps the transaction and the listener as borrowed references and forwards both to the
		/// managed RegisterTransaction.
		/// </summary>
		static void n_RegisterTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Oppwa.Mobile.Connect.Provider.Transaction p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.Transaction> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p1 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.RegisterTransaction (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_registerTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		/// <summary>
		/// Both arguments are already Java-backed objects, so their handles go straight into the
		/// JValues. No local references are created here, which means none has to be deleted after
		/// the call, unlike the string and array methods below.
		/// </summary>
		public unsafe void RegisterTransaction (global::Com.Oppwa.Mobile.Connect.Provider.Transaction p0, global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p1)
		{
			if (id_registerTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == IntPtr.Zero)
				id_registerTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNIEnv.GetMethodID (class_ref, "registerTransaction", "(Lcom/oppwa/mobile/connect/provider/Transaction;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_registerTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_, __args);
		}

		/// <summary>
		/// Cached callback delegate for Java calls to requestBrandsValidation. It takes three
		/// arguments: a string, a string array and a listener.
		/// </summary>
		static Delegate cb_requestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
#pragma warning disable 0169
		static Delegate GetRequestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler ()
		{
			if (cb_requestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == null)
				cb_requestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_RequestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_);
			return cb_requestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		}

		/// <summary>
		/// Copies the Java string into a managed string and the Java String[] into a new managed
		/// string[]. After the managed call, CopyArray writes the managed elements back into the
		/// Java array, so element changes made by the implementation reach the Java caller. When
		/// the converted array is null, the copy-back is skipped.
		/// </summary>
		static void n_RequestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string[] p1 = (string[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
			global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p2 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.RequestBrandsValidation (p0, p1, p2);
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}
#pragma warning restore 0169

		IntPtr id_requestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		/// <summary>
		/// Example: with p1 = {"A","B"}, NewArray builds a two-element Java String[]. The Java
		/// method runs against that array. Its elements are then copied back into p1, and its local
		/// reference is deleted.
		/// </summary>
		public unsafe void RequestBrandsValidation (string p0, string[] p1, global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p2)
		{
			if (id_requestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == IntPtr.Zero)
				id_requestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNIEnv.GetMethodID (class_ref, "requestBrandsValidation", "(Ljava/lang/String;[Ljava/lang/String;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V");
			// These local references are created before the call and must be deleted afterward.
			// Otherwise each call would leave them in the current JNI frame.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod  (Handle, id_requestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_, __args);
			// The string reference is always deleted. The array copy-back and delete run only when
			// p1 is not null.
			JNIEnv.DeleteLocalRef (native_p0);
			if (p1 != null) {
				JNIEnv.CopyArray (native_p1, p1);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached callback delegate for Java calls to requestCheckoutInfo, which take a string and
		/// a listener.
		/// </summary>
		static Delegate cb_requestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
#pragma warning disable 0169
		static Delegate GetRequestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler ()
		{
			if (cb_requestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == null)
				cb_requestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RequestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_);
			return cb_requestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		}

		/// <summary>
		/// Converts the Java string to a managed string and forwards it together with the borrowed
		/// listener. There is no array, so nothing is copied back.
		/// </summary>
		static void n_RequestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p1 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.RequestCheckoutInfo (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_requestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		/// <summary>
		/// Only the string needs a temporary Java reference. It is created before the call and
		/// deleted right after, while the listener's handle is passed as it stands.
		/// </summary>
		public unsafe void RequestCheckoutInfo (string p0, global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p1)
		{
			if (id_requestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == IntPtr.Zero)
				id_requestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNIEnv.GetMethodID (class_ref, "requestCheckoutInfo", "(Ljava/lang/String;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_requestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Cached callback delegate for Java calls to requestImages, whose first argument is a
		/// string array.
		/// </summary>
		static Delegate cb_requestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
#pragma warning disable 0169
		static Delegate GetRequestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler ()
		{
			if (cb_requestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == null)
				cb_requestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RequestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_);
			return cb_requestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		}

		/// <summary>
		/// Uses the same copy-back scheme as the brands-validation callback, applied to the first
		/// argument. The Java array is read into a managed string[], the implementation is called,
		/// and the elements are written back unless the array is null.
		/// </summary>
		static void n_RequestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
			global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p1 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.RequestImages (p0, p1);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		IntPtr id_requestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		/// <summary>
		/// Builds a temporary Java String[] from p0, calls the Java method, then copies the
		/// elements back into p0 and releases the temporary array. Both steps are skipped when p0
		/// is null.
		/// </summary>
		public unsafe void RequestImages (string[] p0, global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p1)
		{
			if (id_requestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == IntPtr.Zero)
				id_requestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNIEnv.GetMethodID (class_ref, "requestImages", "([Ljava/lang/String;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V");
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_requestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_, __args);
			if (p0 != null) {
				JNIEnv.CopyArray (native_p0, p0);
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached callback delegate for Java calls to sendTransaction. It takes a transaction, a
		/// string and a listener.
		/// </summary>
		static Delegate cb_sendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
#pragma warning disable 0169
		static Delegate GetSendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler ()
		{
			if (cb_sendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == null)
				cb_sendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_);
			return cb_sendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		}

		/// <summary>
		/// Wraps the transaction and listener as borrowed objects, converts the middle argument to
		/// a managed string, and forwards all three in their original order.
		/// </summary>
		static void n_SendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Oppwa.Mobile.Connect.Provider.Transaction p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.Transaction> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p2 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.SendTransaction (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_sendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		/// <summary>
		/// Only the string in second position gets a temporary Java reference. The transaction and
		/// listener handles are passed unchanged.
		/// </summary>
		public unsafe void SendTransaction (global::Com.Oppwa.Mobile.Connect.Provider.Transaction p0, string p1, global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p2)
		{
			if (id_sendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == IntPtr.Zero)
				id_sendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNIEnv.GetMethodID (class_ref, "sendTransaction", "(Lcom/oppwa/mobile/connect/provider/Transaction;Ljava/lang/String;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			JNIEnv.CallVoidMethod  (Handle, id_sendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_, __args);
			// Releases the string's local reference once the Java method has returned. The Java
			// side must therefore not rely on that reference after the call.
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Cached callback delegate for Java calls to submitTransaction. Its shape matches
		/// registerTransaction: a transaction and a listener.
		/// </summary>
		static Delegate cb_submitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
#pragma warning disable 0169
		static Delegate GetSubmitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler ()
		{
			if (cb_submitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == null)
				cb_submitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SubmitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_);
			return cb_submitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		}

		/// <summary>
		/// Mirrors the registerTransaction callback. Both arguments are borrowed, and only the
		/// managed method that is called differs.
		/// </summary>
		static void n_SubmitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider __this = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.IPaymentProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Oppwa.Mobile.Connect.Provider.Transaction p0 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.Transaction> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p1 = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SubmitTransaction (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_submitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_;
		/// <summary>
		/// Uses the same two-object pattern as RegisterTransaction and differs only in the Java
		/// method it resolves. No temporary references are created, so none is released after the
		/// call.
		/// </summary>
		public unsafe void SubmitTransaction (global::Com.Oppwa.Mobile.Connect.Provider.Transaction p0, global::Com.Oppwa.Mobile.Connect.Provider.ITransactionListener p1)
		{
			if (id_submitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ == IntPtr.Zero)
				id_submitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_ = JNIEnv.GetMethodID (class_ref, "submitTransaction", "(Lcom/oppwa/mobile/connect/provider/Transaction;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod  (Handle, id_submitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_, __args);
		}
	}
}
