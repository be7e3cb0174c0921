/*
 * Gives a fixed hex colour for true and Transparent for anything else, null included. ConvertBack
 * throws, so a binding that writes back would fail.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Torretec.Common.Converters
{
    public class SelectedBackgroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? Color.FromHex("#2196F3") : Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
