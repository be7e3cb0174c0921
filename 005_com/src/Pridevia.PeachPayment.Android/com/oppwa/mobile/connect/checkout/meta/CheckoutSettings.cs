/*
 * Exposes a Java checkout settings class to .NET code through JNI, and lets Java call back into
 * .NET overrides of the same members. Each managed member looks up its JNI method ID on first use
 * and caches it in a static field. It then calls the Java method virtually when the object is
 * exactly this class, or non-virtually through ThresholdClass when it is a managed subclass. For
 * calls coming from Java, a static Get...Handler lazily builds and caches a delegate around a
 * static n_ method, which finds the managed instance and invokes its virtual member. Strings, sets
 * and arrays passed to Java become JNI local references that the calling member releases after
 * Java returns, and arrays are copied back in the opposite direction after each call.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Content;
using Android.OS;

namespace Com.Oppwa.Mobile.Connect.Checkout.Meta {
	/// <summary>
	/// Binds this type to the named Java class. DoNotGenerateAcw=true tells the Android build
	/// tooling not to emit a Java callable wrapper for it, because the Java class already exists
	/// and this .NET type only fronts it.
	/// </summary>
	[Register ("com/oppwa/mobile/connect/checkout/meta/CheckoutSettings", DoNotGenerateAcw=true)]
	public class CheckoutSettings : Java.Lang.Object, IParcelable, IJavaObject, IDisposable {

		/// <summary>
		/// Cached JNI field ID of the Java class's static CREATOR field. IntPtr.Zero means it has
		/// not been looked up yet; the Creator getter fills it on first access and reuses it
		/// afterwards, since a field ID stays valid while the class is loaded.
		/// </summary>
		static IntPtr CREATOR_jfieldId;

		/// <summary>
		/// Exposes the Java class's static CREATOR field, the Parcelable.Creator that Android's
		/// parcel machinery uses to rebuild instances of this class from a Parcel filled by
		/// WriteToParcel.
		/// </summary>
		[Register ("CREATOR")]
		public static IParcelableCreator Creator {
			get {
				// The field ID is looked up only while the cache is still zero. If two threads
				// reach this check together, each looks the field up and stores the same ID.
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				// The field's value is read on every access rather than cached, so each call
				// yields a fresh JNI local reference to whatever object the field holds at that
				// moment.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				// TransferLocalRef hands the local reference to the returned wrapper, which takes
				// ownership of it, so no DeleteLocalRef call follows here.
				return Java.Lang.Object.GetObject<IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Holds the Java class reference once FindClass has resolved it. It stays IntPtr.Zero
		/// until class_ref is first read.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every method ID, field ID and constructor ID lookup in this class goes through this
		/// property, so the Java class is resolved lazily the first time any member needs it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass resolve the class only while the
				// handle is still zero and otherwise return the stored handle, so later reads cost
				// only a field access.
				return JNIEnv.FindClass ("com/oppwa/mobile/connect/checkout/meta/CheckoutSettings", ref java_class_handle);
			}
		}

		/// <summary>
		/// The Java class whose own implementations the non-virtual branches call. When a managed
		/// subclass is in play, members call this class's Java method directly through this handle
		/// instead of dispatching virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Members compare GetType() with this value to choose dispatch. Equal means an instance of
		/// exactly this class, so an ordinary virtual JNI call is used. Unequal means a managed
		/// subclass, so the Java base implementation is called non-virtually and cannot loop back
		/// into that subclass's override.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (CheckoutSettings); }
		}

		/// <summary>
		/// Wraps a Java object that already exists, such as one returned from a JNI call or one
		/// being built from Java. The transfer value states whether this wrapper takes over the
		/// given reference or leaves it with the caller.
		/// </summary>
		protected CheckoutSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached constructor ID for the overload taking two strings and a payment method array. It
		/// is looked up the first time exactly this class is constructed with that overload.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_;
		/// <summary>
		/// The JNI descriptor reads as a constructor taking two Strings and an array of
		/// CheckoutPaymentMethod and returning void (V). The arguments p0, p1 and p2 reach Java in
		/// that order.
		/// </summary>
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;[Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;)V", "")]
		public unsafe CheckoutSettings (string p0, string p1, CheckoutPaymentMethod[] p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor call leaves Handle zero for ordinary .NET construction. A
			// non-zero Handle means the Java side is already creating this object and has attached
			// its reference, so a second Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			// Each string becomes a new JNI local reference. Both are deleted in the finally block
			// once the Java constructor has run or failed.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Builds a Java array with the same length and elements as p2. With three payment
			// methods in p2, Java receives an array of length three whose slots refer to the same
			// three Java objects.
			IntPtr native_p2 = JNIEnv.NewArray<CheckoutPaymentMethod> (p2);
			try {
				// Packs the three arguments into a stack buffer in descriptor order. The buffer
				// lives only for this call, which is enough because JNI reads it before the call
				// returns.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				// A managed subclass needs its own Java callable wrapper class instantiated, not
				// this Java class, so that Java-side virtual calls reach the subclass's overrides.
				// GetType() selects that class, and the descriptor string picks the matching
				// constructor on it.
				if (GetType () != typeof (CheckoutSettings)) {
					// StartCreateInstance produces the Java object, and SetHandle binds it to this
					// wrapper before FinishCreateInstance runs the constructor, so Java callbacks
					// made during construction can already find this managed instance.
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/lang/String;[Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					// Runs the Java constructor that matches the descriptor on the object just
					// bound. The return skips the path below, which would create a second object
					// of this exact class.
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/lang/String;[Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;)V", __args);
					return;
				}

				// For exactly this class the constructor ID is looked up against class_ref once
				// and then reused for every later construction.
				if (id_ctor_Ljava_lang_String_Ljava_lang_String_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_lang_String_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;[Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;)V");
				// The same two-step creation as the subclass branch, but it targets this Java
				// class directly with the cached constructor ID instead of a descriptor string.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_, __args);
			} finally {
				// The finally block runs whether construction succeeds or throws. It releases the
				// two string local references, so repeated construction does not fill the JNI
				// local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				// When p2 is null the check skips both the copy-back and the delete, so no array
				// handle is touched.
				if (p2 != null) {
					// Copies the Java array's elements back into p2 before the array reference is
					// freed, so any slot the Java constructor replaced also changes in the
					// caller's managed array.
					JNIEnv.CopyArray<CheckoutPaymentMethod> (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
			}
		}

		/// <summary>
		/// Cached constructor ID for the overload taking a String and a Set. It is kept apart from
		/// the other constructor IDs because each overload has its own descriptor.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_util_Set_;
		/// <summary>
		/// Maps to the Java constructor taking a String and a java.util.Set. The managed
		/// ICollection&lt;string&gt; is converted into that Set before the call.
		/// </summary>
		[Register (".ctor", "(Ljava/lang/String;Ljava/util/Set;)V", "")]
		public unsafe CheckoutSettings (string p0, ICollection<string> p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// As in the array overload, a non-zero Handle means the Java object already exists and
			// is bound to this wrapper, so nothing more is created.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Converts the managed collection into a Java Set local reference. The finally block
			// deletes it after the constructor call.
			IntPtr native_p1 = JavaSet<string>.ToLocalJniHandle (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// For a managed subclass the descriptor string, not a cached ID, tells the runtime
				// which constructor of the subclass's Java class to run.
				if (GetType () != typeof (CheckoutSettings)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/util/Set;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/util/Set;)V", __args);
					return;
				}

				// The (String, Set) constructor ID is looked up on the Java class once, then kept
				// in the static field for later constructions.
				if (id_ctor_Ljava_lang_String_Ljava_util_Set_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/util/Set;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_util_Set_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_util_Set_, __args);
			} finally {
				// Both local references are released once Java returns. Unlike the array overload
				// there is no copy-back step, so the managed collection is never updated from the
				// Java Set.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached ID for the three-argument constructor that also takes a provider mode object.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_util_Set_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_;
		/// <summary>
		/// The descriptor's last parameter is the nested Java type Connect$ProviderMode, which the
		/// managed ProviderMode type wraps.
		/// </summary>
		[Register (".ctor", "(Ljava/lang/String;Ljava/util/Set;Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)V", "")]
		public unsafe CheckoutSettings (string p0, ICollection<string> p1, Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JavaSet<string>.ToLocalJniHandle (p1);
			try {
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// The provider mode is already a Java-backed wrapper, so JValue takes its existing
				// handle directly. No local reference is created for it, and none is deleted
				// later.
				__args [2] = new JValue (p2);
				// The subclass construction path is again keyed by the full descriptor, so the
				// matching three-argument Java constructor runs on the subclass's Java class.
				if (GetType () != typeof (CheckoutSettings)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Ljava/lang/String;Ljava/util/Set;Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Ljava/lang/String;Ljava/util/Set;Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)V", __args);
					return;
				}

				if (id_ctor_Ljava_lang_String_Ljava_util_Set_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ == IntPtr.Zero)
					id_ctor_Ljava_lang_String_Ljava_util_Set_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/util/Set;Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_util_Set_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_util_Set_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Only the string and set references created above are deleted. The provider mode
				// handle belongs to its own wrapper and stays untouched.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Cached delegate for Java's calls to getCardBrandsDisplayMode. Holding it in a static
		/// field keeps it reachable for as long as native code may call it.
		/// </summary>
		static Delegate cb_getCardBrandsDisplayMode;
		/// <summary>
		/// The getter's Register attribute names this handler. The runtime calls it when wiring up
		/// native methods for a managed subclass, and JNINativeWrapper wraps
		/// n_GetCardBrandsDisplayMode so managed exceptions are dealt with before control returns
		/// to Java.
		/// </summary>
		static Delegate GetGetCardBrandsDisplayModeHandler ()
		{
			if (cb_getCardBrandsDisplayMode == null)
				cb_getCardBrandsDisplayMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCardBrandsDisplayMode);
			return cb_getCardBrandsDisplayMode;
		}

		/// <summary>
		/// Entry point when Java calls getCardBrandsDisplayMode on an object whose managed peer is
		/// a subclass. It reads the virtual property, so the subclass's override supplies the
		/// answer.
		/// </summary>
		static IntPtr n_GetCardBrandsDisplayMode (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the incoming reference to this object stays owned by the Java
			// caller. The lookup finds the existing managed peer rather than taking over the
			// reference.
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed result into a new local reference, which is the value JNI returns
			// to the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.CardBrandsDisplayMode);
		}

		static IntPtr id_getCardBrandsDisplayMode;
		/// <summary>
		/// Reads the display mode from the Java object. There is no setter here; the mode is
		/// changed through SetCardBrandsDisplayMode, which returns a CheckoutSettings.
		/// </summary>
		public virtual CheckoutCardBrandsDisplayMode CardBrandsDisplayMode {
			[Register ("getCardBrandsDisplayMode", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutCardBrandsDisplayMode;", "GetGetCardBrandsDisplayModeHandler")]
			get {
				if (id_getCardBrandsDisplayMode == IntPtr.Zero)
					id_getCardBrandsDisplayMode = JNIEnv.GetMethodID (class_ref, "getCardBrandsDisplayMode", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutCardBrandsDisplayMode;");
				// Exact type: an ordinary virtual JNI call with the cached ID. Subclass: a
				// non-virtual call through ThresholdClass with an ID looked up again on every
				// call, which reaches this class's Java implementation even when a subclass
				// overrides the property.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<CheckoutCardBrandsDisplayMode> (JNIEnv.CallObjectMethod (Handle, id_getCardBrandsDisplayMode), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<CheckoutCardBrandsDisplayMode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCardBrandsDisplayMode", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutCardBrandsDisplayMode;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for Java's calls to getCheckoutId on a managed subclass instance. It
		/// stays null until its handler first runs.
		/// </summary>
		static Delegate cb_getCheckoutId;
		/// <summary>
		/// Creates the JNI-callable wrapper around n_GetCheckoutId on the first request and returns
		/// that same delegate on every later one.
		/// </summary>
		static Delegate GetGetCheckoutIdHandler ()
		{
			if (cb_getCheckoutId == null)
				cb_getCheckoutId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCheckoutId);
			return cb_getCheckoutId;
		}

		static IntPtr n_GetCheckoutId (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a Java string local reference from the managed value, and JNI
			// hands that reference back to the Java caller as the result.
			return JNIEnv.NewString (__this.CheckoutId);
		}

		/// <summary>
		/// Cached delegate for setCheckoutId calls coming from Java. It is an Action because the
		/// Java setter returns void.
		/// </summary>
		static Delegate cb_setCheckoutId_Ljava_lang_String_;
		static Delegate GetSetCheckoutId_Ljava_lang_String_Handler ()
		{
			if (cb_setCheckoutId_Ljava_lang_String_ == null)
				cb_setCheckoutId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCheckoutId_Ljava_lang_String_);
			return cb_setCheckoutId_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-.NET entry for setCheckoutId. It turns the Java string into a managed string and
		/// assigns it through the virtual property, so a subclass override of the setter sees the
		/// value.
		/// </summary>
		static void n_SetCheckoutId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the Java string reference with its caller. Only the characters
			// are copied into the managed string.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CheckoutId = p0;
		}

		/// <summary>
		/// Getter and setter keep separate cached IDs because they are different Java methods with
		/// different descriptors.
		/// </summary>
		static IntPtr id_getCheckoutId;
		static IntPtr id_setCheckoutId_Ljava_lang_String_;
		/// <summary>
		/// The only read-write property in the class. The other settings are written through Set
		/// methods that return a CheckoutSettings instead of void.
		/// </summary>
		public virtual unsafe string CheckoutId {
			[Register ("getCheckoutId", "()Ljava/lang/String;", "GetGetCheckoutIdHandler")]
			get {
				if (id_getCheckoutId == IntPtr.Zero)
					id_getCheckoutId = JNIEnv.GetMethodID (class_ref, "getCheckoutId", "()Ljava/lang/String;");
				// Converts the returned Java string to a managed string. TransferLocalRef lets
				// GetString release the local reference once the characters are copied.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getCheckoutId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCheckoutId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
			// Maps to Java's setCheckoutId, which takes one String and returns nothing.
			[Register ("setCheckoutId", "(Ljava/lang/String;)V", "GetSetCheckoutId_Ljava_lang_String_Handler")]
			set {
				if (id_setCheckoutId_Ljava_lang_String_ == IntPtr.Zero)
					id_setCheckoutId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setCheckoutId", "(Ljava/lang/String;)V");
				// The new value becomes a Java string local reference that must stay alive for the
				// duration of the call. It is deleted in the finally block.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_value);
					// The setter uses the same dispatch rule as the getters: a virtual call for
					// exactly this class, a non-virtual call through ThresholdClass for a
					// subclass. A subclass setter that calls the base setter therefore does not
					// loop back into itself.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_setCheckoutId_Ljava_lang_String_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCheckoutId", "(Ljava/lang/String;)V"), __args);
				} finally {
					// Runs even if the Java call throws, so the string reference is released on
					// every path out of the setter.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for getEntityId calls arriving from Java, built on first use by the
		/// handler below.
		/// </summary>
		static Delegate cb_getEntityId;
		static Delegate GetGetEntityIdHandler ()
		{
			if (cb_getEntityId == null)
				cb_getEntityId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetEntityId);
			return cb_getEntityId;
		}

		/// <summary>
		/// Called from Java for a managed subclass. It returns the subclass's EntityId as a newly
		/// created Java string reference.
		/// </summary>
		static IntPtr n_GetEntityId (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.EntityId);
		}

		static IntPtr id_getEntityId;
		/// <summary>
		/// Read-only here. The entity ID is changed through SetEntityId, which returns a
		/// CheckoutSettings.
		/// </summary>
		public virtual string EntityId {
			[Register ("getEntityId", "()Ljava/lang/String;", "GetGetEntityIdHandler")]
			get {
				if (id_getEntityId == IntPtr.Zero)
					id_getEntityId = JNIEnv.GetMethodID (class_ref, "getEntityId", "()Ljava/lang/String;");
				// The returned Java string is copied into a managed string, and its local
				// reference is freed through TransferLocalRef.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getEntityId), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEntityId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for isCardHolderVisible calls from Java. Its signature, Func&lt;IntPtr,
		/// IntPtr, bool&gt;, matches a method taking only the JNI environment and the object
		/// reference and returning a boolean.
		/// </summary>
		static Delegate cb_isCardHolderVisible;
		static Delegate GetIsCardHolderVisibleHandler ()
		{
			if (cb_isCardHolderVisible == null)
				cb_isCardHolderVisible = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsCardHolderVisible);
			return cb_isCardHolderVisible;
		}

		/// <summary>
		/// Java's isCardHolderVisible on a managed subclass lands here. The bool from the virtual
		/// property goes straight back as the JNI boolean result.
		/// </summary>
		static bool n_IsCardHolderVisible (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCardHolderVisible;
		}

		static IntPtr id_isCardHolderVisible;
		/// <summary>
		/// Maps to isCardHolderVisible with descriptor ()Z, meaning no arguments and a boolean
		/// result.
		/// </summary>
		public virtual bool IsCardHolderVisible {
			[Register ("isCardHolderVisible", "()Z", "GetIsCardHolderVisibleHandler")]
			get {
				if (id_isCardHolderVisible == IntPtr.Zero)
					id_isCardHolderVisible = JNIEnv.GetMethodID (class_ref, "isCardHolderVisible", "()Z");
				// CallBooleanMethod returns the primitive directly, so this getter creates and
				// frees no references.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isCardHolderVisible);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isCardHolderVisible", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate for isIBANRequired calls from Java. It is created only when its handler
		/// is first asked for it.
		/// </summary>
		static Delegate cb_isIBANRequired;
		static Delegate GetIsIBANRequiredHandler ()
		{
			if (cb_isIBANRequired == null)
				cb_isIBANRequired = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsIBANRequired);
			return cb_isIBANRequired;
		}

		/// <summary>
		/// Forwards a Java-side isIBANRequired call to the managed property, so a subclass can
		/// supply its own answer.
		/// </summary>
		static bool n_IsIBANRequired (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsIBANRequired;
		}

		static IntPtr id_isIBANRequired;
		/// <summary>
		/// Reads the flag from the Java object. It is written through SetIBANRequired, whose result
		/// is a CheckoutSettings rather than void.
		/// </summary>
		public virtual bool IsIBANRequired {
			[Register ("isIBANRequired", "()Z", "GetIsIBANRequiredHandler")]
			get {
				if (id_isIBANRequired == IntPtr.Zero)
					id_isIBANRequired = JNIEnv.GetMethodID (class_ref, "isIBANRequired", "()Z");
				// For a subclass, the method ID used in the non-virtual branch is fetched from
				// ThresholdClass on every call instead of from the static cache.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isIBANRequired);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isIBANRequired", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate for isInstallmentEnabled calls coming from Java.
		/// </summary>
		static Delegate cb_isInstallmentEnabled;
		static Delegate GetIsInstallmentEnabledHandler ()
		{
			if (cb_isInstallmentEnabled == null)
				cb_isInstallmentEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsInstallmentEnabled);
			return cb_isInstallmentEnabled;
		}

		/// <summary>
		/// Java-to-.NET path for isInstallmentEnabled. The managed peer is found from the Java
		/// reference, and its virtual property is read.
		/// </summary>
		static bool n_IsInstallmentEnabled (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsInstallmentEnabled;
		}

		static IntPtr id_isInstallmentEnabled;
		/// <summary>
		/// Reads the installment flag from the Java object. The flag is written through
		/// SetInstallmentEnabled, and the choices are read back through GetInstallmentOptions.
		/// </summary>
		public virtual bool IsInstallmentEnabled {
			[Register ("isInstallmentEnabled", "()Z", "GetIsInstallmentEnabledHandler")]
			get {
				if (id_isInstallmentEnabled == IntPtr.Zero)
					id_isInstallmentEnabled = JNIEnv.GetMethodID (class_ref, "isInstallmentEnabled", "()Z");
				// Virtual call for exactly this class, non-virtual through ThresholdClass for a
				// subclass. Both return the Java boolean unchanged.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isInstallmentEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isInstallmentEnabled", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate for isPhoneStatePermissionRequestRequired calls from Java.
		/// </summary>
		static Delegate cb_isPhoneStatePermissionRequestRequired;
		static Delegate GetIsPhoneStatePermissionRequestRequiredHandler ()
		{
			if (cb_isPhoneStatePermissionRequestRequired == null)
				cb_isPhoneStatePermissionRequestRequired = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPhoneStatePermissionRequestRequired);
			return cb_isPhoneStatePermissionRequestRequired;
		}

		/// <summary>
		/// Lets a managed subclass answer Java's isPhoneStatePermissionRequestRequired through its
		/// override of the property.
		/// </summary>
		static bool n_IsPhoneStatePermissionRequestRequired (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPhoneStatePermissionRequestRequired;
		}

		static IntPtr id_isPhoneStatePermissionRequestRequired;
		/// <summary>
		/// Read side of the flag written by SetPhoneStatePermissionRequestRequired; the value comes
		/// from the Java object on every read.
		/// </summary>
		public virtual bool IsPhoneStatePermissionRequestRequired {
			[Register ("isPhoneStatePermissionRequestRequired", "()Z", "GetIsPhoneStatePermissionRequestRequiredHandler")]
			get {
				if (id_isPhoneStatePermissionRequestRequired == IntPtr.Zero)
					id_isPhoneStatePermissionRequestRequired = JNIEnv.GetMethodID (class_ref, "isPhoneStatePermissionRequestRequired", "()Z");
				// The ID cached in the static field is used only for the exact-type call. The
				// subclass branch resolves its own ID against ThresholdClass.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isPhoneStatePermissionRequestRequired);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isPhoneStatePermissionRequestRequired", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate for isTotalAmountRequired calls arriving from Java.
		/// </summary>
		static Delegate cb_isTotalAmountRequired;
		static Delegate GetIsTotalAmountRequiredHandler ()
		{
			if (cb_isTotalAmountRequired == null)
				cb_isTotalAmountRequired = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTotalAmountRequired);
			return cb_isTotalAmountRequired;
		}

		/// <summary>
		/// Routes a Java-side isTotalAmountRequired call to the managed property of the peer
		/// object.
		/// </summary>
		static bool n_IsTotalAmountRequired (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsTotalAmountRequired;
		}

		static IntPtr id_isTotalAmountRequired;
		/// <summary>
		/// Reads the flag from the Java object each time. Nothing is cached on the .NET side, so a
		/// change made through SetTotalAmountRequired shows up on the next read.
		/// </summary>
		public virtual bool IsTotalAmountRequired {
			[Register ("isTotalAmountRequired", "()Z", "GetIsTotalAmountRequiredHandler")]
			get {
				if (id_isTotalAmountRequired == IntPtr.Zero)
					id_isTotalAmountRequired = JNIEnv.GetMethodID (class_ref, "isTotalAmountRequired", "()Z");
				// The boolean result needs no conversion or cleanup on either dispatch branch.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isTotalAmountRequired);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isTotalAmountRequired", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate for isWebViewEnabledFor3DSecure calls from Java.
		/// </summary>
		static Delegate cb_isWebViewEnabledFor3DSecure;
		static Delegate GetIsWebViewEnabledFor3DSecureHandler ()
		{
			if (cb_isWebViewEnabledFor3DSecure == null)
				cb_isWebViewEnabledFor3DSecure = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsWebViewEnabledFor3DSecure);
			return cb_isWebViewEnabledFor3DSecure;
		}

		/// <summary>
		/// Forwards Java's call to the managed property, so an override in a subclass decides the
		/// value.
		/// </summary>
		static bool n_IsWebViewEnabledFor3DSecure (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsWebViewEnabledFor3DSecure;
		}

		static IntPtr id_isWebViewEnabledFor3DSecure;
		/// <summary>
		/// Reads the web view flag from the Java object. SetWebViewEnabledFor3DSecure writes it.
		/// </summary>
		public virtual bool IsWebViewEnabledFor3DSecure {
			[Register ("isWebViewEnabledFor3DSecure", "()Z", "GetIsWebViewEnabledFor3DSecureHandler")]
			get {
				if (id_isWebViewEnabledFor3DSecure == IntPtr.Zero)
					id_isWebViewEnabledFor3DSecure = JNIEnv.GetMethodID (class_ref, "isWebViewEnabledFor3DSecure", "()Z");
				// Same virtual or non-virtual choice as the other boolean getters, keyed on
				// GetType() against ThresholdType.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isWebViewEnabledFor3DSecure);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isWebViewEnabledFor3DSecure", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate for isWindowSecurityEnabled calls from Java.
		/// </summary>
		static Delegate cb_isWindowSecurityEnabled;
		static Delegate GetIsWindowSecurityEnabledHandler ()
		{
			if (cb_isWindowSecurityEnabled == null)
				cb_isWindowSecurityEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsWindowSecurityEnabled);
			return cb_isWindowSecurityEnabled;
		}

		/// <summary>
		/// Java-to-.NET entry for isWindowSecurityEnabled. It returns the managed peer's property
		/// value.
		/// </summary>
		static bool n_IsWindowSecurityEnabled (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsWindowSecurityEnabled;
		}

		static IntPtr id_isWindowSecurityEnabled;
		/// <summary>
		/// Reads the window security flag from the Java object. SetWindowSecurityEnabled writes it.
		/// </summary>
		public virtual bool IsWindowSecurityEnabled {
			[Register ("isWindowSecurityEnabled", "()Z", "GetIsWindowSecurityEnabledHandler")]
			get {
				if (id_isWindowSecurityEnabled == IntPtr.Zero)
					id_isWindowSecurityEnabled = JNIEnv.GetMethodID (class_ref, "isWindowSecurityEnabled", "()Z");
				// The primitive result comes straight from CallBooleanMethod or
				// CallNonvirtualBooleanMethod, with no reference cleanup needed.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isWindowSecurityEnabled);
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isWindowSecurityEnabled", "()Z"));
			}
		}

		/// <summary>
		/// Cached delegate for Java's calls to the country getter.
		/// </summary>
		static Delegate cb_getKlarnaCountry;
		static Delegate GetGetKlarnaCountryHandler ()
		{
			if (cb_getKlarnaCountry == null)
				cb_getKlarnaCountry = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetKlarnaCountry);
			return cb_getKlarnaCountry;
		}

		/// <summary>
		/// Called from Java on a managed subclass. The managed string it reads is turned into a new
		/// Java string reference for the return.
		/// </summary>
		static IntPtr n_GetKlarnaCountry (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.KlarnaCountry);
		}

		static IntPtr id_getKlarnaCountry;
		/// <summary>
		/// String setting read from the Java object. It is written through SetKlarnaCountry, which
		/// takes a string and returns a CheckoutSettings.
		/// </summary>
		public virtual string KlarnaCountry {
			[Register ("getKlarnaCountry", "()Ljava/lang/String;", "GetGetKlarnaCountryHandler")]
			get {
				if (id_getKlarnaCountry == IntPtr.Zero)
					id_getKlarnaCountry = JNIEnv.GetMethodID (class_ref, "getKlarnaCountry", "()Ljava/lang/String;");
				// GetString with TransferLocalRef copies the Java string and frees its local
				// reference in one step.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getKlarnaCountry), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getKlarnaCountry", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for the installments fee getter. It is typed Func&lt;IntPtr, IntPtr,
		/// double&gt; because the Java method returns a double.
		/// </summary>
		static Delegate cb_getKlarnaInstallmentsFee;
		static Delegate GetGetKlarnaInstallmentsFeeHandler ()
		{
			if (cb_getKlarnaInstallmentsFee == null)
				cb_getKlarnaInstallmentsFee = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetKlarnaInstallmentsFee);
			return cb_getKlarnaInstallmentsFee;
		}

		/// <summary>
		/// Returns the managed double to Java unchanged. A subclass returning 2.5 gives the Java
		/// caller exactly 2.5.
		/// </summary>
		static double n_GetKlarnaInstallmentsFee (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.KlarnaInstallmentsFee;
		}

		static IntPtr id_getKlarnaInstallmentsFee;
		/// <summary>
		/// Reads the installments fee as a double from the Java object, using descriptor ()D.
		/// </summary>
		public virtual double KlarnaInstallmentsFee {
			[Register ("getKlarnaInstallmentsFee", "()D", "GetGetKlarnaInstallmentsFeeHandler")]
			get {
				if (id_getKlarnaInstallmentsFee == IntPtr.Zero)
					id_getKlarnaInstallmentsFee = JNIEnv.GetMethodID (class_ref, "getKlarnaInstallmentsFee", "()D");
				// CallDoubleMethod returns the 64-bit value as is, so no rounding or conversion
				// happens in this wrapper.
				if (GetType () == ThresholdType)
					return JNIEnv.CallDoubleMethod (Handle, id_getKlarnaInstallmentsFee);
				else
					return JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getKlarnaInstallmentsFee", "()D"));
			}
		}

		/// <summary>
		/// Cached delegate for the invoice fee getter called from Java.
		/// </summary>
		static Delegate cb_getKlarnaInvoiceFee;
		static Delegate GetGetKlarnaInvoiceFeeHandler ()
		{
			if (cb_getKlarnaInvoiceFee == null)
				cb_getKlarnaInvoiceFee = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_GetKlarnaInvoiceFee);
			return cb_getKlarnaInvoiceFee;
		}

		/// <summary>
		/// Forwards Java's invoice fee request to the managed property and returns its double.
		/// </summary>
		static double n_GetKlarnaInvoiceFee (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.KlarnaInvoiceFee;
		}

		static IntPtr id_getKlarnaInvoiceFee;
		/// <summary>
		/// Reads the invoice fee from the Java object. It is written through SetKlarnaInvoiceFee,
		/// which passes the double straight through.
		/// </summary>
		public virtual double KlarnaInvoiceFee {
			[Register ("getKlarnaInvoiceFee", "()D", "GetGetKlarnaInvoiceFeeHandler")]
			get {
				if (id_getKlarnaInvoiceFee == IntPtr.Zero)
					id_getKlarnaInvoiceFee = JNIEnv.GetMethodID (class_ref, "getKlarnaInvoiceFee", "()D");
				// The double travels by value on both dispatch branches, so there are no
				// references to create or release.
				if (GetType () == ThresholdType)
					return JNIEnv.CallDoubleMethod (Handle, id_getKlarnaInvoiceFee);
				else
					return JNIEnv.CallNonvirtualDoubleMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getKlarnaInvoiceFee", "()D"));
			}
		}

		/// <summary>
		/// Cached delegate for getLocale calls coming from Java.
		/// </summary>
		static Delegate cb_getLocale;
		static Delegate GetGetLocaleHandler ()
		{
			if (cb_getLocale == null)
				cb_getLocale = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLocale);
			return cb_getLocale;
		}

		/// <summary>
		/// Supplies a managed subclass's locale string to Java as a newly created Java string.
		/// </summary>
		static IntPtr n_GetLocale (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Locale);
		}

		static IntPtr id_getLocale;
		/// <summary>
		/// The locale is held as a plain string on the Java object and read back on each access. It
		/// is written through SetLocale.
		/// </summary>
		public virtual string Locale {
			[Register ("getLocale", "()Ljava/lang/String;", "GetGetLocaleHandler")]
			get {
				if (id_getLocale == IntPtr.Zero)
					id_getLocale = JNIEnv.GetMethodID (class_ref, "getLocale", "()Ljava/lang/String;");
				// The returned Java string is copied into a managed string, and its local
				// reference is released.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getLocale), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLocale", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getPaymentBrands calls from Java.
		/// </summary>
		static Delegate cb_getPaymentBrands;
		static Delegate GetGetPaymentBrandsHandler ()
		{
			if (cb_getPaymentBrands == null)
				cb_getPaymentBrands = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPaymentBrands);
			return cb_getPaymentBrands;
		}

		/// <summary>
		/// Called from Java on a managed subclass. The managed collection from the property is
		/// turned into a Java Set reference for the return.
		/// </summary>
		static IntPtr n_GetPaymentBrands (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle builds or reuses a Java Set for the managed collection and returns
			// it as a new local reference for the Java caller.
			return JavaSet<string>.ToLocalJniHandle (__this.PaymentBrands);
		}

		static IntPtr id_getPaymentBrands;
		/// <summary>
		/// Returns the Java Set of brand names wrapped as an ICollection&lt;string&gt;. Writes go
		/// through SetPaymentBrands.
		/// </summary>
		public virtual ICollection<string> PaymentBrands {
			[Register ("getPaymentBrands", "()Ljava/util/Set;", "GetGetPaymentBrandsHandler")]
			get {
				if (id_getPaymentBrands == IntPtr.Zero)
					id_getPaymentBrands = JNIEnv.GetMethodID (class_ref, "getPaymentBrands", "()Ljava/util/Set;");
				// FromJniHandle with TransferLocalRef wraps the Java Set so the returned
				// collection reads from and writes to that Java Set, and the wrapper owns the
				// reference.
				if (GetType () == ThresholdType)
					return JavaSet<string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_getPaymentBrands), JniHandleOwnership.TransferLocalRef);
				else
					return JavaSet<string>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPaymentBrands", "()Ljava/util/Set;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getPaymentFormListener calls coming from Java.
		/// </summary>
		static Delegate cb_getPaymentFormListener;
		static Delegate GetGetPaymentFormListenerHandler ()
		{
			if (cb_getPaymentFormListener == null)
				cb_getPaymentFormListener = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPaymentFormListener);
			return cb_getPaymentFormListener;
		}

		/// <summary>
		/// Forwards Java's request for the listener to the managed property, so a subclass can
		/// supply its own listener.
		/// </summary>
		static IntPtr n_GetPaymentFormListener (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the managed listener to a local reference for Java. A listener object that
			// already wraps a Java object is passed back through its existing Java identity.
			return JNIEnv.ToLocalJniHandle (__this.PaymentFormListener);
		}

		static IntPtr id_getPaymentFormListener;
		/// <summary>
		/// Returns the listener stored on the Java object, wrapped as the managed interface type.
		/// </summary>
		public virtual Com.Oppwa.Mobile.Connect.Checkout.Dialog.IPaymentFormListener PaymentFormListener {
			[Register ("getPaymentFormListener", "()Lcom/oppwa/mobile/connect/checkout/dialog/IPaymentFormListener;", "GetGetPaymentFormListenerHandler")]
			get {
				if (id_getPaymentFormListener == IntPtr.Zero)
					id_getPaymentFormListener = JNIEnv.GetMethodID (class_ref, "getPaymentFormListener", "()Lcom/oppwa/mobile/connect/checkout/dialog/IPaymentFormListener;");
				// GetObject finds or creates a managed wrapper for the returned Java object and
				// takes ownership of the local reference.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<Com.Oppwa.Mobile.Connect.Checkout.Dialog.IPaymentFormListener> (JNIEnv.CallObjectMethod (Handle, id_getPaymentFormListener), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<Com.Oppwa.Mobile.Connect.Checkout.Dialog.IPaymentFormListener> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPaymentFormListener", "()Lcom/oppwa/mobile/connect/checkout/dialog/IPaymentFormListener;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getPaymentTitle calls from Java.
		/// </summary>
		static Delegate cb_getPaymentTitle;
		static Delegate GetGetPaymentTitleHandler ()
		{
			if (cb_getPaymentTitle == null)
				cb_getPaymentTitle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPaymentTitle);
			return cb_getPaymentTitle;
		}

		/// <summary>
		/// Called from Java on a managed subclass. It returns the subclass's title as a new Java
		/// string reference.
		/// </summary>
		static IntPtr n_GetPaymentTitle (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.PaymentTitle);
		}

		static IntPtr id_getPaymentTitle;
		/// <summary>
		/// Reads the payment title string from the Java object. SetPaymentTitle writes it.
		/// </summary>
		public virtual string PaymentTitle {
			[Register ("getPaymentTitle", "()Ljava/lang/String;", "GetGetPaymentTitleHandler")]
			get {
				if (id_getPaymentTitle == IntPtr.Zero)
					id_getPaymentTitle = JNIEnv.GetMethodID (class_ref, "getPaymentTitle", "()Ljava/lang/String;");
				// Both branches copy the Java string and free its local reference through
				// TransferLocalRef.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getPaymentTitle), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPaymentTitle", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getProviderMode calls arriving from Java.
		/// </summary>
		static Delegate cb_getProviderMode;
		static Delegate GetGetProviderModeHandler ()
		{
			if (cb_getProviderMode == null)
				cb_getProviderMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetProviderMode);
			return cb_getProviderMode;
		}

		/// <summary>
		/// Routes Java's getProviderMode to the managed property, so an override in a subclass
		/// decides the mode.
		/// </summary>
		static IntPtr n_GetProviderMode (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the managed mode object's Java reference as a fresh local reference for the
			// Java caller.
			return JNIEnv.ToLocalJniHandle (__this.ProviderMode);
		}

		static IntPtr id_getProviderMode;
		/// <summary>
		/// Reads the provider mode object from the Java object. It can be set through the
		/// three-argument constructor or through SetProviderMode.
		/// </summary>
		public virtual Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode ProviderMode {
			[Register ("getProviderMode", "()Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;", "GetGetProviderModeHandler")]
			get {
				if (id_getProviderMode == IntPtr.Zero)
					id_getProviderMode = JNIEnv.GetMethodID (class_ref, "getProviderMode", "()Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;");
				// The returned Java object is wrapped as the managed ProviderMode type, and the
				// wrapper owns the local reference.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode> (JNIEnv.CallObjectMethod (Handle, id_getProviderMode), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getProviderMode", "()Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getSecurityPolicyModeForTokens calls from Java.
		/// </summary>
		static Delegate cb_getSecurityPolicyModeForTokens;
		static Delegate GetGetSecurityPolicyModeForTokensHandler ()
		{
			if (cb_getSecurityPolicyModeForTokens == null)
				cb_getSecurityPolicyModeForTokens = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSecurityPolicyModeForTokens);
			return cb_getSecurityPolicyModeForTokens;
		}

		/// <summary>
		/// Forwards Java's request for the token policy mode to the managed property of the peer.
		/// </summary>
		static IntPtr n_GetSecurityPolicyModeForTokens (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SecurityPolicyModeForTokens);
		}

		static IntPtr id_getSecurityPolicyModeForTokens;
		/// <summary>
		/// Reads the security policy mode used for tokens. The per-brand counterpart is
		/// GetSecurityPolicyModeForBrand, which takes a brand name.
		/// </summary>
		public virtual CheckoutSecurityPolicyMode SecurityPolicyModeForTokens {
			[Register ("getSecurityPolicyModeForTokens", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;", "GetGetSecurityPolicyModeForTokensHandler")]
			get {
				if (id_getSecurityPolicyModeForTokens == IntPtr.Zero)
					id_getSecurityPolicyModeForTokens = JNIEnv.GetMethodID (class_ref, "getSecurityPolicyModeForTokens", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;");
				// The Java result is wrapped as CheckoutSecurityPolicyMode on both branches, with
				// ownership of the reference passed to the wrapper.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<CheckoutSecurityPolicyMode> (JNIEnv.CallObjectMethod (Handle, id_getSecurityPolicyModeForTokens), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<CheckoutSecurityPolicyMode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSecurityPolicyModeForTokens", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getShopperResultUrl calls from Java.
		/// </summary>
		static Delegate cb_getShopperResultUrl;
		static Delegate GetGetShopperResultUrlHandler ()
		{
			if (cb_getShopperResultUrl == null)
				cb_getShopperResultUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetShopperResultUrl);
			return cb_getShopperResultUrl;
		}

		/// <summary>
		/// Returns a managed subclass's result URL to Java as a newly created Java string.
		/// </summary>
		static IntPtr n_GetShopperResultUrl (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ShopperResultUrl);
		}

		static IntPtr id_getShopperResultUrl;
		/// <summary>
		/// Reads the shopper result URL string stored on the Java object. SetShopperResultUrl
		/// writes it.
		/// </summary>
		public virtual string ShopperResultUrl {
			[Register ("getShopperResultUrl", "()Ljava/lang/String;", "GetGetShopperResultUrlHandler")]
			get {
				if (id_getShopperResultUrl == IntPtr.Zero)
					id_getShopperResultUrl = JNIEnv.GetMethodID (class_ref, "getShopperResultUrl", "()Ljava/lang/String;");
				// The Java string is copied into managed memory, and its local reference is
				// released.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getShopperResultUrl), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getShopperResultUrl", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getSkipCVVMode calls coming from Java.
		/// </summary>
		static Delegate cb_getSkipCVVMode;
		static Delegate GetGetSkipCVVModeHandler ()
		{
			if (cb_getSkipCVVMode == null)
				cb_getSkipCVVMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSkipCVVMode);
			return cb_getSkipCVVMode;
		}

		/// <summary>
		/// Forwards Java's request for the skip-CVV mode to the managed property, so a subclass can
		/// answer.
		/// </summary>
		static IntPtr n_GetSkipCVVMode (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SkipCVVMode);
		}

		static IntPtr id_getSkipCVVMode;
		/// <summary>
		/// Reads the skip-CVV mode object from the Java object. It is written through
		/// SetSkipCVVMode.
		/// </summary>
		public virtual CheckoutSkipCVVMode SkipCVVMode {
			[Register ("getSkipCVVMode", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSkipCVVMode;", "GetGetSkipCVVModeHandler")]
			get {
				if (id_getSkipCVVMode == IntPtr.Zero)
					id_getSkipCVVMode = JNIEnv.GetMethodID (class_ref, "getSkipCVVMode", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSkipCVVMode;");
				// The returned mode object is wrapped through GetObject, which takes over its
				// local reference.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<CheckoutSkipCVVMode> (JNIEnv.CallObjectMethod (Handle, id_getSkipCVVMode), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<CheckoutSkipCVVMode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSkipCVVMode", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSkipCVVMode;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getStorePaymentDetailsMode calls from Java.
		/// </summary>
		static Delegate cb_getStorePaymentDetailsMode;
		static Delegate GetGetStorePaymentDetailsModeHandler ()
		{
			if (cb_getStorePaymentDetailsMode == null)
				cb_getStorePaymentDetailsMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStorePaymentDetailsMode);
			return cb_getStorePaymentDetailsMode;
		}

		/// <summary>
		/// Routes Java's call to the managed property and returns the result as a local reference.
		/// </summary>
		static IntPtr n_GetStorePaymentDetailsMode (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.StorePaymentDetailsMode);
		}

		static IntPtr id_getStorePaymentDetailsMode;
		/// <summary>
		/// Reads the mode object controlling stored payment details from the Java object.
		/// SetStorePaymentDetailsMode writes it.
		/// </summary>
		public virtual CheckoutStorePaymentDetailsMode StorePaymentDetailsMode {
			[Register ("getStorePaymentDetailsMode", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutStorePaymentDetailsMode;", "GetGetStorePaymentDetailsModeHandler")]
			get {
				if (id_getStorePaymentDetailsMode == IntPtr.Zero)
					id_getStorePaymentDetailsMode = JNIEnv.GetMethodID (class_ref, "getStorePaymentDetailsMode", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutStorePaymentDetailsMode;");
				// Same dispatch rule and ownership transfer as the other object-returning getters.
				if (GetType () == ThresholdType)
					return Java.Lang.Object.GetObject<CheckoutStorePaymentDetailsMode> (JNIEnv.CallObjectMethod (Handle, id_getStorePaymentDetailsMode), JniHandleOwnership.TransferLocalRef);
				else
					return Java.Lang.Object.GetObject<CheckoutStorePaymentDetailsMode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getStorePaymentDetailsMode", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutStorePaymentDetailsMode;")), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached delegate for getThemeResId calls. It is typed to return an int because the Java
		/// method returns a primitive int.
		/// </summary>
		static Delegate cb_getThemeResId;
		static Delegate GetGetThemeResIdHandler ()
		{
			if (cb_getThemeResId == null)
				cb_getThemeResId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetThemeResId);
			return cb_getThemeResId;
		}

		/// <summary>
		/// Returns the managed subclass's theme resource ID to Java unchanged as an int.
		/// </summary>
		static int n_GetThemeResId (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ThemeResId;
		}

		static IntPtr id_getThemeResId;
		/// <summary>
		/// Reads the theme resource ID as a plain int from the Java object, using descriptor ()I.
		/// </summary>
		public virtual int ThemeResId {
			[Register ("getThemeResId", "()I", "GetGetThemeResIdHandler")]
			get {
				if (id_getThemeResId == IntPtr.Zero)
					id_getThemeResId = JNIEnv.GetMethodID (class_ref, "getThemeResId", "()I");
				// CallIntMethod returns the primitive directly. The wrapper does no validation, so
				// whatever int Java holds is returned as is.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_getThemeResId);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getThemeResId", "()I"));
			}
		}

		/// <summary>
		/// Cached delegate for Java's calls to the one-argument createCheckoutActivityIntent.
		/// </summary>
		static Delegate cb_createCheckoutActivityIntent_Landroid_content_Context_;
		static Delegate GetCreateCheckoutActivityIntent_Landroid_content_Context_Handler ()
		{
			if (cb_createCheckoutActivityIntent_Landroid_content_Context_ == null)
				cb_createCheckoutActivityIntent_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateCheckoutActivityIntent_Landroid_content_Context_);
			return cb_createCheckoutActivityIntent_Landroid_content_Context_;
		}

		/// <summary>
		/// Java-to-.NET path for the one-argument overload. It wraps the Context reference and
		/// calls the managed virtual method, so a subclass can build its own Intent.
		/// </summary>
		static IntPtr n_CreateCheckoutActivityIntent_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer because the Context reference belongs to the Java caller. The managed
			// wrapper only borrows it for this call.
			Context p0 = Java.Lang.Object.GetObject<Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed Intent is turned back into a local reference, which becomes the JNI
			// return value.
			return JNIEnv.ToLocalJniHandle (__this.CreateCheckoutActivityIntent (p0));
		}

		static IntPtr id_createCheckoutActivityIntent_Landroid_content_Context_;
		/// <summary>
		/// Maps to createCheckoutActivityIntent(Context) returning an android.content.Intent. The
		/// descriptor lists the parameter first and the return type after the closing parenthesis.
		/// </summary>
		[Register ("createCheckoutActivityIntent", "(Landroid/content/Context;)Landroid/content/Intent;", "GetCreateCheckoutActivityIntent_Landroid_content_Context_Handler")]
		public virtual unsafe Intent CreateCheckoutActivityIntent (Context p0)
		{
			// The method ID for this overload is looked up once. The two-argument overload has its
			// own descriptor and so its own cached ID.
			if (id_createCheckoutActivityIntent_Landroid_content_Context_ == IntPtr.Zero)
				id_createCheckoutActivityIntent_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "createCheckoutActivityIntent", "(Landroid/content/Context;)Landroid/content/Intent;");
			JValue* __args = stackalloc JValue [1];
			// The Context is already a Java-backed object, so JValue carries its existing handle.
			// No local reference is created, and no finally block is needed.
			__args [0] = new JValue (p0);
			Intent __ret;
			// Exact type calls virtually. A subclass calls this class's Java implementation
			// non-virtually, so a managed override that calls the base method does not recurse.
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<Intent> (JNIEnv.CallObjectMethod (Handle, id_createCheckoutActivityIntent_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<Intent> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createCheckoutActivityIntent", "(Landroid/content/Context;)Landroid/content/Intent;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the two-argument overload that also takes a ComponentName.
		/// </summary>
		static Delegate cb_createCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_;
		static Delegate GetCreateCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_Handler ()
		{
			if (cb_createCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_ == null)
				cb_createCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_CreateCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_);
			return cb_createCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_;
		}

		/// <summary>
		/// Java-to-.NET path for the overload with a ComponentName. Both incoming references are
		/// borrowed from the caller, not owned.
		/// </summary>
		static IntPtr n_CreateCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Context p0 = Java.Lang.Object.GetObject<Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			ComponentName p1 = Java.Lang.Object.GetObject<ComponentName> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Passes both wrapped arguments to the managed overload and returns its Intent as a
			// local reference.
			return JNIEnv.ToLocalJniHandle (__this.CreateCheckoutActivityIntent (p0, p1));
		}

		static IntPtr id_createCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_;
		/// <summary>
		/// Maps to createCheckoutActivityIntent(Context, ComponentName), which returns an Intent.
		/// The ComponentName is the second JNI argument.
		/// </summary>
		[Register ("createCheckoutActivityIntent", "(Landroid/content/Context;Landroid/content/ComponentName;)Landroid/content/Intent;", "GetCreateCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_Handler")]
		public virtual unsafe Intent CreateCheckoutActivityIntent (Context p0, ComponentName p1)
		{
			if (id_createCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_ == IntPtr.Zero)
				id_createCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_ = JNIEnv.GetMethodID (class_ref, "createCheckoutActivityIntent", "(Landroid/content/Context;Landroid/content/ComponentName;)Landroid/content/Intent;");
			// Two argument slots, Context then ComponentName, in the order the descriptor lists
			// them.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			Intent __ret;
			// The returned Intent is wrapped with TransferLocalRef, so the managed Intent owns its
			// reference.
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<Intent> (JNIEnv.CallObjectMethod (Handle, id_createCheckoutActivityIntent_Landroid_content_Context_Landroid_content_ComponentName_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<Intent> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "createCheckoutActivityIntent", "(Landroid/content/Context;Landroid/content/ComponentName;)Landroid/content/Intent;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for Parcelable.describeContents calls coming from Java.
		/// </summary>
		static Delegate cb_describeContents;
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		/// <summary>
		/// Lets a managed subclass supply the describeContents value that Java's parcel code asks
		/// for.
		/// </summary>
		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}

		static IntPtr id_describeContents;
		/// <summary>
		/// Part of the IParcelable contract. It maps to describeContents with descriptor ()I,
		/// meaning no arguments and an int result.
		/// </summary>
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual int DescribeContents ()
		{
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			// The int comes straight from the Java implementation on the exact-type path. On the
			// subclass path it comes from this class's Java implementation, called non-virtually.
			if (GetType () == ThresholdType)
				return JNIEnv.CallIntMethod (Handle, id_describeContents);
			else
				return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "describeContents", "()I"));
		}

		/// <summary>
		/// Cached delegate for Java's calls to the first card-networks getter, which returns an
		/// Integer array.
		/// </summary>
		static Delegate cb_getGooglePayAllowedCardNetworks;
		static Delegate GetGetGooglePayAllowedCardNetworksHandler ()
		{
			if (cb_getGooglePayAllowedCardNetworks == null)
				cb_getGooglePayAllowedCardNetworks = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGooglePayAllowedCardNetworks);
			return cb_getGooglePayAllowedCardNetworks;
		}

		/// <summary>
		/// Called from Java on a managed subclass. It returns a newly built Java array filled from
		/// the managed override's result.
		/// </summary>
		static IntPtr n_GetGooglePayAllowedCardNetworks (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewArray creates a Java Integer[] of the same length as the managed array. A managed
			// array of two Integer objects becomes a Java array of length two.
			return JNIEnv.NewArray<Java.Lang.Integer> (__this.GetGooglePayAllowedCardNetworks ());
		}

		static IntPtr id_getGooglePayAllowedCardNetworks;
		/// <summary>
		/// Maps to a Java method returning an array of boxed java.lang.Integer objects, not
		/// primitive ints, so the managed result is Java.Lang.Integer[].
		/// </summary>
		[Register ("getGooglePayAllowedCardNetworks", "()[Ljava/lang/Integer;", "GetGetGooglePayAllowedCardNetworksHandler")]
		public virtual Java.Lang.Integer[] GetGooglePayAllowedCardNetworks ()
		{
			if (id_getGooglePayAllowedCardNetworks == IntPtr.Zero)
				id_getGooglePayAllowedCardNetworks = JNIEnv.GetMethodID (class_ref, "getGooglePayAllowedCardNetworks", "()[Ljava/lang/Integer;");
			// GetArray copies the Java array's elements into a new managed array and frees the
			// Java array reference. Changes to the returned managed array do not reach the Java
			// object.
			if (GetType () == ThresholdType)
				return (Java.Lang.Integer[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getGooglePayAllowedCardNetworks), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Integer));
			else
				return (Java.Lang.Integer[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGooglePayAllowedCardNetworks", "()[Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Integer));
		}

		/// <summary>
		/// Cached delegate for the first allowed-payment-methods getter when called from Java.
		/// </summary>
		static Delegate cb_getGooglePayAllowedPaymentMethods;
		static Delegate GetGetGooglePayAllowedPaymentMethodsHandler ()
		{
			if (cb_getGooglePayAllowedPaymentMethods == null)
				cb_getGooglePayAllowedPaymentMethods = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGooglePayAllowedPaymentMethods);
			return cb_getGooglePayAllowedPaymentMethods;
		}

		/// <summary>
		/// Forwards Java's call to the managed virtual method and converts its array into a new
		/// Java Integer array.
		/// </summary>
		static IntPtr n_GetGooglePayAllowedPaymentMethods (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray<Java.Lang.Integer> (__this.GetGooglePayAllowedPaymentMethods ());
		}

		static IntPtr id_getGooglePayAllowedPaymentMethods;
		/// <summary>
		/// Returns the allowed payment method values as boxed Integers. The matching setter is
		/// SetGooglePayAllowedPaymentMethods.
		/// </summary>
		[Register ("getGooglePayAllowedPaymentMethods", "()[Ljava/lang/Integer;", "GetGetGooglePayAllowedPaymentMethodsHandler")]
		public virtual Java.Lang.Integer[] GetGooglePayAllowedPaymentMethods ()
		{
			if (id_getGooglePayAllowedPaymentMethods == IntPtr.Zero)
				id_getGooglePayAllowedPaymentMethods = JNIEnv.GetMethodID (class_ref, "getGooglePayAllowedPaymentMethods", "()[Ljava/lang/Integer;");
			// The managed array is a copy made by GetArray. Its length matches the Java array, and
			// the Java array reference is released after copying.
			if (GetType () == ThresholdType)
				return (Java.Lang.Integer[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getGooglePayAllowedPaymentMethods), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Integer));
			else
				return (Java.Lang.Integer[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGooglePayAllowedPaymentMethods", "()[Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Integer));
		}

		/// <summary>
		/// Cached delegate for getInstallmentOptions calls coming from Java.
		/// </summary>
		static Delegate cb_getInstallmentOptions;
		static Delegate GetGetInstallmentOptionsHandler ()
		{
			if (cb_getInstallmentOptions == null)
				cb_getInstallmentOptions = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetInstallmentOptions);
			return cb_getInstallmentOptions;
		}

		/// <summary>
		/// Builds a fresh Java Integer array from the managed override's result for the Java
		/// caller.
		/// </summary>
		static IntPtr n_GetInstallmentOptions (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray<Java.Lang.Integer> (__this.GetInstallmentOptions ());
		}

		static IntPtr id_getInstallmentOptions;
		/// <summary>
		/// Returns the installment options as an array of boxed Integers read from the Java object.
		/// </summary>
		[Register ("getInstallmentOptions", "()[Ljava/lang/Integer;", "GetGetInstallmentOptionsHandler")]
		public virtual Java.Lang.Integer[] GetInstallmentOptions ()
		{
			if (id_getInstallmentOptions == IntPtr.Zero)
				id_getInstallmentOptions = JNIEnv.GetMethodID (class_ref, "getInstallmentOptions", "()[Ljava/lang/Integer;");
			// Both branches convert the Java array into a managed copy typed as Java.Lang.Integer
			// and free the Java array reference.
			if (GetType () == ThresholdType)
				return (Java.Lang.Integer[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getInstallmentOptions), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Integer));
			else
				return (Java.Lang.Integer[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getInstallmentOptions", "()[Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Integer));
		}

		/// <summary>
		/// Cached delegate for the second card-networks getter. It is a separate Java method from
		/// the first one but has the same shape.
		/// </summary>
		static Delegate cb_getPayWithGoogleAllowedCardNetworks;
		static Delegate GetGetPayWithGoogleAllowedCardNetworksHandler ()
		{
			if (cb_getPayWithGoogleAllowedCardNetworks == null)
				cb_getPayWithGoogleAllowedCardNetworks = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPayWithGoogleAllowedCardNetworks);
			return cb_getPayWithGoogleAllowedCardNetworks;
		}

		/// <summary>
		/// Java-to-.NET entry for the second card-networks getter. It returns the managed array as
		/// a new Java array.
		/// </summary>
		static IntPtr n_GetPayWithGoogleAllowedCardNetworks (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray<Java.Lang.Integer> (__this.GetPayWithGoogleAllowedCardNetworks ());
		}

		static IntPtr id_getPayWithGoogleAllowedCardNetworks;
		/// <summary>
		/// Another Integer[] getter with descriptor ()[Ljava/lang/Integer;. The leading [ in the
		/// descriptor marks an array type.
		/// </summary>
		[Register ("getPayWithGoogleAllowedCardNetworks", "()[Ljava/lang/Integer;", "GetGetPayWithGoogleAllowedCardNetworksHandler")]
		public virtual Java.Lang.Integer[] GetPayWithGoogleAllowedCardNetworks ()
		{
			if (id_getPayWithGoogleAllowedCardNetworks == IntPtr.Zero)
				id_getPayWithGoogleAllowedCardNetworks = JNIEnv.GetMethodID (class_ref, "getPayWithGoogleAllowedCardNetworks", "()[Ljava/lang/Integer;");
			// The result is copied into a managed array and the Java reference is freed, as with
			// the other Integer array getters.
			if (GetType () == ThresholdType)
				return (Java.Lang.Integer[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getPayWithGoogleAllowedCardNetworks), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Integer));
			else
				return (Java.Lang.Integer[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPayWithGoogleAllowedCardNetworks", "()[Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Integer));
		}

		/// <summary>
		/// Cached delegate for the second allowed-payment-methods getter called from Java.
		/// </summary>
		static Delegate cb_getPayWithGoogleAllowedPaymentMethods;
		static Delegate GetGetPayWithGoogleAllowedPaymentMethodsHandler ()
		{
			if (cb_getPayWithGoogleAllowedPaymentMethods == null)
				cb_getPayWithGoogleAllowedPaymentMethods = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPayWithGoogleAllowedPaymentMethods);
			return cb_getPayWithGoogleAllowedPaymentMethods;
		}

		/// <summary>
		/// Forwards Java's call to the managed virtual method and returns its array as a newly
		/// created Java array.
		/// </summary>
		static IntPtr n_GetPayWithGoogleAllowedPaymentMethods (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewArray<Java.Lang.Integer> (__this.GetPayWithGoogleAllowedPaymentMethods ());
		}

		static IntPtr id_getPayWithGoogleAllowedPaymentMethods;
		/// <summary>
		/// Returns the values stored through SetPayWithGoogleAllowedPaymentMethods, as boxed
		/// Integers.
		/// </summary>
		[Register ("getPayWithGoogleAllowedPaymentMethods", "()[Ljava/lang/Integer;", "GetGetPayWithGoogleAllowedPaymentMethodsHandler")]
		public virtual Java.Lang.Integer[] GetPayWithGoogleAllowedPaymentMethods ()
		{
			if (id_getPayWithGoogleAllowedPaymentMethods == IntPtr.Zero)
				id_getPayWithGoogleAllowedPaymentMethods = JNIEnv.GetMethodID (class_ref, "getPayWithGoogleAllowedPaymentMethods", "()[Ljava/lang/Integer;");
			// Converts the Java array to a managed copy and releases the Java array reference on
			// both dispatch branches.
			if (GetType () == ThresholdType)
				return (Java.Lang.Integer[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getPayWithGoogleAllowedPaymentMethods), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Integer));
			else
				return (Java.Lang.Integer[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPayWithGoogleAllowedPaymentMethods", "()[Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Integer));
		}

		/// <summary>
		/// Cached delegate for getPaymentMethods calls coming from Java.
		/// </summary>
		static Delegate cb_getPaymentMethods;
		static Delegate GetGetPaymentMethodsHandler ()
		{
			if (cb_getPaymentMethods == null)
				cb_getPaymentMethods = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPaymentMethods);
			return cb_getPaymentMethods;
		}

		/// <summary>
		/// Called from Java on a managed subclass. It turns the managed array of payment methods
		/// into a new Java array.
		/// </summary>
		static IntPtr n_GetPaymentMethods (IntPtr jnienv, IntPtr native__this)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each managed CheckoutPaymentMethod contributes its Java object to the new array.
			// Three managed entries give a Java array of length three.
			return JNIEnv.NewArray<CheckoutPaymentMethod> (__this.GetPaymentMethods ());
		}

		static IntPtr id_getPaymentMethods;
		/// <summary>
		/// Returns the payment methods, which can be set through the three-argument array
		/// constructor or through SetPaymentMethods.
		/// </summary>
		[Register ("getPaymentMethods", "()[Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;", "GetGetPaymentMethodsHandler")]
		public virtual CheckoutPaymentMethod[] GetPaymentMethods ()
		{
			if (id_getPaymentMethods == IntPtr.Zero)
				id_getPaymentMethods = JNIEnv.GetMethodID (class_ref, "getPaymentMethods", "()[Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
			// GetArray wraps each Java element as a CheckoutPaymentMethod in a new managed array
			// and frees the Java array reference.
			if (GetType () == ThresholdType)
				return (CheckoutPaymentMethod[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (Handle, id_getPaymentMethods), JniHandleOwnership.TransferLocalRef, typeof (CheckoutPaymentMethod));
			else
				return (CheckoutPaymentMethod[]) JNIEnv.GetArray (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPaymentMethods", "()[Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;")), JniHandleOwnership.TransferLocalRef, typeof (CheckoutPaymentMethod));
		}

		/// <summary>
		/// Cached delegate for getSecurityPolicyModeForBrand calls from Java. It is typed to take
		/// one extra IntPtr for the brand string.
		/// </summary>
		static Delegate cb_getSecurityPolicyModeForBrand_Ljava_lang_String_;
		static Delegate GetGetSecurityPolicyModeForBrand_Ljava_lang_String_Handler ()
		{
			if (cb_getSecurityPolicyModeForBrand_Ljava_lang_String_ == null)
				cb_getSecurityPolicyModeForBrand_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSecurityPolicyModeForBrand_Ljava_lang_String_);
			return cb_getSecurityPolicyModeForBrand_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-.NET entry for the per-brand lookup. It copies the brand string and calls the
		/// managed virtual method with it.
		/// </summary>
		static IntPtr n_GetSecurityPolicyModeForBrand_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The brand string's Java reference stays with the caller; only its text is copied
			// into a managed string.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The mode object returned by the managed method becomes a local reference for the
			// Java caller.
			return JNIEnv.ToLocalJniHandle (__this.GetSecurityPolicyModeForBrand (p0));
		}

		static IntPtr id_getSecurityPolicyModeForBrand_Ljava_lang_String_;
		/// <summary>
		/// Looks up the security policy mode for one brand name. The descriptor takes a String and
		/// returns a CheckoutSecurityPolicyMode object.
		/// </summary>
		[Register ("getSecurityPolicyModeForBrand", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;", "GetGetSecurityPolicyModeForBrand_Ljava_lang_String_Handler")]
		public virtual unsafe CheckoutSecurityPolicyMode GetSecurityPolicyModeForBrand (string p0)
		{
			if (id_getSecurityPolicyModeForBrand_Ljava_lang_String_ == IntPtr.Zero)
				id_getSecurityPolicyModeForBrand_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getSecurityPolicyModeForBrand", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;");
			// The brand name becomes a Java string local reference, which the finally block frees
			// after the lookup.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSecurityPolicyMode __ret;
				// A subclass gets a non-virtual call so that an override calling the base method
				// reaches this class's Java code instead of itself.
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSecurityPolicyMode> (JNIEnv.CallObjectMethod (Handle, id_getSecurityPolicyModeForBrand_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSecurityPolicyMode> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSecurityPolicyModeForBrand", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Releases the brand string's reference even when the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for setCardBrandsDisplayMode calls arriving from Java.
		/// </summary>
		static Delegate cb_setCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_;
		static Delegate GetSetCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_Handler ()
		{
			if (cb_setCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_ == null)
				cb_setCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_);
			return cb_setCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_;
		}

		/// <summary>
		/// Java-to-.NET path for the display mode setter. It wraps the incoming mode object and
		/// calls the managed virtual method.
		/// </summary>
		static IntPtr n_SetCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer because the mode object's reference belongs to the Java caller for the
			// duration of the call.
			CheckoutCardBrandsDisplayMode p0 = Java.Lang.Object.GetObject<CheckoutCardBrandsDisplayMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The CheckoutSettings returned by the managed method becomes the Java return value as
			// a local reference.
			return JNIEnv.ToLocalJniHandle (__this.SetCardBrandsDisplayMode (p0));
		}

		static IntPtr id_setCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_;
		/// <summary>
		/// Maps to a Java setter that takes a display mode object and returns a CheckoutSettings,
		/// so calls can be chained on the result.
		/// </summary>
		[Register ("setCardBrandsDisplayMode", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutCardBrandsDisplayMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_Handler")]
		public virtual unsafe CheckoutSettings SetCardBrandsDisplayMode (CheckoutCardBrandsDisplayMode p0)
		{
			if (id_setCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_ == IntPtr.Zero)
				id_setCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_ = JNIEnv.GetMethodID (class_ref, "setCardBrandsDisplayMode", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutCardBrandsDisplayMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// The mode is a Java-backed wrapper, so its handle goes straight into the argument
			// slot with no extra reference to free.
			__args [0] = new JValue (p0);
			CheckoutSettings __ret;
			// The returned Java settings object is wrapped through GetObject. If a managed wrapper
			// for that Java object already exists, GetObject returns it instead of making a second
			// one.
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setCardBrandsDisplayMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutCardBrandsDisplayMode_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCardBrandsDisplayMode", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutCardBrandsDisplayMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for setCardHolderVisible calls from Java. It is typed Func&lt;IntPtr,
		/// IntPtr, bool, IntPtr&gt; for a boolean argument and an object result.
		/// </summary>
		static Delegate cb_setCardHolderVisible_Z;
		static Delegate GetSetCardHolderVisible_ZHandler ()
		{
			if (cb_setCardHolderVisible_Z == null)
				cb_setCardHolderVisible_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetCardHolderVisible_Z);
			return cb_setCardHolderVisible_Z;
		}

		/// <summary>
		/// Receives the boolean from Java and forwards it to the managed virtual setter, then
		/// returns that setter's result as a local reference.
		/// </summary>
		static IntPtr n_SetCardHolderVisible_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCardHolderVisible (p0));
		}

		static IntPtr id_setCardHolderVisible_Z;
		/// <summary>
		/// Descriptor (Z)L...CheckoutSettings; reads as one boolean argument returning a
		/// CheckoutSettings.
		/// </summary>
		[Register ("setCardHolderVisible", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetCardHolderVisible_ZHandler")]
		public virtual unsafe CheckoutSettings SetCardHolderVisible (bool p0)
		{
			if (id_setCardHolderVisible_Z == IntPtr.Zero)
				id_setCardHolderVisible_Z = JNIEnv.GetMethodID (class_ref, "setCardHolderVisible", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// A bool is placed directly in the JValue slot, so no conversion or cleanup is needed.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setCardHolderVisible_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCardHolderVisible", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setEntityId calls coming from Java.
		/// </summary>
		static Delegate cb_setEntityId_Ljava_lang_String_;
		static Delegate GetSetEntityId_Ljava_lang_String_Handler ()
		{
			if (cb_setEntityId_Ljava_lang_String_ == null)
				cb_setEntityId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEntityId_Ljava_lang_String_);
			return cb_setEntityId_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the entity ID from Java, passes it to the managed setter, and returns the
		/// resulting settings object to Java.
		/// </summary>
		static IntPtr n_SetEntityId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetEntityId (p0));
		}

		static IntPtr id_setEntityId_Ljava_lang_String_;
		/// <summary>
		/// Sets the entity ID on the Java object. The getter counterpart is the read-only EntityId
		/// property.
		/// </summary>
		[Register ("setEntityId", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetEntityId_Ljava_lang_String_Handler")]
		public virtual unsafe CheckoutSettings SetEntityId (string p0)
		{
			if (id_setEntityId_Ljava_lang_String_ == IntPtr.Zero)
				id_setEntityId_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setEntityId", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// The new entity ID becomes a Java string local reference for the duration of the
			// call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSettings __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setEntityId_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEntityId", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// The string reference is freed after the call, whether it returned or threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for Java's calls to the first card-networks setter.
		/// </summary>
		static Delegate cb_setGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_;
		static Delegate GetSetGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_Handler ()
		{
			if (cb_setGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_ == null)
				cb_setGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_);
			return cb_setGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_;
		}

		/// <summary>
		/// Java-to-.NET path for the card-networks setter. It copies the Java array into managed
		/// form, calls the managed setter, then writes the managed array back.
		/// </summary>
		static IntPtr n_SetGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetArray with DoNotTransfer builds a managed copy of the Java array while leaving
			// the Java array's reference with the caller.
			Java.Lang.Integer[] p0 = (Java.Lang.Integer[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Integer));
			// The managed setter runs before the copy-back, so edits it makes to the array's slots
			// are what the next step writes into the Java array.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetGooglePayAllowedCardNetworks (p0));
			// A null Java array gives a null managed array, and then there is nothing to copy
			// back.
			if (p0 != null)
				JNIEnv.CopyArray<Java.Lang.Integer> (p0, native_p0);
			return __ret;
		}

		static IntPtr id_setGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_;
		/// <summary>
		/// Takes an array of boxed Integers and returns a CheckoutSettings. The descriptor's
		/// [Ljava/lang/Integer; marks the Integer array parameter.
		/// </summary>
		[Register ("setGooglePayAllowedCardNetworks", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_Handler")]
		public virtual unsafe CheckoutSettings SetGooglePayAllowedCardNetworks (Java.Lang.Integer[] p0)
		{
			if (id_setGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_ == IntPtr.Zero)
				id_setGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "setGooglePayAllowedCardNetworks", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// Creates a Java Integer array holding the same elements as p0. Two managed Integers
			// give a Java array of length two.
			IntPtr native_p0 = JNIEnv.NewArray<Java.Lang.Integer> (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSettings __ret;
				// Virtual call for exactly this class, non-virtual call through ThresholdClass for
				// a subclass. The result is wrapped as CheckoutSettings in both cases.
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setGooglePayAllowedCardNetworks_arrayLjava_lang_Integer_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGooglePayAllowedCardNetworks", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// When p0 is null no array reference exists, so the copy-back and delete are both
				// skipped.
				if (p0 != null) {
					// Writes the Java array's elements back into p0 before freeing the array, so
					// replacements the Java method made in its slots reach the caller's managed
					// array.
					JNIEnv.CopyArray<Java.Lang.Integer> (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the first allowed-payment-methods setter called from Java.
		/// </summary>
		static Delegate cb_setGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_;
		static Delegate GetSetGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_Handler ()
		{
			if (cb_setGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_ == null)
				cb_setGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_);
			return cb_setGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_;
		}

		/// <summary>
		/// Mirrors the card-networks path: copy the Java array in, call the managed setter, copy
		/// the managed array back out.
		/// </summary>
		static IntPtr n_SetGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Integer[] p0 = (Java.Lang.Integer[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Integer));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetGooglePayAllowedPaymentMethods (p0));
			// The copy-back makes changes the managed override made to the array's slots visible
			// to the Java caller's array.
			if (p0 != null)
				JNIEnv.CopyArray<Java.Lang.Integer> (p0, native_p0);
			return __ret;
		}

		static IntPtr id_setGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_;
		/// <summary>
		/// Takes a boxed Integer array and returns a CheckoutSettings. It pairs with
		/// GetGooglePayAllowedPaymentMethods.
		/// </summary>
		[Register ("setGooglePayAllowedPaymentMethods", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_Handler")]
		public virtual unsafe CheckoutSettings SetGooglePayAllowedPaymentMethods (Java.Lang.Integer[] p0)
		{
			if (id_setGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_ == IntPtr.Zero)
				id_setGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "setGooglePayAllowedPaymentMethods", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// Builds the Java array from p0, which the finally block copies back from and frees.
			IntPtr native_p0 = JNIEnv.NewArray<Java.Lang.Integer> (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSettings __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setGooglePayAllowedPaymentMethods_arrayLjava_lang_Integer_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGooglePayAllowedPaymentMethods", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Only a non-null p0 has a Java array to copy back and release.
				if (p0 != null) {
					JNIEnv.CopyArray<Java.Lang.Integer> (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Cached delegate for setIBANRequired calls arriving from Java.
		/// </summary>
		static Delegate cb_setIBANRequired_Z;
		static Delegate GetSetIBANRequired_ZHandler ()
		{
			if (cb_setIBANRequired_Z == null)
				cb_setIBANRequired_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetIBANRequired_Z);
			return cb_setIBANRequired_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to the managed setter and returns its CheckoutSettings
		/// result as a local reference.
		/// </summary>
		static IntPtr n_SetIBANRequired_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetIBANRequired (p0));
		}

		static IntPtr id_setIBANRequired_Z;
		/// <summary>
		/// Writes the IBAN requirement flag. IsIBANRequired reads it back.
		/// </summary>
		[Register ("setIBANRequired", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetIBANRequired_ZHandler")]
		public virtual unsafe CheckoutSettings SetIBANRequired (bool p0)
		{
			if (id_setIBANRequired_Z == IntPtr.Zero)
				id_setIBANRequired_Z = JNIEnv.GetMethodID (class_ref, "setIBANRequired", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// The bool goes into the argument slot by value; no references are created.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setIBANRequired_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setIBANRequired", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setInstallmentEnabled calls coming from Java.
		/// </summary>
		static Delegate cb_setInstallmentEnabled_Z;
		static Delegate GetSetInstallmentEnabled_ZHandler ()
		{
			if (cb_setInstallmentEnabled_Z == null)
				cb_setInstallmentEnabled_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetInstallmentEnabled_Z);
			return cb_setInstallmentEnabled_Z;
		}

		/// <summary>
		/// Java-to-.NET entry for the installment flag setter. It returns whatever CheckoutSettings
		/// the managed setter returns.
		/// </summary>
		static IntPtr n_SetInstallmentEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetInstallmentEnabled (p0));
		}

		static IntPtr id_setInstallmentEnabled_Z;
		/// <summary>
		/// Writes the installment flag read back by IsInstallmentEnabled. The options themselves
		/// are set through SetInstallmentOptions.
		/// </summary>
		[Register ("setInstallmentEnabled", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetInstallmentEnabled_ZHandler")]
		public virtual unsafe CheckoutSettings SetInstallmentEnabled (bool p0)
		{
			if (id_setInstallmentEnabled_Z == IntPtr.Zero)
				id_setInstallmentEnabled_Z = JNIEnv.GetMethodID (class_ref, "setInstallmentEnabled", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// Virtual call for exactly this class, non-virtual through ThresholdClass for a
			// subclass, as in every other setter here.
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setInstallmentEnabled_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInstallmentEnabled", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setInstallmentOptions calls from Java.
		/// </summary>
		static Delegate cb_setInstallmentOptions_arrayLjava_lang_Integer_;
		static Delegate GetSetInstallmentOptions_arrayLjava_lang_Integer_Handler ()
		{
			if (cb_setInstallmentOptions_arrayLjava_lang_Integer_ == null)
				cb_setInstallmentOptions_arrayLjava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetInstallmentOptions_arrayLjava_lang_Integer_);
			return cb_setInstallmentOptions_arrayLjava_lang_Integer_;
		}

		/// <summary>
		/// Copies the Java options array in, calls the managed setter, and writes the managed array
		/// back so the Java caller sees any slot changes.
		/// </summary>
		static IntPtr n_SetInstallmentOptions_arrayLjava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A managed copy of the Java array is made. The Java reference stays owned by the
			// caller because of DoNotTransfer.
			Java.Lang.Integer[] p0 = (Java.Lang.Integer[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Integer));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetInstallmentOptions (p0));
			if (p0 != null)
				JNIEnv.CopyArray<Java.Lang.Integer> (p0, native_p0);
			return __ret;
		}

		static IntPtr id_setInstallmentOptions_arrayLjava_lang_Integer_;
		/// <summary>
		/// Takes the installment options as a boxed Integer array and returns a CheckoutSettings.
		/// </summary>
		[Register ("setInstallmentOptions", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetInstallmentOptions_arrayLjava_lang_Integer_Handler")]
		public virtual unsafe CheckoutSettings SetInstallmentOptions (Java.Lang.Integer[] p0)
		{
			if (id_setInstallmentOptions_arrayLjava_lang_Integer_ == IntPtr.Zero)
				id_setInstallmentOptions_arrayLjava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "setInstallmentOptions", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// The Java array built here holds the same Integer objects as p0, in the same order.
			IntPtr native_p0 = JNIEnv.NewArray<Java.Lang.Integer> (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSettings __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setInstallmentOptions_arrayLjava_lang_Integer_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setInstallmentOptions", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// A null p0 produces no Java array, so the cleanup is skipped.
				if (p0 != null) {
					// The copy-back runs before the delete, because the array reference must still
					// be valid to read it.
					JNIEnv.CopyArray<Java.Lang.Integer> (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Cached delegate for Java's calls to the country setter.
		/// </summary>
		static Delegate cb_setKlarnaCountry_Ljava_lang_String_;
		static Delegate GetSetKlarnaCountry_Ljava_lang_String_Handler ()
		{
			if (cb_setKlarnaCountry_Ljava_lang_String_ == null)
				cb_setKlarnaCountry_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetKlarnaCountry_Ljava_lang_String_);
			return cb_setKlarnaCountry_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the country string from Java and passes it to the managed setter, then returns
		/// that setter's result.
		/// </summary>
		static IntPtr n_SetKlarnaCountry_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetKlarnaCountry (p0));
		}

		static IntPtr id_setKlarnaCountry_Ljava_lang_String_;
		/// <summary>
		/// Takes the country as a string and returns a CheckoutSettings. The getter counterpart is
		/// KlarnaCountry.
		/// </summary>
		[Register ("setKlarnaCountry", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetKlarnaCountry_Ljava_lang_String_Handler")]
		public virtual unsafe CheckoutSettings SetKlarnaCountry (string p0)
		{
			if (id_setKlarnaCountry_Ljava_lang_String_ == IntPtr.Zero)
				id_setKlarnaCountry_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setKlarnaCountry", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// The country string becomes a local reference for the call. It is freed in the
			// finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSettings __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setKlarnaCountry_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setKlarnaCountry", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Frees the country string's reference on every exit path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the installments fee setter called from Java. It is typed to take a
		/// double argument.
		/// </summary>
		static Delegate cb_setKlarnaInstallmentsFee_D;
		static Delegate GetSetKlarnaInstallmentsFee_DHandler ()
		{
			if (cb_setKlarnaInstallmentsFee_D == null)
				cb_setKlarnaInstallmentsFee_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetKlarnaInstallmentsFee_D);
			return cb_setKlarnaInstallmentsFee_D;
		}

		/// <summary>
		/// Receives the fee as a double from Java and hands it unchanged to the managed setter.
		/// </summary>
		static IntPtr n_SetKlarnaInstallmentsFee_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetKlarnaInstallmentsFee (p0));
		}

		static IntPtr id_setKlarnaInstallmentsFee_D;
		/// <summary>
		/// Descriptor (D)L...CheckoutSettings; reads as one double argument returning a
		/// CheckoutSettings.
		/// </summary>
		[Register ("setKlarnaInstallmentsFee", "(D)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetKlarnaInstallmentsFee_DHandler")]
		public virtual unsafe CheckoutSettings SetKlarnaInstallmentsFee (double p0)
		{
			if (id_setKlarnaInstallmentsFee_D == IntPtr.Zero)
				id_setKlarnaInstallmentsFee_D = JNIEnv.GetMethodID (class_ref, "setKlarnaInstallmentsFee", "(D)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// The double travels by value in the JValue slot. Setting 1.75 passes exactly 1.75 to
			// Java.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setKlarnaInstallmentsFee_D, __args), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setKlarnaInstallmentsFee", "(D)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for the invoice fee setter called from Java.
		/// </summary>
		static Delegate cb_setKlarnaInvoiceFee_D;
		static Delegate GetSetKlarnaInvoiceFee_DHandler ()
		{
			if (cb_setKlarnaInvoiceFee_D == null)
				cb_setKlarnaInvoiceFee_D = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double, IntPtr>) n_SetKlarnaInvoiceFee_D);
			return cb_setKlarnaInvoiceFee_D;
		}

		/// <summary>
		/// Forwards the invoice fee double from Java to the managed setter and returns its result
		/// as a local reference.
		/// </summary>
		static IntPtr n_SetKlarnaInvoiceFee_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetKlarnaInvoiceFee (p0));
		}

		static IntPtr id_setKlarnaInvoiceFee_D;
		/// <summary>
		/// Writes the invoice fee read back by KlarnaInvoiceFee.
		/// </summary>
		[Register ("setKlarnaInvoiceFee", "(D)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetKlarnaInvoiceFee_DHandler")]
		public virtual unsafe CheckoutSettings SetKlarnaInvoiceFee (double p0)
		{
			if (id_setKlarnaInvoiceFee_D == IntPtr.Zero)
				id_setKlarnaInvoiceFee_D = JNIEnv.GetMethodID (class_ref, "setKlarnaInvoiceFee", "(D)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// A primitive double needs no local reference, so this setter has no finally block.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setKlarnaInvoiceFee_D, __args), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setKlarnaInvoiceFee", "(D)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setLocale calls arriving from Java.
		/// </summary>
		static Delegate cb_setLocale_Ljava_lang_String_;
		static Delegate GetSetLocale_Ljava_lang_String_Handler ()
		{
			if (cb_setLocale_Ljava_lang_String_ == null)
				cb_setLocale_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetLocale_Ljava_lang_String_);
			return cb_setLocale_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the locale string from the Java caller and passes it to the managed virtual
		/// setter.
		/// </summary>
		static IntPtr n_SetLocale_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetLocale (p0));
		}

		static IntPtr id_setLocale_Ljava_lang_String_;
		/// <summary>
		/// Sets the locale string on the Java object and returns a CheckoutSettings. The Locale
		/// property reads it back.
		/// </summary>
		[Register ("setLocale", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetLocale_Ljava_lang_String_Handler")]
		public virtual unsafe CheckoutSettings SetLocale (string p0)
		{
			if (id_setLocale_Ljava_lang_String_ == IntPtr.Zero)
				id_setLocale_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setLocale", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// The locale string becomes a Java local reference for this call only.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSettings __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setLocale_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setLocale", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Releases the locale string's reference even if the Java setter throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for the second card-networks setter called from Java.
		/// </summary>
		static Delegate cb_setPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_;
		static Delegate GetSetPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_Handler ()
		{
			if (cb_setPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_ == null)
				cb_setPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_);
			return cb_setPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_;
		}

		/// <summary>
		/// Same copy-in, call, copy-back sequence as the first card-networks setter, applied to a
		/// separate Java method.
		/// </summary>
		static IntPtr n_SetPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Integer[] p0 = (Java.Lang.Integer[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Integer));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetPayWithGoogleAllowedCardNetworks (p0));
			// Copying the managed array back keeps the Java caller's array in step with any slot
			// changes made by the override.
			if (p0 != null)
				JNIEnv.CopyArray<Java.Lang.Integer> (p0, native_p0);
			return __ret;
		}

		static IntPtr id_setPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_;
		/// <summary>
		/// Takes a boxed Integer array and returns a CheckoutSettings. It pairs with
		/// GetPayWithGoogleAllowedCardNetworks.
		/// </summary>
		[Register ("setPayWithGoogleAllowedCardNetworks", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_Handler")]
		public virtual unsafe CheckoutSettings SetPayWithGoogleAllowedCardNetworks (Java.Lang.Integer[] p0)
		{
			if (id_setPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_ == IntPtr.Zero)
				id_setPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "setPayWithGoogleAllowedCardNetworks", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// Builds the Java array passed as the only argument. It is copied back from and freed
			// in the finally block when p0 is non-null.
			IntPtr native_p0 = JNIEnv.NewArray<Java.Lang.Integer> (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSettings __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setPayWithGoogleAllowedCardNetworks_arrayLjava_lang_Integer_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPayWithGoogleAllowedCardNetworks", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Skips the cleanup when p0 is null, because no array reference was made for it.
				if (p0 != null) {
					JNIEnv.CopyArray<Java.Lang.Integer> (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the second allowed-payment-methods setter called from Java.
		/// </summary>
		static Delegate cb_setPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_;
		static Delegate GetSetPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_Handler ()
		{
			if (cb_setPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_ == null)
				cb_setPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_);
			return cb_setPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_;
		}

		/// <summary>
		/// Java-to-.NET path: a managed copy of the incoming array goes to the managed setter, then
		/// any slot changes are written back.
		/// </summary>
		static IntPtr n_SetPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Integer[] p0 = (Java.Lang.Integer[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (Java.Lang.Integer));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetPayWithGoogleAllowedPaymentMethods (p0));
			// Only a non-null array is copied back into the Java caller's array.
			if (p0 != null)
				JNIEnv.CopyArray<Java.Lang.Integer> (p0, native_p0);
			return __ret;
		}

		static IntPtr id_setPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_;
		/// <summary>
		/// Takes a boxed Integer array and returns a CheckoutSettings.
		/// GetPayWithGoogleAllowedPaymentMethods reads the values back.
		/// </summary>
		[Register ("setPayWithGoogleAllowedPaymentMethods", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_Handler")]
		public virtual unsafe CheckoutSettings SetPayWithGoogleAllowedPaymentMethods (Java.Lang.Integer[] p0)
		{
			if (id_setPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_ == IntPtr.Zero)
				id_setPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_ = JNIEnv.GetMethodID (class_ref, "setPayWithGoogleAllowedPaymentMethods", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// Creates the Java array from p0 for the duration of the call.
			IntPtr native_p0 = JNIEnv.NewArray<Java.Lang.Integer> (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSettings __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setPayWithGoogleAllowedPaymentMethods_arrayLjava_lang_Integer_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPayWithGoogleAllowedPaymentMethods", "([Ljava/lang/Integer;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Copy-back and delete run only when p0 was non-null.
				if (p0 != null) {
					JNIEnv.CopyArray<Java.Lang.Integer> (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Cached delegate for setPaymentBrands calls coming from Java.
		/// </summary>
		static Delegate cb_setPaymentBrands_Ljava_util_Set_;
		static Delegate GetSetPaymentBrands_Ljava_util_Set_Handler ()
		{
			if (cb_setPaymentBrands_Ljava_util_Set_ == null)
				cb_setPaymentBrands_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPaymentBrands_Ljava_util_Set_);
			return cb_setPaymentBrands_Ljava_util_Set_;
		}

		/// <summary>
		/// Wraps the incoming Java Set as a managed collection and passes it to the managed setter.
		/// </summary>
		static IntPtr n_SetPaymentBrands_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The wrapper reads and writes the caller's Java Set directly instead of copying it.
			// DoNotTransfer leaves that Set's reference with Java.
			ICollection<string> p0 = JavaSet<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPaymentBrands (p0));
		}

		static IntPtr id_setPaymentBrands_Ljava_util_Set_;
		/// <summary>
		/// Takes the brand names as a collection converted to java.util.Set and returns a
		/// CheckoutSettings. The global:: prefixes and casts spell out the same types used
		/// elsewhere in the class.
		/// </summary>
		[Register ("setPaymentBrands", "(Ljava/util/Set;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetPaymentBrands_Ljava_util_Set_Handler")]
		public unsafe virtual Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSettings SetPaymentBrands (global::System.Collections.Generic.ICollection<string> p0)
		{
			if (id_setPaymentBrands_Ljava_util_Set_ == IntPtr.Zero)
				id_setPaymentBrands_Ljava_util_Set_ = JNIEnv.GetMethodID (class_ref, "setPaymentBrands", "(Ljava/util/Set;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// Converts p0 into a Java Set local reference, which the finally block deletes.
			IntPtr native_p0 = global::Android.Runtime.JavaSet<string>.ToLocalJniHandle (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSettings __ret;
				// The cast to Java.Lang.Object only selects the base class members GetType and
				// Handle. The dispatch rule matches every other member.
				if (((global::Java.Lang.Object) this).GetType () == ThresholdType)
					__ret = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSettings> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_setPaymentBrands_Ljava_util_Set_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (((global::Java.Lang.Object) this).Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPaymentBrands", "(Ljava/util/Set;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// The Set reference is deleted after the call. No copy-back follows, so the
				// managed collection is never updated from Java here.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for setPaymentFormListener calls from Java.
		/// </summary>
		static Delegate cb_setPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_;
		static Delegate GetSetPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_Handler ()
		{
			if (cb_setPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_ == null)
				cb_setPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_);
			return cb_setPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_;
		}

		/// <summary>
		/// Wraps the incoming listener reference as the managed interface and forwards it to the
		/// managed setter.
		/// </summary>
		static IntPtr n_SetPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer because the listener reference belongs to the Java caller; the wrapper
			// only borrows it.
			Com.Oppwa.Mobile.Connect.Checkout.Dialog.IPaymentFormListener p0 = Java.Lang.Object.GetObject<Com.Oppwa.Mobile.Connect.Checkout.Dialog.IPaymentFormListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPaymentFormListener (p0));
		}

		static IntPtr id_setPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_;
		/// <summary>
		/// Stores a payment form listener on the Java object and returns a CheckoutSettings.
		/// PaymentFormListener reads it back.
		/// </summary>
		[Register ("setPaymentFormListener", "(Lcom/oppwa/mobile/connect/checkout/dialog/IPaymentFormListener;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_Handler")]
		public virtual unsafe CheckoutSettings SetPaymentFormListener (Com.Oppwa.Mobile.Connect.Checkout.Dialog.IPaymentFormListener p0)
		{
			if (id_setPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_ == IntPtr.Zero)
				id_setPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_ = JNIEnv.GetMethodID (class_ref, "setPaymentFormListener", "(Lcom/oppwa/mobile/connect/checkout/dialog/IPaymentFormListener;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// The listener's existing Java handle fills the argument slot, so no local reference
			// is created or freed.
			__args [0] = new JValue (p0);
			CheckoutSettings __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setPaymentFormListener_Lcom_oppwa_mobile_connect_checkout_dialog_IPaymentFormListener_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPaymentFormListener", "(Lcom/oppwa/mobile/connect/checkout/dialog/IPaymentFormListener;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for setPaymentMethods calls arriving from Java.
		/// </summary>
		static Delegate cb_setPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_;
		static Delegate GetSetPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_Handler ()
		{
			if (cb_setPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_ == null)
				cb_setPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_);
			return cb_setPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_;
		}

		/// <summary>
		/// Java-to-.NET path for the payment methods setter. It makes a managed copy of the array,
		/// calls the managed setter, then writes back any slot changes.
		/// </summary>
		static IntPtr n_SetPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each Java element is wrapped as a CheckoutPaymentMethod in a new managed array. The
			// Java array itself stays owned by the caller.
			CheckoutPaymentMethod[] p0 = (CheckoutPaymentMethod[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (CheckoutPaymentMethod));
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetPaymentMethods (p0));
			// With a null array from Java there is nothing to write back.
			if (p0 != null)
				JNIEnv.CopyArray<CheckoutPaymentMethod> (p0, native_p0);
			return __ret;
		}

		static IntPtr id_setPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_;
		/// <summary>
		/// Replaces the payment methods, which can also be supplied through the three-argument
		/// array constructor, and returns a CheckoutSettings.
		/// </summary>
		[Register ("setPaymentMethods", "([Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_Handler")]
		public virtual unsafe CheckoutSettings SetPaymentMethods (CheckoutPaymentMethod[] p0)
		{
			if (id_setPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_ == IntPtr.Zero)
				id_setPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_ = JNIEnv.GetMethodID (class_ref, "setPaymentMethods", "([Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// Builds the Java array of payment methods from p0. Its length equals p0's.
			IntPtr native_p0 = JNIEnv.NewArray<CheckoutPaymentMethod> (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSettings __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setPaymentMethods_arrayLcom_oppwa_mobile_connect_checkout_meta_CheckoutPaymentMethod_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPaymentMethods", "([Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// A non-null p0 gets the Java array's elements copied back before the array
				// reference is released.
				if (p0 != null) {
					JNIEnv.CopyArray<CheckoutPaymentMethod> (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Cached delegate for setPaymentTitle calls coming from Java.
		/// </summary>
		static Delegate cb_setPaymentTitle_Ljava_lang_String_;
		static Delegate GetSetPaymentTitle_Ljava_lang_String_Handler ()
		{
			if (cb_setPaymentTitle_Ljava_lang_String_ == null)
				cb_setPaymentTitle_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPaymentTitle_Ljava_lang_String_);
			return cb_setPaymentTitle_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the title from the Java caller and hands it to the managed setter.
		/// </summary>
		static IntPtr n_SetPaymentTitle_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPaymentTitle (p0));
		}

		static IntPtr id_setPaymentTitle_Ljava_lang_String_;
		/// <summary>
		/// Sets the title string on the Java object and returns a CheckoutSettings. PaymentTitle
		/// reads it back.
		/// </summary>
		[Register ("setPaymentTitle", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetPaymentTitle_Ljava_lang_String_Handler")]
		public virtual unsafe CheckoutSettings SetPaymentTitle (string p0)
		{
			if (id_setPaymentTitle_Ljava_lang_String_ == IntPtr.Zero)
				id_setPaymentTitle_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setPaymentTitle", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// The title becomes a Java string local reference that is freed once the call ends.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSettings __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setPaymentTitle_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPaymentTitle", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for setPhoneStatePermissionRequestRequired calls from Java.
		/// </summary>
		static Delegate cb_setPhoneStatePermissionRequestRequired_Z;
		static Delegate GetSetPhoneStatePermissionRequestRequired_ZHandler ()
		{
			if (cb_setPhoneStatePermissionRequestRequired_Z == null)
				cb_setPhoneStatePermissionRequestRequired_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetPhoneStatePermissionRequestRequired_Z);
			return cb_setPhoneStatePermissionRequestRequired_Z;
		}

		/// <summary>
		/// Forwards the boolean from Java to the managed setter and returns the CheckoutSettings it
		/// produces.
		/// </summary>
		static IntPtr n_SetPhoneStatePermissionRequestRequired_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPhoneStatePermissionRequestRequired (p0));
		}

		static IntPtr id_setPhoneStatePermissionRequestRequired_Z;
		/// <summary>
		/// Writes the flag read back by IsPhoneStatePermissionRequestRequired.
		/// </summary>
		[Register ("setPhoneStatePermissionRequestRequired", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetPhoneStatePermissionRequestRequired_ZHandler")]
		public virtual unsafe CheckoutSettings SetPhoneStatePermissionRequestRequired (bool p0)
		{
			if (id_setPhoneStatePermissionRequestRequired_Z == IntPtr.Zero)
				id_setPhoneStatePermissionRequestRequired_Z = JNIEnv.GetMethodID (class_ref, "setPhoneStatePermissionRequestRequired", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setPhoneStatePermissionRequestRequired_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPhoneStatePermissionRequestRequired", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setProviderMode calls arriving from Java.
		/// </summary>
		static Delegate cb_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_;
		static Delegate GetSetProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_Handler ()
		{
			if (cb_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ == null)
				cb_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_);
			return cb_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_;
		}

		/// <summary>
		/// Wraps the incoming provider mode reference without taking ownership and calls the
		/// managed setter with it.
		/// </summary>
		static IntPtr n_SetProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode p0 = Java.Lang.Object.GetObject<Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetProviderMode (p0));
		}

		static IntPtr id_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_;
		/// <summary>
		/// Sets the provider mode object after construction and returns a CheckoutSettings. The
		/// three-argument constructor takes the same type.
		/// </summary>
		[Register ("setProviderMode", "(Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_Handler")]
		public virtual unsafe CheckoutSettings SetProviderMode (Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode p0)
		{
			if (id_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ == IntPtr.Zero)
				id_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_ = JNIEnv.GetMethodID (class_ref, "setProviderMode", "(Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// The mode's existing Java handle is passed directly, so no cleanup step is needed.
			__args [0] = new JValue (p0);
			CheckoutSettings __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setProviderMode", "(Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for setSecurityPolicyModeForBrand calls from Java. It takes two extra
		/// IntPtrs, one for the brand string and one for the mode object.
		/// </summary>
		static Delegate cb_setSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_;
		static Delegate GetSetSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_Handler ()
		{
			if (cb_setSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ == null)
				cb_setSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_);
			return cb_setSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_;
		}

		/// <summary>
		/// Java-to-.NET path for the per-brand policy setter. The brand text is copied and the mode
		/// object is wrapped, then both go to the managed setter.
		/// </summary>
		static IntPtr n_SetSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The brand string is copied out of its Java reference. That reference stays with the
			// caller.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The mode object is borrowed from the caller through DoNotTransfer, not owned.
			CheckoutSecurityPolicyMode p1 = Java.Lang.Object.GetObject<CheckoutSecurityPolicyMode> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetSecurityPolicyModeForBrand (p0, p1));
		}

		static IntPtr id_setSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_;
		/// <summary>
		/// Sets the security policy mode for one brand name and returns a CheckoutSettings.
		/// GetSecurityPolicyModeForBrand reads it back.
		/// </summary>
		[Register ("setSecurityPolicyModeForBrand", "(Ljava/lang/String;Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_Handler")]
		public virtual unsafe CheckoutSettings SetSecurityPolicyModeForBrand (string p0, CheckoutSecurityPolicyMode p1)
		{
			if (id_setSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ == IntPtr.Zero)
				id_setSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ = JNIEnv.GetMethodID (class_ref, "setSecurityPolicyModeForBrand", "(Ljava/lang/String;Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// Only the brand string needs a new local reference. The mode object already has a
			// Java handle.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// The second slot carries the mode object's own handle, in the order the
				// descriptor gives: String first, then the mode.
				__args [1] = new JValue (p1);
				CheckoutSettings __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setSecurityPolicyModeForBrand_Ljava_lang_String_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSecurityPolicyModeForBrand", "(Ljava/lang/String;Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Frees the brand string's reference; the mode's handle stays with its wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for setSecurityPolicyModeForTokens calls coming from Java.
		/// </summary>
		static Delegate cb_setSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_;
		static Delegate GetSetSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_Handler ()
		{
			if (cb_setSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ == null)
				cb_setSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_);
			return cb_setSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_;
		}

		/// <summary>
		/// Forwards the incoming mode object to the managed setter and returns its CheckoutSettings
		/// result.
		/// </summary>
		static IntPtr n_SetSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			CheckoutSecurityPolicyMode p0 = Java.Lang.Object.GetObject<CheckoutSecurityPolicyMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetSecurityPolicyModeForTokens (p0));
		}

		static IntPtr id_setSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_;
		/// <summary>
		/// Sets the policy mode used for tokens, which the SecurityPolicyModeForTokens property
		/// reads back.
		/// </summary>
		[Register ("setSecurityPolicyModeForTokens", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_Handler")]
		public virtual unsafe CheckoutSettings SetSecurityPolicyModeForTokens (CheckoutSecurityPolicyMode p0)
		{
			if (id_setSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ == IntPtr.Zero)
				id_setSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ = JNIEnv.GetMethodID (class_ref, "setSecurityPolicyModeForTokens", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// The mode's handle fills the single argument slot directly.
			__args [0] = new JValue (p0);
			CheckoutSettings __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setSecurityPolicyModeForTokens_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSecurityPolicyModeForTokens", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for setShopperResultUrl calls from Java.
		/// </summary>
		static Delegate cb_setShopperResultUrl_Ljava_lang_String_;
		static Delegate GetSetShopperResultUrl_Ljava_lang_String_Handler ()
		{
			if (cb_setShopperResultUrl_Ljava_lang_String_ == null)
				cb_setShopperResultUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetShopperResultUrl_Ljava_lang_String_);
			return cb_setShopperResultUrl_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the URL string from Java and passes it to the managed setter.
		/// </summary>
		static IntPtr n_SetShopperResultUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetShopperResultUrl (p0));
		}

		static IntPtr id_setShopperResultUrl_Ljava_lang_String_;
		/// <summary>
		/// Sets the shopper result URL on the Java object and returns a CheckoutSettings.
		/// ShopperResultUrl reads it back.
		/// </summary>
		[Register ("setShopperResultUrl", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetShopperResultUrl_Ljava_lang_String_Handler")]
		public virtual unsafe CheckoutSettings SetShopperResultUrl (string p0)
		{
			if (id_setShopperResultUrl_Ljava_lang_String_ == IntPtr.Zero)
				id_setShopperResultUrl_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setShopperResultUrl", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			// The URL becomes a Java string local reference, released in the finally block after
			// the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				CheckoutSettings __ret;
				if (GetType () == ThresholdType)
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setShopperResultUrl_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShopperResultUrl", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached delegate for setSkipCVVMode calls arriving from Java.
		/// </summary>
		static Delegate cb_setSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_;
		static Delegate GetSetSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_Handler ()
		{
			if (cb_setSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_ == null)
				cb_setSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_);
			return cb_setSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_;
		}

		/// <summary>
		/// Wraps the skip-CVV mode object from Java and calls the managed setter with it.
		/// </summary>
		static IntPtr n_SetSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			CheckoutSkipCVVMode p0 = Java.Lang.Object.GetObject<CheckoutSkipCVVMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetSkipCVVMode (p0));
		}

		static IntPtr id_setSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_;
		/// <summary>
		/// Sets the skip-CVV mode object and returns a CheckoutSettings. SkipCVVMode reads it back.
		/// </summary>
		[Register ("setSkipCVVMode", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSkipCVVMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_Handler")]
		public virtual unsafe CheckoutSettings SetSkipCVVMode (CheckoutSkipCVVMode p0)
		{
			if (id_setSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_ == IntPtr.Zero)
				id_setSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_ = JNIEnv.GetMethodID (class_ref, "setSkipCVVMode", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSkipCVVMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// Passes the mode's existing handle, so no local reference needs deleting afterwards.
			__args [0] = new JValue (p0);
			CheckoutSettings __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setSkipCVVMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSkipCVVMode_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSkipCVVMode", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSkipCVVMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for setStorePaymentDetailsMode calls from Java.
		/// </summary>
		static Delegate cb_setStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_;
		static Delegate GetSetStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_Handler ()
		{
			if (cb_setStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_ == null)
				cb_setStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_);
			return cb_setStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_;
		}

		/// <summary>
		/// Forwards the incoming mode object to the managed setter, borrowing the reference from
		/// the caller.
		/// </summary>
		static IntPtr n_SetStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			CheckoutStorePaymentDetailsMode p0 = Java.Lang.Object.GetObject<CheckoutStorePaymentDetailsMode> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetStorePaymentDetailsMode (p0));
		}

		static IntPtr id_setStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_;
		/// <summary>
		/// Sets the stored-payment-details mode, which the StorePaymentDetailsMode property reads
		/// back, and returns a CheckoutSettings.
		/// </summary>
		[Register ("setStorePaymentDetailsMode", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutStorePaymentDetailsMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_Handler")]
		public virtual unsafe CheckoutSettings SetStorePaymentDetailsMode (CheckoutStorePaymentDetailsMode p0)
		{
			if (id_setStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_ == IntPtr.Zero)
				id_setStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_ = JNIEnv.GetMethodID (class_ref, "setStorePaymentDetailsMode", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutStorePaymentDetailsMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// The mode object's handle goes straight into the argument slot.
			__args [0] = new JValue (p0);
			CheckoutSettings __ret;
			if (GetType () == ThresholdType)
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setStorePaymentDetailsMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutStorePaymentDetailsMode_, __args), JniHandleOwnership.TransferLocalRef);
			else
				__ret = Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setStorePaymentDetailsMode", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutStorePaymentDetailsMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for setThemeResId calls coming from Java. It is typed to take an int
		/// argument.
		/// </summary>
		static Delegate cb_setThemeResId_I;
		static Delegate GetSetThemeResId_IHandler ()
		{
			if (cb_setThemeResId_I == null)
				cb_setThemeResId_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetThemeResId_I);
			return cb_setThemeResId_I;
		}

		/// <summary>
		/// Passes the int from Java unchanged to the managed setter and returns that setter's
		/// result as a local reference.
		/// </summary>
		static IntPtr n_SetThemeResId_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetThemeResId (p0));
		}

		static IntPtr id_setThemeResId_I;
		/// <summary>
		/// Descriptor (I)L...CheckoutSettings; reads as one int argument returning a
		/// CheckoutSettings.
		/// </summary>
		[Register ("setThemeResId", "(I)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetThemeResId_IHandler")]
		public virtual unsafe CheckoutSettings SetThemeResId (int p0)
		{
			if (id_setThemeResId_I == IntPtr.Zero)
				id_setThemeResId_I = JNIEnv.GetMethodID (class_ref, "setThemeResId", "(I)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// The int is passed by value with no range check in this wrapper; any int, including
			// zero or a negative value, reaches Java unchanged.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setThemeResId_I, __args), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setThemeResId", "(I)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setTotalAmountRequired calls from Java.
		/// </summary>
		static Delegate cb_setTotalAmountRequired_Z;
		static Delegate GetSetTotalAmountRequired_ZHandler ()
		{
			if (cb_setTotalAmountRequired_Z == null)
				cb_setTotalAmountRequired_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetTotalAmountRequired_Z);
			return cb_setTotalAmountRequired_Z;
		}

		/// <summary>
		/// Hands the boolean from Java to the managed setter and returns its CheckoutSettings.
		/// </summary>
		static IntPtr n_SetTotalAmountRequired_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetTotalAmountRequired (p0));
		}

		static IntPtr id_setTotalAmountRequired_Z;
		/// <summary>
		/// Writes the flag read back by IsTotalAmountRequired.
		/// </summary>
		[Register ("setTotalAmountRequired", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetTotalAmountRequired_ZHandler")]
		public virtual unsafe CheckoutSettings SetTotalAmountRequired (bool p0)
		{
			if (id_setTotalAmountRequired_Z == IntPtr.Zero)
				id_setTotalAmountRequired_Z = JNIEnv.GetMethodID (class_ref, "setTotalAmountRequired", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// The bool argument needs no conversion and no cleanup.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setTotalAmountRequired_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTotalAmountRequired", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setWebViewEnabledFor3DSecure calls from Java.
		/// </summary>
		static Delegate cb_setWebViewEnabledFor3DSecure_Z;
		static Delegate GetSetWebViewEnabledFor3DSecure_ZHandler ()
		{
			if (cb_setWebViewEnabledFor3DSecure_Z == null)
				cb_setWebViewEnabledFor3DSecure_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetWebViewEnabledFor3DSecure_Z);
			return cb_setWebViewEnabledFor3DSecure_Z;
		}

		/// <summary>
		/// Forwards the boolean to the managed setter, so a subclass override can react to the
		/// change.
		/// </summary>
		static IntPtr n_SetWebViewEnabledFor3DSecure_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetWebViewEnabledFor3DSecure (p0));
		}

		static IntPtr id_setWebViewEnabledFor3DSecure_Z;
		/// <summary>
		/// Writes the web view flag read back by IsWebViewEnabledFor3DSecure, and returns a
		/// CheckoutSettings.
		/// </summary>
		[Register ("setWebViewEnabledFor3DSecure", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetWebViewEnabledFor3DSecure_ZHandler")]
		public virtual unsafe CheckoutSettings SetWebViewEnabledFor3DSecure (bool p0)
		{
			if (id_setWebViewEnabledFor3DSecure_Z == IntPtr.Zero)
				id_setWebViewEnabledFor3DSecure_Z = JNIEnv.GetMethodID (class_ref, "setWebViewEnabledFor3DSecure", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// Primitive argument only, so the setter has no finally block.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setWebViewEnabledFor3DSecure_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWebViewEnabledFor3DSecure", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for setWindowSecurityEnabled calls arriving from Java.
		/// </summary>
		static Delegate cb_setWindowSecurityEnabled_Z;
		static Delegate GetSetWindowSecurityEnabled_ZHandler ()
		{
			if (cb_setWindowSecurityEnabled_Z == null)
				cb_setWindowSecurityEnabled_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetWindowSecurityEnabled_Z);
			return cb_setWindowSecurityEnabled_Z;
		}

		/// <summary>
		/// Java-to-.NET entry for the window security setter. It returns the managed setter's
		/// CheckoutSettings as a local reference.
		/// </summary>
		static IntPtr n_SetWindowSecurityEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetWindowSecurityEnabled (p0));
		}

		static IntPtr id_setWindowSecurityEnabled_Z;
		/// <summary>
		/// Writes the window security flag read back by IsWindowSecurityEnabled.
		/// </summary>
		[Register ("setWindowSecurityEnabled", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;", "GetSetWindowSecurityEnabled_ZHandler")]
		public virtual unsafe CheckoutSettings SetWindowSecurityEnabled (bool p0)
		{
			if (id_setWindowSecurityEnabled_Z == IntPtr.Zero)
				id_setWindowSecurityEnabled_Z = JNIEnv.GetMethodID (class_ref, "setWindowSecurityEnabled", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;");
			JValue* __args = stackalloc JValue [1];
			// The same dispatch rule as the other boolean setters, with the flag passed by value.
			__args [0] = new JValue (p0);
			if (GetType () == ThresholdType)
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallObjectMethod (Handle, id_setWindowSecurityEnabled_Z, __args), JniHandleOwnership.TransferLocalRef);
			else
				return Java.Lang.Object.GetObject<CheckoutSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setWindowSecurityEnabled", "(Z)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSettings;"), __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate for Parcelable.writeToParcel calls from Java. It is an Action because
		/// the Java method returns void.
		/// </summary>
		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Lets a managed subclass write itself into a Parcel when Android's parcel code calls
		/// writeToParcel on the Java object.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
		{
			CheckoutSettings __this = Java.Lang.Object.GetObject<CheckoutSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Parcel reference is borrowed from the Java caller, not owned, so the wrapper
			// does not release it.
			Parcel p0 = Java.Lang.Object.GetObject<Parcel> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The raw int is cast to the enum without validation, so a flag value with no enum
			// name still passes through unchanged.
			ParcelableWriteFlags p1 = (ParcelableWriteFlags) native_p1;
			// Calls the managed virtual WriteToParcel, so a subclass override decides what is
			// written.
			__this.WriteToParcel (p0, p1);
		}

		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
		/// <summary>
		/// Part of the IParcelable contract. It writes this object into the Parcel p0, with p1
		/// carrying the write flags; the matching rebuild goes through Creator.
		/// </summary>
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (Parcel p0, [GeneratedEnum] ParcelableWriteFlags p1)
		{
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			JValue* __args = stackalloc JValue [2];
			// The Parcel is a Java-backed wrapper, so its handle is passed directly.
			__args [0] = new JValue (p0);
			__args [1] = new JValue ((int) p1);
			// Exact type calls writeToParcel virtually. A subclass calls this class's Java
			// implementation non-virtually, so an override that calls the base method writes the
			// Java fields once instead of recursing.
			if (GetType () == ThresholdType)
				JNIEnv.CallVoidMethod (Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
			else
				JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "writeToParcel", "(Landroid/os/Parcel;I)V"), __args);
		}
	}
}
