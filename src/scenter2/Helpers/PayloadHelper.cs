/*
 * Frames text as a binary payload: a 0x01 marker, a two-byte big-endian length, then the UTF-8
 * bytes. It also detects that three-byte header, or strips it, in raw strings or in hex text.
 */
using System;
using System.Linq;
using System.Text;

namespace scenter2.Helpers
{
    public static class PayloadHelper
    {
        public static bool IsBinaryPayload(string input)
        {
            if (string.IsNullOrEmpty(input))
                return false;

            var bytes = Encoding.UTF8.GetBytes(input);

            // A string starting with U+0001 encodes to a first byte of 0x01.
            return bytes.Length > 0 && bytes[0] == 0x01;
        }

        public static string StripBinaryPrefix(string input)
        {
            if (string.IsNullOrEmpty(input))
                return input;

            var bytes = Encoding.UTF8.GetBytes(input);

            if (bytes.Length >= 3 && bytes[0] == 0x01)
            {
                // Drops the marker and both length bytes without comparing the length to the
                // remaining data.
                var stripped = bytes.Skip(3).ToArray();
                return Encoding.UTF8.GetString(stripped);
            }

            return input;
        }

        public static bool IsBinaryHexPayload(string hex)
        {
            return !string.IsNullOrEmpty(hex)
                && hex.Length >= 2
                && hex.Substring(0, 2).Equals("01", StringComparison.OrdinalIgnoreCase);
        }

        public static string StripBinaryPrefixFromHex(string hex)
        {
            // Fewer than six hex digits cannot hold the three-byte header, so the input is
            // returned unchanged.
            if (string.IsNullOrEmpty(hex) || hex.Length < 6)
                return hex;

            try
            {
                // An odd trailing digit is ignored, and a non-hex pair throws, so the catch
                // returns the original hex. Without a 0x01 marker the result is still decoded
                // UTF-8 text, not the hex input.
                var bytes = Enumerable.Range(0, hex.Length / 2)
                                      .Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16))
                                      .ToArray();

                var stripped = bytes.Length >= 3 && bytes[0] == 0x01
                    ? bytes.Skip(3).ToArray()
                    : bytes;

                return Encoding.UTF8.GetString(stripped);
            }
            catch
            {
                return hex;
            }
        }

        public static byte[] ConvertToBinaryPayload(string input)
        {
            if (input == null) throw new ArgumentNullException(nameof(input));

            byte[] inputBytes = Encoding.UTF8.GetBytes(input);
            byte[] output = new byte[inputBytes.Length + 3];

            output[0] = 0x01;
            // High length byte first, then low: "hi" becomes 01 00 02 68 69. Lengths above 65535
            // keep only their low 16 bits.
            output[1] = (byte)(inputBytes.Length >> 8);
            output[2] = (byte)inputBytes.Length;

            Buffer.BlockCopy(inputBytes, 0, output, 3, inputBytes.Length);

            return output;
        }
    }
}
