/*
 * Same logic as InverseNullOrEmptyConverter: a bool parameter is returned as the result; otherwise
 * null and empty strings map to false and any other value to true.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace OBRETOR.Converters
{
    public class InverseNullOrEmptyWithOverrideConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool is_string_prop;
            // The override applies only when the parameter is a boxed bool; a string "True" set in
            // XAML falls through to the value check.
            if (parameter is bool)
            {
                is_string_prop = (bool) parameter;
                return is_string_prop;
            }
            if (value == null)
                return false;

            if (value is string strValue)
                return !string.IsNullOrEmpty(strValue);

            return true;
                
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
