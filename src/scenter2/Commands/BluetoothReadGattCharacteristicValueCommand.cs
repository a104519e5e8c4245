/*
 * Reads a remote characteristic value by handle. It returns the connection handle, the value
 * handle and the decoded bytes from the first "+UBTGR:" line with two parseable handles, or null
 * when no line qualifies. The payload is cut at its first two commas rather than split, so
 * everything after the second comma, commas included, stays in the value text.
 */
using scenter2.Helpers;
using scenter2.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;
public class BluetoothReadGattCharacteristicValueCommand : IProductCommand<BluetoothGattCharacteristicValue>
{
    private readonly int _connectionHandle;
    private readonly int _valueHandle;

    public BluetoothReadGattCharacteristicValueCommand(int connectionHandle, int valueHandle)
    {
        _connectionHandle = connectionHandle;
        _valueHandle = valueHandle;
    }

    public async Task<BluetoothGattCharacteristicValue?> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UBTGR={_connectionHandle},{_valueHandle}");
        foreach (var line in lines)
        {
            // The prefix match ignores case, so a lowercase "+ubtgr:" line also qualifies.
            if (line.StartsWith("+UBTGR:", StringComparison.OrdinalIgnoreCase))
            {
                string payload = line.Substring(line.IndexOf(':') + 1).Trim();
                int c1 = payload.IndexOf(',');
                if (c1 >= 0)
                {
                    int c2 = payload.IndexOf(',', c1 + 1);
                    if (c2 >= 0)
                    {
                        string s1 = payload.Substring(0, c1).Trim();
                        string s2 = payload.Substring(c1 + 1, c2 - c1 - 1).Trim();
                        string s3 = payload.Substring(c2 + 1).Trim();

                        if (s3.Length >= 2 && s3[0] == '\"' && s3[s3.Length - 1] == '\"')
                            s3 = s3.Substring(1, s3.Length - 2);

                        // A line whose handles do not parse is skipped, and the loop keeps
                        // looking.
                        if (int.TryParse(s1, out int connHandle) && int.TryParse(s2, out int valHandle))
                        {
                            // Only hex digits are kept, and an odd trailing digit is dropped so
                            // FromHexString gets whole bytes: "0A1B2" becomes "0A1B", giving
                            // {0x0A, 0x1B}.
                            string hex = new string(s3.Where(c => Uri.IsHexDigit(c)).ToArray());

                            if ((hex.Length & 1) == 1)
                                hex = hex.Substring(0, hex.Length - 1);

                            // An empty value, or one with no hex digits, returns an empty byte
                            // array rather than null.
                            if (hex.Length == 0)
                                return new BluetoothGattCharacteristicValue()
                                {
                                    ConnectionHandle = connHandle,
                                    ValueHandle = valHandle,
                                    Value = []
                                };
                            return new BluetoothGattCharacteristicValue()
                            {
                                ConnectionHandle = connHandle,
                                ValueHandle = valHandle,
                                Value = Convert.FromHexString(hex)
                            };
                        }
                    }
                }
            }
        }
        return null;
    }
}
