// Module stand-in: Bluetooth background discovery (AT+UBTBGD). AT+UBTBGD=1,1 turns it on with events,
// AT+UBTBGD=0 off. While on, each advertising peer below is heard about ten times a second as
// +UEBTBGD:<addr>,<rssi>,"<name>",<atype>,<hex>. One peer is a die: its manufacturer data (AD type 0xFF) carries
// [company lo][company hi], then roll, pitch and yaw as int16 little-endian centi-degrees from DiceOrientation.
using System.Buffers.Binary;

namespace ModuleSimulator;

public sealed partial class SimulatedModule
{
    /// <summary>The die's pose in degrees, as its next advertisement carries it.</summary>
    public (double Roll, double Pitch, double Yaw) DiceOrientation { get; set; }

    // Address, RSSI, name, address type and advertisement (hex; null for the die's, built at each send).
    private static readonly (string Addr, int Rssi, string Name, int AType, string? Ad)[] Advertisers =
    [
        ("C0DE000000D1r", -52, "Die-D1", 1, null),
        ("0012F3A0B1C2p", -71, "Thermo-7", 0, "0201060909546865726D6F2D3704FF590001"),   // name, short maker data
    ];

    private Timer? _backgroundDiscovery;

    partial void RegisterBackgroundDiscovery()
    {
        OnReboot(StopBackgroundDiscovery);
        Commands["+UBTBGD"] = c =>
        {
            int mode = c.Int(0), events = c.Args.Count > 1 ? c.Int(1) : 0;
            if (mode is not (0 or 1) || events is not (0 or 1)) throw new AtException(AtError.InvalidParameter);
            StopBackgroundDiscovery();
            if (mode == 1 && events == 1)
                c.Then = () => _backgroundDiscovery = new Timer(_ => Advertise(), null, 50, 100);
        };
    }

    private void StopBackgroundDiscovery()
    {
        _backgroundDiscovery?.Dispose();
        _backgroundDiscovery = null;
    }

    private void Advertise()
    {
        if (!_running) { StopBackgroundDiscovery(); return; }
        foreach (var (addr, rssi, name, atype, ad) in Advertisers)
            Send($"+UEBTBGD:{addr},{rssi},\"{name}\",{atype},{ad ?? DiceAdvertisement()}");
    }

    private string DiceAdvertisement()
    {
        // Flags, then manufacturer data: length 9, type 0xFF, company 0x1234, roll, pitch, yaw.
        var ad = new byte[] { 0x02, 0x01, 0x06, 0x09, 0xFF, 0x34, 0x12, 0, 0, 0, 0, 0, 0 };
        var (roll, pitch, yaw) = DiceOrientation;
        BinaryPrimitives.WriteInt16LittleEndian(ad.AsSpan(7), (short)Math.Round(roll * 100));
        BinaryPrimitives.WriteInt16LittleEndian(ad.AsSpan(9), (short)Math.Round(pitch * 100));
        BinaryPrimitives.WriteInt16LittleEndian(ad.AsSpan(11), (short)Math.Round(yaw * 100));
        return Convert.ToHexString(ad);
    }
}
