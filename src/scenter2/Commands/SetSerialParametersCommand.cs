/*
 * Sends AT+USYUS with the baud rate, 1 or 0 for flow control and a fixed third value of 1, and
 * succeeds when any reply line contains OK.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

/// <summary>
/// Declared without an access modifier, so it is internal to its assembly.
/// </summary>
class SetSerialParametersCommand : IProductCommand<bool>
{
    private readonly int _baudRate;
    private readonly bool _flowControl;
    
    public SetSerialParametersCommand(int baudRate, bool flowControl)
    {
        _baudRate = baudRate;
        _flowControl = flowControl;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        int flowControl = _flowControl ? 1 : 0;
        var lines = await controller.SendCommandAsync($"AT+USYUS={_baudRate},{flowControl},1");

        // check if any lines contain "OK"
        return lines.Any(l => l.Contains("OK"));
    }
}
