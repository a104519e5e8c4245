/*
 * Converts pairs of hex digits into bytes, so "0aFF" becomes 0x0A, 0xFF. An odd length throws
 * ArgumentException, and a non-hex pair makes Convert.ToByte throw.
 */
using System;

namespace scenter2.Helpers
{
    public static class HexHelper
    {
        public static byte[] HexStringToBytes(string hex)
        {
            if (hex.Length % 2 != 0) throw new ArgumentException("Hex string must have an even length.");
            var bytes = new byte[hex.Length / 2];
            for (int i = 0; i < hex.Length; i += 2)
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            return bytes;
        }
    }
}
