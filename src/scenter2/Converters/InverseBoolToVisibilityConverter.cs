/*
 * Shows an element when the bound flag is false and collapses it when the flag is true; a non-bool
 * value shows it.
 */
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public class InverseBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is bool)
            {
                bool boolValue = (bool)value;
                return boolValue ? Visibility.Collapsed : Visibility.Visible;
            }
            return Visibility.Visible;
        }
        /// <summary>
        /// Mirrors Convert: Visible maps back to false and Collapsed to true, and any value that is
        /// not a Visibility maps to true.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            if (value is Visibility)
            {
                Visibility visibility = (Visibility)value;
                return visibility != Visibility.Visible;
            }
            return true;
        }
    }
}
