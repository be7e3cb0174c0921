/*
 * Exposes a Java card-brand description object to C# through JNI. Each property getter and each
 * setter forwards to the same-named Java method on the wrapped handle, so the brand data itself is
 * held only on the Java side. The class reference and every method or field ID are looked up by
 * name and JNI signature on first use, then cached in static fields where IntPtr.Zero means not
 * yet resolved. Setters return a wrapper for the object the Java setter returns, which lets calls
 * be chained. Instances can be written to an Android Parcel and rebuilt through the static
 * Creator.
 */
using System;
using System.Linq;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace Com.Oppwa.Mobile.Connect.Payment {
	/// <summary>
	/// <para>Describes a brand's detection mechanism and rules for processing, validating and displaying an account number. The <c><see cref="M:com.oppwa.mobile.connect.payment.CardBrandInfo.setPattern(java.lang.String)" /></c> is a regular expression that describes a brand's account number pattern. The <c><see cref="M:com.oppwa.mobile.connect.payment.CardBrandInfo.setValidation(java.lang.String)" /></c> is a regular expression that describes format validation rules. The <c><see cref="M:com.oppwa.mobile.connect.payment.CardBrandInfo.setDetection(java.lang.String)" /></c> is a regular expression that describes the detection mechanism. Please note, the detection regular expressions are slightly different from the ones used in JV. The <c><see cref="M:com.oppwa.mobile.connect.payment.CardBrandInfo.setLuhnCheckRequired(boolean)" /></c> describes whether the brand accounts have to be Luhn-validate. The <c><see cref="M:com.oppwa.mobile.connect.payment.CardBrandInfo.getCvvLength()" /></c> indicates the length of a CVV code. The <c><see cref="M:com.oppwa.mobile.connect.payment.CardBrandInfo.isExpiryDateOptional()" /></c> indicates whether an account expiry date is optional or required for the brand.</para>
	/// </summary>
	/// <filter>client</filter>
	[global::Android.Runtime.Register ("com/oppwa/mobile/connect/payment/CardBrandInfo", DoNotGenerateAcw=true)]
	public sealed class CardBrandInfo : global::Java.Lang.Object, global::Android.OS.IParcelable {

		/// <summary>
		/// <para>Instance of the <c>android.os.Parcelable.Creator</c> which is used when reconstructing the object from the parcel.</para>
		/// </summary>
		/// <filter>client</filter>
		[global::Android.Runtime.Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			// Reads the Java static CREATOR field. Android uses it to rebuild a CardBrandInfo from
			// a parcel that WriteToParcel filled.
			get {
				// The field ID is resolved once and reused. The field's value is still read fresh
				// on every access.
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				// TransferLocalRef hands the local reference returned by GetStaticObjectField to
				// the wrapper, so the wrapper frees it and this getter does not.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// Cached JNI field ID for CREATOR. It stays IntPtr.Zero until the first Creator read.
		/// </summary>
		static IntPtr CREATOR_jfieldId;

		/// <summary>
		/// Holds the Java class reference. FindClass takes it by ref, so the first lookup stores
		/// the class here and later lookups return the stored value.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Every method and field lookup in this class goes through this property, so all
				// of them share the one cached class reference.
				return JNIEnv.FindClass ("com/oppwa/mobile/connect/payment/CardBrandInfo", ref java_class_handle);
			}
		}

		/// <summary>
		/// Tells the Java.Lang.Object base which Java class this wrapper binds to.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The managed type paired with ThresholdClass, used by the base class for the same
		/// binding.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (CardBrandInfo); }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. The transfer value says
		/// whether the wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		internal CardBrandInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/constructor[@name='CardBrandInfo' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public CardBrandInfo () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (CardBrandInfo)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}
				// Resolves the Java no-argument constructor "<init>" with signature ()V on first
				// use, then reuses the cached ID.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				// SetHandle binds the new Java object to this wrapper before FinishCreateInstance
				// runs. The wrapper therefore owns the handle during the finishing step.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				// Completes creation with the same class reference and constructor ID that were
				// used to start it.
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// Cached method ID for getCvvLength. Each getter and setter below keeps its own ID field
		/// in the same way.
		/// </summary>
		static IntPtr id_getCvvLength;
		public int CvvLength {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='getCvvLength' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getCvvLength", "()I", "GetGetCvvLengthHandler")]
			get {
				// Lazy lookup shared by every accessor here: the first call pays for GetMethodID,
				// and later calls skip it because the field is no longer IntPtr.Zero.
				if (id_getCvvLength == IntPtr.Zero)
					id_getCvvLength = JNIEnv.GetMethodID (class_ref, "getCvvLength", "()I");
				try {
					// The Java int comes back as a C# int with no object wrapping, so there is no
					// reference to release.
					return JNIEnv.CallIntMethod  (Handle, id_getCvvLength);
				} finally {
				}
			}
		}

		static IntPtr id_getCvvMode;
		public global::Com.Oppwa.Mobile.Connect.Payment.CVVMode CvvMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='getCvvMode' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getCvvMode", "()Lcom/oppwa/mobile/connect/payment/CVVMode;", "GetGetCvvModeHandler")]
			get {
				if (id_getCvvMode == IntPtr.Zero)
					id_getCvvMode = JNIEnv.GetMethodID (class_ref, "getCvvMode", "()Lcom/oppwa/mobile/connect/payment/CVVMode;");
				try {
					// The returned Java object is wrapped as the managed CVVMode type.
					// TransferLocalRef gives the wrapper ownership of the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.CVVMode> (JNIEnv.CallObjectMethod  (Handle, id_getCvvMode), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getDetection;
		public string Detection {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='getDetection' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDetection", "()Ljava/lang/String;", "GetGetDetectionHandler")]
			get {
				if (id_getDetection == IntPtr.Zero)
					id_getDetection = JNIEnv.GetMethodID (class_ref, "getDetection", "()Ljava/lang/String;");
				try {
					// GetString turns the returned Java string into a managed string.
					// TransferLocalRef makes it release the local reference afterwards.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getDetection), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_isExpiryDateOptional;
		public bool IsExpiryDateOptional {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='isExpiryDateOptional' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isExpiryDateOptional", "()Z", "GetIsExpiryDateOptionalHandler")]
			get {
				if (id_isExpiryDateOptional == IntPtr.Zero)
					id_isExpiryDateOptional = JNIEnv.GetMethodID (class_ref, "isExpiryDateOptional", "()Z");
				try {
					// Returns the Java boolean as a C# bool. This is the flag the setter
					// SetExpiryDateOptional changes on the Java object.
					return JNIEnv.CallBooleanMethod  (Handle, id_isExpiryDateOptional);
				} finally {
				}
			}
		}

		static IntPtr id_isLuhnCheckRequired;
		public bool IsLuhnCheckRequired {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='isLuhnCheckRequired' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isLuhnCheckRequired", "()Z", "GetIsLuhnCheckRequiredHandler")]
			get {
				if (id_isLuhnCheckRequired == IntPtr.Zero)
					id_isLuhnCheckRequired = JNIEnv.GetMethodID (class_ref, "isLuhnCheckRequired", "()Z");
				try {
					// Same boolean call pattern. The value reflects the last SetLuhnCheckRequired
					// call made on the Java side.
					return JNIEnv.CallBooleanMethod  (Handle, id_isLuhnCheckRequired);
				} finally {
				}
			}
		}

		static IntPtr id_isMobilePhoneRequired;
		public bool IsMobilePhoneRequired {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='isMobilePhoneRequired' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isMobilePhoneRequired", "()Z", "GetIsMobilePhoneRequiredHandler")]
			get {
				if (id_isMobilePhoneRequired == IntPtr.Zero)
					id_isMobilePhoneRequired = JNIEnv.GetMethodID (class_ref, "isMobilePhoneRequired", "()Z");
				try {
					// Same boolean call pattern, paired with SetMobilePhoneRequired.
					return JNIEnv.CallBooleanMethod  (Handle, id_isMobilePhoneRequired);
				} finally {
				}
			}
		}

		static IntPtr id_getPattern;
		public string Pattern {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='getPattern' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPattern", "()Ljava/lang/String;", "GetGetPatternHandler")]
			get {
				if (id_getPattern == IntPtr.Zero)
					id_getPattern = JNIEnv.GetMethodID (class_ref, "getPattern", "()Ljava/lang/String;");
				try {
					// Returns the pattern string stored by SetPattern, converted and released the
					// same way as Detection.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getPattern), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_getValidation;
		public string Validation {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='getValidation' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getValidation", "()Ljava/lang/String;", "GetGetValidationHandler")]
			get {
				if (id_getValidation == IntPtr.Zero)
					id_getValidation = JNIEnv.GetMethodID (class_ref, "getValidation", "()Ljava/lang/String;");
				try {
					// Returns the validation string stored by SetValidation, converted and
					// released the same way as Detection.
					return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getValidation), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static IntPtr id_describeContents;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='describeContents' and count(parameter)=0]"
		[global::Android.Runtime.Register ("describeContents", "()I", "")]
		public int DescribeContents ()
		{
			// Part of the Android.OS.IParcelable contract, answered by the Java object rather than
			// computed here.
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			try {
				// The Java method's int result is returned unchanged.
				return JNIEnv.CallIntMethod  (Handle, id_describeContents);
			} finally {
			}
		}

		static IntPtr id_setCvvLength_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='setCvvLength' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setCvvLength", "(I)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;", "")]
		public unsafe global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo SetCvvLength (int p0)
		{
			// The signature's return type is CardBrandInfo, which is why the call below is
			// CallObjectMethod even though this is a setter.
			if (id_setCvvLength_I == IntPtr.Zero)
				id_setCvvLength_I = JNIEnv.GetMethodID (class_ref, "setCvvLength", "(I)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;");
			try {
				// One JValue on the stack holds the single argument. The call returns before the
				// stack frame ends, so this memory only has to live for the call.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				// Chaining example: info.SetCvvLength(3).SetLuhnCheckRequired(true) packs 3 as a
				// Java int, then calls the next setter on the wrapper built from the object the
				// Java setter returned.
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo> (JNIEnv.CallObjectMethod  (Handle, id_setCvvLength_I, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_setCvvMode_Lcom_oppwa_mobile_connect_payment_CVVMode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='setCvvMode' and count(parameter)=1 and parameter[1][@type='com.oppwa.mobile.connect.payment.CVVMode']]"
		[global::Android.Runtime.Register ("setCvvMode", "(Lcom/oppwa/mobile/connect/payment/CVVMode;)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;", "")]
		public unsafe global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo SetCvvMode (global::Com.Oppwa.Mobile.Connect.Payment.CVVMode p0)
		{
			// Method ID for the setter that takes a CVVMode. It is resolved once, like the others.
			if (id_setCvvMode_Lcom_oppwa_mobile_connect_payment_CVVMode_ == IntPtr.Zero)
				id_setCvvMode_Lcom_oppwa_mobile_connect_payment_CVVMode_ = JNIEnv.GetMethodID (class_ref, "setCvvMode", "(Lcom/oppwa/mobile/connect/payment/CVVMode;)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;");
			try {
				JValue* __args = stackalloc JValue [1];
				// A JValue built from the CVVMode wrapper carries its Java handle, so the Java
				// method receives the underlying object.
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo> (JNIEnv.CallObjectMethod  (Handle, id_setCvvMode_Lcom_oppwa_mobile_connect_payment_CVVMode_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_setDetection_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='setDetection' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setDetection", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;", "")]
		public unsafe global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo SetDetection (string p0)
		{
			if (id_setDetection_Ljava_lang_String_ == IntPtr.Zero)
				id_setDetection_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setDetection", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;");
			// Builds a Java string from p0, which creates a local reference that this method owns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The Java setter receives the new string, and its return value is wrapped for
				// chaining like the other setters.
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo> (JNIEnv.CallObjectMethod  (Handle, id_setDetection_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs even if the Java call throws, so the local string reference from NewString
				// is never left behind.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_setExpiryDateOptional_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='setExpiryDateOptional' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setExpiryDateOptional", "(Z)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;", "")]
		public unsafe global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo SetExpiryDateOptional (bool p0)
		{
			// Method ID for setExpiryDateOptional with signature (Z), which takes a Java boolean.
			if (id_setExpiryDateOptional_Z == IntPtr.Zero)
				id_setExpiryDateOptional_Z = JNIEnv.GetMethodID (class_ref, "setExpiryDateOptional", "(Z)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;");
			try {
				JValue* __args = stackalloc JValue [1];
				// The C# bool is packed into the JValue as a Java boolean to match that signature.
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo> (JNIEnv.CallObjectMethod  (Handle, id_setExpiryDateOptional_Z, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_setLuhnCheckRequired_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='setLuhnCheckRequired' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setLuhnCheckRequired", "(Z)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;", "")]
		public unsafe global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo SetLuhnCheckRequired (bool p0)
		{
			if (id_setLuhnCheckRequired_Z == IntPtr.Zero)
				id_setLuhnCheckRequired_Z = JNIEnv.GetMethodID (class_ref, "setLuhnCheckRequired", "(Z)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;");
			try {
				JValue* __args = stackalloc JValue [1];
				// Same boolean packing as SetExpiryDateOptional. Its value is what
				// IsLuhnCheckRequired later reports.
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo> (JNIEnv.CallObjectMethod  (Handle, id_setLuhnCheckRequired_Z, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_setMobilePhoneRequired_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='setMobilePhoneRequired' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setMobilePhoneRequired", "(Z)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;", "")]
		public unsafe global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo SetMobilePhoneRequired (bool p0)
		{
			if (id_setMobilePhoneRequired_Z == IntPtr.Zero)
				id_setMobilePhoneRequired_Z = JNIEnv.GetMethodID (class_ref, "setMobilePhoneRequired", "(Z)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;");
			try {
				JValue* __args = stackalloc JValue [1];
				// Same boolean packing. Its value is what IsMobilePhoneRequired later reports.
				__args [0] = new JValue (p0);
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo> (JNIEnv.CallObjectMethod  (Handle, id_setMobilePhoneRequired_Z, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_setPattern_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='setPattern' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setPattern", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;", "")]
		public unsafe global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo SetPattern (string p0)
		{
			if (id_setPattern_Ljava_lang_String_ == IntPtr.Zero)
				id_setPattern_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setPattern", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;");
			// Same string handling as SetDetection: this method creates the local reference and
			// must delete it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo> (JNIEnv.CallObjectMethod  (Handle, id_setPattern_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the Java string on both the success path and the exception path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_setValidation_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='setValidation' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setValidation", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;", "")]
		public unsafe global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo SetValidation (string p0)
		{
			if (id_setValidation_Ljava_lang_String_ == IntPtr.Zero)
				id_setValidation_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setValidation", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/payment/CardBrandInfo;");
			// The validation string crosses into Java as a new local reference owned by this
			// method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.CardBrandInfo> (JNIEnv.CallObjectMethod  (Handle, id_setValidation_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes that reference after the call, whether the call succeeded or threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.payment']/class[@name='CardBrandInfo']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
		{
			// Method ID for writeToParcel with signature (Landroid/os/Parcel;I)V: a parcel, an int
			// of flags, and no return value.
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			try {
				// Two stack slots hold the parcel and the flags.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				// The flags enum is cast to int because the Java signature takes a plain int.
				__args [1] = new JValue ((int) p1);
				// CallVoidMethod is used because the Java method returns nothing. The parcel is
				// filled on the Java side, and the Creator can then rebuild the object from it.
				JNIEnv.CallVoidMethod  (Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
			} finally {
			}
		}

	}
}
