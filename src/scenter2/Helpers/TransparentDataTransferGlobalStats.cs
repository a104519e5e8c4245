/*
 * Process-wide statistics for the two participants of a transparent data transfer, reached through
 * Instance. Each side calls RegisterParticipant once, then passes the returned GUID string to the
 * Record methods, which update its TransferStats under one lock. GetStats also copies the other
 * side's theoretical maximum speed into TheoreticalMaxSpeedOther, then returns a Clone of the
 * entry. An id that was never registered, or was removed by ResetAll, makes the dictionary indexer
 * throw KeyNotFoundException.
 */
using scenter2.Models;
using System;
using System.Collections.Generic;

namespace scenter2.Helpers
{
    public sealed class TransparentDataTransferGlobalStats
    {
        /// <summary>
        /// Lazy builds the single instance on the first read of Instance.
        /// </summary>
        private static readonly Lazy<TransparentDataTransferGlobalStats> _instance = new(() => new TransparentDataTransferGlobalStats());

        private readonly object _lock = new();
        private readonly Dictionary<string, TransferStats> _stats = new();

        public static TransparentDataTransferGlobalStats Instance => _instance.Value;

        private TransparentDataTransferGlobalStats()
        {
        }

        public string RegisterParticipant()
        {
            var uniqueId = Guid.NewGuid().ToString();
            lock (_lock)
            {
                // Only two entries can exist; a third registration throws until ResetAll empties
                // the dictionary.
                if (_stats.Count == 2)
                    throw new Exception("Two participands already registered");

                _stats.Add(uniqueId, new TransferStats());
            }

            return uniqueId;
        }

        /// <summary>
        /// Called from GetStats while _lock is already held; Monitor locks are reentrant, so the
        /// nested lock succeeds on the same thread.
        /// </summary>
        private TransferStats? Other(string uniqueId)
        {
            lock (_lock)
            {
                // Returns the entry whose key differs from uniqueId, or null while fewer than two
                // are registered.
                if (_stats.Count < 2)
                    return null;

                foreach (var x in _stats)
                {
                    if (x.Key != uniqueId)
                        return x.Value;
                }
            }

            return null;
        }

        public void ResetAll()
        {
            lock (_lock)
            {
                _stats.Clear();
                foreach (var x in _stats.Values)
                {
                    x.Reset();
                }
            }
        }

        public void Reset(string uniqueId)
        {
            lock (_lock)
            {
                _stats[uniqueId].Reset();
            }
        }

        public void RecordTheoreticalMaxSpeed(string uniqueId, double speed)
        {
            lock (_lock)
            {
                _stats[uniqueId].TheoreticalMaxSpeed = speed;
            }
        }

        public void RecordStart(string uniqueId)
        {
            lock (_lock)
            {
                _stats[uniqueId].StartTime = DateTime.UtcNow;
            }
        }

        public void RecordEnd(string uniqueId)
        {
            lock (_lock)
            {
                _stats[uniqueId].EndTime = DateTime.UtcNow;
            }
        }

        public void RecordBytesSent(string uniqueId, long byteCount)
        {
            lock (_lock)
            {
                // Byte counts accumulate across calls, while the time and speed methods replace
                // the previous value.
                _stats[uniqueId].TotalBytesSent += byteCount;
            }
        }

        public void RecordBytesReceived(string uniqueId, long byteCount)
        {
            lock (_lock)
            {
                _stats[uniqueId].TotalBytesReceived += byteCount;
            }
        }

        public void RecordAverageSendSpeed(string uniqueId, double speed)
        {
            lock (_lock)
            {
                _stats[uniqueId].AverageSendSpeed = speed;
            }
        }

        public void RecordCurrentSendSpeed(string uniqueId, double speed)
        {
            lock (_lock)
            {
                _stats[uniqueId].CurrentSendSpeed = speed;
            }
        }

        public void RecordAverageReceiveSpeed(string uniqueId, double speed)
        {
            lock (_lock)
            {
                _stats[uniqueId].AverageReceiveSpeed = speed;
            }
        }

        public void RecordCurrentReceiveSpeed(string uniqueId, double speed)
        {
            lock (_lock)
            {
                _stats[uniqueId].CurrentReceiveSpeed = speed;
            }
        }

        public TransferStats GetStats(string uniqueId)
        {
            lock (_lock)
            {
                var me = _stats[uniqueId];
                var other = Other(uniqueId);

                if (me != null)
                {
                    // Example: with an own maximum of 10 and no other side, or another side at 0,
                    // the Other value is 10; if the other side's maximum is 25, it becomes 25.
                    if (other == null || other.TheoreticalMaxSpeed == 0)
                    {
                        me.TheoreticalMaxSpeedOther = me.TheoreticalMaxSpeed;
                    }
                    else
                    {
                        me.TheoreticalMaxSpeedOther = other.TheoreticalMaxSpeed;
                    }
                }

                return _stats[uniqueId].Clone();
            }
        }
    }
}
