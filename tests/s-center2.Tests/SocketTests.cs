/*
 * Drives SocketConnectionManager against real .NET peers on loopback. Each test connects a
 * controller whose module reports a connected station, opens TCP or UDP sockets through the
 * manager, and checks the traffic on both sides. The manager's DataReceived, SocketConnected and
 * SocketDisconnected events supply the module-side view. The static helpers ConnectAsync, Listen
 * and OpenAsync are shared with SocketTransparentModeTests, which covers transparent mode and the
 * data pump. Received turns DataReceived into a channel, so a test can await the next delivery and
 * also check that no extra one follows.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Channels;
using Microsoft.Extensions.DependencyInjection;
using scenter2.Controllers;
using scenter2.Features;
using scenter2.Models;

namespace scenter2.Tests;

/// <summary>Socket connections through SocketConnectionManager, against the module stand-in and peers on 127.0.0.1.</summary>
public class SocketTests : IDisposable
{
    /// <summary>
    /// Internal so the transparent-mode tests and the shared OpenAsync use the same bound.
    /// </summary>
    internal static readonly TimeSpan Timeout = TimeSpan.FromSeconds(5);
    private readonly ModuleFixture _f = new();

    public void Dispose() => _f.Dispose();

    [Fact]
    public async Task Tcp_client_gets_its_text_back_once()
    {
        var mgr = (await ConnectAsync(_f)).SocketConnectionManager;
        using var server = Listen(out int port);
        // The background peer returns whatever arrives until the connection closes.
        _ = Task.Run(async () =>
        {
            using var peer = await server.AcceptTcpClientAsync();
            await peer.GetStream().CopyToAsync(peer.GetStream());       // echo
        });
        // Subscribed before the socket opens, so the echo cannot be missed.
        var received = Received(mgr);

        // 6 and 17 are the IP protocol numbers for TCP and UDP.
        var (conn, _) = await OpenAsync(mgr, 6, port);
        // The colon and comma must reach the peer and come back unchanged.
        Assert.True(await mgr.WriteStringToSocketAsync(conn, "ack:PING,TCP-1"));

        Assert.Equal((conn, "ack:PING,TCP-1"), await received.ReadAsync().AsTask().WaitAsync(Timeout));
        // Waiting 300 ms shows that no second copy of the echo arrives.
        await Task.Delay(300);
        Assert.False(received.TryRead(out _));
    }

    [Fact]
    public async Task Listener_accepts_a_connection_that_then_carries_data_both_ways()
    {
        var mgr = (await ConnectAsync(_f)).SocketConnectionManager;
        int port;
        // Bound and released at once, leaving a port number the module's listener can take.
        using (Listen(out port)) { }                                      // a free port
        var accepted = new TaskCompletionSource<SocketConnection>();
        mgr.SocketConnected += (c, _) => accepted.TrySetResult(c);
        var received = Received(mgr);

        // Only a local port is given, since the module waits for the remote side to connect.
        Assert.True(await mgr.StartSocketListenerAsync(new SocketConnection { Protocol = 6, LocalPort = port }));
        using var client = new TcpClient();
        await client.ConnectAsync(IPAddress.Loopback, port);
        var conn = await accepted.Task.WaitAsync(Timeout);
        // The accepted connection carries the client's address.
        Assert.Equal(IPAddress.Loopback.ToString(), conn.RemoteAddress);

        await client.GetStream().WriteAsync("hi"u8.ToArray());
        Assert.Equal((conn, "hi"), await received.ReadAsync().AsTask().WaitAsync(Timeout));
        // The quotes must arrive raw at the peer, six bytes in all.
        Assert.True(await mgr.WriteStringToSocketAsync(conn, "\"back\""));
        var buffer = new byte[6];
        await client.GetStream().ReadExactlyAsync(buffer).AsTask().WaitAsync(Timeout);
        Assert.Equal("\"back\"", Encoding.UTF8.GetString(buffer));
    }

    [Fact]
    public async Task Udp_round_trip()
    {
        var mgr = (await ConnectAsync(_f)).SocketConnectionManager;
        // Port 0 lets the OS choose. The echo task answers the first datagram to its sender.
        using var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        _ = Task.Run(async () =>
        {
            var d = await server.ReceiveAsync();
            await server.SendAsync(d.Buffer, d.RemoteEndPoint);          // echo
        });
        var received = Received(mgr);

        var (conn, _) = await OpenAsync(mgr, 17, ((IPEndPoint)server.Client.LocalEndPoint!).Port);
        Assert.True(await mgr.WriteStringToSocketAsync(conn, "ping"));

        Assert.Equal((conn, "ping"), await received.ReadAsync().AsTask().WaitAsync(Timeout));
    }

    [Fact]
    public async Task Close_from_either_side_ends_the_connection_once()
    {
        var mgr = (await ConnectAsync(_f)).SocketConnectionManager;
        using var server = Listen(out int port);
        var closed = new List<(SocketConnection?, int)>();
        // The handler may run off the test thread, so the list is locked.
        mgr.SocketDisconnected += (c, h) => { lock (closed) closed.Add((c, h)); };

        var (ours, h1) = await OpenAsync(mgr, 6, port);
        using var peer1 = await server.AcceptTcpClientAsync();
        Assert.True(await mgr.DisconnectAsync(ours));                     // AT+USOCL, then +UESOCL follows
        // A zero-byte read at the peer means the TCP connection was closed.
        Assert.Equal(0, await peer1.GetStream().ReadAsync(new byte[1]).AsTask().WaitAsync(Timeout));

        var (theirs, h2) = await OpenAsync(mgr, 6, port);
        var peer2 = await server.AcceptTcpClientAsync();
        peer2.Close();                                                    // remote close: +UESOCL
        // Polls up to 100 × 50 ms = 5 s for the second close event.
        for (int i = 0; i < 100 && closed.Count < 2; i++) await Task.Delay(50);

        // Exactly two entries, in order and each with its own handle, so neither close was
        // reported twice.
        Assert.Equal([(ours, h1), (theirs, h2)], closed);
        Assert.False(await mgr.WriteStringToSocketAsync(theirs, "gone"));
    }

    [Fact]
    public async Task Reconnect_picks_up_the_modules_open_sockets()
    {
        var first = await ConnectAsync(_f);
        using var server = Listen(out int port);
        await OpenAsync(first.SocketConnectionManager, 6, port);
        using var peer = await server.AcceptTcpClientAsync();
        // The socket stays open on the module while the first controller closes.
        await first.CloseAsync();

        // The new controller starts without any record of that socket.
        var mgr = (await ConnectAsync(_f)).SocketConnectionManager;
        var found = new TaskCompletionSource<SocketConnection>();
        mgr.SocketConnected += (c, _) => found.TrySetResult(c);
        Assert.True(await mgr.LoadProductStatusAsync());                  // AT+USOST?, AT+USOPA=<h>

        // The status load raises SocketConnected for each socket it finds, with a new
        // SocketConnection object.
        var conn = await found.Task.WaitAsync(Timeout);
        Assert.Equal((6, IPAddress.Loopback.ToString(), port), (conn.Protocol, conn.RemoteAddress, conn.RemotePort));
        Assert.True(await mgr.WriteStringToSocketAsync(conn, "again"));
        var buffer = new byte[5];
        await peer.GetStream().ReadExactlyAsync(buffer).AsTask().WaitAsync(Timeout);
        Assert.Equal("again", Encoding.UTF8.GetString(buffer));
    }

    internal static async Task<ProductController> ConnectAsync(ModuleFixture f)
    {
        // Set before connecting, as every socket test needs the fixture module to report its
        // station connected.
        f.Module.StationConnected = true;
        return await f.ConnectAsync();
    }

    internal static TcpListener Listen(out int port)
    {
        // Port 0 asks the OS for a free port, and the chosen one is read back after Start.
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        port = ((IPEndPoint)server.LocalEndpoint).Port;
        return server;
    }

    /// <summary>A client socket as the add-socket dialog makes it (SocketConnectionsFeature.ConnectToRemoteAsync).</summary>
    internal static async Task<(SocketConnection, int)> OpenAsync(SocketConnectionManager mgr, int protocol, int port)
    {
        var conn = new SocketConnection
        {
            Protocol = protocol, IsClient = true, RemoteAddress = IPAddress.Loopback.ToString(), RemotePort = port,
        };
        var connected = new TaskCompletionSource<int>();
        // Matching by reference stops events for other sockets, or handlers left by earlier calls
        // on the same manager, from completing this one.
        mgr.SocketConnected += (c, h) => { if (c == conn) connected.TrySetResult(h); };
        Assert.True(await mgr.ConnectoToRemoteHostAsync(conn));
        // Returns the handle the manager reported for this connection.
        return (conn, await connected.Task.WaitAsync(Timeout));
    }

    private static ChannelReader<(SocketConnection, string)> Received(SocketConnectionManager mgr)
    {
        var channel = Channel.CreateUnbounded<(SocketConnection, string)>();
        // An unbounded channel means TryWrite always succeeds, so the handler never blocks the
        // manager.
        mgr.DataReceived += (c, d) => channel.Writer.TryWrite((c, d));
        return channel.Reader;
    }
}

/// <summary>Socket transparent mode and the data pump (each exit spends the ~7 s of guard times).</summary>
public class SocketTransparentModeTests : IDisposable
{
    /// <summary>
    /// Each test gets its own fixture, as in SocketTests.
    /// </summary>
    private readonly ModuleFixture _f = new();

    public void Dispose() => _f.Dispose();

    [Fact]
    public async Task Data_pump_moves_bytes_both_ways_and_exits_with_the_counts_right()
    {
        var controller = await SocketTests.ConnectAsync(_f);
        var mgr = controller.SocketConnectionManager;
        using var server = SocketTests.Listen(out int port);
        var (conn, _) = await SocketTests.OpenAsync(mgr, 6, port);
        // The peer collects everything the module sends, in the background, until the connection
        // closes.
        using var peer = await server.AcceptTcpClientAsync();
        var atPeer = new List<byte>();
        _ = Task.Run(async () =>
        {
            var buffer = new byte[8192];
            int n;
            while ((n = await peer.GetStream().ReadAsync(buffer)) > 0)
                lock (atPeer) atPeer.AddRange(buffer[..n]);
        });
        // As SocketConnectionsFeature.GetOrCreate makes it
        var session = new SocketConnectionSession(conn, mgr, controller.Scm, _f.Services.GetRequiredService<IDispatcherService>());

        await session.StartDataPumpAsync(1500, 1024, 115200);            // AT+UTM=1,<h>, then 'X' blocks
        Assert.True(conn.IsInTransparentMode);
        await session.SendTestDataAsync();                                // "Hello", raw
        await peer.GetStream().WriteAsync(new byte[3000]);
        // Polls up to 300 × 50 ms = 15 s, since the exit spends the guard times.
        for (int i = 0; i < 300 && !session.StatusText.StartsWith("Data pump completed"); i++) await Task.Delay(50);

        Assert.False(conn.IsInTransparentMode);
        Assert.False(session.IsDataPumpRunning);
        // Every one of the 3000 bytes the peer wrote was counted.
        Assert.Equal(3000, session.RxBytesReceived);
        Assert.True(session.TxBytesSent > 0);
        string sent;
        lock (atPeer) sent = Encoding.ASCII.GetString([.. atPeer]);
        Assert.Equal(session.TxBytesSent + 5, sent.Length);               // test data once, no +++
        // Removing the single Hello leaves only X bytes, one per counted byte sent, so nothing
        // else reached the peer.
        Assert.Equal(new string('X', (int)session.TxBytesSent), sent.Replace("Hello", ""));
        Assert.True(await mgr.WriteStringToSocketAsync(conn, "after"));  // command mode again
    }

    [Fact]
    public async Task Exit_waits_for_the_modules_own_OK()
    {
        var mgr = (await SocketTests.ConnectAsync(_f)).SocketConnectionManager;
        using var server = SocketTests.Listen(out int port);
        var (conn, _) = await SocketTests.OpenAsync(mgr, 6, port);
        Assert.True(await mgr.EnterTransparentMode(conn));               // its OK is in the recent lines
        await Task.Delay(100);                                            // the module switches after its OK
        _f.Module.RawReceiver = _ => { };                                 // and then misses the +++

        // Without the module's OK after +++, the exit reports failure and the connection stays
        // marked as transparent.
        Assert.False(await mgr.ExitTransparentMode(conn));
        Assert.True(conn.IsInTransparentMode);
    }
}
