/*
 * A rolling log that keeps only the newest maxLines lines and drops the oldest once the limit is
 * passed; every member takes the same lock.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace scenter2.Helpers
{
    public class LineLogBuffer
    {
        private readonly int _maxLines;
        private readonly LinkedList<string> _lines = new();
        private readonly object _lock = new();

        public LineLogBuffer(int maxLines)
        {
            if (maxLines <= 0)
                throw new ArgumentOutOfRangeException(nameof(maxLines), "Max lines must be greater than zero.");

            _maxLines = maxLines;
        }

        public void AddLine(string line)
        {
            lock (_lock)
            {
                _lines.AddLast(line);
                // At most one line can be over the limit here, so one removal restores the count:
                // with maxLines 3, adding a fourth line drops the first.
                if (_lines.Count > _maxLines)
                {
                    _lines.RemoveFirst();
                }
            }
        }

        public string GetLog()
        {
            lock (_lock)
            {
                // Each line, including the last, ends with Environment.NewLine; an empty buffer
                // gives an empty string.
                var sb = new StringBuilder();
                foreach (var line in _lines)
                {
                    sb.AppendLine(line);
                }
                return sb.ToString();
            }
        }

        public override string ToString()
        {
            return GetLog();
        }

        public void Clear()
        {
            lock (_lock)
            {
                _lines.Clear();
            }
        }

        public int Count
        {
            get
            {
                lock (_lock)
                {
                    return _lines.Count;
                }
            }
        }
    }
}
