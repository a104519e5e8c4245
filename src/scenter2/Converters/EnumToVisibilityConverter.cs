/*
 * Shows an element only when the bound value's text matches one of the comma-separated names in
 * the converter parameter, ignoring case; a null value or parameter collapses it.
 */
using System;
using System.Linq;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;

namespace scenter2.Converters
{
    public sealed class EnumToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            if (value is null || parameter is null) 
                return Visibility.Collapsed;

            // Enum values are compared by their ToString text, which is the member name for
            // defined members.
            var current = value.ToString()!;

            // Accept: Parameter="Start,1,@protocol_state"
            var wanted = parameter.ToString()!
                                  .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                                  .Select(static s => s)
                                  .ToHashSet(StringComparer.OrdinalIgnoreCase);

            // For example, value Start with parameter "start, Stop" gives Visible, because the set
            // holds "start" and the comparison ignores case.
            return wanted.Contains(current) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
            => throw new NotSupportedException();
    }
}
