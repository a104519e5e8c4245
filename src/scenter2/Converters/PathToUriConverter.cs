/*
 * Turns a bound path or address into a Uri: Uri values pass through and absolute URI strings are
 * parsed directly. Other strings are treated as file paths, with relative ones resolved against
 * the application's base directory. Null, blank text, other types or a path that cannot form a Uri
 * yield UnsetValue, so the binding falls back to its fallback or default.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public sealed class PathToUriConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is null)
                return DependencyProperty.UnsetValue;

            if (value is Uri u)
                return u;

            if (value is string s && !string.IsNullOrWhiteSpace(s))
            {
                // A rooted Windows path such as C:\a.png already parses here as a file URI.
                if (Uri.TryCreate(s, UriKind.Absolute, out var abs))
                    return abs;

                try
                {
                    var full = Path.IsPathRooted(s)
                        ? s
                        : Path.Combine(AppContext.BaseDirectory, s);
                    return new Uri(full);
                }
                catch { /* fall through */ }
            }

            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Gives the Uri's text, otherwise the value's own text, and an empty string for null.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, string language)
            => (value as Uri)?.ToString() ?? value?.ToString() ?? string.Empty;
    }
}
