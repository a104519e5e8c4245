/*
 * Colours log entries by severity: debug yellow, info white, warning orange and error red. Light
 * gray covers any other severity and any value that is not a LogSeverity.
 */
using System;
using Microsoft.UI;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;
using scenter2.ViewModels;

namespace scenter2.Converters
{
    public sealed class SeverityToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {
            // Non-severity values become Unknown, so the switch's default arm covers them; each
            // call builds a new brush.
            var sev = value is LogSeverity s ? s : LogSeverity.Unknown;
            return sev switch
            {
                LogSeverity.Debug => new SolidColorBrush(Colors.Yellow),
                LogSeverity.Info => new SolidColorBrush(Colors.White),
                LogSeverity.Warning => new SolidColorBrush(Colors.Orange),
                LogSeverity.Error => new SolidColorBrush(Colors.Red),
                _ => new SolidColorBrush(Colors.LightGray)
            };
        }
        public object ConvertBack(object value, Type t, object p, string l) => throw new NotImplementedException();
    }
}
