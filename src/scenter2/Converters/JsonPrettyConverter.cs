/*
 * Re-indents JSON text for display by parsing it and writing the parsed document with indentation;
 * converting back passes the value through unchanged.
 */
using Microsoft.UI.Xaml.Data;
using System.Text.Json;
namespace scenter2.Converters
{
    public sealed class JsonPrettyConverter : IValueConverter
    {
        public object Convert(object value, Type t, object p, string lang)
        {
            var json = value as string;
            // Empty or whitespace text is returned as is, and non-string values come back as null.
            if (string.IsNullOrWhiteSpace(json)) 
                return json!;
            // Text that fails to parse is shown exactly as given.
            try { using var doc = JsonDocument.Parse(json); return JsonSerializer.Serialize(doc, new JsonSerializerOptions { WriteIndented = true }); }
            catch { return json; }
        }
        public object ConvertBack(object v, Type t, object p, string lang) => v;
    }
}
