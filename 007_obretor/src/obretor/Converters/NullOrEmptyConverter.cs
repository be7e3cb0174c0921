/*
 * Maps a bound value to true when it is null or an empty string and to false for anything else,
 * e.g. "x" or 0; converting back always throws.
 */
using System;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Xamarin.Forms;

namespace OBRETOR.Converters
{
    public class NullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return true;
            
            // Only strings are tested for emptiness; an empty list still gives false.
            if (value is string strValue)
                return string.IsNullOrEmpty(strValue);

            return false;
                
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
