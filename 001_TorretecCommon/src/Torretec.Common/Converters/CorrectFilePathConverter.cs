/*
 * Turns a stored file path into one the device can open, by asking the IMobileHelper registered in
 * FreshMvvm's container at each conversion. Null, empty or non-string input gives null, and
 * converting back throws.
 */
using System;
using System.Globalization;
using FreshMvvm;
using Torretec.Interfaces;
using Xamarin.Forms;

namespace Torretec.Common.Converters
{
    public class CorrectFilePathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var path = value as string;
            if (string.IsNullOrEmpty(path))
                return null;
            return FreshIOC.Container.Resolve<IMobileHelper>().GetCorrectPathForFile(path);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
