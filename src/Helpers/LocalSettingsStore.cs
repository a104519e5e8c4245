using System.Threading.Tasks;
using Windows.Storage;

namespace scenter2.Helpers
{
    /// <summary>
    /// A simple IKeyValueStore wrapper around Windows.Storage.ApplicationData.LocalSettings.
    /// </summary>
    public sealed class LocalSettingsStore : IKeyValueStore
    {
        /// <summary>
        /// Reads the string value for the specified key from LocalSettings.
        /// Returns null if the key does not exist or the stored value is not a string.
        /// </summary>
        /// <param name="key">The settings key to retrieve.</param>
        public Task<string?> GetStringAsync(string key) =>
            Task.FromResult(ApplicationData.Current.LocalSettings.Values[key] as string);

        /// <summary>
        /// Writes (or removes) the string value for the specified key in LocalSettings.
        /// If <paramref name="value"/> is null, the key will be removed; otherwise it will be stored.
        /// </summary>
        /// <param name="key">The settings key to set or remove.</param>
        /// <param name="value">The string value to store, or null to delete the key.</param>
        public Task SetStringAsync(string key, string? value)
        {
            if (value is null)
            {
                ApplicationData.Current.LocalSettings.Values.Remove(key);
            }
            else
            {
                ApplicationData.Current.LocalSettings.Values[key] = value;
            }
            return Task.CompletedTask;
        }
    }
}
