// Module stand-in: the Bluetooth group. Scan and ACL links to the simulated peers of BluetoothPeers.json, SPS text
// and transparent mode (the peer answers what it receives in upper case), the GATT client on a peer's database,
// the local GATT server, and the Bluetooth settings (stored by AT&W). Lengths of SPS text count characters.
using System.Text;
using System.Text.Json;

namespace ModuleSimulator;

/// <summary>A simulated remote device, as read from BluetoothPeers.json.</summary>
public sealed class BtPeer
{
    public string Name { get; set; } = "";
    public string Address { get; set; } = "";              // colon-free, e.g. CCF957A1B2C3p
    public int Rssi { get; set; }
    public int DataType { get; set; }
    public string AdvData { get; set; } = "";              // hex
    public List<GattServiceEntry> Services { get; set; } = [];

    public bool HasSps => Services.Any(s => s.Uuid.Equals(SimulatedModule.SpsServiceUuid, StringComparison.OrdinalIgnoreCase));
    public IEnumerable<GattCharacteristicEntry> Characteristics => Services.SelectMany(s => s.Characteristics);
}

public sealed class GattServiceEntry
{
    public string Uuid { get; set; } = "";
    public int Start { get; set; }
    public int End { get; set; }
    public List<GattCharacteristicEntry> Characteristics { get; set; } = [];
}

public sealed class GattCharacteristicEntry
{
    public int Attr { get; set; }
    public int Value { get; set; }
    public string Props { get; set; } = "00";              // hex: 02 read, 04 write without response, 08 write, 10 notify
    public string Uuid { get; set; } = "";
    public string Data { get; set; } = "";                 // hex
    public List<GattDescriptorEntry> Descriptors { get; set; } = [];
    public bool Has(int prop) => (Convert.ToInt32(Props, 16) & prop) != 0;
}

public sealed class GattDescriptorEntry
{
    public int Handle { get; set; }
    public string Uuid { get; set; } = "";
}

public sealed partial class SimulatedModule
{
    public const string SpsServiceUuid = "2456E1B926E28F83E744F34F01E9D701";

    private sealed class BtLink(BtPeer peer)
    {
        public BtPeer Peer { get; } = peer;
        public bool Sps { get; set; }
        public StringBuilder Received { get; } = new();   // SPS text from the peer, read with AT+USPSRS
    }

    private sealed record LocalAttribute(string Kind, string Uuid, int Handle, bool Active);

    private readonly object _bt = new();
    private readonly Dictionary<int, BtLink> _links = [];
    private readonly List<LocalAttribute> _gattServer = [];

    /// <summary>The peers in radio range (from BluetoothPeers.json; another group may add its own).</summary>
    public List<BtPeer> Peers { get; } = [];

    /// <summary>The local GATT server's attributes as defined: service, characteristic, cccd, descriptor.</summary>
    public IReadOnlyList<(string Kind, string Uuid, int Handle, bool Active)> GattServer
    {
        get { lock (_bt) return [.. _gattServer.Select(a => (a.Kind, a.Uuid, a.Handle, a.Active))]; }
    }

    partial void RegisterBluetoothCommands()
    {
        var file = Path.Combine(AppContext.BaseDirectory, "BluetoothPeers.json");
        using (var json = JsonDocument.Parse(File.ReadAllText(file)))
            Peers.AddRange(json.RootElement.GetProperty("peers").Deserialize<List<BtPeer>>(
                new JsonSerializerOptions { PropertyNameCaseInsensitive = true })!);

        Default("bt.mode", "3");                 // 0 off, 1 central, 2 peripheral, 3 both
        Default("bt.name", "NORA-W36-SIM");
        Default("bt.adv.legacy", "1");
        Default("bt.adv.data", "0201060D094E4F52412D5733362D53494D");
        Default("bt.adv.scanrsp", "");
        Default("sps", "1");

        // Configuration
        Commands["+UBTM"] = c =>
        {
            if (c.IsRead) Send($"+UBTM:{Config["bt.mode"]}");
            else Config["bt.mode"] = c.Int(0) is >= 0 and <= 3 ? c.Arg(0) : throw new AtException(AtError.InvalidParameter);
        };
        Commands["+UBTLN"] = c =>
        {
            if (c.IsRead) Send($"+UBTLN:\"{Config["bt.name"]}\"");
            else Config["bt.name"] = c.Arg(0).Length is > 0 and <= 29 ? c.Arg(0) : throw new AtException(AtError.InvalidParameter);
        };
        Commands["+UBTA"] = c =>
        {
            if (!c.IsRead) throw new AtException(AtError.InvalidParameter);
            Send($"+UBTA:{Config["bt.adv.legacy"]},0,[]");
        };
        Commands["+UBTAL"] = _ => Config["bt.adv.legacy"] = "1";
        Commands["+UBTALD"] = _ => Config["bt.adv.legacy"] = "0";
        Commands["+UBTADL"] = c => HexSetting(c, "+UBTADL", "bt.adv.data");
        Commands["+UBTASD"] = c => HexSetting(c, "+UBTASD", "bt.adv.scanrsp");
        Commands["+USPS"] = c =>
        {
            if (c.IsRead) Send($"+USPS:{Config["sps"]}");
            else Config["sps"] = Flag(c.Arg(0));
        };

        // Scan and ACL links
        Commands["+UBTD"] = _ =>
        {
            RequireCentral();
            foreach (var p in Peers)
                Send($"+UBTD:{p.Address},{p.Rssi},\"{p.Name}\",{p.DataType},{p.AdvData}");
        };
        Commands["+UBTC"] = c =>
        {
            RequireCentral();
            var peer = Peers.FirstOrDefault(p => p.Address.Equals(c.Arg(0), StringComparison.OrdinalIgnoreCase))
                ?? throw new AtException(AtError.InvalidParameter);
            int handle;
            lock (_bt)
            {
                if (_links.Values.Any(l => l.Peer == peer)) throw new AtException(AtError.NotAllowed);
                handle = Enumerable.Range(0, 8).First(h => !_links.ContainsKey(h));
                _links[handle] = new BtLink(peer);
            }
            c.Then = () => Send($"+UEBTC:{handle},{peer.Address}");
        };
        Commands["+UBTDC"] = c =>
        {
            int handle = c.Int(0);
            lock (_bt)
                if (!_links.Remove(handle)) throw new AtException(AtError.InvalidParameter);
            c.Then = () => Send($"+UEBTDC:{handle}");
        };
        Commands["+UBTCL"] = _ =>
        {
            lock (_bt)
                foreach (var (h, l) in _links) Send($"+UBTCL:{h},{l.Peer.Address}");
        };
        Commands["+UBTCST"] = c =>
        {
            Link(c.Int(0));
            // connection interval, latency, supervision timeout, MTU, TX/RX PDU, DLE, role (central), TX/RX PHY
            int[] status = [24, 0, 400, 247, 251, 251, 1, 0, 2, 2];
            for (int i = 0; i < status.Length; i++) Send($"+UBTCST:{i},{status[i]}");
        };

        // SPS
        Commands["+USPSC"] = c =>
        {
            int handle = c.Int(0);
            var link = Link(handle);
            if (Config["sps"] != "1" || !link.Peer.HasSps || link.Sps) throw new AtException(AtError.NotAllowed);
            link.Sps = true;
            c.Then = () => Send($"+UESPSC:{handle}");
        };
        Commands["+USPSWS"] = c =>
        {
            int handle = c.Int(0);
            var text = c.Arg(1);
            SpsLink(handle);
            Send($"+USPSWS:{handle},{text.Length}");
            Later(20, () => PeerAnswers(handle, text));
        };
        Commands["+USPSRS"] = c =>
        {
            int handle = c.Int(0), length = c.Int(1);
            var link = SpsLink(handle);
            string data;
            lock (_bt)
            {
                data = link.Received.ToString(0, Math.Min(length, link.Received.Length));
                link.Received.Remove(0, data.Length);
            }
            Send($"+USPSRS:{handle},{data.Length},\"{data}\"");
        };
        TransparentLinks[0] = handle =>
        {
            SpsLink(handle);
            return bytes => PeerAnswers(handle, Encoding.UTF8.GetString(bytes));
        };

        // GATT client, on the connected peer's database
        Commands["+UBTGPSD"] = c =>
        {
            int handle = c.Int(0);
            foreach (var s in Link(handle).Peer.Services)
                Send($"+UBTGPSD:{handle},{s.Start},{s.End},{s.Uuid}");
        };
        Commands["+UBTGSCD"] = c =>
        {
            int handle = c.Int(0), start = c.Int(1), end = c.Int(2);
            foreach (var ch in Link(handle).Peer.Characteristics.Where(ch => ch.Attr >= start && ch.Attr <= end))
                Send($"+UBTGSCD:{handle},{ch.Attr},{ch.Props},0,{ch.Value},{ch.Uuid}");   // six fields, as the app's sample; it skips the fourth
        };
        Commands["+UBTGCDD"] = c =>
        {
            int handle = c.Int(0), charHandle = c.Int(1), end = c.Int(2);
            var descriptors = Link(handle).Peer.Characteristics.SelectMany(ch => ch.Descriptors);
            foreach (var d in descriptors.Where(d => d.Handle > charHandle && d.Handle <= end))
                Send($"+UBTGCDD:{handle},{charHandle},{d.Handle},{d.Uuid}");
        };
        Commands["+UBTGR"] = c =>
        {
            int handle = c.Int(0);
            var ch = PeerCharacteristic(handle, c.Int(1));
            if (!ch.Has(0x02)) throw new AtException(AtError.NotAllowed);
            Send($"+UBTGR:{handle},{ch.Value},{ch.Data}");
        };
        Commands["+UBTGWNR"] = c =>
        {
            var ch = PeerCharacteristic(c.Int(0), c.Int(1));
            var data = Hex(c.Arg(2));
            if (ch.Has(0x04)) ch.Data = data;      // a peer drops a write it does not allow; no answer comes back
        };

        // Local GATT server: what it is given is defined, then activated
        Commands["+UBTGS"] = c => Send($"+UBTGS:{Define("service", c.Arg(0), 1)}");
        Commands["+UBTGC"] = c =>
        {
            int props = Convert.ToInt32(Hex(c.Arg(1)), 16);
            SecurityAndValue(c, 2, 244);
            if (!_gattServer.Any(a => a.Kind == "service" && !a.Active)) throw new AtException(AtError.NotAllowed);
            int value = Define("characteristic", c.Arg(0), 2);        // declaration + value
            int cccd = (props & 0x30) != 0 ? Define("cccd", "2902", 1) : 0;
            Send($"+UBTGC:{value},{cccd}");
        };
        Commands["+UBTGD"] = c =>
        {
            SecurityAndValue(c, 1, 23);
            if (!_gattServer.Any(a => a.Kind == "characteristic" && !a.Active)) throw new AtException(AtError.NotAllowed);
            Send($"+UBTGD:{Define("descriptor", c.Arg(0), 1)}");
        };
        Commands["+UBTGSA"] = _ =>
        {
            lock (_bt)
            {
                if (!_gattServer.Any(a => !a.Active)) throw new AtException(AtError.NotAllowed);
                for (int i = 0; i < _gattServer.Count; i++) _gattServer[i] = _gattServer[i] with { Active = true };
            }
        };

        OnReboot(() =>
        {
            lock (_bt) { _links.Clear(); _gattServer.Clear(); }
        });
    }

    private void RequireCentral()
    {
        if (Config["bt.mode"] is not ("1" or "3")) throw new AtException(AtError.NotAllowed);
    }

    private void HexSetting(AtCommand c, string name, string key)
    {
        if (c.IsRead) Send($"{name}:{Config[key]}");
        else Config[key] = Hex(c.Arg(0)).Length <= 62 ? Hex(c.Arg(0)) : throw new AtException(AtError.InvalidParameter);
    }

    private static string Hex(string s) =>
        s.Length % 2 == 0 && s.All(Uri.IsHexDigit) ? s.ToUpperInvariant() : throw new AtException(AtError.InvalidParameter);

    private BtLink Link(int handle)
    {
        lock (_bt) return _links.TryGetValue(handle, out var l) ? l : throw new AtException(AtError.InvalidParameter);
    }

    private BtLink SpsLink(int handle) => Link(handle) is { Sps: true } l ? l : throw new AtException(AtError.NotAllowed);

    private GattCharacteristicEntry PeerCharacteristic(int handle, int valueHandle) =>
        Link(handle).Peer.Characteristics.FirstOrDefault(ch => ch.Value == valueHandle)
            ?? throw new AtException(AtError.InvalidParameter);

    /// <summary>The peer on an SPS link answers what it receives in upper case: raw in transparent mode,
    /// otherwise buffered and announced with +UESPSDA.</summary>
    private void PeerAnswers(int handle, string text)
    {
        var answer = text.ToUpperInvariant();
        if (ToTransparent(0, handle, Encoding.UTF8.GetBytes(answer))) return;
        lock (_bt)
        {
            if (!_links.TryGetValue(handle, out var link) || !link.Sps) return;
            link.Received.Append(answer);
        }
        Send($"+UESPSDA:{handle},{answer.Length}");
    }

    /// <summary>UUID, then read/write security (1-3) and a plain-hex default value of at most maxLength bytes.</summary>
    private static void SecurityAndValue(AtCommand c, int first, int maxLength)
    {
        int max = c.Int(first + 3);
        if (c.Int(first) is < 1 or > 3 || c.Int(first + 1) is < 1 or > 3 || max < 1 || max > maxLength ||
            Hex(c.Arg(first + 2)).Length / 2 > max)
            throw new AtException(AtError.InvalidParameter);
    }

    /// <summary>Adds an attribute with the next free handles; returns its (last) handle.</summary>
    private int Define(string kind, string uuid, int handles)
    {
        if (Hex(uuid).Length is not (4 or 32)) throw new AtException(AtError.InvalidParameter);
        lock (_bt)
        {
            int handle = (_gattServer.Count == 0 ? 0 : _gattServer[^1].Handle) + handles;
            _gattServer.Add(new LocalAttribute(kind, uuid, handle, false));
            return handle;
        }
    }
}
