/*
 * Sets the legacy advertising data by appending the given string verbatim to "AT+UBTADL=". A null
 * string is rejected at construction, and success means any reply line contains "OK".
 */
using scenter2.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothSetLegacyAdvertisingDataCommand : IProductCommand<bool>
{
    private string _advertisingData;
    public BluetoothSetLegacyAdvertisingDataCommand(string advertisingData)
    {
        _advertisingData = advertisingData ?? throw new ArgumentNullException(nameof(advertisingData));
    }
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UBTADL=" + _advertisingData);
        return lines.Any(l => l.Contains("OK"));
    }
}
