// Stand-in for the XModemProtocol package (not served here): a small XMODEM sender with only the members
// that FlashingManager uses. The receiver starts with 'C'; blocks are 1024 bytes (STX), or 128 (SOH) for a
// short tail, padded with SUB and sent with a CRC-16; each is retried on NAK or silence; EOT ends the transfer.
// While it waits for an answer it skips bytes that are none (a receiver's late 'C'), and it stops at once when
// cancelled, telling the receiver with CAN.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using XModemProtocol.EventData;

namespace XModemProtocol
{
    public sealed class XModemCommunicator
    {
        private const byte SOH = 0x01, STX = 0x02, EOT = 0x04, ACK = 0x06, NAK = 0x15, CAN = 0x18, SUB = 0x1A, C = (byte)'C';
        private const int MaxRetries = 10;

        private volatile bool _cancelled;

        public SerialPort? Port { get; set; }
        public IEnumerable<byte> Data { get; set; } = Array.Empty<byte>();

        public event EventHandler<PacketsBuiltEventArgs>? PacketsBuilt;
        public event EventHandler<PacketToSendEventArgs>? PacketToSend;
        public event EventHandler<CompletedEventArgs>? Completed;
        public event EventHandler<AbortedEventArgs>? Aborted;

        /// <summary>Sends <see cref="Data"/> over <see cref="Port"/>; raises Completed or Aborted.</summary>
        public void Send()
        {
            var port = Port ?? throw new InvalidOperationException("Port not set.");
            var packets = BuildPackets(Data.ToArray());
            PacketsBuilt?.Invoke(this, new PacketsBuiltEventArgs(packets));

            if (!WaitForStart(port)) { Abort(port, "Receiver did not start."); return; }

            for (int i = 0; i < packets.Count; i++)
            {
                PacketToSend?.Invoke(this, new PacketToSendEventArgs(i + 1));
                if (!Transmit(port, packets[i].ToArray())) { Abort(port, $"Packet {i + 1} was not acknowledged."); return; }
            }
            if (!Transmit(port, new[] { EOT })) { Abort(port, "EOT was not acknowledged."); return; }

            Completed?.Invoke(this, new CompletedEventArgs());
        }

        public void CancelOperation() => _cancelled = true;

        private static List<List<byte>> BuildPackets(byte[] data)
        {
            var packets = new List<List<byte>>();
            int offset = 0;
            byte number = 1;
            while (offset < data.Length)
            {
                int size = data.Length - offset > 128 ? 1024 : 128;
                var block = new byte[size];
                Array.Fill(block, SUB);
                Array.Copy(data, offset, block, 0, Math.Min(size, data.Length - offset));
                offset += size;

                var crc = Crc16(block);
                var packet = new List<byte>(size + 5) { size == 1024 ? STX : SOH, number, (byte)(255 - number) };
                packet.AddRange(block);
                packet.Add((byte)(crc >> 8));
                packet.Add((byte)crc);
                packets.Add(packet);
                number++;
            }
            return packets;
        }

        // CRC-16/XMODEM: polynomial 0x1021, initial value 0.
        private static ushort Crc16(byte[] block)
        {
            ushort crc = 0;
            foreach (var b in block)
            {
                crc ^= (ushort)(b << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        private bool WaitForStart(SerialPort port)
        {
            for (int attempt = 0; attempt < MaxRetries && !_cancelled; attempt++)
            {
                var b = Await(port, C, CAN);
                if (b == C) return true;
                if (b == CAN) return false;
            }
            return false;
        }

        private bool Transmit(SerialPort port, byte[] bytes)
        {
            for (int attempt = 0; attempt < MaxRetries && !_cancelled; attempt++)
            {
                port.Write(bytes, 0, bytes.Length);
                var reply = Await(port, ACK, NAK, CAN);
                if (reply == ACK) return true;
                if (reply == CAN) return false;
                // NAK or silence: send again
            }
            return false;
        }

        // One of the expected bytes within the port's ReadTimeout, else -1; other bytes are skipped.
        private int Await(SerialPort port, params byte[] expected)
        {
            long deadline = port.ReadTimeout < 0 ? long.MaxValue : Environment.TickCount64 + port.ReadTimeout;
            while (!_cancelled && Environment.TickCount64 < deadline)
            {
                if (port.BytesToRead == 0) { Thread.Sleep(2); continue; }
                var b = (byte)port.ReadByte();
                if (Array.IndexOf(expected, b) >= 0) return b;
            }
            return -1;
        }

        private void Abort(SerialPort port, string reason)
        {
            try { port.Write(new[] { CAN, CAN, CAN }, 0, 3); } catch { /* port may be gone */ }
            Aborted?.Invoke(this, new AbortedEventArgs(_cancelled ? "Cancelled." : reason));
        }
    }
}

namespace XModemProtocol.EventData
{
    public sealed class PacketsBuiltEventArgs(List<List<byte>> packets) : EventArgs
    {
        public List<List<byte>> Packets { get; } = packets;
    }

    public sealed class PacketToSendEventArgs(int packetNumber) : EventArgs
    {
        public int PacketNumber { get; } = packetNumber;
    }

    public sealed class CompletedEventArgs : EventArgs { }

    public sealed class AbortedEventArgs(string reason) : EventArgs
    {
        public string Reason { get; } = reason;
    }
}
