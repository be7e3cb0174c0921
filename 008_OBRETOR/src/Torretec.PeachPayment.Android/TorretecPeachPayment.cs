/*
 * The host builds it with its activity, the shopper result URL, the accepted payment brands and a
 * test-or-live switch, and must pass its own activity results and new intents on to
 * OnActivityResult and OnNewIntent. ProcessCheckout keeps the checkout id and starts the checkout
 * activity. That id is what every later Transaction or Error carries, so it is the one from the
 * latest ProcessCheckout call.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Com.Oppwa.Mobile.Connect.Checkout.Meta;
using Com.Oppwa.Mobile.Connect.Provider;
using Torretec.Interfaces;

namespace Torretec.PeachPayment.Android
{
    // Peach Payments through the OPPWA checkout: the checkout activity answers in OnActivityResult; an
    // asynchronous payment (3-D Secure) returns to the app through the shopper result URL (OnNewIntent).
    public class TorretecPeachPayment : IPeachPayment
    {
        // OPPWA's CheckoutActivity.REQUEST_CODE_CHECKOUT.
        public const int RequestCodeCheckout = 242;

        readonly Activity _activity;
        readonly string _resultUrl;
        readonly List<string> _brands;
        readonly bool _debugMode;
        /// <summary>
        /// Null until ProcessCheckout runs.
        /// </summary>
        string _checkoutId;

        public TorretecPeachPayment(Activity activity, string resultUrl, List<string> brands, bool debugMode)
        {
            _activity = activity;
            _resultUrl = resultUrl;
            _brands = brands;
            _debugMode = debugMode;
        }

        public event EventHandler<IPeachPaymentTransaction> OnResult;
        public event EventHandler<IPeachPaymentError> OnError;

        public void ProcessCheckout(string checkoutId)
        {
            _checkoutId = checkoutId;
            // _debugMode selects OPPWA's Test mode, otherwise Live.
            var settings = new CheckoutSettings(checkoutId, _brands, _debugMode ? Connect.ProviderMode.Test : Connect.ProviderMode.Live)
                .SetShopperResultUrl(_resultUrl);
            _activity.StartActivityForResult(settings.CreateCheckoutActivityIntent(_activity), RequestCodeCheckout);
        }

        public void OnActivityResult(int requestCode, int resultCode, object data)
        {
            // Results of other activities the host started are left alone.
            if (requestCode != RequestCodeCheckout)
                return;
            // Every code but Ok, e.g. Canceled (0), is reported as an Error carrying that code.
            if (resultCode == (int)Result.Ok)
                OnResult?.Invoke(this, new Transaction(_checkoutId));
            else
                OnError?.Invoke(this, new Error(_checkoutId, resultCode));
        }

        public void OnNewIntent(object intent)
        {
            var data = (intent as Intent)?.DataString;
            // An intent that is not an Android Intent, has no data, or whose URL does not start
            // with the result URL (case ignored) raises nothing.
            if (data != null && data.StartsWith(_resultUrl, StringComparison.OrdinalIgnoreCase))
                OnResult?.Invoke(this, new Transaction(_checkoutId));
        }

        public class Transaction : IPeachPaymentTransaction
        {
            public Transaction(string checkoutId)
            {
                CheckoutId = checkoutId;
            }

            public string CheckoutId { get; }
        }

        public class Error : IPeachPaymentError
        {
            public Error(string checkoutId, int resultCode)
            {
                CheckoutId = checkoutId;
                ResultCode = resultCode;
            }

            public string CheckoutId { get; }
            public int ResultCode { get; }
        }
    }
}
