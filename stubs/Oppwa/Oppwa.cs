// Stand-in for the OPPWA mobile SDK (com.oppwa.mobile.connect) types that the 005 binding names but does not hold; plain managed peers, no Java here.
using Android.Runtime;

namespace Com.Oppwa.Mobile.Connect.Provider
{
    [Register("com/oppwa/mobile/connect/provider/Connect")]
    public sealed class Connect : Java.Lang.Object
    {
        [Register("com/oppwa/mobile/connect/provider/Connect$ProviderMode")]
        public sealed class ProviderMode : Java.Lang.Enum
        {
            public static readonly ProviderMode Test = new ProviderMode("TEST");
            public static readonly ProviderMode Live = new ProviderMode("LIVE");

            ProviderMode(string name) : base(name)
            {
            }
        }
    }

    [Register("com/oppwa/mobile/connect/provider/Transaction")]
    public sealed class Transaction : Java.Lang.Object
    {
    }
}

namespace Com.Oppwa.Mobile.Connect.Payment
{
    [Register("com/oppwa/mobile/connect/payment/BrandsValidation")]
    public sealed class BrandsValidation : Java.Lang.Object
    {
    }

    [Register("com/oppwa/mobile/connect/payment/ImagesRequest")]
    public sealed class ImagesRequest : Java.Lang.Object
    {
    }

    [Register("com/oppwa/mobile/connect/payment/CheckoutInfo")]
    public sealed class CheckoutInfo : Java.Lang.Object
    {
    }

    /// <summary>
    /// PaymentParamsBrand, CVVMode and the three meta enums below declare no constants, unlike
    /// their SDK enums, and their constructors are private, so no value of them can be had here.
    /// </summary>
    [Register("com/oppwa/mobile/connect/payment/PaymentParamsBrand")]
    public sealed class PaymentParamsBrand : Java.Lang.Enum
    {
        PaymentParamsBrand(string name) : base(name)
        {
        }
    }

    [Register("com/oppwa/mobile/connect/payment/CVVMode")]
    public sealed class CVVMode : Java.Lang.Enum
    {
        CVVMode(string name) : base(name)
        {
        }
    }
}

namespace Com.Oppwa.Mobile.Connect.Checkout.Meta
{
    [Register("com/oppwa/mobile/connect/checkout/meta/CheckoutCardBrandsDisplayMode")]
    public sealed class CheckoutCardBrandsDisplayMode : Java.Lang.Enum
    {
        CheckoutCardBrandsDisplayMode(string name) : base(name)
        {
        }
    }

    [Register("com/oppwa/mobile/connect/checkout/meta/CheckoutSkipCVVMode")]
    public sealed class CheckoutSkipCVVMode : Java.Lang.Enum
    {
        CheckoutSkipCVVMode(string name) : base(name)
        {
        }
    }

    [Register("com/oppwa/mobile/connect/checkout/meta/CheckoutStorePaymentDetailsMode")]
    public sealed class CheckoutStorePaymentDetailsMode : Java.Lang.Enum
    {
        CheckoutStorePaymentDetailsMode(string name) : base(name)
        {
        }
    }
}

namespace Com.Oppwa.Mobile.Connect.Checkout.Dialog
{
    [Register("com/oppwa/mobile/connect/checkout/dialog/IPaymentFormListener")]
    public interface IPaymentFormListener : IJavaObject
    {
    }
}
