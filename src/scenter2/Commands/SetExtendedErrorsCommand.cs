/*
 * Sends AT+USYEE=1 or AT+USYEE=0 and returns the outcome of the first reply line that trims to OK
 * (true) or ERROR (false), ignoring case.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class SetExtendedErrorsCommand : IProductCommand<bool>
{
    private readonly bool _enable;
    
    public SetExtendedErrorsCommand(bool enable)
    {
        _enable = enable;
    }

    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        string value = _enable ? "1" : "0";
        var lines = await controller.SendCommandAsync($"AT+USYEE={value}");

        // Lines before the status line, such as an echo of the command, are passed over; when
        // there is no status line, the result is false.
        foreach (string line in lines)
        {
            if (line.Trim().Equals("OK", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else if (line.Trim().Equals("ERROR", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
        }
        return false;
    }
}
