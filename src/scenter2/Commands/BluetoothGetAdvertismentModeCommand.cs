/*
 * Queries the advertising state with "AT+UBTA?" and turns the first well-formed "+UBTA:" reply
 * line into a result holding the legacy mode, the directed mode and the list of enabled extended
 * advertising sets. Null is returned when no line parses.
 */
using scenter2.Helpers;
using scenter2.Models;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Commands;
public class BluetoothGetAdvertismentModeResult
{
    public int LegacyAdvertisement { get; set; } = default;
    public int DirectedAdvertisement { get; set; } = default;
    /// <summary>
    /// Null until the parser fills it; every result built by ParseMode holds an array here, which
    /// is empty when the list is empty.
    /// </summary>
    public int[] EnabledExtendedAdvertisements { get; set; } = default;
}
public class BluetoothGetAdvertismentModeCommand : IProductCommand<BluetoothGetAdvertismentModeResult>
{
    public async Task<BluetoothGetAdvertismentModeResult?> ExecuteAsync(ProductController controller, CancellationToken cancellationToken = default)
    {
        var lines = await controller.SendCommandAsync("AT+UBTA?");
        BluetoothGetAdvertismentModeResult? result = null;
        foreach (var line in lines)
        {
            result = ParseMode(line);
            if (result != null)
            {
                return result; // Return the first valid mode found
            }
        }
        return null;
    }
    private BluetoothGetAdvertismentModeResult? ParseMode(string line)
    {
        if (!line.StartsWith("+UBTA:"))
            return null;
        var payload = line.Split(":");
        if (payload.Length < 2) 
            return null;

        // The split is capped at three parts so the bracketed list, which has commas of its own,
        // stays whole in the third part: "1,0,[0,2]" gives "1", "0" and "[0,2]".
        var modeStr = payload[1].Split(",", 3);
        if (modeStr.Length < 3)
            return null; // Ensure there are enough parameters
        if (!int.TryParse(modeStr[0], out int mode1))
            return null;
        if(!int.TryParse(modeStr[1], out int mode2))
            return null; // Parse the mode value

        int[] mode3 = [];
        var extendedAdvertisementStr = modeStr[2];
        extendedAdvertisementStr = extendedAdvertisementStr.Substring(1, extendedAdvertisementStr.Length - 2).Trim(); // Remove the square brackets and trim whitespace
        // An empty list "[]" leaves an empty string here, so mode3 stays empty. The first and last
        // characters are dropped whatever they are, so the third part needs at least two
        // characters.
        if (extendedAdvertisementStr.Length > 0)
        {
            var extendedAdvertisement = extendedAdvertisementStr.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
            mode3 = new int[extendedAdvertisement.Length];
            for (int i = 0; i < extendedAdvertisement.Length; i++) 
            {
                // A single non-numeric entry rejects the whole line, not just that entry.
                if (!int.TryParse(extendedAdvertisement[i], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out mode3[i]))
                    return null; // Parse each extended advertisement value
            }
        }
        return new BluetoothGetAdvertismentModeResult
        {
            LegacyAdvertisement = mode1,
            DirectedAdvertisement = mode2,
            EnabledExtendedAdvertisements = mode3
        };
    }
}
