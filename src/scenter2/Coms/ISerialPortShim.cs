/*
 * Mirrors the System.IO.Ports.SerialPort surface (line settings, open and close, byte reads and
 * writes, buffer discards, error events) so a caller can drive a port through this interface
 * rather than a SerialPort itself, and adds SwitchPortAsync to move the session to another port.
 */
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Coms
{
    /// <summary>
    /// The SerialPort-like surface that SerialCommandManager talks to (implemented by LeasedSerialPortShim).
    /// </summary>
    public interface ISerialPortShim
    {
        string PortName { get; set; }
        int BaudRate { get; set; }
        int ReadTimeout { get; set; }
        int WriteTimeout { get; set; }
        int DataBits { get; set; }
        StopBits StopBits { get; set; }
        Parity Parity { get; set; }
        Handshake Handshake { get; set; }
        string NewLine { get; set; }
        bool DtrEnable { get; set; }
        bool RtsEnable { get; set; }
        bool IsOpen { get; }
        Stream BaseStream { get; }

        event SerialErrorReceivedEventHandler? ErrorReceived;

        void Open();
        void Close();
        void Write(byte[] buffer, int offset, int count);
        int Read(byte[] buffer, int offset, int count);
        void DiscardInBuffer();
        void DiscardOutBuffer();

        /// <summary>
        /// Unlike the SerialPort-like members above, this one is asynchronous and takes the new
        /// port's owner and mode.
        /// </summary>
        Task SwitchPortAsync(string newPort, PortOwner owner, PortMode mode, CancellationToken ct = default);
    }
}
