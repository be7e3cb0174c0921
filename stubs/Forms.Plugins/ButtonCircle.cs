// Stand-in for ButtonCircle.FormsPlugin: CircleButton, a Button with an icon font glyph, and the Android renderer's Init.
using Xamarin.Forms;

namespace ButtonCircle.FormsPlugin.Abstractions
{
    public enum FontIconType
    {
        FontAwesome,
        Ionicons,
        Material
    }

    public class CircleButton : Button
    {
        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(string), typeof(CircleButton), string.Empty);

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        /// <summary>
        /// These are plain properties in this stub, so bindings cannot set them, unlike the plugin,
        /// which makes both bindable.
        /// </summary>
        public FontIconType FontIcon { get; set; }
        public int BorderThickness { get; set; }
    }
}

namespace ButtonCircle.FormsPlugin.Droid
{
    public class ButtonCircleRenderer
    {
        public static void Init()
        {
        }
    }
}
