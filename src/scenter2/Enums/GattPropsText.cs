/*
 * Turns GATT characteristic property flags into readable text. The value is first masked to its
 * low seven bits. Each set flag adds its label in the table's order, and the labels are joined
 * with an optional "and" before the last one.
 */
namespace scenter2.Enums;

public static class GattPropsText {
    public const GattCharacteristicProperties ValidMask = (GattCharacteristicProperties)0x7F; // low 7 bits
    /// <summary>
    /// Higher bits are dropped, e.g. 0x92 &amp; 0x7F = 0x12.
    /// </summary>
    public static GattCharacteristicProperties FromByte(byte value) => (GattCharacteristicProperties)(value & 0x7F);

    /// <summary>
    /// The order of this table sets the order of labels in the output.
    /// </summary>
    private static readonly (GattCharacteristicProperties bit, string label)[] Labels = new[]
    {
        (GattCharacteristicProperties.Broadcast,               "Broadcast"),
        (GattCharacteristicProperties.Read,                    "Read"),
        (GattCharacteristicProperties.WriteWithoutResponse,    "Write (no response)"),
        (GattCharacteristicProperties.Write,                   "Write"),
        (GattCharacteristicProperties.Notify,                  "Notify"),
        (GattCharacteristicProperties.Indicate,                "Indicate"),
        (GattCharacteristicProperties.AuthenticatedSignedWrites,"Signed writes"),
    };

    public static string ToHumanString(
        this GattCharacteristicProperties value,
        string separator = ", ",
        bool andBeforeLast = false,
        string noneText = "None")
    {
        // Mask out undefined/reserved bits
        value &= ValidMask;

        // Collect in ascending bit order
        var parts = Labels
            .Where(t => (value & t.bit) == t.bit)
            .Select(t => t.label)
            .ToList();

        // An empty result includes zero, or a value whose only set bits were above 0x7F.
        if (parts.Count == 0) return noneText;
        if (!andBeforeLast || parts.Count < 2) return string.Join(separator, parts);

        // “A, B, and C” join (Oxford comma) for three or more items
        var head = string.Join(separator, parts.Take(parts.Count - 1));
        var tail = parts[^1];
        // With two items the result is "Read and Notify", with no separator. With three and the
        // default separator it is "Read, Write, and Notify".
        return parts.Count == 2 ? $"{head} and {tail}" : $"{head}{separator}and {tail}";
    }
}
