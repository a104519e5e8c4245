/*
 * Negates a boolean binding in both directions. Anything that is not exactly true, including null,
 * converts to true.
 */
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public sealed class BoolNegationConverter : IValueConverter
    {
        public object Convert(object value, Type t, object p, string lang)
            => value is not true;

        public object ConvertBack(object value, Type t, object p, string lang)
            => value is not true;
    }
}
