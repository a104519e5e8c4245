using System.Text;
using scenter2.Helpers;

namespace scenter2.Tests;

public class TextLineFramerTests
{
    [Fact]
    public void Auto_mode_frames_mixed_terminators_across_chunks_and_split_utf8()
    {
        var framer = new TextLineFramer();
        var lines = new List<string>();
        var bytes = Encoding.UTF8.GetBytes("[12:00:00.123][I][BT] größe\r\nsecond\nthird\rpart");

        // Feed in 3-byte chunks so a CRLF pair and the two-byte 'ß' are split between reads.
        for (int i = 0; i < bytes.Length; i += 3)
            framer.Feed(bytes.AsSpan(i, Math.Min(3, bytes.Length - i)), lines.Add);
        // The input ends in "part" with no terminator, and only Flush hands that held-back tail
        // out as the fourth line.
        framer.Flush(lines.Add);

        Assert.Equal(new[] { "[12:00:00.123][I][BT] größe", "second", "third", "part" }, lines);
    }
}
