/*
 * Lists the current connections by sending "AT+UBTCL" and collecting each "+UBTCL:" line into a
 * dictionary that maps the connection handle to the trimmed second field. An empty dictionary
 * means no such lines arrived.
 */
using scenter2.Helpers;
using scenter2.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothGetConnectionListCommand : IProductCommand<Dictionary<int, string>>
{
    public async Task<Dictionary<int, string>> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var result = new Dictionary<int, string>();
        var lines = await controller.SendCommandAsync("AT+UBTCL");

        foreach (var line in lines) Parse(line, result);
        return result;
    }
    private bool Parse(string line, Dictionary<int, string> result)
    {
        if (!line.StartsWith("+UBTCL:"))
            return false;

        var payload = line.Split(":");
        if (payload.Length < 2)
            return false;

        var data = payload[1].Split(",");
        // For "+UBTCL:0,ABC" this adds key 0 with value "ABC"; a repeated handle makes
        // Dictionary.Add throw.
        result.Add(int.Parse(data[0]), data[1].Trim());

        return true;
    }
}
