/*
 * Maps a bound bool to Visible or Collapsed for XAML bindings, and the converter parameter
 * "invert" (in any casing) flips the bool first; null or non-bool input is always Collapsed.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        // Converts true/false to Visibility.Visible/Collapsed
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value == null) return Visibility.Collapsed;
            if (value is bool boolValue)
            {
                var invert = parameter as string;
                bool result = (invert != null && invert.Equals("invert", StringComparison.OrdinalIgnoreCase)) ? !boolValue : boolValue;
                return result ? Visibility.Visible : Visibility.Collapsed;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            if (value is Visibility visibility)
            {
                // ConvertBack does not read the parameter: Visible gives true, any other
                // Visibility gives false, and a non-Visibility value also gives false.
                return visibility == Visibility.Visible;
            }
            return false;
        }
    }
}
