/*
 * Converters for int, double and decimal share one base. The source value passes to the view
 * unchanged. Text coming back is trimmed and parsed by the subclass, so whitespace-only or
 * unparsable text becomes null instead of failing the binding.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Torretec.Common.Converters
{
    // An entry's text to a nullable number of its bound property and back: empty text is null.
    public abstract class NullableNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (string.IsNullOrWhiteSpace(text))
                return null;
            // Without a culture from the binding, the current culture is used. NumberStyles.Number
            // allows group separators, so with en-US "1,234" parses to 1234.
            return Parse(text.Trim(), culture ?? CultureInfo.CurrentCulture);
        }

        protected abstract object Parse(string text, CultureInfo culture);
    }

    public class IntConverter : NullableNumberConverter
    {
        protected override object Parse(string text, CultureInfo culture)
        {
            return int.TryParse(text, NumberStyles.Number, culture, out int result) ? result : (object)null;
        }
    }

    public class DoubleConverter : NullableNumberConverter
    {
        protected override object Parse(string text, CultureInfo culture)
        {
            return double.TryParse(text, NumberStyles.Number, culture, out double result) ? result : (object)null;
        }
    }

    public class DecimalConverter : NullableNumberConverter
    {
        protected override object Parse(string text, CultureInfo culture)
        {
            return decimal.TryParse(text, NumberStyles.Number, culture, out decimal result) ? result : (object)null;
        }
    }
}
