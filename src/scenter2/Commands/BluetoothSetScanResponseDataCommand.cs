/*
 * Sets the scan response data by appending the given string verbatim to "AT+UBTASD=". Null is
 * rejected in the constructor with ArgumentNullException, and success is any reply line containing
 * "OK".
 */
using scenter2.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothSetScanResponseDataCommand : IProductCommand<bool>
{
    private string _scanResponseData;
    public BluetoothSetScanResponseDataCommand(string scanResponseData)
    {
        _scanResponseData = scanResponseData ?? throw new ArgumentNullException(nameof(scanResponseData));
    }
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UBTASD=" + _scanResponseData);
        return lines.Any(l => l.Contains("OK"));
    }
}
