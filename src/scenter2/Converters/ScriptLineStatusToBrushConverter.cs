/*
 * Colours script lines by status: pending black, running blue, succeeded green, failed red and
 * skipped gray. Red is also used for any other status and for values that are not a
 * ScriptLineStatus.
 */
using Microsoft.UI;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using scenter2.Script;

namespace scenter2.Converters
{
    public class ScriptLineStatusToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {

            // A new brush is built on every call, so bound elements never share one instance.
            if (value is ScriptLineStatus s)
                return s switch
                {
                    ScriptLineStatus.Pending => new SolidColorBrush(Colors.Black),
                    ScriptLineStatus.Running => new SolidColorBrush(Colors.Blue),
                    ScriptLineStatus.Succeeded => new SolidColorBrush(Colors.Green),
                    ScriptLineStatus.Failed => new SolidColorBrush(Colors.Red),
                    ScriptLineStatus.Skipped => new SolidColorBrush(Colors.Gray),
                    _ => new SolidColorBrush(Colors.Red)
                };
            return new SolidColorBrush(Colors.Red);
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
