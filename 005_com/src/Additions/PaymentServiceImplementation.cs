/*
 * Exposes a Java enum of payment error constants to C# through JNI. Each constant is a static
 * property that reads the matching static field of the Java class, and the remaining members
 * forward the enum and Parcelable methods to their Java counterparts. Every member goes through
 * class_ref, which resolves and caches the Java class handle on first use. Each member also caches
 * its own field or method ID in a static IntPtr that starts at zero and is filled on its first
 * call. Java objects returned by these calls come back as local references handed to wrapper
 * objects, so the references are released, and arguments bound for Java are packed into
 * stack-allocated JValue arrays.
 */
using System;
using Android.Runtime;

namespace Com.Oppwa.Mobile.Connect.Exception
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.oppwa.mobile.connect.exception']/class[@name='ErrorCode']"
    [global::Android.Runtime.Register("com/oppwa/mobile/connect/exception/ErrorCode", DoNotGenerateAcw=true)]
    public sealed class ErrorCode : global::Java.Lang.Enum, global::Android.OS.IParcelable {
        /// <summary>
        /// The Java class implements Parcelable, so it carries a static CREATOR object that Android
        /// uses to rebuild instances from a Parcel. This property hands that object to C# as an
        /// IParcelableCreator instead of an ErrorCode.
        /// </summary>
        [global::Android.Runtime.Register ("CREATOR")]
        public static global::Android.OS.IParcelableCreator Creator {
            get {
                // The field ID is looked up only while the cache is still zero. A JNI field ID
                // stays valid as long as the class is loaded, so one lookup serves every later
                // call. Two threads arriving here together would each look up the same ID and
                // store the same value.
                if (CREATOR_jfieldId == System.IntPtr.Zero)
                    CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
                // GetStaticObjectField yields a local JNI reference. TransferLocalRef gives that
                // reference to the returned wrapper, which releases it, so repeated reads do not
                // fill the thread's local reference table.
                return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        /// <summary>
        /// Cached JNI field ID for CREATOR, read only by the Creator getter. It holds IntPtr.Zero
        /// until the first read.
        /// </summary>
        static IntPtr CREATOR_jfieldId;

        /// <summary>
        /// The Register name ties this property to the Java field it reads. The C# property name
        /// can change freely, but this string and the name passed to GetStaticFieldID below must
        /// both keep matching the Java constant exactly.
        /// </summary>
        [global::Android.Runtime.Register ("ERROR_CODE_CHECKOUT_SETTINGS_MISSED")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodeCheckoutSettingsMissed {
            get {
                // Same lazy pattern as Creator: the ID is resolved once, keyed on the field name
                // and on the JNI type descriptor of the enum class itself.
                if (ERROR_CODE_CHECKOUT_SETTINGS_MISSED_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_CHECKOUT_SETTINGS_MISSED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_CHECKOUT_SETTINGS_MISSED", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                // The constant is read from Java on every access instead of being held in a
                // managed field. Even after the ID is cached, each read still crosses JNI once and
                // yields a fresh wrapper handle to the same Java constant.
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_CHECKOUT_SETTINGS_MISSED_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        /// <summary>
        /// Default initialization leaves this at IntPtr.Zero, which is the sentinel the getter
        /// tests before doing the lookup.
        /// </summary>
        static IntPtr ERROR_CODE_CHECKOUT_SETTINGS_MISSED_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_GOOGLEPAY")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodeGooglepay {
            get {
                // The descriptor "Lcom/oppwa/mobile/connect/exception/ErrorCode;" names the
                // field's type in JNI form: L, the slash-separated class path, then a semicolon.
                // If the name or descriptor does not match the Java class, the lookup fails, the
                // cache stays zero, and the next access tries again.
                if (ERROR_CODE_GOOGLEPAY_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_GOOGLEPAY_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_GOOGLEPAY", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                // GetObject wraps the Java enum object in this ErrorCode class through its
                // internal (IntPtr, JniHandleOwnership) constructor. Every constant property
                // therefore returns the same managed type as ValueOf and Values.
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_GOOGLEPAY_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        /// <summary>
        /// One cache per constant: resolving this ID does nothing for any other constant, so the
        /// first read of each constant pays for its own lookup.
        /// </summary>
        static IntPtr ERROR_CODE_GOOGLEPAY_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_NO_AVAILABLE_PAYMENT_METHODS")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodeNoAvailablePaymentMethods {
            get {
                // The zero test and the assignment are not locked together. This is harmless here
                // because every thread that reaches the lookup obtains the identical ID.
                if (ERROR_CODE_NO_AVAILABLE_PAYMENT_METHODS_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_NO_AVAILABLE_PAYMENT_METHODS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_NO_AVAILABLE_PAYMENT_METHODS", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                // Reading the static field needs both the class reference and the field ID.
                // class_ref is passed again here rather than stored locally, and it returns the
                // handle it cached on the first use of any member.
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_NO_AVAILABLE_PAYMENT_METHODS_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        /// <summary>
        /// Like the other ID caches, this field is private to the class and written only by its own
        /// getter.
        /// </summary>
        static IntPtr ERROR_CODE_NO_AVAILABLE_PAYMENT_METHODS_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_METHOD_NOT_AVAILABLE")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentMethodNotAvailable {
            get {
                // From here on every getter repeats the same two-step sequence. Any new constant
                // added on the Java side needs its own Register attribute, getter and ID field
                // following this shape; nothing enumerates the Java fields automatically.
                if (ERROR_CODE_PAYMENT_METHOD_NOT_AVAILABLE_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_METHOD_NOT_AVAILABLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_METHOD_NOT_AVAILABLE", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_METHOD_NOT_AVAILABLE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_METHOD_NOT_AVAILABLE_jfieldId;

        /// <summary>
        /// The PAYMENT_PARAMS_BANK_ACCOUNT_ prefix is part of the Java field name. It is spelled
        /// out in full in the Register attribute and again in the GetStaticFieldID call, and both
        /// copies must agree with the Java constant.
        /// </summary>
        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_CODE_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsBankAccountBankCodeInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_CODE_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_CODE_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_CODE_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                // A read here never touches the other bank account constants. Each one is resolved
                // and read independently, even though they share a prefix.
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_CODE_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_CODE_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_NAME_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsBankAccountBankNameInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_NAME_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_NAME_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_NAME_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_NAME_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BANK_NAME_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BIC_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsBankAccountBicInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BIC_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BIC_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BIC_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                // The returned wrapper carries only the Java handle. To get the numeric code
                // behind the constant, call GetErrorCode on it, which makes one more JNI call.
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BIC_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_BIC_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_COUNTRY_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsBankAccountCountryInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_COUNTRY_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_COUNTRY_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_COUNTRY_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_COUNTRY_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        /// <summary>
        /// Distinct static fields keep each constant's ID separate. Sharing one cache between two
        /// constants would make the second getter read the first constant's field.
        /// </summary>
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_COUNTRY_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_HOLDER_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsBankAccountHolderInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_HOLDER_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_HOLDER_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_HOLDER_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_HOLDER_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_HOLDER_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_IBAN_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsBankAccountIbanInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_IBAN_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_IBAN_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_IBAN_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_IBAN_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_IBAN_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_NUMBER_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsBankAccountNumberInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_NUMBER_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_NUMBER_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_NUMBER_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_NUMBER_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_BANK_ACCOUNT_NUMBER_INVALID_jfieldId;

        /// <summary>
        /// The PAYMENT_PARAMS_CARD_ constants that follow use the identical read path. Only the
        /// Java field name in the two string literals and the name of the cache field differ
        /// between them.
        /// </summary>
        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_CARD_BRAND_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsCardBrandInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_CARD_BRAND_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_CARD_BRAND_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_CARD_BRAND_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_CARD_BRAND_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_CARD_BRAND_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_CARD_CVV_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsCardCvvInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_CARD_CVV_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_CARD_CVV_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_CARD_CVV_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_CARD_CVV_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_CARD_CVV_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_CARD_EXPIRED")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsCardExpired {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_CARD_EXPIRED_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_CARD_EXPIRED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_CARD_EXPIRED", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                // As with every constant getter, a failed lookup leaves the cache at zero. A later
                // read of this property will attempt GetStaticFieldID again rather than reuse a
                // bad ID.
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_CARD_EXPIRED_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_CARD_EXPIRED_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_CARD_HOLDER_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsCardHolderInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_CARD_HOLDER_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_CARD_HOLDER_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_CARD_HOLDER_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_CARD_HOLDER_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_CARD_HOLDER_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_CARD_MOBILE_PHONE_NUMBER_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsCardMobilePhoneNumberInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_CARD_MOBILE_PHONE_NUMBER_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_CARD_MOBILE_PHONE_NUMBER_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_CARD_MOBILE_PHONE_NUMBER_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_CARD_MOBILE_PHONE_NUMBER_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_CARD_MOBILE_PHONE_NUMBER_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_CARD_MONTH_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsCardMonthInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_CARD_MONTH_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_CARD_MONTH_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_CARD_MONTH_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_CARD_MONTH_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_CARD_MONTH_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_CARD_NUMBER_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsCardNumberInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_CARD_NUMBER_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_CARD_NUMBER_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_CARD_NUMBER_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                // The property name drops the underscores and capitalizes each word of the Java
                // name, for example ERROR_CODE_PAYMENT_PARAMS_CARD_NUMBER_INVALID becomes
                // ErrorCodePaymentParamsCardNumberInvalid. ValueOf, however, expects the Java
                // spelling.
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_CARD_NUMBER_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_CARD_NUMBER_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_CARD_YEAR_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsCardYearInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_CARD_YEAR_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_CARD_YEAR_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_CARD_YEAR_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_CARD_YEAR_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_CARD_YEAR_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_CHECKOUT_ID_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsCheckoutIdInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_CHECKOUT_ID_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_CHECKOUT_ID_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_CHECKOUT_ID_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_CHECKOUT_ID_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_CHECKOUT_ID_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_COUNTRY_CODE_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsCountryCodeInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_COUNTRY_CODE_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_COUNTRY_CODE_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_COUNTRY_CODE_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_COUNTRY_CODE_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_COUNTRY_CODE_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_EMAIL_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsEmailInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_EMAIL_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_EMAIL_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_EMAIL_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_EMAIL_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_EMAIL_INVALID_jfieldId;

        /// <summary>
        /// This Register name lacks a more specific suffix after PAYMENT_PARAMS. Like every other
        /// constant here, it is read the same way and carries its own code through GetErrorCode.
        /// </summary>
        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_MOBILE_PHONE_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsMobilePhoneInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_MOBILE_PHONE_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_MOBILE_PHONE_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_MOBILE_PHONE_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_MOBILE_PHONE_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_MOBILE_PHONE_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_NATIONAL_IDENTIFIER_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsNationalIdentifierInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_NATIONAL_IDENTIFIER_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_NATIONAL_IDENTIFIER_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_NATIONAL_IDENTIFIER_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_NATIONAL_IDENTIFIER_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_NATIONAL_IDENTIFIER_INVALID_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_PAYMENT_BRAND_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsPaymentBrandInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_PAYMENT_BRAND_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_PAYMENT_BRAND_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_PAYMENT_BRAND_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_PAYMENT_BRAND_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_PAYMENT_BRAND_INVALID_jfieldId;

        /// <summary>
        /// The Java names TOKENIZATION_UNSUPPORTED and TOKEN_INVALID differ only after TOKEN. Each
        /// getter must use its own cache field so the two lookups never cross.
        /// </summary>
        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_TOKENIZATION_UNSUPPORTED")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsTokenizationUnsupported {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_TOKENIZATION_UNSUPPORTED_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_TOKENIZATION_UNSUPPORTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_TOKENIZATION_UNSUPPORTED", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_TOKENIZATION_UNSUPPORTED_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_TOKENIZATION_UNSUPPORTED_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PARAMS_TOKEN_INVALID")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentParamsTokenInvalid {
            get {
                if (ERROR_CODE_PAYMENT_PARAMS_TOKEN_INVALID_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PARAMS_TOKEN_INVALID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PARAMS_TOKEN_INVALID", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PARAMS_TOKEN_INVALID_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PARAMS_TOKEN_INVALID_jfieldId;

        /// <summary>
        /// The PAYMENT_PROVIDER_ constants that follow are bound exactly like the parameter
        /// constants above. The binding itself treats every constant alike and does nothing based
        /// on the kind of error.
        /// </summary>
        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_FAILURE")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentProviderConnectionFailure {
            get {
                if (ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_FAILURE_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_FAILURE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_FAILURE", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_FAILURE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_FAILURE_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_MALFORMED_RESPONSE")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentProviderConnectionMalformedResponse {
            get {
                if (ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_MALFORMED_RESPONSE_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_MALFORMED_RESPONSE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_MALFORMED_RESPONSE", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_MALFORMED_RESPONSE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PROVIDER_CONNECTION_MALFORMED_RESPONSE_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PROVIDER_INTERNAL_ERROR")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentProviderInternalError {
            get {
                if (ERROR_CODE_PAYMENT_PROVIDER_INTERNAL_ERROR_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PROVIDER_INTERNAL_ERROR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PROVIDER_INTERNAL_ERROR", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PROVIDER_INTERNAL_ERROR_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PROVIDER_INTERNAL_ERROR_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PROVIDER_NOT_INITIALIZED")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentProviderNotInitialized {
            get {
                if (ERROR_CODE_PAYMENT_PROVIDER_NOT_INITIALIZED_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PROVIDER_NOT_INITIALIZED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PROVIDER_NOT_INITIALIZED", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PROVIDER_NOT_INITIALIZED_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PROVIDER_NOT_INITIALIZED_jfieldId;

        /// <summary>
        /// The PAYMENT_PROVIDER_SECURITY_ prefix is also just part of the Java field name. The
        /// getter performs the same lookup and read, with no extra handling.
        /// </summary>
        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PROVIDER_SECURITY_INVALID_CHECKSUM")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentProviderSecurityInvalidChecksum {
            get {
                if (ERROR_CODE_PAYMENT_PROVIDER_SECURITY_INVALID_CHECKSUM_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PROVIDER_SECURITY_INVALID_CHECKSUM_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PROVIDER_SECURITY_INVALID_CHECKSUM", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PROVIDER_SECURITY_INVALID_CHECKSUM_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PROVIDER_SECURITY_INVALID_CHECKSUM_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAYMENT_PROVIDER_SECURITY_SSL_VALIDATION_FAILED")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePaymentProviderSecuritySslValidationFailed {
            get {
                if (ERROR_CODE_PAYMENT_PROVIDER_SECURITY_SSL_VALIDATION_FAILED_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAYMENT_PROVIDER_SECURITY_SSL_VALIDATION_FAILED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAYMENT_PROVIDER_SECURITY_SSL_VALIDATION_FAILED", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAYMENT_PROVIDER_SECURITY_SSL_VALIDATION_FAILED_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAYMENT_PROVIDER_SECURITY_SSL_VALIDATION_FAILED_jfieldId;

        [global::Android.Runtime.Register ("ERROR_CODE_PAY_WITH_GOOGLE")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodePayWithGoogle {
            get {
                if (ERROR_CODE_PAY_WITH_GOOGLE_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_PAY_WITH_GOOGLE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_PAY_WITH_GOOGLE", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_PAY_WITH_GOOGLE_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_PAY_WITH_GOOGLE_jfieldId;

        /// <summary>
        /// Last constant in the class, bound in the same two steps: resolve the field ID once, then
        /// read and wrap the field on every call.
        /// </summary>
        [global::Android.Runtime.Register ("ERROR_CODE_TRANSACTION_ABORTED")]
        public static global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ErrorCodeTransactionAborted {
            get {
                if (ERROR_CODE_TRANSACTION_ABORTED_jfieldId == System.IntPtr.Zero)
                    ERROR_CODE_TRANSACTION_ABORTED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ERROR_CODE_TRANSACTION_ABORTED", "Lcom/oppwa/mobile/connect/exception/ErrorCode;");
                // Because GetObject is given TransferLocalRef, the caller must not release the
                // Java reference itself. The returned wrapper owns it from this point.
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.GetStaticObjectField (class_ref, ERROR_CODE_TRANSACTION_ABORTED_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
        
        static IntPtr ERROR_CODE_TRANSACTION_ABORTED_jfieldId;

        /// <summary>
        /// FindClass is passed java_class_handle by reference. On the first call it loads the class
        /// and stores a global reference there, and later calls return that stored handle, so every
        /// member shares one class reference that stays valid across threads.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                // The class name uses slashes rather than dots, as JNI requires. A mismatch with
                // the Java class would make every member of this type fail on its first lookup.
                return JNIEnv.FindClass ("com/oppwa/mobile/connect/exception/ErrorCode", ref java_class_handle);
            }
        }

        /// <summary>
        /// The Java.Lang.Object base reads ThresholdClass and ThresholdType to learn which Java
        /// class and which managed type this wrapper binds. Here both simply point at ErrorCode
        /// itself.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return typeof (ErrorCode); }
        }

        /// <summary>
        /// Holds the global class reference that class_ref fills on first use. It is zero until
        /// then, and it is internal so other members can reach it through class_ref.
        /// </summary>
        internal static IntPtr java_class_handle;

        /// <summary>
        /// The wrapper adopts javaReference according to transfer. Because this constructor is
        /// internal, C# callers get instances only through the constant properties, ValueOf or
        /// Values rather than by constructing them.
        /// </summary>
        internal ErrorCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {
        }

        /// <summary>
        /// Cached method ID for describeContents. Like the field IDs, it is resolved once per
        /// process and reused by every instance.
        /// </summary>
        static IntPtr id_describeContents;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.exception']/class[@name='ErrorCode']/method[@name='describeContents' and count(parameter)=0]"
        [Register ("describeContents", "()I", "")]
        public unsafe int DescribeContents ()
        {
            // Method IDs are looked up with GetMethodID, not GetStaticMethodID, because
            // describeContents is an instance method. Using the wrong lookup would fail to find
            // it.
            if (id_describeContents == IntPtr.Zero)
                id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
            // CallIntMethod runs the method on the Java object behind this wrapper's Handle and
            // returns the Java int directly as a C# int, with no wrapper and no reference to
            // release. The value is whatever the Java implementation of
            // Parcelable.describeContents reports.
            return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_describeContents);
        }

        /// <summary>
        /// Cached method ID for getErrorCode, shared by all ErrorCode wrappers, since the ID
        /// belongs to the class and not to any one instance.
        /// </summary>
        static IntPtr id_getErrorCode;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.exception']/class[@name='ErrorCode']/method[@name='getErrorCode' and count(parameter)=0]"
        [Register ("getErrorCode", "()I", "")]
        public unsafe int GetErrorCode ()
        {
            // The signature "()I" means no parameters and an int result. It must match the Java
            // declaration for the lookup to succeed.
            if (id_getErrorCode == IntPtr.Zero)
                id_getErrorCode = JNIEnv.GetMethodID (class_ref, "getErrorCode", "()I");
            // Returns the number the Java getErrorCode method reports for this constant. Nothing
            // here relates that number to the constant's position in the array from Values(), so
            // the two should not be used interchangeably.
            return JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_getErrorCode);
        }

        /// <summary>
        /// Cached static method ID for valueOf, named after its JNI signature so it stays distinct
        /// from any other overload.
        /// </summary>
        static IntPtr id_valueOf_Ljava_lang_String_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.exception']/class[@name='ErrorCode']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("valueOf", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/exception/ErrorCode;", "")]
        public static unsafe global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode ValueOf (string p0)
        {
            // valueOf is static, so it is looked up with GetStaticMethodID and later invoked
            // against class_ref instead of an instance handle.
            if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
                id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/oppwa/mobile/connect/exception/ErrorCode;");
            // The managed string is copied into a new Java string. The local reference returned
            // for it belongs to this method and must be released, which the finally block does.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            // The try/finally keeps that release on the path where the Java call throws. Java's
            // enum valueOf throws when the name matches no constant.
            try {
                // stackalloc places the one-element argument array on the stack, so nothing needs
                // freeing afterwards. Raw JValue pointers are why the method is marked unsafe.
                JValue* __args = stackalloc JValue [1];
                // The argument slot carries the Java string's handle, not the managed string. The
                // Java method sees the copy made by NewString.
                __args [0] = new JValue (native_p0);
                // The name must match the Java constant exactly. For example,
                // "ERROR_CODE_TRANSACTION_ABORTED" finds a constant, while the C# property name
                // "ErrorCodeTransactionAborted" does not. The resulting local reference passes to
                // the wrapper through TransferLocalRef.
                return global::Java.Lang.Object.GetObject<global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // Runs after the result has been wrapped, so the string reference is freed whether
                // valueOf returned a constant or threw.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        /// <summary>
        /// Cached static method ID for values, resolved on the first call and reused afterwards.
        /// </summary>
        static IntPtr id_values;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.exception']/class[@name='ErrorCode']/method[@name='values' and count(parameter)=0]"
        [Register ("values", "()[Lcom/oppwa/mobile/connect/exception/ErrorCode;", "")]
        public static unsafe global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode[] Values ()
        {
            // The signature "()[L...ErrorCode;" declares an array of ErrorCode as the result. The
            // leading bracket marks the array type in JNI notation.
            if (id_values == IntPtr.Zero)
                id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/oppwa/mobile/connect/exception/ErrorCode;");
            // Java's values() returns a new array on each call. GetArray copies its elements into
            // a new managed ErrorCode[] and, through TransferLocalRef, releases the Java array
            // reference. The returned array is therefore independent of Java, and changing it
            // affects nothing there.
            return (global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Oppwa.Mobile.Connect.Exception.ErrorCode));
        }

        /// <summary>
        /// Cached method ID for writeToParcel, named after its (Parcel, int) signature.
        /// </summary>
        static IntPtr id_writeToParcel_Landroid_os_Parcel_I;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.exception']/class[@name='ErrorCode']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
        [Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
        public unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
        {
            // writeToParcel is an instance method, so its ID comes from GetMethodID and the call
            // below targets this wrapper's Handle.
            if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
                id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
            // Two slots are needed because the Java method takes exactly two arguments, in the
            // order of its signature: the Parcel first, then the flags.
            JValue* __args = stackalloc JValue [2];
            // The Parcel wrapper is passed as its Java handle. The Java method writes into the
            // same Java Parcel the caller holds, so the caller sees the written data without any
            // copy back.
            __args [0] = new JValue (p0);
            // The flags enum is cast to int because the second parameter in the JNI signature is a
            // Java int. GeneratedEnum marks p1 as an enum standing for that int, so for example
            // ParcelableWriteFlags.ReturnValue is passed as 1.
            __args [1] = new JValue ((int) p1);
            // CallVoidMethod returns nothing. Any Java exception raised while writing surfaces
            // from this call, since the method has no handling of its own.
            JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
        }

    }
}
