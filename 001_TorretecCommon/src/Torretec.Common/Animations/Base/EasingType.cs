/*
 * Eleven easing curves by name: linear, plus bounce, cubic, sine and spring forms.
 */
namespace Torretec.Common.Animations.Base
{
    public enum EasingType
    {
        BounceIn,
        BounceOut,
        CubicIn,
        CubicInOut,
        CubicOut,
        Linear,
        SinIn,
        SinInOut,
        SinOut,
        SpringIn,
        SpringOut
    }
}
