// Module stand-in: the socket group (AT+USOCR, +USOC, +USOL, +USOWS, +USORS, +USOCL, +USOST?, +USOPA) on real
// System.Net.Sockets sockets, and socket links (type 1) for transparent mode. Field orders follow the app's
// parsers: +UESOIC:<listen>,<ip>,<new> and +USOST:<status>,<handle>,<protocol>.
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ModuleSimulator;

public sealed partial class SimulatedModule
{
    private sealed class SimSocket(int protocol, Socket socket)
    {
        public int Protocol { get; } = protocol;
        public Socket Socket { get; } = socket;
        public List<byte> Unread { get; } = [];
        public EndPoint? Peer { get; set; }     // UDP: where writes go (the connected end or the last sender)
        public bool Listening { get; set; }
        public bool Connected { get; set; }
    }

    private readonly Dictionary<int, SimSocket> _sockets = [];

    partial void RegisterSocketCommands()
    {
        // Sockets need the station's network: the one place that checks it.
        void SocketCommand(string name, Action<AtCommand> handler) => Commands[name] = c =>
        {
            if (!StationConnected) throw new AtException(AtError.NotAllowed);
            handler(c);
        };

        SocketCommand("+USOCR", c =>
        {
            int protocol = c.Int(0);
            var s = protocol switch
            {
                6 => new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp),
                17 => new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp),
                _ => throw new AtException(AtError.InvalidParameter),
            };
            int h = AddSocket(new SimSocket(protocol, s));
            Send($"+USOCR:{h}");
        });
        SocketCommand("+USOC", c =>
        {
            var s = SocketOf(c);
            var peer = new IPEndPoint(IPAddress.TryParse(c.Arg(1), out var ip) ? ip
                : throw new AtException(AtError.InvalidParameter), c.Int(2));
            try
            {
                if (!s.Socket.ConnectAsync(peer).Wait(3000)) throw new AtException(AtError.NotAllowed);
            }
            catch (Exception e) when (e is AggregateException or SocketException or InvalidOperationException)
            {
                throw new AtException(AtError.NotAllowed);
            }
            s.Peer = peer;
            s.Connected = true;
            int h = c.Int(0);
            c.Then = () =>
            {
                Send($"+UESOC:{h}");
                _ = ReceiveAsync(h, s);
            };
        });
        SocketCommand("+USOL", c =>
        {
            var s = SocketOf(c);
            int h = c.Int(0);
            try { s.Socket.Bind(new IPEndPoint(IPAddress.Loopback, c.Int(1))); }
            catch (SocketException) { throw new AtException(AtError.NotAllowed); }
            s.Listening = true;
            if (s.Protocol == 6)
            {
                s.Socket.Listen();
                _ = AcceptAsync(h, s);
            }
            else
            {
                _ = ReceiveAsync(h, s);
            }
        });
        SocketCommand("+USOWS", c =>
        {
            var s = SocketOf(c);
            var data = Encoding.UTF8.GetBytes(c.Arg(1));
            Send($"+USOWS:{c.Int(0)},{Write(s, data)}");
        });
        SocketCommand("+USORS", c =>
        {
            var s = SocketOf(c);
            byte[] chunk;
            lock (s.Unread)
            {
                chunk = [.. s.Unread.Take(Math.Max(0, c.Int(1)))];
                s.Unread.RemoveRange(0, chunk.Length);
            }
            Send($"+USORS:{c.Int(0)},{chunk.Length},\"{Encoding.UTF8.GetString(chunk)}\"");
        });
        SocketCommand("+USOCL", c =>
        {
            SocketOf(c);
            int h = c.Int(0);
            c.Then = () => CloseSocket(h);
        });
        SocketCommand("+USOST", c =>
        {
            if (!c.IsRead) throw new AtException(AtError.InvalidParameter);
            foreach (var (h, s) in SocketList())
                Send($"+USOST:{(s.Listening ? 1 : s.Connected ? 2 : 0)},{h},{s.Protocol}");
        });
        SocketCommand("+USOPA", c =>
        {
            var s = SocketOf(c);
            if (!s.Connected || s.Socket.RemoteEndPoint is not IPEndPoint peer)
                throw new AtException(AtError.NotAllowed);
            Send($"+USOPA:{c.Int(0)},{peer.Address},{peer.Port}");
        });

        TransparentLinks[1] = handle =>
        {
            var s = SocketOf(handle);
            return data => { try { Write(s, data); } catch (AtException) { /* peer gone */ } };
        };
        OnReboot(() =>
        {
            var open = SocketList();
            lock (_sockets) _sockets.Clear();
            foreach (var (_, s) in open) s.Socket.Close();
        });
    }

    private int AddSocket(SimSocket s)
    {
        lock (_sockets)
        {
            int h = 0;
            while (_sockets.ContainsKey(h)) h++;
            _sockets[h] = s;
            return h;
        }
    }

    private List<(int Handle, SimSocket Socket)> SocketList()
    {
        lock (_sockets) return [.. _sockets.OrderBy(kv => kv.Key).Select(kv => (kv.Key, kv.Value))];
    }

    private SimSocket SocketOf(AtCommand c) => SocketOf(c.Int(0));

    private SimSocket SocketOf(int handle)
    {
        lock (_sockets)
            return _sockets.TryGetValue(handle, out var s) ? s : throw new AtException(AtError.InvalidParameter);
    }

    private static int Write(SimSocket s, byte[] data)
    {
        try
        {
            return s.Protocol == 6 ? s.Socket.Send(data)
                : s.Peer is { } peer ? s.Socket.SendTo(data, peer)
                : throw new AtException(AtError.NotAllowed);
        }
        catch (Exception e) when (e is SocketException or ObjectDisposedException)
        {
            throw new AtException(AtError.NotAllowed);
        }
    }

    private async Task AcceptAsync(int listenHandle, SimSocket listener)
    {
        while (true)
        {
            Socket accepted;
            try { accepted = await listener.Socket.AcceptAsync(); }
            catch (Exception e) when (e is SocketException or ObjectDisposedException) { return; }

            var s = new SimSocket(6, accepted) { Connected = true, Peer = accepted.RemoteEndPoint };
            int h = AddSocket(s);
            Send($"+UESOIC:{listenHandle},{((IPEndPoint)accepted.RemoteEndPoint!).Address},{h}");
            _ = ReceiveAsync(h, s);
        }
    }

    /// <summary>Peer data: raw in transparent mode, else kept for AT+USORS and announced by +UESODA.</summary>
    private async Task ReceiveAsync(int handle, SimSocket s)
    {
        var buffer = new byte[4096];
        while (true)
        {
            int n;
            try
            {
                if (s.Protocol == 6)
                {
                    n = await s.Socket.ReceiveAsync(buffer, SocketFlags.None);
                }
                else
                {
                    var r = await s.Socket.ReceiveFromAsync(buffer, SocketFlags.None, new IPEndPoint(IPAddress.Any, 0));
                    n = r.ReceivedBytes;
                    if (s.Listening) s.Peer = r.RemoteEndPoint;
                }
            }
            catch (Exception e) when (e is SocketException or ObjectDisposedException) { n = -1; }

            lock (_sockets)
                if (!_sockets.TryGetValue(handle, out var current) || current != s) return;   // closed by AT+USOCL
            if (n < 0 || n == 0 && s.Protocol == 6)
            {
                CloseSocket(handle);                                                           // remote close
                return;
            }
            if (ToTransparent(1, handle, buffer[..n])) continue;
            lock (s.Unread) s.Unread.AddRange(buffer[..n]);
            Send($"+UESODA:{handle},{n}");
        }
    }

    private void CloseSocket(int handle)
    {
        SimSocket? s;
        lock (_sockets)
            if (!_sockets.Remove(handle, out s)) return;
        try { s.Socket.Shutdown(SocketShutdown.Both); } catch (SocketException) { /* not connected */ }
        s.Socket.Close();
        Send($"+UESOCL:{handle}");
    }
}
