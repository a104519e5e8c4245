/*
 * View model for a single Bluetooth connection. It wraps a BluetoothConnection model, a GATT
 * client built for that model and two logs of timestamped SPS text lines, and forwards connect,
 * disconnect, transparent-mode and send requests to the product controller. StatusText is computed
 * from both IsConnected and the model's IsSpsConnected, so a change to either is re-raised as
 * property changes. Dispose detaches the model subscription and disposes the GATT client.
 */
using scenter2.Features;
using scenter2.Models;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace scenter2.ViewModels;

public sealed record SpsLogLine(string Direction, string Text, DateTimeOffset Timestamp)
{
    public static SpsLogLine Rx(string t, DateTimeOffset ts) => new("RX", t, ts);
    public static SpsLogLine Tx(string t, DateTimeOffset ts) => new("TX", t, ts);
    /// <summary>
    /// Host time to the millisecond, e.g. 14:03:07.125.
    /// </summary>
    public string HostTimestampText => Timestamp.ToString("HH:mm:ss.fff");
    public string? DeviceTimestamp { get; init; }
}



public sealed partial class BluetoothConnectionFeature : ProductFeatureBase, IDisposable
{
    private readonly BluetoothConnectionsFeature _feature;

    public Models.BluetoothConnection Connection { get; }

    public string? Address => Connection?.RemoteAddress;

    /// <summary>
    /// The toolkit generates the IsConnected property and calls OnIsConnectedChanged when its value
    /// changes.
    /// </summary>
    [ObservableProperty] private bool isConnected;
    public bool IsSpsConnected => Connection?.IsSpsConnected ?? false;

    /// <summary>
    /// Example: IsConnected true with IsSpsConnected false gives "Connected"; IsConnected false
    /// gives "Idle" whatever the SPS state.
    /// </summary>
    public string StatusText => !IsConnected ? "Idle" :
                                !IsSpsConnected ? "Connected" : "Connected (SPS)";

    [ObservableProperty] private int connectionHandle;
    [ObservableProperty] private bool isDataPumpRunning;

    public ObservableCollection<SpsLogLine> IncomingLog { get; } = new();
    public ObservableCollection<SpsLogLine> OutgoingLog { get; } = new();
    public Features.BluetoothGattClientFeature GattClient { get; }

    public BluetoothConnectionFeature(BluetoothConnectionsFeature feature, ProductViewModel product, Models.BluetoothConnection connection)
        : base(product)
    {
        _feature = feature;
        Connection = connection;
        GattClient = new Features.BluetoothGattClientFeature(product, connection);
        // Only models that implement INotifyPropertyChanged are tracked; for others,
        // IsSpsConnected and StatusText raise no change notifications when the model changes.
        if (Connection is INotifyPropertyChanged inpc)
            inpc.PropertyChanged += OnConnectionChanged;
    }

    public void AppendIncomingDataLine(string line)
    {
        // Stamped with the host's current local time when appended; DeviceTimestamp stays null.
        IncomingLog.Add(SpsLogLine.Rx(line, DateTimeOffset.Now));
    }

    public void AppendOutgoingDataLine(string line)
    {
        OutgoingLog.Add(SpsLogLine.Tx(line, DateTimeOffset.Now));
    }

    private void OnConnectionChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Other property changes on the model are ignored here.
        if (e.PropertyName == nameof(BluetoothConnection.IsSpsConnected))
        {
            OnPropertyChanged(nameof(IsSpsConnected));
            OnPropertyChanged(nameof(StatusText));
        }
    }

    partial void OnIsConnectedChanged(bool oldValue, bool newValue)
    {
        OnPropertyChanged(nameof(StatusText));
    }

    public Task LoadGattServicesAsync() => GattClient.ReloadAsync();


    [RelayCommand]
    public async Task DisconnectAsync()
    {
        await Product.Controller.BluetoothConnectionManager.DisconnectAclAsync(Connection);
    }

    public async Task SendAsync(string data)
    {
        // Transparent mode writes the UTF-8 bytes through the controller; otherwise the parent
        // feature sends the text for this connection.
        if (Connection.IsInTransparentMode)   // raw bytes on the link, not AT+USPSWS
            await Product.Controller.Scm.SendTransparentAsync(System.Text.Encoding.UTF8.GetBytes(data));
        else
            await _feature.SendAsync(Connection, data);
    }

    public Task ConnectSps()
        => Product.Controller.BluetoothConnectionManager.ConnectSpsAsync(Connection);

    public Task ConnectAcl()
        => Product.Controller.BluetoothConnectionManager.ConnectAclAsync(Address);

    public Task EnterTransparentMode()
        => Product.Controller.BluetoothConnectionManager.EnterTransparentMode(Connection);

    public Task ExitTransparentMode()
        => Product.Controller.BluetoothConnectionManager.ExitTransparentMode(Connection);


    /// <summary>
    /// Mirrors the constructor's subscription; without it, the model's event would keep this
    /// instance reachable through the handler.
    /// </summary>
    public override void Dispose()
    {
        if (Connection is INotifyPropertyChanged inpc)
            inpc.PropertyChanged -= OnConnectionChanged;
        GattClient?.Dispose();
        GC.SuppressFinalize(this);
    }
}
