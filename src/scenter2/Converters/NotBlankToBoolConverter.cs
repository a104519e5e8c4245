/*
 * Gives true only for a string with at least one non-whitespace character; null, non-string, empty
 * and whitespace-only values give false.
 */
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public sealed class NotBlankToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type t, object p, string lang)
        {
            if (value is not string s || string.IsNullOrWhiteSpace(s)) return false;
            return true;
        }

        public object ConvertBack(object value, Type t, object p, string lang)
            => throw new NotSupportedException();
    }
}
