/*
 * Exposes two Java enum classes from the checkout library to C# on Android through JNI. Every
 * member follows the same path: on its first call it looks up a field or method ID against
 * class_ref and stores it in its own static IntPtr. Each later call reuses that ID, calls into
 * Java, and wraps any returned object reference with Java.Lang.Object.GetObject. Each class
 * resolves its Java class through class_ref, which caches the handle in java_class_handle, so
 * every member depends on that lookup succeeding. The payment-method enum links to the
 * security-policy enum through its CheckoutSecurityPolicyMode getter and setter, and both enums
 * implement IParcelable by forwarding to their Java counterparts.
 */
using System;
using Android.Runtime;

namespace Com.Oppwa.Mobile.Connect.Checkout.Meta
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']"
	[global::Android.Runtime.Register ("com/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod", DoNotGenerateAcw=true)]
	public sealed class CheckoutPaymentMethod : global::Java.Lang.Enum, global::Android.OS.IParcelable {
		/// <summary>
		/// Cached JNI static field ID for this constant. IntPtr.Zero means it has not been looked
		/// up yet. Field IDs are fixed for a loaded class, so the ID is fetched once and then
		/// reused by every read.
		/// </summary>
		static IntPtr ALIPAY_jfieldId;

		/// <summary>
		/// Each read calls GetStaticObjectField again and builds a wrapper for the result, so only
		/// the field ID is cached, not the wrapper object.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Alipay {
			[Register ("ALIPAY")]
			get {
				// The lookup happens on first use, not when the type loads. A misspelled name or
				// type descriptor therefore fails only when this getter first runs.
				if (ALIPAY_jfieldId == IntPtr.Zero)
					ALIPAY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ALIPAY", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				// TransferLocalRef hands the local reference returned by GetStaticObjectField to
				// the wrapper, which releases it. That is why no DeleteLocalRef follows this call.
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, ALIPAY_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID cache for the next constant. It works like ALIPAY_jfieldId: zero until the
		/// first read of its property.
		/// </summary>
		static IntPtr AMEX_jfieldId;

		/// <summary>
		/// Same pattern as the property above. Only the Java field name in the lookup differs, and
		/// it must match the Java constant exactly.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Amex {
			[Register ("AMEX")]
			get {
				// The descriptor string is the JNI form of the enum's own type. Static constants
				// of an enum are typed as the enum class.
				if (AMEX_jfieldId == IntPtr.Zero)
					AMEX_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AMEX", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, AMEX_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached static field ID. It stays zero until the property below first runs.
		/// </summary>
		static IntPtr BOLETO_jfieldId;

		/// <summary>
		/// Returns the Java constant wrapped as CheckoutPaymentMethod. Because the Java enum holds
		/// a single instance per constant, reads that wrap the same handle refer to the same Java
		/// object.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Boleto {
			[Register ("BOLETO")]
			get {
				if (BOLETO_jfieldId == IntPtr.Zero)
					BOLETO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BOLETO", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, BOLETO_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID for a constant whose Java name has an underscore. The C# name drops the
		/// underscore and uses PascalCase, while the lookup keeps the Java spelling.
		/// </summary>
		static IntPtr CHINA_UNIONPAY_jfieldId;

		/// <summary>
		/// The property name and the string passed to GetStaticFieldID differ in form. Renaming the
		/// property is harmless, but changing the string breaks the lookup.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod ChinaUnionpay {
			[Register ("CHINA_UNIONPAY")]
			get {
				if (CHINA_UNIONPAY_jfieldId == IntPtr.Zero)
					CHINA_UNIONPAY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CHINA_UNIONPAY", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, CHINA_UNIONPAY_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID for the Parcelable CREATOR field, which the Android parceling contract
		/// requires a Parcelable class to expose.
		/// </summary>
		static IntPtr CREATOR_jfieldId;

		/// <summary>
		/// Unlike the constants, this returns the creator typed as IParcelableCreator. Code that
		/// rebuilds this enum from a Parcel uses it.
		/// </summary>
		public static unsafe global::Android.OS.IParcelableCreator Creator {
			[Register ("CREATOR")]
			get {
				// The descriptor names the nested Java interface with a dollar sign, which is the
				// JNI spelling for Parcelable.Creator.
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached static field ID. It follows the same lazy rule as the other constant caches.
		/// </summary>
		static IntPtr DINERS_jfieldId;

		/// <summary>
		/// Wraps the Java constant of the same name. Each call allocates or looks up a managed peer
		/// through GetObject.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Diners {
			[Register ("DINERS")]
			get {
				if (DINERS_jfieldId == IntPtr.Zero)
					DINERS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DINERS", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, DINERS_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Field ID cache for a constant with two underscores in its Java name.
		/// </summary>
		static IntPtr DIRECT_DEBIT_SEPA_jfieldId;

		/// <summary>
		/// The C# name joins the parts of the Java name. The lookup string below must keep them
		/// exactly as written in Java.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod DirectDebitSepa {
			[Register ("DIRECT_DEBIT_SEPA")]
			get {
				if (DIRECT_DEBIT_SEPA_jfieldId == IntPtr.Zero)
					DIRECT_DEBIT_SEPA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DIRECT_DEBIT_SEPA", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, DIRECT_DEBIT_SEPA_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID, filled on the first read of the property below.
		/// </summary>
		static IntPtr DISCOVER_jfieldId;

		/// <summary>
		/// Wraps the Java constant. As with the others, a null Java value would come back as null,
		/// because GetObject returns null for a zero handle.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Discover {
			[Register ("DISCOVER")]
			get {
				if (DISCOVER_jfieldId == IntPtr.Zero)
					DISCOVER_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DISCOVER", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, DISCOVER_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID for this constant.
		/// </summary>
		static IntPtr IDEAL_jfieldId;

		/// <summary>
		/// Returns the Java enum constant of the same name as a managed wrapper.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Ideal {
			[Register ("IDEAL")]
			get {
				if (IDEAL_jfieldId == IntPtr.Zero)
					IDEAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "IDEAL", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, IDEAL_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID. The C# property uses mixed case, while the Java name stays in capitals.
		/// </summary>
		static IntPtr JCB_jfieldId;

		/// <summary>
		/// Wrapper getter for the Java constant named in the lookup below.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Jcb {
			[Register ("JCB")]
			get {
				if (JCB_jfieldId == IntPtr.Zero)
					JCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "JCB", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, JCB_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID for this constant.
		/// </summary>
		static IntPtr MASTERCARD_jfieldId;

		/// <summary>
		/// Same lazy lookup and wrap as every other constant getter in this class.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Mastercard {
			[Register ("MASTERCARD")]
			get {
				if (MASTERCARD_jfieldId == IntPtr.Zero)
					MASTERCARD_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MASTERCARD", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, MASTERCARD_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID for this constant.
		/// </summary>
		static IntPtr PAYPAL_jfieldId;

		/// <summary>
		/// Returns the wrapped Java constant.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Paypal {
			[Register ("PAYPAL")]
			get {
				if (PAYPAL_jfieldId == IntPtr.Zero)
					PAYPAL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "PAYPAL", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, PAYPAL_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID for this constant.
		/// </summary>
		static IntPtr SOFORT_jfieldId;

		/// <summary>
		/// Returns the wrapped Java constant. Its Java name is the string passed to
		/// GetStaticFieldID.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Sofort {
			[Register ("SOFORT")]
			get {
				if (SOFORT_jfieldId == IntPtr.Zero)
					SOFORT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SOFORT", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, SOFORT_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID. It is separate from CHINA_UNIONPAY_jfieldId, because the two properties
		/// read different Java fields.
		/// </summary>
		static IntPtr UNIONPAY_jfieldId;

		/// <summary>
		/// Reads the UNIONPAY field, not CHINA_UNIONPAY. The two are distinct Java constants.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Unionpay {
			[Register ("UNIONPAY")]
			get {
				if (UNIONPAY_jfieldId == IntPtr.Zero)
					UNIONPAY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNIONPAY", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, UNIONPAY_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID for the last constant of this class.
		/// </summary>
		static IntPtr VISA_jfieldId;

		/// <summary>
		/// Returns the wrapped Java constant.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod Visa {
			[Register ("VISA")]
			get {
				if (VISA_jfieldId == IntPtr.Zero)
					VISA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VISA", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.GetStaticObjectField (class_ref, VISA_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Filled by JNIEnv.FindClass on first use and reused afterward. Every field and method
		/// lookup in this class goes through it.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every member passes this to its lookup or call. If the Java class is not in the app, the
		/// first member that runs fails here.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reported to the Java.Lang.Object base, together with ThresholdType, to tell the binding
		/// runtime which Java class and managed type this wrapper stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CheckoutPaymentMethod); }
		}

		/// <summary>
		/// Only the runtime builds instances, by wrapping an existing Java reference. transfer says
		/// whether the new peer takes over that reference or copies it.
		/// </summary>
		internal CheckoutPaymentMethod (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Method IDs belong to the class, not to an object. One static cache therefore serves
		/// calls on every constant.
		/// </summary>
		static IntPtr id_getBrand;
		/// <summary>
		/// Calls the Java getter on this constant's own handle and wraps the returned brand object.
		/// </summary>
		public unsafe global::Com.Oppwa.Mobile.Connect.Payment.PaymentParamsBrand Brand {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']/method[@name='getBrand' and count(parameter)=0]"
			[Register ("getBrand", "()Lcom/oppwa/mobile/connect/payment/PaymentParamsBrand;", "GetGetBrandHandler")]
			get {
				if (id_getBrand == IntPtr.Zero)
					id_getBrand = JNIEnv.GetMethodID (class_ref, "getBrand", "()Lcom/oppwa/mobile/connect/payment/PaymentParamsBrand;");
				// The cast to Java.Lang.Object selects the base Handle, the JNI reference of this
				// peer. The Java method runs on that object.
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Payment.PaymentParamsBrand> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getBrand), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached method ID for the security-mode getter, shared by all instances.
		/// </summary>
		static IntPtr id_getCheckoutSecurityPolicyMode;
		/// <summary>
		/// Links the two enums in this namespace. It returns a CheckoutSecurityPolicyMode wrapper
		/// from the class defined further down.
		/// </summary>
		public unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode CheckoutSecurityPolicyMode {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']/method[@name='getCheckoutSecurityPolicyMode' and count(parameter)=0]"
			[Register ("getCheckoutSecurityPolicyMode", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;", "GetGetCheckoutSecurityPolicyModeHandler")]
			get {
				if (id_getCheckoutSecurityPolicyMode == IntPtr.Zero)
					id_getCheckoutSecurityPolicyMode = JNIEnv.GetMethodID (class_ref, "getCheckoutSecurityPolicyMode", "()Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;");
				// The result is wrapped as the other enum type. Its class lookup goes through that
				// type's own class_ref, not this one.
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getCheckoutSecurityPolicyMode), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_getIconResId;
		/// <summary>
		/// Returns a plain int from Java with no wrapping, so there is no reference to release.
		/// </summary>
		public unsafe int IconResId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']/method[@name='getIconResId' and count(parameter)=0]"
			[Register ("getIconResId", "()I", "GetGetIconResIdHandler")]
			get {
				if (id_getIconResId == IntPtr.Zero)
					id_getIconResId = JNIEnv.GetMethodID (class_ref, "getIconResId", "()I");
				// CallIntMethod returns the primitive directly, unlike the object getters, which
				// go through GetObject.
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getIconResId);
			}
		}

		static IntPtr id_getTitleResId;
		/// <summary>
		/// An int read straight from the Java getter. The code does not check its value.
		/// </summary>
		public unsafe int TitleResId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']/method[@name='getTitleResId' and count(parameter)=0]"
			[Register ("getTitleResId", "()I", "GetGetTitleResIdHandler")]
			get {
				if (id_getTitleResId == IntPtr.Zero)
					id_getTitleResId = JNIEnv.GetMethodID (class_ref, "getTitleResId", "()I");
				return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getTitleResId);
			}
		}

		/// <summary>
		/// Cached ID for the IParcelable method, which this class forwards to Java.
		/// </summary>
		static IntPtr id_describeContents;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "")]
		public unsafe int DescribeContents ()
		{
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_describeContents);
		}

		/// <summary>
		/// Cached static method ID. The long name encodes the Java parameter type so that overloads
		/// would get separate caches.
		/// </summary>
		static IntPtr id_getByBrand_Lcom_oppwa_mobile_connect_payment_PaymentParamsBrand_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']/method[@name='getByBrand' and count(parameter)=1 and parameter[1][@type='com.oppwa.mobile.connect.payment.PaymentParamsBrand']]"
		[Register ("getByBrand", "(Lcom/oppwa/mobile/connect/payment/PaymentParamsBrand;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;", "")]
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod GetByBrand (global::Com.Oppwa.Mobile.Connect.Payment.PaymentParamsBrand p0)
		{
			// GetStaticMethodID is used because getByBrand is static in Java. Using GetMethodID
			// would not find it.
			if (id_getByBrand_Lcom_oppwa_mobile_connect_payment_PaymentParamsBrand_ == IntPtr.Zero)
				id_getByBrand_Lcom_oppwa_mobile_connect_payment_PaymentParamsBrand_ = JNIEnv.GetStaticMethodID (class_ref, "getByBrand", "(Lcom/oppwa/mobile/connect/payment/PaymentParamsBrand;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
			// One JValue slot per Java parameter, in signature order. The stack space is freed
			// when the method returns.
			JValue* __args = stackalloc JValue [1];
			// The JValue built from p0 carries the handle of the Java brand object.
			__args [0] = new JValue (p0);
			// CallStaticObjectMethod targets class_ref, not an instance handle, and the returned
			// local reference is handed to the wrapper.
			global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod __ret = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getByBrand_Lcom_oppwa_mobile_connect_payment_PaymentParamsBrand_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached static method ID for the string-based lookup.
		/// </summary>
		static IntPtr id_getByName_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']/method[@name='getByName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getByName", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;", "")]
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod GetByName (string p0)
		{
			if (id_getByName_Ljava_lang_String_ == IntPtr.Zero)
				id_getByName_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getByName", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
			// NewString creates a local Java string that only this method owns. It must be
			// released after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The try makes sure the string reference is deleted even when the Java call throws.
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod __ret = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getByName_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// The string is released here, but the returned enum reference is not, because
				// TransferLocalRef gave it to the wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached method ID. The name spells out the parameter type, as the other overload-safe
		/// caches do.
		/// </summary>
		static IntPtr id_setCheckoutSecurityPolicyMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']/method[@name='setCheckoutSecurityPolicyMode' and count(parameter)=1 and parameter[1][@type='com.oppwa.mobile.connect.checkout.meta.CheckoutSecurityPolicyMode']]"
		[Register ("setCheckoutSecurityPolicyMode", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;", "")]
		public unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod SetCheckoutSecurityPolicyMode (global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode p0)
		{
			if (id_setCheckoutSecurityPolicyMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ == IntPtr.Zero)
				id_setCheckoutSecurityPolicyMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_ = JNIEnv.GetMethodID (class_ref, "setCheckoutSecurityPolicyMode", "(Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
			JValue* __args = stackalloc JValue [1];
			// The JValue built from p0 carries the Java handle of the chosen mode.
			__args [0] = new JValue (p0);
			// This is an instance call on this.Handle, unlike the static lookups above, so the
			// mode is applied to the Java constant this wrapper refers to.
			global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod __ret = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_setCheckoutSecurityPolicyMode_Lcom_oppwa_mobile_connect_checkout_meta_CheckoutSecurityPolicyMode_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached method ID for the enum's standard valueOf.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;", "")]
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
			// Same ownership rule as GetByName: the string is created here and deleted in the
			// finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod __ret = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached method ID for the enum's standard values method.
		/// </summary>
		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;", "")]
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/oppwa/mobile/connect/checkout/meta/CheckoutPaymentMethod;");
			// GetArray copies the Java array into a C# array of wrappers and takes over the
			// array's local reference through TransferLocalRef.
			return (global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutPaymentMethod));
		}

		/// <summary>
		/// Cached method ID. The descriptor (Landroid/os/Parcel;I)V means a Parcel and an int,
		/// returning void.
		/// </summary>
		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutPaymentMethod']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
		{
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			// Two slots, one for the Parcel and one for the flags, in the order the Java signature
			// lists them.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// The flags enum is cast to int because the Java parameter is a plain int. Unknown
			// flag bits pass through unchanged.
			__args [1] = new JValue ((int) p1);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutSecurityPolicyMode']"
	[global::Android.Runtime.Register ("com/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode", DoNotGenerateAcw=true)]
	public sealed class CheckoutSecurityPolicyMode : global::Java.Lang.Enum, global::Android.OS.IParcelable {
		/// <summary>
		/// Cached field ID for this class's CREATOR. It is separate from the field with the same
		/// name in CheckoutPaymentMethod.
		/// </summary>
		static IntPtr CREATOR_jfieldId;

		/// <summary>
		/// Parcelable creator of the security-mode enum, returned through this class's own
		/// class_ref.
		/// </summary>
		public static unsafe global::Android.OS.IParcelableCreator Creator {
			[Register ("CREATOR")]
			get {
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID for the first of this enum's three constants.
		/// </summary>
		static IntPtr DEVICE_AUTH_NOT_REQUIRED_jfieldId;

		/// <summary>
		/// Wraps the Java constant of the same name. Values of this type are passed to
		/// SetCheckoutSecurityPolicyMode.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode DeviceAuthNotRequired {
			[Register ("DEVICE_AUTH_NOT_REQUIRED")]
			get {
				if (DEVICE_AUTH_NOT_REQUIRED_jfieldId == IntPtr.Zero)
					DEVICE_AUTH_NOT_REQUIRED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_AUTH_NOT_REQUIRED", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode> (JNIEnv.GetStaticObjectField (class_ref, DEVICE_AUTH_NOT_REQUIRED_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID for the next constant.
		/// </summary>
		static IntPtr DEVICE_AUTH_REQUIRED_jfieldId;

		/// <summary>
		/// Returns the wrapped Java constant. Each read refetches the field but reuses the cached
		/// ID.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode DeviceAuthRequired {
			[Register ("DEVICE_AUTH_REQUIRED")]
			get {
				if (DEVICE_AUTH_REQUIRED_jfieldId == IntPtr.Zero)
					DEVICE_AUTH_REQUIRED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_AUTH_REQUIRED", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode> (JNIEnv.GetStaticObjectField (class_ref, DEVICE_AUTH_REQUIRED_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached field ID. Its long Java name must appear unchanged in the lookup string.
		/// </summary>
		static IntPtr DEVICE_AUTH_REQUIRED_IF_AVAILABLE_jfieldId;

		/// <summary>
		/// Returns the third constant, following the same lazy lookup and wrap pattern.
		/// </summary>
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode DeviceAuthRequiredIfAvailable {
			[Register ("DEVICE_AUTH_REQUIRED_IF_AVAILABLE")]
			get {
				if (DEVICE_AUTH_REQUIRED_IF_AVAILABLE_jfieldId == IntPtr.Zero)
					DEVICE_AUTH_REQUIRED_IF_AVAILABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DEVICE_AUTH_REQUIRED_IF_AVAILABLE", "Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;");
				return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode> (JNIEnv.GetStaticObjectField (class_ref, DEVICE_AUTH_REQUIRED_IF_AVAILABLE_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Class handle cache for this enum, independent of the one in CheckoutPaymentMethod.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// All members of this class resolve IDs against this. It fails on first use if the Java
		/// class is missing.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reported to the binding base, as in the first class, naming this Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (CheckoutSecurityPolicyMode); }
		}

		/// <summary>
		/// Runtime-only constructor. Instances are always wrappers around Java references.
		/// </summary>
		internal CheckoutSecurityPolicyMode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID for describeContents on this class. Method IDs are per class, so it cannot
		/// share the cache in CheckoutPaymentMethod.
		/// </summary>
		static IntPtr id_describeContents;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutSecurityPolicyMode']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "")]
		public unsafe int DescribeContents ()
		{
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_describeContents);
		}

		/// <summary>
		/// Cached static method ID for the name lookup.
		/// </summary>
		static IntPtr id_getByName_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutSecurityPolicyMode']/method[@name='getByName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getByName", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;", "")]
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode GetByName (string p0)
		{
			// Resolved as a static method on this class's class_ref.
			if (id_getByName_Ljava_lang_String_ == IntPtr.Zero)
				id_getByName_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "getByName", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;");
			// Local string reference, owned only by this call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode __ret = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getByName_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached method ID for this enum's valueOf.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutSecurityPolicyMode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;", "")]
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode __ret = global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached method ID for values.
		/// </summary>
		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutSecurityPolicyMode']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;", "")]
		public static unsafe global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/oppwa/mobile/connect/checkout/meta/CheckoutSecurityPolicyMode;");
			return (global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Oppwa.Mobile.Connect.Checkout.Meta.CheckoutSecurityPolicyMode));
		}

		/// <summary>
		/// Cached method ID for the Parcel write on this class.
		/// </summary>
		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.checkout.meta']/class[@name='CheckoutSecurityPolicyMode']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
		{
			if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
				id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
			// Two argument slots, in Java signature order: Parcel first, then flags.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue ((int) p1);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
		}
	}
}
