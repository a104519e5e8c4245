/*
 * Maps a script line status to a glyph string for an icon font: Pending, Running, Succeeded and
 * Skipped each get their own glyph. Failed, any other status and any non-status value all share
 * the fallback glyph.
 */
using Microsoft.UI.Xaml.Data;
using scenter2.Script;

namespace scenter2.Converters
{
    public  class ScriptLineStatusToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, string language)
        {

            if (value is ScriptLineStatus s)
                return s switch
                {
                    ScriptLineStatus.Pending => "\uE711",
                    ScriptLineStatus.Running => "\uE895",   // Sync / refresh
                    ScriptLineStatus.Succeeded => "\uE001",   // Checkmark
                    ScriptLineStatus.Skipped => "\uE10A",
                    _ => "\uE11B"
                };
            return "\uE11B";
        }

        public object ConvertBack(object value, Type targetType, object parameter, string language)
        {
            throw new NotImplementedException();
        }
    }
}
