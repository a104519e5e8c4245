/*
 * Exercises ProductController's BluetoothConnectionManager end to end against the module that
 * ModuleFixture provides. Each test connects a controller, drives the manager's async API, and
 * checks the returned models alongside the fixture module's own state (Peers, TransparentLink,
 * GattServer). Events raised from the read side (DeviceAclConnected, DataReceived,
 * DeviceAclDisconnected) become awaitable TaskCompletionSources, and every await is bounded by
 * Wait, so a missing URC fails the test instead of hanging it. Flags that change without an event
 * are polled through Until. ConnectPeerAsync is the shared setup for tests that need an ACL link.
 */
using System.Text;
using scenter2.Commands;
using scenter2.Controllers;
using scenter2.Enums;
using scenter2.Models;

namespace scenter2.Tests;

/// <summary>Bluetooth scan, connect, SPS, transparent mode, GATT client and server, configuration —
/// through ProductController's BluetoothConnectionManager against the module stand-in.</summary>
public class BluetoothTests : IDisposable
{
    /// <summary>
    /// Peer addresses the fixture module answers for. SpsBridge is used for the SPS and
    /// transparent-mode tests, and Thermo for GATT browsing and for the malformed scan line.
    /// </summary>
    private const string Thermo = "CCF957A1B2C3p", SpsBridge = "D4CA6EB1C2D3p";
    /// <summary>
    /// Upper bound for every awaited event. A URC that never comes fails with a TimeoutException
    /// after 5 s rather than blocking the run.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);
    /// <summary>
    /// Without this option, a TrySetResult inside an event handler could run the test's
    /// continuation synchronously on the thread raising the event.
    /// </summary>
    private const TaskCreationOptions Async = TaskCreationOptions.RunContinuationsAsynchronously;   // off the read thread
    /// <summary>
    /// xUnit creates a new class instance per test, so each test gets its own fixture, disposed in
    /// Dispose.
    /// </summary>
    private readonly ModuleFixture _f = new();

    public void Dispose() => _f.Dispose();

    [Fact]
    public async Task Scan_lists_the_peers_of_the_data_file_and_skips_a_malformed_line()
    {
        var controller = await _f.ConnectAsync();
        // Keeps the original handler so the wrapper below can still produce the normal scan
        // output.
        var scan = _f.Module.Commands["+UBTD"];
        // The extra line, carrying only an address and an RSSI, goes out before the real results,
        // so the parser must drop it and keep going.
        _f.Module.Commands["+UBTD"] = c => { _f.Module.Send($"+UBTD:{Thermo},-40"); scan(c); };   // too few fields

        var devices = await controller.BluetoothConnectionManager.ScanForDevicesAsync();

        // Order matters here: the result must match Peers element by element, which shows the
        // malformed line added no entry.
        Assert.Equal(_f.Module.Peers.Select(p => (p.Address, p.Name, p.Rssi)), devices.Select(d => (d.Address, d.Name, d.Rssi)));
        // AdvData is hex text in the fixture, while the device's Data holds the decoded bytes.
        Assert.Equal(Convert.FromHexString(_f.Module.Peers[0].AdvData), devices[0].Data);
    }

    [Fact]
    public async Task Acl_then_sps_carries_text_both_ways_until_disconnect()
    {
        var (controller, bt, connection) = await ConnectPeerAsync(SpsBridge);
        Assert.Equal(247, connection.PropertyMtuSize);                      // AT+UBTCST ran before the event
        var received = new TaskCompletionSource<string>(Async);
        // Subscribed before SPS connects, so the echoed data cannot arrive unobserved.
        bt.DataReceived += (c, text) => received.TrySetResult(text);

        Assert.True(await bt.ConnectSpsAsync(connection));
        await Until(() => connection.IsSpsConnected);                        // +UESPSC
        // The fixture module answers SPS writes with the upper-cased text, so the quotes and comma
        // must survive both the write path and the read path.
        Assert.True(await bt.WriteStringToConnectionAsync(connection, "hello, \"sps\": 1"));
        Assert.Equal("HELLO, \"SPS\": 1", await received.Task.WaitAsync(Wait)); // +UESPSDA → AT+USPSRS

        var gone = new TaskCompletionSource(Async);
        bt.DeviceAclDisconnected += (c, h) => gone.TrySetResult();
        Assert.True(await bt.DisconnectAclAsync(connection));
        await gone.Task.WaitAsync(Wait);                                     // +UEBTDC
        // Once the disconnect event has fired, writing to the same connection object returns false
        // rather than throwing.
        Assert.False(await bt.WriteStringToConnectionAsync(connection, "late"));
        // The module's list is queried directly with a command, independent of the manager's own
        // bookkeeping.
        Assert.Empty(await new BluetoothGetConnectionListCommand().ExecuteAsync(controller));
    }

    [Fact]
    public async Task Sps_transparent_mode_carries_raw_bytes_and_leaves_with_the_escape()
    {
        var (controller, bt, connection) = await ConnectPeerAsync(SpsBridge);
        Assert.True(await bt.ConnectSpsAsync(connection));
        await Until(() => connection.IsSpsConnected);
        var raw = new StringBuilder();
        // The callback can fire on another thread, so the buffer is locked both when appending and
        // when reading.
        controller.Scm.TransparentDataReceived += b => { lock (raw) raw.Append(Encoding.UTF8.GetString(b)); };

        Assert.True(await bt.EnterTransparentMode(connection));
        Assert.True(connection.IsInTransparentMode);
        Assert.True(await controller.Scm.SendTransparentAsync("raw bytes"u8.ToArray()));
        // Data may arrive in several chunks, so the accumulated text is searched rather than a
        // single callback.
        await Until(() => { lock (raw) return raw.ToString().Contains("RAW BYTES"); });

        Assert.True(await bt.ExitTransparentMode(connection));              // guard time, +++, guard time, OK
        Assert.False(connection.IsInTransparentMode);
        // The module drops its link only after its OK, so this is polled. Until returns silently
        // after about 3 s and leaves the next assertion to fail.
        await Until(() => _f.Module.TransparentLink is null);
        Assert.Null(_f.Module.TransparentLink);
        // A plain write succeeding shows the controller is back in command mode.
        Assert.True(await bt.WriteStringToConnectionAsync(connection, "text again"));
    }

    [Fact]
    public async Task Gatt_client_browses_the_peer_database_and_writes_and_reads_a_value()
    {
        var (_, bt, connection) = await ConnectPeerAsync(Thermo);

        var services = await bt.GetGattServicesAsync(connection);
        // Handle ranges are contiguous: 1–3, 4–7, 8–10.
        Assert.Equal([("1800", 1, 3), ("180F", 4, 7), ("FFE0", 8, 10)], services.Select(s => (s.Uuid, s.StartHandle, s.EndHandle)));
        var battery = Assert.Single(await bt.GetGattCharacteristicsAsync(connection, services[1]));
        Assert.Equal(("2A19", 5, 6, "12"), (battery.Uuid, battery.AttrHandle, battery.ValueHandle, battery.Properties));
        // The descriptor search uses this end handle. With 7 taken from the service, the range
        // after value handle 6 covers handle 7, where 2902 is found.
        battery.EndHandle = services[1].EndHandle;                           // the service's last characteristic
        var cccd = Assert.Single(await bt.GetGattDescriptorsAsync(connection, battery));
        Assert.Equal(("2902", 7), (cccd.Uuid, cccd.DescHandle));

        var setpoint = Assert.Single(await bt.GetGattCharacteristicsAsync(connection, services[2]));
        Assert.True(await bt.WriteCharacteristicValueAsync(connection, setpoint, [0x2A, 0x01]));
        // The read returns only success and stores the bytes in setpoint.Value.
        Assert.True(await bt.ReadCharacteristicValueAsync(connection, setpoint));
        Assert.Equal([0x2A, 0x01], setpoint.Value);
    }

    [Fact]
    public async Task Gatt_server_keeps_the_service_characteristic_and_descriptor_and_activates_them()
    {
        var bt = (await _f.ConnectAsync()).BluetoothConnectionManager;
        var unauthenticated = GattSecurityLevel.Unauthenticated;

        // the values the GATT server widget sends (BluetoothGattLocal{Service,Characteristic}ItemViewModel)
        int service = await bt.CreateGattLocalServiceAsync("180D");
        var characteristic = await bt.CreateGattLocalCharacteristicAsync("2A37",
            GattCharacteristicProperties.Broadcast | GattCharacteristicProperties.Read | GattCharacteristicProperties.Write,
            unauthenticated, unauthenticated, [0xAA], 244);
        int descriptor = await bt.CreateGattLocalDescriptorAsync("2901", unauthenticated, unauthenticated, [0x00], 23);
        // Activation follows all three creations, and the module then records each entry with its
        // activated flag set.
        Assert.True(await bt.ActivateLocalGattService());

        Assert.NotNull(characteristic);
        // The handles the manager returned must equal the ones the module assigned, in creation
        // order.
        Assert.Equal([("service", "180D", service, true), ("characteristic", "2A37", characteristic.ValueHandle, true),
            ("descriptor", "2901", descriptor, true)], _f.Module.GattServer);
    }

    [Fact]
    public async Task Configuration_is_written_persisted_and_read_back_after_a_reboot()
    {
        var controller = await _f.ConnectAsync();
        var bt = controller.BluetoothConnectionManager;

        // BluetoothConfigurationWidgetViewModel.PersistAsync, in its order, then SaveAndPersist's AT&W and reboot
        Assert.True(await bt.SetBluetoothModeAsync(2));
        Assert.True(await bt.SetBluetoothLocalNameAsync("Lab node"));
        Assert.True(await bt.SetBluetoothLegacyAdvertisingDataAsync("0201060403414243"));
        // An empty scan-response string is a valid setting and must read back as empty.
        Assert.True(await bt.SetBluetoothScanResponseDataAsync(""));
        Assert.True(await bt.SetBluetoothLegacyAdvertisingModeAsync(false));
        Assert.True(await bt.SetBluetoothSpsModeAsync(false));
        Assert.True(await new PersistCommand().ExecuteAsync(controller));
        // Armed before ResetCommand so a fast +STARTUP is not missed.
        var startup = controller.WaitForEventAsync("+STARTUP", Wait);
        Assert.True(await new ResetCommand().ExecuteAsync(controller));
        await startup;

        // BluetoothFeature.RefreshAsync
        Assert.Equal(2, await bt.GetBluetoothGetModeAsync());
        Assert.Equal("Lab node", await bt.GetBluetoothGetLocalNameAsync());
        Assert.False(await bt.GetLegacyAdvertisingEnabledAsync());
        Assert.Equal("0201060403414243", await bt.GetLegacyAdvertisingDataAsync());
        Assert.Equal("", await bt.GetScanResponseDataAsync());
        Assert.False(await bt.GetSpsEnabledAsync());
    }

    /// <summary>AT+UBTC, then the +UEBTC URC registers the link and AT+UBTCST runs before DeviceAclConnected.</summary>
    private async Task<(ProductController, BluetoothConnectionManager, BluetoothConnection)> ConnectPeerAsync(string address)
    {
        var controller = await _f.ConnectAsync();
        var bt = controller.BluetoothConnectionManager;
        var connected = new TaskCompletionSource<BluetoothConnection>(Async);
        // Captures the connection object the manager built for the +UEBTC URC. Subscribing before
        // ConnectAclAsync ensures the event cannot be missed.
        bt.DeviceAclConnected += (c, h) => connected.TrySetResult(c);

        Assert.True(await bt.ConnectAclAsync(address));
        var connection = await connected.Task.WaitAsync(Wait);
        // The connection must belong to the requested peer, not to some other link.
        Assert.Equal(address, connection.RemoteAddress);
        return (controller, bt, connection);
    }

    private static async Task Until(Func<bool> condition)
    {
        // Polls every 10 ms for up to 300 tries (about 3 s) and returns without throwing, so the
        // caller's following assertion reports the failure.
        for (int i = 0; i < 300 && !condition(); i++) await Task.Delay(10);
    }
}
