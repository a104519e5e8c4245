using System;
using System.Collections.Generic;
using System.Text;

namespace scenter2.Helpers
{
    public static class TextHelper
    {
        /// <summary>
        /// Each double quote flips the quoted state and is dropped, and commas split only outside
        /// quotes, so x,"y,z", yields x, then y,z, then a trailing empty field.
        /// </summary>
        public static string[] SplitCsvLine(string line)
        {
            var result = new List<string>();
            bool inQuotes = false;
            var current = new StringBuilder();

            foreach (char c in line)
            {
                if (c == '\"')
                {
                    inQuotes = !inQuotes;
                }
                else if (c == ',' && !inQuotes)
                {
                    result.Add(current.ToString());
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }

            // Adds the last field even when it is empty, so an empty line gives one empty string.
            result.Add(current.ToString());
            return result.ToArray();
        }

        /// <summary>Escapes \ and " so that the text stays one quoted AT string argument.</summary>
        public static string EscapeAtString(string text) => text.Replace("\\", "\\\\").Replace("\"", "\\\"");

        public static bool TryParseHexString(string hex, out byte[] bytes)
        {
            bytes = null;

            try
            {
                // Each byte needs exactly two hex digits, so an odd length fails before anything
                // is allocated.
                if (hex.Length % 2 != 0)
                    return false;

                int length = hex.Length / 2;
                bytes = new byte[length];

                for (int i = 0; i < length; i++)
                {
                    // A non-hex pair makes Convert.ToByte throw; the catch then returns false with
                    // bytes still holding the partly filled array.
                    bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
