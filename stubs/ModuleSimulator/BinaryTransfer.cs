// Module stand-in: binary data transfer. A command such as AT+UMQPB=0,0,0,"<topic>" is followed, with no CR, by
// SOH (0x01), a 2-byte big-endian length and that many bytes. The reader calls BeginBinary at the SOH; the command
// then runs as usual and its handler takes the bytes with TakeBinary().
using System.Text;

namespace ModuleSimulator;

public sealed partial class SimulatedModule
{
    private byte[]? _binary;

    private void BeginBinary()
    {
        var command = Encoding.UTF8.GetString([.. _line]);
        _line.Clear();
        var data = new List<byte>();
        RawReceiver = bytes =>
        {
            data.AddRange(bytes);
            int length = data.Count >= 2 ? data[0] << 8 | data[1] : int.MaxValue;
            if (data.Count - 2 < length) return;
            RawReceiver = null;
            _binary = data.GetRange(2, length).ToArray();
            HandleLine(command);
            _binary = null;
        };
    }

    /// <summary>The bytes that came with the current command.</summary>
    private byte[] TakeBinary() => _binary ?? throw new AtException(AtError.InvalidParameter);
}
