/*
 * Declares the C# binding of a Java binder interface with the same payment-provider operations as
 * the provider interface, but with no listener argument on any request. Listeners are instead
 * attached and detached through AddTransactionListener and RemoveTransactionListener.
 * InitializeProvider and IsProviderInitialized expose a setup step and its state alongside a
 * ProviderMode property. As in the other bindings, each Register attribute ties a member to its
 * Java name, JNI signature and an invoker handler. Every method returns void, so outcomes can only
 * arrive through ITransactionListener callbacks.
 */
using System;
using Android.Runtime;
using Java.Interop;


using Com.Oppwa.Mobile.Connect.Provider;
namespace Com.Oppwa.Mobile.Connect.Service {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']"
	[Register ("com/oppwa/mobile/connect/service/IProviderBinder", "", "Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker")]
	public partial interface IProviderBinder : global::Android.Runtime.IJavaObject, global::System.IDisposable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='getContext' and count(parameter)=0]"
		global::Android.Content.Context Context {
			// Same getContext mapping as on the provider interface, but its connector points at
			// this interface's own invoker type, so each interface's handlers are registered
			// separately. Copying an attribute between the two interfaces without changing the
			// invoker name would resolve the handler on the wrong type.
			[Register ("getContext", "()Landroid/content/Context;", "GetGetContextHandler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='isProviderInitialized' and count(parameter)=0]"
		bool IsProviderInitialized {
			// Java boolean getter: "Z" is the JNI code for boolean, exposed here as a C# bool.
			// Because the Java name starts with "is", the property is named IsProviderInitialized
			// instead of following the get prefix used by the other getters.
			[Register ("isProviderInitialized", "()Z", "GetIsProviderInitializedHandler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='getProviderMode' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='setProviderMode' and count(parameter)=1 and parameter[1][@type='com.oppwa.mobile.connect.provider.Connect.ProviderMode']]"
		global::Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode ProviderMode {
			// Getter half of the merged getProviderMode/setProviderMode property. The type is
			// written with global:: because, inside Com.Oppwa.Mobile.Connect.Service, a bare
			// Connect would resolve to the enclosing Com.Oppwa.Mobile.Connect namespace before the
			// imported type. The descriptor still spells the nested type as Connect$ProviderMode.
			[Register ("getProviderMode", "()Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;", "GetGetProviderModeHandler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")] get;
			// The setter has its own Register attribute and handler because Java declares
			// setProviderMode as a separate void method taking one ProviderMode. Its argument type
			// must match the getter's, or the two accessors would no longer form a single
			// property.
			[Register ("setProviderMode", "(Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)V", "GetSetProviderMode_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_Handler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")] set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='addTransactionListener' and count(parameter)=1 and parameter[1][@type='com.oppwa.mobile.connect.provider.ITransactionListener']]"
		[Register ("addTransactionListener", "(Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V", "GetAddTransactionListener_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")]
		void AddTransactionListener (ITransactionListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='initializeProvider' and count(parameter)=1 and parameter[1][@type='com.oppwa.mobile.connect.provider.Connect.ProviderMode']]"
		[Register ("initializeProvider", "(Lcom/oppwa/mobile/connect/provider/Connect$ProviderMode;)V", "GetInitializeProvider_Lcom_oppwa_mobile_connect_provider_Connect_ProviderMode_Handler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")]
		void InitializeProvider (global::Com.Oppwa.Mobile.Connect.Provider.Connect.ProviderMode p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='registerTransaction' and count(parameter)=1 and parameter[1][@type='com.oppwa.mobile.connect.provider.Transaction']]"
		[Register ("registerTransaction", "(Lcom/oppwa/mobile/connect/provider/Transaction;)V", "GetRegisterTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Handler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")]
		void RegisterTransaction (Transaction p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='removeTransactionListener' and count(parameter)=1 and parameter[1][@type='com.oppwa.mobile.connect.provider.ITransactionListener']]"
		[Register ("removeTransactionListener", "(Lcom/oppwa/mobile/connect/provider/ITransactionListener;)V", "GetRemoveTransactionListener_Lcom_oppwa_mobile_connect_provider_ITransactionListener_Handler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")]
		void RemoveTransactionListener (ITransactionListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='requestBrandsValidation' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String[]']]"
		[Register ("requestBrandsValidation", "(Ljava/lang/String;[Ljava/lang/String;)V", "GetRequestBrandsValidation_Ljava_lang_String_arrayLjava_lang_String_Handler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")]
		void RequestBrandsValidation (string p0, string[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='requestCheckoutInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("requestCheckoutInfo", "(Ljava/lang/String;)V", "GetRequestCheckoutInfo_Ljava_lang_String_Handler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")]
		void RequestCheckoutInfo (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='requestImages' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[Register ("requestImages", "([Ljava/lang/String;)V", "GetRequestImages_arrayLjava_lang_String_Handler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")]
		void RequestImages (string[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='sendTransaction' and count(parameter)=2 and parameter[1][@type='com.oppwa.mobile.connect.provider.Transaction'] and parameter[2][@type='java.lang.String']]"
		[Register ("sendTransaction", "(Lcom/oppwa/mobile/connect/provider/Transaction;Ljava/lang/String;)V", "GetSendTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Ljava_lang_String_Handler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")]
		void SendTransaction (Transaction p0, string p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oppwa.mobile.connect.service']/interface[@name='IProviderBinder']/method[@name='submitTransaction' and count(parameter)=1 and parameter[1][@type='com.oppwa.mobile.connect.provider.Transaction']]"
		[Register ("submitTransaction", "(Lcom/oppwa/mobile/connect/provider/Transaction;)V", "GetSubmitTransaction_Lcom_oppwa_mobile_connect_provider_Transaction_Handler:Com.Oppwa.Mobile.Connect.Service.IProviderBinderInvoker, Pridevia.PeachPayment.Android")]
		void SubmitTransaction (Transaction p0);

	}
}
