/*
 * Tests drive the Wi-Fi station and access point managers of a controller from ModuleFixture. They
 * compare what those managers report with the fixture module's own state: its networks, station
 * link flag, config keys and joined stations. Each test class instance builds its own fixture and
 * disposes it.
 */
using scenter2.Commands;
using scenter2.Models;

namespace scenter2.Tests;

/// <summary>Wi-Fi scan, station connect/status/disconnect, access point — against the module stand-in.</summary>
public class WifiTests : IDisposable
{
    private readonly ModuleFixture _f = new();

    public void Dispose() => _f.Dispose();

    [Fact]
    public async Task Scan_lists_the_networks_in_range()
    {
        var controller = await _f.ConnectAsync();

        // WifiScanFeature.ScanAsync → WifiStationManager.ScanForStationsAsync → AT+UWSSC=0
        var found = await controller.WifiStationManager.ScanForStationsAsync();

        // Both sides are compared as sequences, so scan results must come back in the module's
        // network order. A network with an empty password is expected to report
        // AuthenticationSuites 0, and any other network a nonzero value.
        Assert.Equal(_f.Module.Networks.Select(n => (n.Ssid, n.Bssid, n.Rssi, n.Channel, n.Password != "")),
            found.Select(c => (c.Ssid, c.Bssid, c.Rssi, c.Channel, c.AuthenticationSuites != 0)));
    }

    [Fact]
    public async Task Station_connects_shows_its_status_and_disconnects()
    {
        var controller = await _f.ConnectAsync();
        var wifi = controller.WifiStationManager;
        // Picks the first network that has a password, so the connect includes authentication.
        // First throws if no such network exists.
        var net = _f.Module.Networks.First(n => n.Password != "");
        WifiConnection? connected = null, dropped = null;
        // Keeps the object raised by WifiConnected, so the Assert.Same below can check that the
        // event and CurrentConnection give the same instance.
        wifi.WifiConnected += c => connected = c;

        // Connect wizard: WifiStationFeature.ConnectAsync → ConnectToWifiAsync (waits for +UEWLU and +UEWSNU)
        Assert.True(await wifi.ConnectToWifiAsync(net.Ssid, net.Password));
        Assert.True(_f.Module.StationConnected);
        Assert.Same(wifi.CurrentConnection, connected);
        Assert.Equal((net.Ssid, net.Bssid, net.Channel, net.Rssi, true),
            (connected!.Ssid, connected.Bssid, connected.Channel, connected.Rssi, connected.IsConnected));
        Assert.NotEqual("0.0.0.0", connected.IpAddress);

        // A product that connects later finds the link (WifiStationFeature.OnConnectedAsync)
        await controller.CloseAsync();
        // A fresh controller knows nothing of the earlier link. LoadProductConfigurationAsync must
        // read it back from the module with the same SSID, IP and gateway seen at connect time.
        var later = (await _f.ConnectAsync()).WifiStationManager;
        Assert.True(await later.LoadProductConfigurationAsync());
        Assert.Equal((net.Ssid, connected.IpAddress, connected.Gateway),
            (later.CurrentConnection?.Ssid, later.CurrentConnection?.IpAddress, later.CurrentConnection?.Gateway));

        // Status panel / connected step: Disconnect
        later.WifiDisconnected += c => dropped = c;
        Assert.True(await later.DisconnectFromWifiAsync());
        Assert.False(_f.Module.StationConnected);
        Assert.NotNull(dropped);
        Assert.Null(later.CurrentConnection);
        await later.LoadProductConfigurationAsync();
        // Reloading after the disconnect must also leave CurrentConnection null, so no old link
        // comes back from the module.
        Assert.Null(later.CurrentConnection);
    }

    [Fact]
    public async Task Wrong_password_never_brings_the_link_up()
    {
        var controller = await _f.ConnectAsync();
        var wifi = controller.WifiStationManager;
        var net = _f.Module.Networks.First(n => n.Password != "");
        // Cancels the attempt after 2 s so the wrong-password case ends quickly with false.
        using var giveUp = new CancellationTokenSource(TimeSpan.FromSeconds(2));   // the wizard itself waits 60 s

        // Appending "x" makes the password wrong.
        Assert.False(await wifi.ConnectToWifiAsync(net.Ssid, net.Password + "x", giveUp.Token));
        Assert.False(_f.Module.StationConnected);

        // The right password still works after the failed attempt
        Assert.True(await wifi.ConnectToWifiAsync(net.Ssid, net.Password));

        // App exit with "Shut down the device on disconnect": the link is dropped and the port closed
        await controller.CleanupOnExit();
        // Passes only if the link is down and the port is closed.
        Assert.False(_f.Module.StationConnected || controller.IsOpen);
    }

    [Fact]
    public async Task Access_point_is_configured_activated_lists_its_stations_and_is_deactivated()
    {
        var controller = await _f.ConnectAsync();
        var ap = controller.WifiAccessPointManager;
        var config = _f.Module.Config;

        // WifiAccessPointFeature.ApplyConfigAsync: SSID and channel, then the security mode
        Assert.True(await ap.SetAccessPointConnectionParametersAsync("Sim-AP-7", 11));
        Assert.True(await ap.SetAccessPointSecurityModeWpaAsync("ap-passphrase", 0));
        // WPA mode stores "1" in wifi.ap.security together with the passphrase. The Open call
        // below replaces the security value with "0".
        Assert.Equal(("1", "ap-passphrase"), (config["wifi.ap.security"], config["wifi.ap.passphrase"]));
        Assert.True(await ap.SetAccessPointSecurityModeOpenAsync());
        Assert.Equal("0", config["wifi.ap.security"]);
        Assert.True(await ap.LoadProductConfigurationAsync());
        // The reload must read back the SSID and channel set before the security changes.
        Assert.Equal(("Sim-AP-7", 11), (ap.CurrentAccessPoint.Ssid, ap.CurrentAccessPoint.Channel));

        // Activate; +UEWAPNU makes the app reload the status (ProductViewModel.IsApUp follows AccessPointUp)
        bool? up = null;
        // up stays null until an event arrives. It becomes true on AccessPointUp and false on
        // AccessPointDown, so the later checks depend on both events firing.
        ap.AccessPointUp += _ => up = true;
        ap.AccessPointDown += _ => up = false;
        Assert.True(await ap.ActivateAccessPointAsync());
        // Waits up to 200 polls of 10 ms, about 2 s, for a station to join before the status is
        // loaded.
        await Until(() => _f.Module.ApStations.Count > 0);             // a station joins (+UEWAPSA)
        Assert.True(await ap.LoadProductStatusAsync());
        Assert.True(up);
        Assert.NotEqual("0.0.0.0", ap.CurrentAccessPoint.IpAddress);
        Assert.NotEmpty(ap.CurrentAccessPoint.Stations);
        // Compares the whole station list with the module's list, in order.
        Assert.Equal(_f.Module.ApStations, ap.CurrentAccessPoint.Stations);

        Assert.True(await ap.DeactivateAccessPointAsync());
        await ap.LoadProductStatusAsync();
        Assert.False(up);
        Assert.False(ap.CurrentAccessPoint.IsActive);
        Assert.Empty(ap.CurrentAccessPoint.Stations);
    }

    private static async Task Until(Func<bool> condition)
    {
        for (int i = 0; i < 200 && !condition(); i++) await Task.Delay(10);
    }
}
