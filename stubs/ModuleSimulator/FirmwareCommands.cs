// Module stand-in: firmware update over the UART (AT+USYFWUS=<baud>[,<flow>]). After the OK the UART restarts at
// <baud> and the module is an XMODEM receiver: it sends 'C' each second until the sender starts, takes 128-byte
// (SOH) and 1024-byte (STX) blocks, checks number, complement and CRC-16, ACKs a good block (and a repeated one),
// NAKs a bad one, and ACKs EOT. Then it reboots at its stored baud rate with +STARTUP. An image names its version
// with the ASCII marker "SW-VERSION=<version>" anywhere inside; AT+GMR then reports that version. A CAN, a block
// out of sequence or 10 s without a start fails the update: the module reboots with its old version.
using System.Text;
using System.Text.RegularExpressions;

namespace ModuleSimulator;

public sealed partial class SimulatedModule
{
    private const byte SOH = 0x01, STX = 0x02, EOT = 0x04, ACK = 0x06, NAK = 0x15, CAN = 0x18;

    private readonly object _xmodemGate = new();
    private readonly List<byte> _packet = [];
    private readonly List<byte> _image = [];
    private Timer? _xmodemTimer;
    private bool _receiving, _senderStarted;
    private byte _expectedBlock;
    private DateTime _lastByte, _xmodemStart;

    /// <summary>Line noise for tests: called with each arriving block's number; true garbles that block.</summary>
    public Func<int, bool>? LineNoise { get; set; }

    /// <summary>Blocks NAKed during the last update.</summary>
    public int RejectedBlocks { get; private set; }

    partial void RegisterFirmwareCommands()
    {
        Commands["+USYFWUS"] = c =>
        {
            int baud = c.Int(0);
            if (baud < 9600 || baud > 4_000_000) throw new AtException(AtError.InvalidParameter);
            c.Then = () =>
            {
                if (baud != _port.BaudRate) RestartUart(baud);
                StartXmodemReceiver();
            };
        };
        OnReboot(() => { _xmodemTimer?.Dispose(); _xmodemTimer = null; });
    }

    private void StartXmodemReceiver()
    {
        lock (_xmodemGate)
        {
            _packet.Clear();
            _image.Clear();
            _receiving = true;
            _senderStarted = false;
            _expectedBlock = 1;
            RejectedBlocks = 0;
            _xmodemStart = _lastByte = DateTime.UtcNow;
            RawReceiver = OnXmodemBytes;
            _xmodemTimer = new Timer(_ => OnXmodemTick(), null, 0, 1000);
        }
    }

    // Each second: 'C' until the sender starts; a block cut short for 1 s is dropped and NAKed.
    private void OnXmodemTick()
    {
        lock (_xmodemGate)
        {
            if (!_receiving) return;
            if (!_senderStarted)
            {
                if (DateTime.UtcNow - _xmodemStart > TimeSpan.FromSeconds(10)) { EndUpdate(false); return; }
                WriteRaw([(byte)'C']);
            }
            else if (_packet.Count > 0 && DateTime.UtcNow - _lastByte > TimeSpan.FromSeconds(1))
            {
                _packet.Clear();
                Reject();
            }
        }
    }

    private void OnXmodemBytes(byte[] data)
    {
        lock (_xmodemGate)
        {
            _senderStarted = true;
            _lastByte = DateTime.UtcNow;
            _packet.AddRange(data);
            while (_packet.Count > 0 && _receiving)
            {
                byte head = _packet[0];
                if (head == EOT) { WriteRaw([ACK]); EndUpdate(true); return; }
                if (head == CAN) { EndUpdate(false); return; }
                if (head != SOH && head != STX) { _packet.RemoveAt(0); continue; }   // noise between blocks

                int size = head == STX ? 1024 : 128;
                if (_packet.Count < size + 5) return;                             // wait for the rest
                var block = _packet.GetRange(0, size + 5).ToArray();
                _packet.RemoveRange(0, size + 5);
                if (LineNoise?.Invoke(block[1]) == true) block[3] ^= 0xFF;
                TakeBlock(block, size);
            }
        }
    }

    private void TakeBlock(byte[] block, int size)
    {
        byte number = block[1];
        ushort crc = (ushort)(block[3 + size] << 8 | block[4 + size]);
        if ((byte)~number != block[2] || Crc16(block.AsSpan(3, size)) != crc) { Reject(); return; }
        if (number == (byte)(_expectedBlock - 1)) { WriteRaw([ACK]); return; }   // our ACK was lost: a repeat
        if (number != _expectedBlock) { WriteRaw([CAN, CAN]); EndUpdate(false); return; }

        _image.AddRange(block.AsSpan(3, size).ToArray());
        _expectedBlock++;
        WriteRaw([ACK]);
    }

    private void Reject()
    {
        RejectedBlocks++;
        WriteRaw([NAK]);
    }

    // Writes the image (its version, when it names one) or keeps the old one, then reboots.
    private void EndUpdate(bool complete)
    {
        _receiving = false;
        RawReceiver = _ => { };                                  // what follows (a CAN's repeats) is dropped until the reboot
        if (complete && Regex.Match(Encoding.Latin1.GetString([.. _image]), @"SW-VERSION=([0-9][0-9A-Za-z.\-]*)") is { Success: true } m)
            SoftwareVersion = m.Groups[1].Value;
        Log?.Invoke(complete ? $"image of {_image.Count} bytes written; version {SoftwareVersion}" : "firmware update failed");
        Later(50, Reboot);
    }

    // CRC-16/XMODEM: polynomial 0x1021, initial value 0.
    private static ushort Crc16(ReadOnlySpan<byte> data)
    {
        ushort crc = 0;
        foreach (var b in data)
        {
            crc ^= (ushort)(b << 8);
            for (int bit = 0; bit < 8; bit++)
                crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
        }
        return crc;
    }
}
