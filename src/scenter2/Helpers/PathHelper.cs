/*
 * Returns only the file-name part of a path, cut to len characters plus "...". For example,
 * "C:\data\firmware.bin" with len 4 gives "firm...", and blank input gives an empty string.
 */
using System.IO;

namespace scenter2.Helpers
{
    public static class PathHelper
    {
        public static string GetTrimmedFileName(string fullPath, int len)
        {
            if (string.IsNullOrWhiteSpace(fullPath)) return string.Empty;

            var fileNameOnly = Path.GetFileName(fullPath);

            if (fileNameOnly.Length > len)
                return fileNameOnly.Substring(0, len) + "...";

            return fileNameOnly;
        }
    }
}
