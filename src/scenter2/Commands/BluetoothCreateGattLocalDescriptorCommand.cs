/*
 * Builds a GATT local descriptor creation command from a UUID, read and write security levels, a
 * default value and a maximum length. It returns the handle from the first "+UBTGD:" reply line
 * whose value parses, or -1 when no line does.
 */
using scenter2.Enums;
using scenter2.Helpers;
using scenter2.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public sealed record CreateGattLocalCharacteristicResult(int ValueHandle, int CccdHandle)
{
    /// <summary>
    /// True whenever CccdHandle is nonzero, so a handle of 0 is read as no CCCD.
    /// </summary>
    public bool HasCccd => CccdHandle != 0;
}

public class BluetoothCreateGattLocalDescriptorCommand : IProductCommand<int>
{
    private string _uuid;
    private GattSecurityLevel _securityRead;
    private GattSecurityLevel _securityWrite;
    private byte[] _defaultValue;
    private int _maxLength;
    public BluetoothCreateGattLocalDescriptorCommand(string uuid, GattSecurityLevel securityRead, GattSecurityLevel securityWrite, byte[] defaultValue, int maxLength)
    {
        this._uuid = uuid;
        this._securityRead = securityRead;
        this._securityWrite = securityWrite;
        // A null default value becomes an empty array, so the length check and the hex conversion
        // below need no null handling.
        this._defaultValue = defaultValue ?? [];
        this._maxLength = maxLength;
        // Both limits are 23 bytes; a maxLength of 0 or 24 throws here, before any command can be
        // built.
        if (_maxLength < 1 || _maxLength > 23)
            throw new ArgumentOutOfRangeException("maxLength", "Valid values: 1..23");

        if (_defaultValue.Length > 23)
            throw new ArgumentOutOfRangeException("defaultValue", "Max default value length is 23 bytes.");
    }
    public async Task<int> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        //AT + UBTGD =
        string converted = System.BitConverter.ToString(this._defaultValue).Replace("-", "");
        // The default value goes out as unseparated hex: BitConverter gives "01-AB" for {0x01,
        // 0xAB}, and removing the dashes yields "01AB". An empty value leaves an empty field
        // between two commas.
        var lines = await controller.SendCommandAsync($"AT+UBTGD={_uuid},{(int)_securityRead},{(int)_securityWrite},{converted},{_maxLength}");
        foreach (var line in lines)
        {
            if (TryParseMode(line, out int mode))
            {
                return mode;
            }
        }
        return -1; // Indicate failure or not found
    }
    private bool TryParseMode(string line, out int handle)
    {
        handle = 0;
        if (!line.StartsWith("+UBTGD:"))
            return false;
        var payload = line.Split(":");
        if (payload.Length < 2)
            return false;
        if (int.TryParse(payload[1], out int h))
        {
            handle = h; // Extract handle
            return true;
        }
        return false;
    }
}
