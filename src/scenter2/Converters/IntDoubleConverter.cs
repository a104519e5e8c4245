/*
 * Bridges int and double bindings both ways; other types become zero, and converting back
 * truncates, so 2.9 gives 2.
 */
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public sealed class IntDoubleConverter : IValueConverter
    {
        public object Convert(object value, Type t, object p, string l) => (double)(value is int i ? i : 0);
        public object ConvertBack(object value, Type t, object p, string l) => (int)(value is double d ? d : 0.0);
    }
}
