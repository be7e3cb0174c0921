// Stand-in for Xamarin.Forms: value types (Color, Thickness, GridLength, LayoutOptions, Rectangle, Keyboard, Easing, ...) with their XAML string forms.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Xamarin.Forms
{
    [TypeConverter(typeof(ColorTypeConverter))]
    public struct Color : IEquatable<Color>
    {
        readonly bool _isSet;

        public Color(double r, double g, double b, double a)
        {
            R = Clamp(r);
            G = Clamp(g);
            B = Clamp(b);
            A = Clamp(a);
            _isSet = true;
        }

        public Color(double r, double g, double b) : this(r, g, b, 1)
        {
        }

        static double Clamp(double v)
        {
            return v < 0 ? 0 : v > 1 ? 1 : v;
        }

        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }
        public bool IsDefault => !_isSet;

        /// <summary>
        /// In this stub, Default is the zeroed struct, so R, G, B and A all read 0. In
        /// Xamarin.Forms, Color.Default reports -1 for every component.
        /// </summary>
        public static Color Default => default(Color);
        public static readonly Color Transparent = new Color(1, 1, 1, 0);
        public static readonly Color Black = FromRgb(0, 0, 0);
        public static readonly Color White = FromRgb(255, 255, 255);
        public static readonly Color Red = FromRgb(255, 0, 0);
        public static readonly Color Blue = FromRgb(0, 0, 255);
        public static readonly Color Silver = FromRgb(192, 192, 192);

        /// <summary>
        /// Only these names resolve through ColorTypeConverter in this stub. Xamarin.Forms accepts
        /// every named Color and also the rgb/rgba/hsl/hsla function forms. Accent here is a fixed
        /// entry, while in Xamarin.Forms the platform supplies Color.Accent at startup.
        /// </summary>
        internal static readonly Dictionary<string, Color> Named = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase)
        {
            { "Default", Default }, { "Transparent", Transparent }, { "Black", Black }, { "White", White }, { "Red", Red },
            { "Blue", Blue }, { "Silver", Silver }, { "Gray", FromRgb(128, 128, 128) }, { "Green", FromRgb(0, 128, 0) },
            { "Yellow", FromRgb(255, 255, 0) }, { "Orange", FromRgb(255, 165, 0) }, { "LightGray", FromRgb(211, 211, 211) },
            { "DarkGray", FromRgb(169, 169, 169) }, { "Navy", FromRgb(0, 0, 128) }, { "Purple", FromRgb(128, 0, 128) },
            { "Accent", FromRgb(51, 181, 229) }
        };

        public static Color FromRgb(int r, int g, int b)
        {
            return new Color(r / 255.0, g / 255.0, b / 255.0, 1);
        }

        public static Color FromRgba(int r, int g, int b, int a)
        {
            return new Color(r / 255.0, g / 255.0, b / 255.0, a / 255.0);
        }

        public static Color FromHex(string hex)
        {
            if (hex == null)
                return Default;
            hex = hex.Trim().TrimStart('#');
            if (hex.Length == 3 || hex.Length == 4)
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            if (hex.Length == 6)
                hex = "FF" + hex;
            if (hex.Length != 8 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v))
                return Default;
            return FromRgba((int)((v >> 16) & 0xFF), (int)((v >> 8) & 0xFF), (int)(v & 0xFF), (int)(v >> 24));
        }

        public Color WithAlpha(double alpha)
        {
            return new Color(R, G, B, alpha);
        }

        public string ToHex()
        {
            return IsDefault ? "Default" : string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", (int)Math.Round(A * 255), (int)Math.Round(R * 255), (int)Math.Round(G * 255), (int)Math.Round(B * 255));
        }

        public bool Equals(Color other)
        {
            return _isSet == other._isSet && R == other.R && G == other.G && B == other.B && A == other.A;
        }

        public override bool Equals(object obj)
        {
            return obj is Color c && Equals(c);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(_isSet, R, G, B, A);
        }

        public static bool operator ==(Color a, Color b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Color a, Color b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            return ToHex();
        }
    }

    /// <summary>
    /// The converter accepts only a hex string beginning with "#" or one of the Named keys,
    /// optionally prefixed with "Color.". Any other form throws here, including strings that
    /// Xamarin.Forms accepts.
    /// </summary>
    public class ColorTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var s = value?.Trim() ?? "";
            if (s.StartsWith("Color.", StringComparison.Ordinal))
                s = s.Substring(6);
            if (s.StartsWith("#", StringComparison.Ordinal))
            {
                var c = Color.FromHex(s);
                if (!c.IsDefault)
                    return c;
            }
            else if (Color.Named.TryGetValue(s, out Color named))
                return named;
            throw new InvalidOperationException($"Cannot convert \"{value}\" into Xamarin.Forms.Color");
        }
    }

    [TypeConverter(typeof(ThicknessTypeConverter))]
    public struct Thickness : IEquatable<Thickness>
    {
        public Thickness(double uniformSize) : this(uniformSize, uniformSize, uniformSize, uniformSize)
        {
        }

        public Thickness(double horizontalSize, double verticalSize) : this(horizontalSize, verticalSize, horizontalSize, verticalSize)
        {
        }

        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }

        public static implicit operator Thickness(double uniformSize)
        {
            return new Thickness(uniformSize);
        }

        public bool Equals(Thickness other)
        {
            return Left == other.Left && Top == other.Top && Right == other.Right && Bottom == other.Bottom;
        }

        public override bool Equals(object obj)
        {
            return obj is Thickness t && Equals(t);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Left, Top, Right, Bottom);
        }

        public static bool operator ==(Thickness a, Thickness b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(Thickness a, Thickness b)
        {
            return !a.Equals(b);
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"{Left},{Top},{Right},{Bottom}");
        }
    }

    internal static class Numbers
    {
        public static double[] Parse(string value, string typeName)
        {
            try
            {
                return (value ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => double.Parse(p, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();
            }
            catch (FormatException)
            {
                throw new InvalidOperationException($"Cannot convert \"{value}\" into {typeName}");
            }
        }
    }

    public class ThicknessTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var n = Numbers.Parse(value, "Xamarin.Forms.Thickness");
            switch (n.Length)
            {
                case 1:
                    return new Thickness(n[0]);
                case 2:
                    return new Thickness(n[0], n[1]);
                case 4:
                    return new Thickness(n[0], n[1], n[2], n[3]);
            }
            throw new InvalidOperationException($"Cannot convert \"{value}\" into Xamarin.Forms.Thickness");
        }
    }

    public enum GridUnitType
    {
        Absolute,
        Star,
        Auto
    }

    [TypeConverter(typeof(GridLengthTypeConverter))]
    public struct GridLength : IEquatable<GridLength>
    {
        public GridLength(double value) : this(value, GridUnitType.Absolute)
        {
        }

        public GridLength(double value, GridUnitType type)
        {
            Value = value;
            GridUnitType = type;
        }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }
        public bool IsAbsolute => GridUnitType == GridUnitType.Absolute;
        public bool IsStar => GridUnitType == GridUnitType.Star;
        public bool IsAuto => GridUnitType == GridUnitType.Auto;
        public static GridLength Auto => new GridLength(1, GridUnitType.Auto);
        public static GridLength Star => new GridLength(1, GridUnitType.Star);

        public static implicit operator GridLength(double absoluteValue)
        {
            return new GridLength(absoluteValue);
        }

        public bool Equals(GridLength other)
        {
            return Value == other.Value && GridUnitType == other.GridUnitType;
        }

        public override bool Equals(object obj)
        {
            return obj is GridLength g && Equals(g);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Value, GridUnitType);
        }

        public override string ToString()
        {
            return IsAuto ? "Auto" : IsStar ? FormattableString.Invariant($"{Value}*") : FormattableString.Invariant($"{Value}");
        }
    }

    public class GridLengthTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var s = (value ?? "").Trim();
            if (s.Equals("auto", StringComparison.OrdinalIgnoreCase))
                return GridLength.Auto;
            if (s == "*")
                return GridLength.Star;
            if (s.EndsWith("*", StringComparison.Ordinal) && double.TryParse(s.TrimEnd('*'), NumberStyles.Float, CultureInfo.InvariantCulture, out double star))
                return new GridLength(star, GridUnitType.Star);
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double abs))
                return new GridLength(abs);
            throw new InvalidOperationException($"Cannot convert \"{value}\" into Xamarin.Forms.GridLength");
        }
    }

    public enum LayoutAlignment
    {
        Start,
        Center,
        End,
        Fill
    }

    [TypeConverter(typeof(LayoutOptionsConverter))]
    public struct LayoutOptions : IEquatable<LayoutOptions>
    {
        public LayoutOptions(LayoutAlignment alignment, bool expands)
        {
            Alignment = alignment;
            Expands = expands;
        }

        public LayoutAlignment Alignment { get; set; }
        public bool Expands { get; set; }

        public static readonly LayoutOptions Start = new LayoutOptions(LayoutAlignment.Start, false);
        public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
        public static readonly LayoutOptions End = new LayoutOptions(LayoutAlignment.End, false);
        public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions(LayoutAlignment.Start, true);
        public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
        public static readonly LayoutOptions EndAndExpand = new LayoutOptions(LayoutAlignment.End, true);
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);

        public bool Equals(LayoutOptions other)
        {
            return Alignment == other.Alignment && Expands == other.Expands;
        }

        public override bool Equals(object obj)
        {
            return obj is LayoutOptions o && Equals(o);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Alignment, Expands);
        }

        public override string ToString()
        {
            return Alignment + (Expands ? "AndExpand" : "");
        }
    }

    public class LayoutOptionsConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var s = (value ?? "").Trim();
            if (s.StartsWith("LayoutOptions.", StringComparison.Ordinal))
                s = s.Substring(14);
            var expands = s.EndsWith("AndExpand", StringComparison.Ordinal);
            if (expands)
                s = s.Substring(0, s.Length - 9);
            if (Enum.TryParse(s, false, out LayoutAlignment alignment))
                return new LayoutOptions(alignment, expands);
            throw new InvalidOperationException($"Cannot convert \"{value}\" into Xamarin.Forms.LayoutOptions");
        }
    }

    [TypeConverter(typeof(RectangleTypeConverter))]
    public struct Rectangle : IEquatable<Rectangle>
    {
        public Rectangle(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public bool Equals(Rectangle other)
        {
            return X == other.X && Y == other.Y && Width == other.Width && Height == other.Height;
        }

        public override bool Equals(object obj)
        {
            return obj is Rectangle r && Equals(r);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(X, Y, Width, Height);
        }
    }

    public class RectangleTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var n = Numbers.Parse(value, "Xamarin.Forms.Rectangle");
            if (n.Length != 4)
                throw new InvalidOperationException($"Cannot convert \"{value}\" into Xamarin.Forms.Rectangle");
            return new Rectangle(n[0], n[1], n[2], n[3]);
        }
    }

    /// <summary>
    /// Only five keyboards exist here, so KeyboardTypeConverter throws for names such as Chat, Url
    /// or Plain, which Xamarin.Forms defines.
    /// </summary>
    [TypeConverter(typeof(KeyboardTypeConverter))]
    public class Keyboard
    {
        readonly string _name;

        Keyboard(string name)
        {
            _name = name;
        }

        public static Keyboard Default { get; } = new Keyboard("Default");
        public static Keyboard Email { get; } = new Keyboard("Email");
        public static Keyboard Numeric { get; } = new Keyboard("Numeric");
        public static Keyboard Telephone { get; } = new Keyboard("Telephone");
        public static Keyboard Text { get; } = new Keyboard("Text");

        public override string ToString()
        {
            return _name;
        }
    }

    public class KeyboardTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var s = (value ?? "").Trim();
            if (s.StartsWith("Keyboard.", StringComparison.Ordinal))
                s = s.Substring(9);
            var p = typeof(Keyboard).GetProperty(s, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            if (p == null)
                throw new InvalidOperationException($"Cannot convert \"{value}\" into Xamarin.Forms.Keyboard");
            return p.GetValue(null);
        }
    }

    [TypeConverter(typeof(EasingTypeConverter))]
    public class Easing
    {
        readonly Func<double, double> _easingFunc;

        public Easing(Func<double, double> easingFunc)
        {
            _easingFunc = easingFunc ?? throw new ArgumentNullException(nameof(easingFunc));
        }

        public double Ease(double v)
        {
            return _easingFunc(v);
        }

        public static readonly Easing Linear = new Easing(x => x);
        public static readonly Easing SinOut = new Easing(x => Math.Sin(x * Math.PI * 0.5));
        public static readonly Easing SinIn = new Easing(x => 1.0 - Math.Cos(x * Math.PI * 0.5));
        public static readonly Easing SinInOut = new Easing(x => -Math.Cos(Math.PI * x) / 2.0 + 0.5);
        public static readonly Easing CubicIn = new Easing(x => x * x * x);
        public static readonly Easing CubicOut = new Easing(x => Math.Pow(x - 1.0, 3.0) + 1.0);
        public static readonly Easing CubicInOut = new Easing(x => x < 0.5 ? Math.Pow(x * 2.0, 3.0) / 2.0 : (Math.Pow((x - 1) * 2.0, 3.0) + 2.0) / 2.0);
        public static readonly Easing BounceOut;
        public static readonly Easing BounceIn;
        public static readonly Easing SpringIn = new Easing(x => x * x * ((1.70158 + 1) * x - 1.70158));
        public static readonly Easing SpringOut = new Easing(x => (x - 1) * (x - 1) * ((1.70158 + 1) * (x - 1) + 1.70158) + 1);

        static Easing()
        {
            Func<double, double> bounceOut = p =>
            {
                if (p < 1 / 2.75)
                    return 7.5625 * p * p;
                if (p < 2 / 2.75)
                    return 7.5625 * (p -= 1.5 / 2.75) * p + .75;
                if (p < 2.5 / 2.75)
                    return 7.5625 * (p -= 2.25 / 2.75) * p + .9375;
                return 7.5625 * (p -= 2.625 / 2.75) * p + .984375;
            };
            BounceOut = new Easing(bounceOut);
            BounceIn = new Easing(p => 1.0 - bounceOut(1.0 - p));
        }

        public static implicit operator Easing(Func<double, double> func)
        {
            return new Easing(func);
        }
    }

    public class EasingTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var s = (value ?? "").Trim();
            if (s.StartsWith("Easing.", StringComparison.Ordinal))
                s = s.Substring(7);
            var f = typeof(Easing).GetField(s, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            if (f == null)
                throw new InvalidOperationException($"Cannot convert \"{value}\" into Xamarin.Forms.Easing");
            return f.GetValue(null);
        }
    }

    [Flags]
    public enum FontAttributes
    {
        None = 0,
        Bold = 1,
        Italic = 2
    }

    public enum NamedSize
    {
        Default,
        Micro,
        Small,
        Medium,
        Large,
        Body,
        Header,
        Title,
        Subtitle,
        Caption
    }

    public class FontSizeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var s = (value ?? "").Trim();
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double size))
                return size;
            if (s.StartsWith("NamedSize.", StringComparison.Ordinal))
                s = s.Substring(10);
            // Named sizes always resolve against Label in this stub. Xamarin.Forms resolves them
            // for the type of element the font size is set on, so a Button or Entry can get a
            // different value there.
            if (Enum.TryParse(s, false, out NamedSize named))
                return Device.GetNamedSize(named, typeof(Label));
            throw new InvalidOperationException($"Cannot convert \"{value}\" into a font size");
        }
    }

    public class ListStringTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            return (value ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }

    public enum TextAlignment
    {
        Start,
        Center,
        End
    }

    public enum LineBreakMode
    {
        NoWrap,
        WordWrap,
        CharacterWrap,
        HeadTruncation,
        TailTruncation,
        MiddleTruncation
    }

    public enum StackOrientation
    {
        Vertical,
        Horizontal
    }

    public enum ScrollToPosition
    {
        MakeVisible,
        Start,
        Center,
        End
    }

    public enum Aspect
    {
        AspectFit,
        AspectFill,
        Fill
    }

    [Flags]
    public enum AbsoluteLayoutFlags
    {
        None = 0,
        XProportional = 1,
        YProportional = 2,
        WidthProportional = 4,
        HeightProportional = 8,
        PositionProportional = 3,
        SizeProportional = 12,
        All = ~0
    }

    public enum SeparatorVisibility
    {
        Default,
        None
    }

    public enum ListViewCachingStrategy
    {
        RetainElement,
        RecycleElement,
        RecycleElementAndDataTemplate
    }

    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    public enum ItemsLayoutOrientation
    {
        Vertical,
        Horizontal
    }

    [TypeConverter(typeof(VisualTypeConverter))]
    public interface IVisual
    {
    }

    [TypeConverter(typeof(VisualTypeConverter))]
    public sealed class VisualMarker : IVisual
    {
        VisualMarker(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public static IVisual Default { get; } = new VisualMarker("Default");
        public static IVisual MatchParent { get; } = new VisualMarker("MatchParent");
        public static IVisual Material { get; } = new VisualMarker("Material");

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Only the three built-in markers resolve here. Xamarin.Forms also looks up custom IVisual
    /// types by name, which throw in this stub.
    /// </summary>
    public class VisualTypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            switch ((value ?? "").Trim())
            {
                case "Material":
                    return VisualMarker.Material;
                case "Default":
                    return VisualMarker.Default;
                case "MatchParent":
                    return VisualMarker.MatchParent;
            }
            throw new InvalidOperationException($"Cannot convert \"{value}\" into Xamarin.Forms.IVisual");
        }
    }
}
