using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Torretec.Common.FormBuilder.Helpers
{
    public static class ViewExtensions
    {
        // Animates a colour from one value to another through the callback; with nothing drawn here it lands at once.
        public static Task<bool> ColorTo(this VisualElement self, Color fromColor, Color toColor, Action<Color> callback, uint length = 250, Easing easing = null)
        {
            callback(fromColor);
            callback(toColor);
            return Task.FromResult(true);
        }
    }
}
