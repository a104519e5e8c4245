/*
 * Sends AT&W and reads the reply in order: the first line equal to OK or ERROR, after trimming and
 * ignoring case, decides the result, and a reply with neither gives false.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Commands;

public class PersistCommand : IProductCommand<bool>
{
    
    public async Task<bool> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync($"AT&W");
        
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
