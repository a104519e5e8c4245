namespace scenter2.Models.Errors
{
    public sealed partial class ErrorCatalog
    {
        /// <summary>
        /// Module name as a lookup key: "UBX_WIFI_ERR_MODULE" → "WIFI", "at" → "AT".
        /// </summary>
        private static string NormalizeModule(string module)
        {
            var key = (module ?? string.Empty).Trim().ToUpperInvariant();
            if (key.StartsWith("UBX_")) key = key[4..];
            if (key.EndsWith("_ERR_MODULE")) key = key[..^"_ERR_MODULE".Length];
            else if (key.EndsWith("_MODULE")) key = key[..^"_MODULE".Length];
            return key;
        }
    }
}
