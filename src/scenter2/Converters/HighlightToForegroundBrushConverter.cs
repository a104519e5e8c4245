/*
 * Picks a foreground brush from a bound flag: true gives the highlight brush and any other value
 * gives the normal brush. Both brushes are looked up once in the running App's resources and
 * cached in static fields shared by every instance. A fixed colour replaces any key that is
 * missing or does not hold a Brush.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using scenter2.ViewModels;
using System;
using Windows.UI.Popups;

namespace scenter2.Converters
{
    public class HighlightToForegroundBrushConverter : IValueConverter
    {
        private static Brush _highlightedBrush = null!;
        private static Brush _normalBrush = null!;
        /// <summary>
        /// Becomes true only after a lookup that found the App, so calls made before that retry the
        /// lookup.
        /// </summary>
        private static bool _initialized;

        private void EnsureResourcesLoaded()
        {
            if (_initialized) return;
            if (Microsoft.UI.Xaml.Application.Current is App app)
            {
                _highlightedBrush = app.Resources.TryGetValue("lorrora-highlight-fg-brush", out var h) && h is Brush hb
                    ? hb
                    : new SolidColorBrush(Colors.AliceBlue);
                _normalBrush = app.Resources.TryGetValue("lorrora-normal-fg-brush", out var h2) && h2 is Brush hb2
                    ? hb2
                    : new SolidColorBrush(Colors.White);
                _initialized = true;
            }
        }


        public object Convert(object value, Type targetType, object parameter, string language)
        {
            EnsureResourcesLoaded();

            // Null, non-bool and false values all take the normal brush.
            if (value is bool && (bool)value)
            {
                return _highlightedBrush;
            }
            return _normalBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
