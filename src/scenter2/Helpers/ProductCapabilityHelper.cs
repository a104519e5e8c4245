/*
 * Maps a device name to a feature set using a case-sensitive substring match. NORA-W36 is tested
 * before NORA-B26, and any other name gets Bluetooth only, with IsFallback set.
 */
using scenter2.Models;

namespace scenter2.Helpers
{
    public class ProductCapabilityHelper
    {
        public static ProductCapabilities GetCapabilities(string deviceName)
        {
            // A null device name throws here.
            if (deviceName.Contains("NORA-W36"))
            {
                return new ProductCapabilities
                {
                    SupportsBluetooth = true,
                    SupportsWifi = true
                };
            }

            if (deviceName.Contains("NORA-B26"))
            {
                return new ProductCapabilities
                {
                    SupportsBluetooth = true,
                    SupportsWifi = false
                };
            }

            return new ProductCapabilities
            {
                SupportsBluetooth = true,
                SupportsWifi = false,
                IsFallback = true
            };
        }
    }
}
