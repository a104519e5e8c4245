/*
 * Parses the AT+GMR reply the same way GetSerialInfoCommand parses its reply: the first non-blank
 * line not starting with '>' becomes the result, and Unknown is used when no line qualifies.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class GetSoftwareVersionCommand : IProductCommand<string>
{
    public async Task<string> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+GMR");
        // The local is named serial but holds the AT+GMR reply line.
        var serial = lines
                         .FirstOrDefault(l => !string.IsNullOrWhiteSpace(l) && !l.StartsWith(">"))
                         ?.Trim('"')   // Remove surrounding quotes, if any
                         .Trim()       // Remove whitespace
                     ?? "Unknown";
        
        return serial;        
    }
}
