using System;

namespace Torretec.Interfaces
{
    // The platform's Peach Payments checkout; intents and activity results are handed on as the platform's objects.
    public interface IPeachPayment
    {
        event EventHandler<IPeachPaymentTransaction> OnResult;
        event EventHandler<IPeachPaymentError> OnError;

        void ProcessCheckout(string checkoutId);
        void OnNewIntent(object intent);
        void OnActivityResult(int requestCode, int resultCode, object data);
    }

    public interface IPeachPaymentTransaction
    {
    }

    public interface IPeachPaymentError
    {
    }
}
