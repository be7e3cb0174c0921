/*
 * Declares the C# binding of a Java payment-provider interface for Xamarin.Android, so managed
 * code can call a Java object that implements it. Each member's Register attribute pairs the C#
 * name with the Java method name and its JNI signature. It also names a handler on the invoker
 * type, which the runtime uses to route calls across JNI. Every operation method returns void and
 * takes an ITransactionListener as its last argument, so outcomes arrive later through that
 * listener's callbacks. Extending IJavaObject and IDisposable means each implementation wraps a
 * Java reference that Dispose releases.
 */
using System;
using Android.Runtime;
using Java.Interop;


namespace Com.Oppwa.Mobile.Connect.Provider {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oppwa.mobile.connect.provider']/interface[@name='IPaymentProvider']"
	[Register ("com/oppwa/mobile/connect/provider/IPaymentProvider", "", "Com.Oppwa.Mobile.Connect.Provider.IPaymentProviderInvoker")]
	public partial interface IPaymentProvider : global::Android.Runtime.IJavaObject, global::System.IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.provider']/interface[@name='IPaymentProvider']/method[@name='getContext' and count(parameter)=0]"
		global::Android.Content.Context Context {
			// Bound to Java getContext, whose signature "()Landroid/content/Context;" means no
			// arguments and an android.content.Context result, surfaced here as the managed
			// Context type. The connector string names the static method on the invoker type that
			// supplies the native handler for this getter. The JNI lookup at runtime uses the name
			// and descriptor exactly as written, so changing either without a matching Java method
			// makes the call fail.
			[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler:Com.Oppwa.Mobile.Connect.Provider.IPaymentProviderInvoker, Pridevia.PeachPayment.Android")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.provider']/interface[@name='IPaymentProvider']/method[@name='getProviderMode' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.provider']/interface[@name='IPaymentProvider']/method[@name='setProviderMode' and count(parameter)=1 and parameter[1][@type='com.oppwa.mobile.connect.provider.Connect.ProviderMode']]"
		Connect.ProviderMode ProviderMode {
			// The Java getProviderMode/setProviderMode pair is merged into one read-write
			// property. The "$" in Connect$ProviderMode is the JNI spelling of a nested type,
			// matching the managed Connect.ProviderMode, so the descriptor must keep it rather
			// than a dot.
			[Register ("getProviderMode", "()Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;", "GetGetProviderModeHandler:Com.Oppwa.Mobile.Connect.Provider.IPaymentProviderInvoker, Pridevia.PeachPayment.Android")] get;
			// The setter signature ends in V, the JNI code for void, and takes the single
			// ProviderMode argument. This accessor carries its own Register attribute because Java
			// sees the getter and setter as two separate methods, each resolved and dispatched
			// through its own handler.
			[Register ("setProviderMode", "(Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)V", "GetSetProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_Handler:Com.Oppwa.Mobile.Connect.Provider.IPaymentProviderInvoker, Pridevia.PeachPayment.Android")] set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.provider']/interface[@name='IPaymentProvider']/method[@name='registerTransaction' and count(parameter)=2 and parameter[1][@type='com.oppwa.mobile.connect.provider.Transaction'] and parameter[2][@type='com.oppwa.mobile.connect.provider.ITransactionListener']]"
		[Register ("registerTransaction", "(Lcom/oppwa/mobile/connect/provider/Transaction;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V", "GetRegisterTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler:Com.Oppwa.Mobile.Connect.Provider.IPaymentProviderInvoker, Pridevia.PeachPayment.Android")]
		void RegisterTransaction (Transaction p0, ITransactionListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.provider']/interface[@name='IPaymentProvider']/method[@name='requestBrandsValidation' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String[]'] and parameter[3][@type='com.oppwa.mobile.connect.provider.ITransactionListener']]"
		[Register ("requestBrandsValidation", "(Ljava/lang/String;[Ljava/lang/String;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V", "GetRequestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler:Com.Oppwa.Mobile.Connect.Provider.IPaymentProviderInvoker, Pridevia.PeachPayment.Android")]
		void RequestBrandsValidation (string p0, string[] p1, ITransactionListener p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.provider']/interface[@name='IPaymentProvider']/method[@name='requestCheckoutInfo' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.oppwa.mobile.connect.provider.ITransactionListener']]"
		[Register ("requestCheckoutInfo", "(Ljava/lang/String;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V", "GetRequestCheckoutInfo_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler:Com.Oppwa.Mobile.Connect.Provider.IPaymentProviderInvoker, Pridevia.PeachPayment.Android")]
		void RequestCheckoutInfo (string p0, ITransactionListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.provider']/interface[@name='IPaymentProvider']/method[@name='requestImages' and count(parameter)=2 and parameter[1][@type='java.lang.String[]'] and parameter[2][@type='com.oppwa.mobile.connect.provider.ITransactionListener']]"
		[Register ("requestImages", "([Ljava/lang/String;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V", "GetRequestImages_arrayLjava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler:Com.Oppwa.Mobile.Connect.Provider.IPaymentProviderInvoker, Pridevia.PeachPayment.Android")]
		void RequestImages (string[] p0, ITransactionListener p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.provider']/interface[@name='IPaymentProvider']/method[@name='sendTransaction' and count(parameter)=3 and parameter[1][@type='com.oppwa.mobile.connect.provider.Transaction'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.oppwa.mobile.connect.provider.ITransactionListener']]"
		[Register ("sendTransaction", "(Lcom/oppwa/mobile/connect/provider/Transaction;Ljava/lang/String;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V", "GetSendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler:Com.Oppwa.Mobile.Connect.Provider.IPaymentProviderInvoker, Pridevia.PeachPayment.Android")]
		void SendTransaction (Transaction p0, string p1, ITransactionListener p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.provider']/interface[@name='IPaymentProvider']/method[@name='submitTransaction' and count(parameter)=2 and parameter[1][@type='com.oppwa.mobile.connect.provider.Transaction'] and parameter[2][@type='com.oppwa.mobile.connect.provider.ITransactionListener']]"
		[Register ("submitTransaction", "(Lcom/oppwa/mobile/connect/provider/Transaction;Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V", "GetSubmitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler:Com.Oppwa.Mobile.Connect.Provider.IPaymentProviderInvoker, Pridevia.PeachPayment.Android")]
		void SubmitTransaction (Transaction p0, ITransactionListener p1);

	}
}
