using System;
using System.Text;

namespace scenter2.Helpers
{
    /// <summary>
    /// Splits a byte stream arriving in arbitrary chunks into text lines. A multibyte character
    /// split across chunks stays in the decoder, and an unterminated line stays in _pending until a
    /// later Feed or Flush.
    /// </summary>
    public sealed class TextLineFramer
    {
        public LineBreakMode Mode { get; set; }
        private readonly StringBuilder _pending = new StringBuilder();
        private readonly System.Text.Decoder _decoder;
        private readonly char[] _charBuf = new char[8 * 1024];
        private bool _skipLf;

        /// <summary>
        /// The default is UTF-8 without a BOM. It replaces invalid bytes instead of throwing.
        /// </summary>
        public TextLineFramer(System.Text.Encoding? encoding = null)
            => _decoder = (encoding ?? new System.Text.UTF8Encoding(encoderShouldEmitUTF8Identifier: false, throwOnInvalidBytes: false)).GetDecoder();

        /// <param name="bytes">Incoming chunk of serial bytes.</param>
        /// <param name="onLine">Callback: gets each full line (without terminator).</param>
        public void Feed(ReadOnlySpan<byte> bytes, Action<string> onLine)
        {
            if (bytes.IsEmpty) return;

            // Decode incrementally into chars
            int charsNeeded = _decoder.GetCharCount(bytes, flush: false);
            // One chunk may decode to at most 8192 chars. A larger chunk throws instead of being
            // split.
            if (charsNeeded > _charBuf.Length)
                throw new InvalidOperationException("Increase char buffer size or loop-decode.");

            int charsUsed = _decoder.GetChars(bytes, _charBuf, false);
            AppendChars(_charBuf.AsSpan(0, charsUsed), onLine);
        }

        /// <summary>
        /// Call this at end of stream. It emits chars held back by the decoder and then the last
        /// unterminated line.
        /// </summary>
        public void Flush(Action<string> onLine)
        {
            // Flush decoder + emit remaining partial line
            int charsUsed = _decoder.GetChars(ReadOnlySpan<byte>.Empty, _charBuf, flush: true);
            if (charsUsed > 0) AppendChars(_charBuf.AsSpan(0, charsUsed), onLine);

            if (_pending.Length > 0)
            {
                onLine(_pending.ToString());
                _pending.Clear();
            }
        }

        private void AppendChars(ReadOnlySpan<char> chars, Action<string> onLine)
        {
            if (chars.IsEmpty) return;

            // (We still copy into _pending; string building must own the memory.)
            _pending.Append(chars);

            int start = 0;
            int i = 0;
            // Each call rescans _pending from index 0, leftover text included. Only the text
            // before start is removed at the end.
            int len = _pending.Length;

            // A CR that ended the previous chunk was already emitted; its LF belongs to it.
            if (_skipLf && Mode == LineBreakMode.Auto && _pending[0] == '\n')
                start = i = 1;
            // Cleared before the scan, so a split LF is skipped only at the very start of the next
            // chunk.
            _skipLf = false;

            // Scan left→right for terminators
            while (i < len)
            {
                char c = _pending[i];

                // In explicit CRLF mode, only emit on CRLF pair
                if (Mode == LineBreakMode.CRLF)
                {
                    // A CR as the last char waits in _pending, because the pair is complete only
                    // once its LF arrives in a later chunk.
                    if (c == '\r' && i + 1 < len && _pending[i + 1] == '\n')
                    {
                        Emit(start, i, onLine);
                        start = i + 2;
                        i = start;
                        continue;
                    }
                    i++;
                    continue;
                }

                // For single-char modes (CR or LF), just detect that single char
                if (Mode == LineBreakMode.CR)
                {
                    if (c == '\r')
                    {
                        Emit(start, i, onLine);
                        start = i = i + 1;
                        continue;
                    }
                    i++;
                    continue;
                }

                if (Mode == LineBreakMode.LF)
                {
                    if (c == '\n')
                    {
                        Emit(start, i, onLine);
                        start = i = i + 1;
                        continue;
                    }
                    i++;
                    continue;
                }

                // Mode == Auto (handles CRLF, CR, and LF)
                // Treat sequences as a single break when possible.
                if (c == '\n')
                {
                    // Single-newline terminator (with optional preceding CR)
                    int cut = (i > 0 && _pending[i - 1] == '\r') ? (i - 1) : i;
                    // The cut excludes a CR directly before the LF. For example, "ab\r\n" emits
                    // "ab".
                    Emit(start, cut, onLine);
                    start = i = i + 1;
                    continue;
                }
                if (c == '\r')
                {
                    // If next is '\n', let that '\n' trigger the emit so we only cut once.
                    if (i + 1 < len && _pending[i + 1] == '\n')
                    {
                        // Stepping onto the LF lets the LF branch make the single cut for the CRLF
                        // pair.
                        i++;
                        continue;
                    }

                    // Standalone CR
                    _skipLf = i + 1 == len;
                    // A CR that ends the buffer is emitted now without waiting. If the next chunk
                    // then starts with LF, that LF is dropped, so a CRLF split across chunks still
                    // gives one line.
                    Emit(start, i, onLine);
                    start = i = i + 1;
                    continue;
                }

                i++;
            }

            // Keep any partial line in _pending
            if (start > 0)
            {
                // The unterminated remainder stays. Flush emits it if no terminator ever arrives.
                _pending.Remove(0, start); // compacts the builder
            }
        }

        private void Emit(int start, int endExclusive, Action<string> onLine)
        {
            // Back-to-back terminators produce empty lines. For example, "a\n\nb" emits "a", "",
            // "b".
            if (endExclusive <= start)
            {
                // Empty line (e.g., we just emitted right after a break)
                onLine(string.Empty);
                return;
            }

            // Build the line string from pending range
            string line = _pending.ToString(start, endExclusive - start);
            onLine(line);
        }
    }
}
