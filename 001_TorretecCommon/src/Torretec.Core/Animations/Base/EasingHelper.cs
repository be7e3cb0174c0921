/*
 * Maps the project's EasingType enum to the Xamarin.Forms Easing instance of the same name, so an
 * easing chosen as an enum value can be handed to Xamarin.Forms animation calls.
 */
using Xamarin.Forms;

namespace Torretec.Common.Helpers
{
    public static class EasingHelper
    {
        public static Easing GetEasing(Torretec.Common.Animations.Base.EasingType type)
        {
            switch (type)
            {
                case Animations.Base.EasingType.BounceIn:
                    return Easing.BounceIn;
                case Animations.Base.EasingType.BounceOut:
                    return Easing.BounceOut;
                case Animations.Base.EasingType.CubicIn:
                    return Easing.CubicIn;
                case Animations.Base.EasingType.CubicInOut:
                    return Easing.CubicInOut;
                case Animations.Base.EasingType.CubicOut:
                    return Easing.CubicOut;
                case Animations.Base.EasingType.Linear:
                    return Easing.Linear;
                case Animations.Base.EasingType.SinIn:
                    return Easing.SinIn;
                case Animations.Base.EasingType.SinInOut:
                    return Easing.SinInOut;
                case Animations.Base.EasingType.SinOut:
                    return Easing.SinOut;
                case Animations.Base.EasingType.SpringIn:
                    return Easing.SpringIn;
                case Animations.Base.EasingType.SpringOut:
                    return Easing.SpringOut;
            }

            // Any EasingType value without a case above yields null, which the caller receives as
            // the easing to use.
            return null;
        }
    }
}
