/*
 * Mutable counters and speeds for one data transfer, with start and end times defaulting to the
 * creation time in UTC. Reset returns an existing instance to that fresh state, and Clone takes a
 * snapshot whose fields are all value types, so later updates to the original leave it unchanged.
 */
using System;

namespace scenter2.Models
{
    public class TransferStats
    {
        public DateTime StartTime { get; set; } = DateTime.UtcNow;
        public DateTime EndTime { get; set; } = DateTime.UtcNow;
        public double TheoreticalMaxSpeed { get; set; } = 0.0;
        public double TheoreticalMaxSpeedOther { get; set; } = 0.0;
        public long TotalBytesSent { get; set; } = 0;
        public long TotalBytesReceived { get; set; } = 0;
        public double AverageReceiveSpeed { get; set; } = 0.0;
        public double CurrentReceiveSpeed { get; set; } = 0.0;
        public double AverageSendSpeed { get; set; } = 0.0;
        public double CurrentSendSpeed { get; set; } = 0.0;

        /// <summary>
        /// Formats the counters and speeds as one line for logging; the start and end times are not
        /// included.
        /// </summary>
        public override string ToString()
        {            
            return $"TheoreticalMaxSpeed:{TheoreticalMaxSpeed}, TheoreticalMaxSpeedOther{TheoreticalMaxSpeedOther}, TotalBytesSent:{TotalBytesSent}, TotalBytesReceived:{TotalBytesReceived}, AverageReceiveSpeed: {AverageReceiveSpeed}, AverageSendSpeed:{AverageSendSpeed}, CurrentSendSpeed:{CurrentSendSpeed}";
        }

        public void Reset()
        {
            this.TheoreticalMaxSpeed = 0;
            this.TheoreticalMaxSpeedOther = 0;
            this.TotalBytesSent = 0;
            this.TotalBytesReceived = 0;
            // StartTime and EndTime each read the clock separately, so after a reset they may
            // differ slightly.
            this.StartTime = DateTime.UtcNow;
            this.EndTime = DateTime.UtcNow;
            this.AverageReceiveSpeed = 0.0;
            this.CurrentReceiveSpeed = 0.0;
            this.AverageSendSpeed = 0.0;
            this.CurrentSendSpeed = 0.0;
        }

        /// <summary>
        /// Copies every property, including both times, so the clone holds the values as they stood
        /// at the moment of the call.
        /// </summary>
        public TransferStats Clone()
        {
            return new TransferStats()
            {
                TheoreticalMaxSpeed = this.TheoreticalMaxSpeed,
                TheoreticalMaxSpeedOther = this.TheoreticalMaxSpeedOther,
                TotalBytesSent = this.TotalBytesSent,
                TotalBytesReceived = this.TotalBytesReceived,
                StartTime = this.StartTime,
                EndTime = this.EndTime,
                AverageReceiveSpeed = this.AverageReceiveSpeed,
                CurrentReceiveSpeed = this.CurrentReceiveSpeed,
                AverageSendSpeed = this.AverageSendSpeed,
                CurrentSendSpeed = this.CurrentSendSpeed,
            };
        }
    }
}
