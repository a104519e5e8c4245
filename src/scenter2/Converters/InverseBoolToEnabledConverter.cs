/*
 * Maps a bool to a status label with its sense inverted: false reads Enabled, while true or any
 * non-bool value reads Disabled; converting back returns false for every input.
 */
using System;
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public class InverseBoolToEnabledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is bool boo)
            {
                return boo == false? "Enabled" : "Disabled";
            }
            return "Disabled";
        }
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            return false;
        }
    }
}
