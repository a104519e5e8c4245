/*
 * Sends AT+UTM with the link type and connection handle and returns true when any reply line
 * contains OK; the if block returns the same value as the check.
 */
using System.Windows;

namespace scenter2.Commands;

class TransparentModeEnterCommand : IProductCommand<bool>
{
    private int _linkType;
    private int _connectionHandle;
    
    public TransparentModeEnterCommand(int linkType, int connectionHandle)
    {
        _linkType = linkType;
        _connectionHandle = connectionHandle;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT+UTM={_linkType},{_connectionHandle}");

        bool success = lines.Any(l => l.Contains("OK"));

        if (success)
        {
            return true;
        }
        return false;
    }
}
