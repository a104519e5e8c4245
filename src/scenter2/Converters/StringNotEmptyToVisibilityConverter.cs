/*
 * Shows a bound element only when its value is a non-empty string. Null, empty or non-string
 * values collapse it, and binding back is unsupported.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public sealed class StringNotEmptyToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type t, object p, string lang)
            => value is string s && s.Length > 0 ? Visibility.Visible : Visibility.Collapsed;

        public object ConvertBack(object value, Type t, object p, string lang)
            => throw new NotSupportedException();
    }
}
