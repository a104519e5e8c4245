/*
 * Maps a boxed true to "Enabled" and anything else, including null or a non-bool, to "Disabled";
 * ConvertBack always returns false.
 */
using System;
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public class BoolToEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language) =>
            value is bool b && b ? "Enabled" : "Disabled";

        public object ConvertBack(object value, Type targetType, object parameter, string language) => false;
    }
}
