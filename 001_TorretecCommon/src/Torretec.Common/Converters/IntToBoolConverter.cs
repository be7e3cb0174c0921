/*
 * Maps true to 1 and anything else to 0. Going back, only the int 1 becomes true, so 2, null or a
 * string all give false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Torretec.Common.Converters
{
    public class IntToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? 1 : 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int i && i == 1;
        }
    }
}
