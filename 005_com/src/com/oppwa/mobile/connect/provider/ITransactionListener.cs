/*
 * Declares the callback interface through which results of payment-provider requests come back.
 * Each request kind has a succeeded method that receives its result object and a failed method,
 * and transactions report completion or failure with the Transaction itself. A managed class
 * implementing it gets a Java wrapper, so Java code can invoke these methods through the handlers
 * named on the invoker.
 */
using System;
using Android.Runtime;
using Java.Interop;


using Com.Oppwa.Mobile.Connect.Exception;
using Com.Oppwa.Mobile.Connect.Payment;
namespace Com.Oppwa.Mobile.Connect.Provider {
	[Register ("com/oppwa/mobile/connect/provider/ITransactionListener", "", "Com.Oppwa.Mobile.Connect.Provider.ITransactionListenerInvoker")]
	public partial interface ITransactionListener : global::Android.Runtime.IJavaObject, global::System.IDisposable {
		#region "Abstract methods"
		/// <summary>
		/// The JNI descriptor (PaymentError)V means one error object and no return value; the
		/// argument arrives wrapped as the bound PaymentError type.
		/// </summary>
		[Register ("brandsValidationRequestFailed", "(Lcom/oppwa/mobile/connect/exception/PaymentError;)V", "GetBrandsValidationRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_Handler:Com.Oppwa.Mobile.Connect.Provider.ITransactionListenerInvoker, Pridevia.PeachPayment.Android")]
		void BrandsValidationRequestFailed (PaymentError p0);

		/// <summary>
		/// Success counterpart of the call above, receiving a BrandsValidation result object
		/// instead of an error.
		/// </summary>
		[Register ("brandsValidationRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/BrandsValidation;)V", "GetBrandsValidationRequestSucceeded_Lcom_oppwa_mobile_connect_payment_BrandsValidation_Handler:Com.Oppwa.Mobile.Connect.Provider.ITransactionListenerInvoker, Pridevia.PeachPayment.Android")]
		void BrandsValidationRequestSucceeded (BrandsValidation p0);

		/// <summary>
		/// Unlike the other failure callbacks, the descriptor "()V" carries no PaymentError, so an
		/// implementation gets no detail about why the images request failed.
		/// </summary>
		[Register ("imagesRequestFailed", "()V", "GetImagesRequestFailedHandler:Com.Oppwa.Mobile.Connect.Provider.ITransactionListenerInvoker, Pridevia.PeachPayment.Android")]
		void ImagesRequestFailed ();

		/// <summary>
		/// Delivers an ImagesRequest result object from the payment namespace imported above.
		/// </summary>
		[Register ("imagesRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/ImagesRequest;)V", "GetImagesRequestSucceeded_Lcom_oppwa_mobile_connect_payment_ImagesRequest_Handler:Com.Oppwa.Mobile.Connect.Provider.ITransactionListenerInvoker, Pridevia.PeachPayment.Android")]
		void ImagesRequestSucceeded (ImagesRequest p0);

		[Register ("paymentConfigRequestFailed", "(Lcom/oppwa/mobile/connect/exception/PaymentError;)V", "GetPaymentConfigRequestFailed_Lcom_oppwa_mobile_connect_exception_PaymentError_Handler:Com.Oppwa.Mobile.Connect.Provider.ITransactionListenerInvoker, Pridevia.PeachPayment.Android")]
		void PaymentConfigRequestFailed (PaymentError p0);

		/// <summary>
		/// Success half of the payment-config pair; its result type is CheckoutInfo rather than a
		/// type named after the config.
		/// </summary>
		[Register ("paymentConfigRequestSucceeded", "(Lcom/oppwa/mobile/connect/payment/CheckoutInfo;)V", "GetPaymentConfigRequestSucceeded_Lcom_oppwa_mobile_connect_payment_CheckoutInfo_Handler:Com.Oppwa.Mobile.Connect.Provider.ITransactionListenerInvoker, Pridevia.PeachPayment.Android")]
		void PaymentConfigRequestSucceeded (CheckoutInfo p0);

		/// <summary>
		/// Reports a finished transaction by handing back the Transaction object itself rather than
		/// a separate result type.
		/// </summary>
		[Register ("transactionCompleted", "(Lcom/oppwa/mobile/connect/provider/Transaction;)V", "GetTransactionCompleted_Lcom_oppwa_mobile_connect_provider_Transaction_Handler:Com.Oppwa.Mobile.Connect.Provider.ITransactionListenerInvoker, Pridevia.PeachPayment.Android")]
		void TransactionCompleted (Transaction p0);

		/// <summary>
		/// Takes both the Transaction and a PaymentError, in that order in the descriptor, so a
		/// handler can tell which transaction failed and why.
		/// </summary>
		[Register ("transactionFailed", "(Lcom/oppwa/mobile/connect/provider/Transaction;Lcom/oppwa/mobile/connect/exception/PaymentError;)V", "GetTransactionFailed_Lcom_oppwa_mobile_connect_provider_Transaction_Lcom_oppwa_mobile_connect_exception_PaymentError_Handler:Com.Oppwa.Mobile.Connect.Provider.ITransactionListenerInvoker, Pridevia.PeachPayment.Android")]
		void TransactionFailed (Transaction p0, PaymentError p1);

		#endregion
	}
}
