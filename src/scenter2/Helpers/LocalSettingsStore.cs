using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace scenter2.Helpers
{
    /// <summary>
    /// A simple IKeyValueStore for the app's local settings (formerly Windows.Storage.ApplicationData.LocalSettings).
    /// </summary>
    public sealed class LocalSettingsStore : IKeyValueStore
    {
        /// <summary>
        /// Reads the string value for the specified key from LocalSettings.
        /// Returns null if the key does not exist or the stored value is not a string.
        /// </summary>
        /// <param name="key">The settings key to retrieve.</param>
        public Task<string?> GetStringAsync(string key) =>
            Task.FromResult(Values.TryGetValue(key, out var v) ? v : null);

        /// <summary>
        /// Writes (or removes) the string value for the specified key in LocalSettings.
        /// If <paramref name="value"/> is null, the key will be removed; otherwise it will be stored.
        /// </summary>
        /// <param name="key">The settings key to set or remove.</param>
        /// <param name="value">The string value to store, or null to delete the key.</param>
        public Task SetStringAsync(string key, string? value)
        {
            // Gate is static, so all instances in the process serialize their writes. Reads do not
            // take it.
            lock (Gate)
            {
                // Each write is a read-modify-write of the whole file: load, change one key, then
                // serialize everything back.
                var values = Values;
                if (value is null)
                {
                    values.Remove(key);
                }
                else
                {
                    values[key] = value;
                }
                // Creates the s-center2 folder on the first write.
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath)!);
                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
            }
            return Task.CompletedTask;
        }

        // The app runs unpackaged, where ApplicationData.LocalSettings is not available: the values are kept in
        // %LOCALAPPDATA%\s-center2\localsettings.json instead.
        private static readonly string FilePath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "s-center2", "localsettings.json");

        private static readonly object Gate = new();

        /// <summary>
        /// This re-reads and deserializes the file on every access. A missing file or a JSON null
        /// gives an empty dictionary. Malformed JSON throws from the deserializer.
        /// </summary>
        private static Dictionary<string, string> Values =>
            File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new()
                : new();
    }
}
