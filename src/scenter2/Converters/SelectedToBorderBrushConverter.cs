/*
 * Chooses a border brush from a bound selection flag: true gives the selected brush and any other
 * value gives the unselected one. Both brushes are looked up once in the running App's resources
 * and cached in static fields shared by every instance. Blue and transparent stand in when a key
 * is missing or does not hold a Brush.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;
using scenter2.ViewModels;

namespace scenter2.Converters
{
    public class SelectedToBorderBrushConverter : IValueConverter
    {
        private static Brush _selectedBrush = null!;
        private static Brush _unselectedBrush = null!;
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
                _selectedBrush = app.Resources.TryGetValue("SideBarSelected", out var o) && o is Brush b
                    ? b
                    : new SolidColorBrush(Colors.Blue);
                _unselectedBrush = app.Resources.TryGetValue("SideBarNormal", out o) && o is Brush b2
                    ? b2
                    : new SolidColorBrush(Colors.Transparent);
                _initialized = true;
            }
        }

        public object Convert(object value, Type targetType, object parameter, string language)
        {
            EnsureResourcesLoaded();

            // Null, non-bool and false values all count as unselected.
            if (value is bool && (bool)value)
            {
                return _selectedBrush;
            }
            return _unselectedBrush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
