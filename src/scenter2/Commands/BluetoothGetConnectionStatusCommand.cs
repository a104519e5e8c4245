/*
 * Reads the properties of one connection. Each "+UBTCST:id,value" reply line writes its value into
 * the matching property of the BluetoothConnection passed in, so the caller sees the results
 * through that object. The method returns true after the loop whatever lines arrived, so true
 * alone does not show that any property was set.
 */
using scenter2.Helpers;
using scenter2.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;

public class BluetoothGetConnectionStatusCommand : IProductCommand<bool>
{
    /// <summary>
    /// A caller-owned object that ExecuteAsync changes in place; properties with no matching reply
    /// line keep their earlier values.
    /// </summary>
    private BluetoothConnection _connection;
    private int _connectionHandle;

    public BluetoothGetConnectionStatusCommand(BluetoothConnection connection, int connectionHandle)
    {
        this._connection = connection;
        this._connectionHandle = connectionHandle;
    }
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UBTCST={_connectionHandle}", 10000); // This command may take longer to respond
        foreach (var line in lines)
        {
            if (line.StartsWith("+UBTCST:"))
            {
                var payload = line.Split(':');
                if (payload.Length < 2)
                    continue;
                // Only the text between the first and second colon is split, and any field after
                // the second is ignored.
                var conn_stat_id = payload[1].Split(",");
                // Lines with fewer than two fields or a non-numeric id are skipped. A non-numeric
                // value in the second field makes int.Parse throw a FormatException out of
                // ExecuteAsync.
                if (conn_stat_id.Length >= 2 && int.TryParse(conn_stat_id[0], out int status))
                {
                    // The id selects one of ten properties, 0 through 9; for "+UBTCST:3,247" the
                    // MTU size becomes 247. Each continue moves on to the next reply line.
                    switch (status)
                    {
                        case 0:
                            _connection.PropertyConnectionInterval = int.Parse(conn_stat_id[1]);
                            continue;
                        case 1:
                            _connection.PropertyPeripheralLatency = int.Parse(conn_stat_id[1]);
                            continue;
                        case 2:
                            _connection.PropertySupervisionTimeout = int.Parse(conn_stat_id[1]);
                            continue;
                        case 3:
                            _connection.PropertyMtuSize = int.Parse(conn_stat_id[1]);
                            continue;
                        case 4:
                            _connection.PropertyDataChannelTxPduPayloadLength = int.Parse(conn_stat_id[1]);
                            continue;
                        case 5:
                            _connection.PropertyDataChannelRxPduPayloadLength = int.Parse(conn_stat_id[1]);
                            continue;
                        case 6:
                            _connection.PropertyDataLengthExtensionState = int.Parse(conn_stat_id[1]);
                            continue;
                        case 7:
                            _connection.PropertyLocalRole= int.Parse(conn_stat_id[1]);
                            continue;
                        case 8:
                            _connection.PropertyTxPhy = int.Parse(conn_stat_id[1]);
                            continue;
                        case 9:
                            _connection.PropertyRxPhy = int.Parse(conn_stat_id[1]); 
                            continue;
                        default:
                            continue; // Unknown status, ignore
                    }
                }
            }
        }
        return true;
    }
}
