/*
 * Turns GATT service and characteristic UUIDs into readable names and classifies UUID strings. A
 * full UUID built on the Bluetooth base UUID is cut down to its 16-bit part and looked up in one
 * of two small case-insensitive tables. Anything that is not found comes back as "Unknown
 * (input)". GetUuidType and IsValidUuid apply the same test: after dashes are removed, only 4 or
 * 32 hex digits pass. ToHexString formats a properties flag value as hex.
 */
using scenter2.Enums;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace scenter2.Helpers
{
    public static class GattUuidHelper
    {
        /// <summary>
        /// A lowercase tail compared against Guid.ToString output, which is also lowercase.
        /// </summary>
        private const string BluetoothBaseUuidSuffix = "-0000-1000-8000-00805f9b34fb";

        private static readonly Regex HexRegex = new(@"^[0-9A-Fa-f]+$", RegexOptions.Compiled);

        private static readonly Dictionary<string, string> ServiceNames = new(StringComparer.OrdinalIgnoreCase)
        {
            { "1800", "Generic Access" },
            { "1801", "Generic Attribute" },
            { "180A", "Device Information" },
            { "180D", "Heart Rate" },
            { "180F", "Battery Service" },
            { "1812", "Human Interface Device" },
            { "1814", "Scan Parameters" },
            { "1816", "Cycling Speed and Cadence" },
            { "181C", "User Data" },
            { "1822", "Pulse Oximeter" },
            { "1823", "Weight Scale" }
        };

        private static readonly Dictionary<string, string> CharacteristicNames = new(StringComparer.OrdinalIgnoreCase)
        {
            { "2A00", "Device Name" },
            { "2A01", "Appearance" },
            { "2A04", "Peripheral Preferred Connection Parameters" },
            { "2A19", "Battery Level" },
            { "2A29", "Manufacturer Name String" },
            { "2A24", "Model Number String" },
            { "2A25", "Serial Number String" },
            { "2A26", "Firmware Revision String" },
            { "2A27", "Hardware Revision String" },
            { "2A28", "Software Revision String" },
            { "2A37", "Heart Rate Measurement" },
            { "2A38", "Body Sensor Location" },
            { "2A39", "Heart Rate Control Point" },
            { "2A50", "PnP ID" }
        };

        public static string GetServiceName(string uuid)
        {
            return GetName(uuid, ServiceNames);
        }

        public static string GetCharacteristicName(string uuid)
        {
            return GetName(uuid, CharacteristicNames);
        }

        private static string GetName(string uuid, Dictionary<string, string> map)
        {
            var shortUuid = TryExtractShortUuid(uuid);

            // The lookup uses the short form, but the unknown label repeats the input exactly as
            // given.
            return map.TryGetValue(shortUuid, out var name)
                ? name
                : $"Unknown ({uuid})";
        }

        private static string TryExtractShortUuid(string uuid)
        {
            if (Guid.TryParse(uuid, out var guid))
            {
                var bytes = guid.ToString().ToLowerInvariant();
                if (bytes.EndsWith(BluetoothBaseUuidSuffix))
                {
                    // Guid.ToString gives the dashed form, so characters 4–7 hold the 16-bit
                    // value: "0000180F-0000-1000-8000-00805F9B34FB" yields "180f", which matches
                    // "180F" because the tables ignore case.
                    var shortPart = bytes.Substring(4, 4);
                    return shortPart;
                }
            }

            // Inputs that are not a base-UUID GUID, such as a bare "2a19" or a custom 128-bit
            // UUID, are looked up as given, in lowercase.
            return uuid.Length == 4 ? uuid.ToLowerInvariant() : uuid.ToLowerInvariant();
        }


        public static string GetUuidType(string uuid)
        {
            if (string.IsNullOrWhiteSpace(uuid)) return "Invalid";

            // Dashes are dropped wherever they appear, so "18-0F" counts as 16-bit and a dashed
            // 36-character GUID as 128-bit; any other digit count, such as 8, is "Invalid".
            var normalized = uuid.Replace("-", "");

            if (!HexRegex.IsMatch(normalized)) return "Invalid";

            if (normalized.Length == 4) return "16-bit";
            if (normalized.Length == 32) return "128-bit";

            return "Invalid";
        }

        /// <summary>
        /// Accepts exactly the strings that GetUuidType reports as 16-bit or 128-bit.
        /// </summary>
        public static bool IsValidUuid(string uuid)
        {
            if (string.IsNullOrWhiteSpace(uuid)) return false;

            var normalized = uuid.Replace("-", "");

            if (!HexRegex.IsMatch(normalized)) return false;

            if (normalized.Length == 4) return true; // 16-bit
            if (normalized.Length == 32) return true; // 128-bit

            return false;
        }


        public static string ToHexString(GattCharacteristicProperties properties)
        {
            // Values up to 0xFF print as two digits and larger ones as four: 0x12 gives "12" and
            // 0x102 gives "0102".
            ushort value = (ushort)properties;

            return value <= 0xFF
                ? value.ToString("X2")
                : value.ToString("X4");
        }
    }
}
