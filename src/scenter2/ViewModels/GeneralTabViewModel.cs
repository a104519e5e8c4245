/*
 * Builds nine right-side panel view models for the product selected in a workspace, using factory
 * delegates taken from a RightBlockFactories bundle. ReloadContent attaches to the workspace's
 * PropertyChanged and builds the panels once. After that, each SelectedProduct change disposes the
 * current panels and creates a new set. Dispose detaches from the workspace and disposes whatever
 * panels exist. Every panel property stays null while there is no workspace or no selected
 * product.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using scenter2.Services;

namespace scenter2.ViewModels;

public sealed partial class GeneralTabViewModel : ObservableObject, IDisposable {
    /// <summary>
    /// Each factory is called with the selected product to create one panel. The factories are
    /// called on every rebuild, so a product change always produces new panel instances.
    /// </summary>
    private readonly RightBlockOverviewFactory _mkOverview;
    private readonly RightBlockSerialConnectionFactory _mkSerial;
    private readonly RightBlockWifiStationFactory _mkWifiSta;
    private readonly RightBlockWifiApFactory _mkWifiAp;
    private readonly RightBlockMqttFactory _mkMqtt;
    private readonly RightBlockSocketFactory _mkSocket;
    private readonly RightBlockBluetoothFactory _mkBt;
    private readonly RightBlockBtConnectionsFactory _mkBtConn;
    private readonly RightBlockBtGattServerFactory _mkBtGatt;

    /// <summary>
    /// Remembered so that the handler can be removed from this same workspace when another one is
    /// loaded, or on Dispose.
    /// </summary>
    private WorkspaceViewModel? _workspace;

    private RightBlockOverviewViewModel? _overview;
    /// <summary>
    /// SetProperty raises PropertyChanged only when the new value differs from the stored one. Each
    /// of the nine panel properties follows this pattern.
    /// </summary>
    public RightBlockOverviewViewModel? RightBlockOverviewViewModel {
        get => _overview;
        set => SetProperty(ref _overview, value);
    }
    private RightBlockSerialConnectionViewModel? _serial;
    public RightBlockSerialConnectionViewModel? RightBlockSerialConnectionViewModel {
        get => _serial;
        set => SetProperty(ref _serial, value);
    }
    private RightBlockWifiStationViewModel? _wifiSta;
    public RightBlockWifiStationViewModel? RightBlockWifiStationViewModel {
        get => _wifiSta;
        set => SetProperty(ref _wifiSta, value);
    }
    private RightBlockWifiAccessPointViewModel? _wifiAp;
    public RightBlockWifiAccessPointViewModel? RightBlockWifiAccessPointViewModel {
        get => _wifiAp;
        set => SetProperty(ref _wifiAp, value);
    }
    private RightBlockMqttConnectionViewModel? _mqtt;
    public RightBlockMqttConnectionViewModel? RightBlockMqttConnectionViewModel {
        get => _mqtt;
        set => SetProperty(ref _mqtt, value);
    }
    private RightBlockSocketConnectionsViewModel? _socket;
    public RightBlockSocketConnectionsViewModel? RightBlockSocketConnectionsViewModel {
        get => _socket;
        set => SetProperty(ref _socket, value);
    }
    private RightBlockBluetoothViewModel? _bt;
    public RightBlockBluetoothViewModel? RightBlockBluetoothViewModel {
        get => _bt;
        set => SetProperty(ref _bt, value);
    }
    private RightBlockBluetoothConnectionsViewModel? _btConn;
    public RightBlockBluetoothConnectionsViewModel? RightBlockBluetoothConnectionsViewModel {
        get => _btConn;
        set => SetProperty(ref _btConn, value);
    }
    private RightBlockBluetoothGattServerViewModel? _btGatt;
    public RightBlockBluetoothGattServerViewModel? RightBlockBluetoothGattServerViewModel {
        get => _btGatt;
        set => SetProperty(ref _btGatt, value);
    }

    public GeneralTabViewModel(RightBlockFactories factories) {
        _mkOverview = factories.Overview;
        _mkSerial = factories.Serial;
        _mkWifiSta = factories.WifiSta;
        _mkWifiAp = factories.WifiAp;
        _mkMqtt = factories.Mqtt;
        _mkSocket = factories.Socket;
        _mkBt = factories.Bt;
        _mkBtConn = factories.BtConn;
        _mkBtGatt = factories.BtGatt;   
    }

    /// <summary>
    /// Detaches from the previous workspace first. Otherwise it would keep triggering rebuilds, and
    /// reloading the same workspace would attach the handler twice.
    /// </summary>
    public void ReloadContent(WorkspaceViewModel workspace) {
        if (_workspace != null)
            _workspace.PropertyChanged -= OnWorkspaceChanged;

        _workspace = workspace;
        // A null workspace leaves nothing subscribed and all panels cleared.
        if (_workspace == null) {
            ClearBlocks();
            return;
        }
        _workspace.PropertyChanged += OnWorkspaceChanged;
        RebuildForSelectedProduct();
    }

    private void OnWorkspaceChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e) {
        // Only a SelectedProduct change triggers a rebuild. Changes to other workspace properties
        // are ignored.
        if (e.PropertyName == nameof(WorkspaceViewModel.SelectedProduct))
            RebuildForSelectedProduct();
    }

    /// <summary>
    /// Clears first so that the old panels are disposed even when no product is now selected. In
    /// that case all nine properties stay null.
    /// </summary>
    private void RebuildForSelectedProduct() {
        ClearBlocks();

        var pm = _workspace?.SelectedProduct;
        if (pm == null) return;

        RightBlockOverviewViewModel = _mkOverview(pm);
        RightBlockSerialConnectionViewModel = _mkSerial(pm);
        RightBlockBluetoothViewModel = _mkBt(pm);
        RightBlockWifiStationViewModel = _mkWifiSta(pm);
        RightBlockMqttConnectionViewModel = _mkMqtt(pm);
        RightBlockSocketConnectionsViewModel = _mkSocket(pm);
        RightBlockBluetoothConnectionsViewModel = _mkBtConn(pm);
        RightBlockWifiAccessPointViewModel = _mkWifiAp(pm);
        RightBlockBluetoothGattServerViewModel = _mkBtGatt(pm);
    }

    /// <summary>
    /// Disposes only the panels that implement IDisposable. It reads the backing fields before
    /// nulling them, because once they are nulled the references are lost.
    /// </summary>
    private void ClearBlocks() {
        (_overview as IDisposable)?.Dispose();
        (_serial as IDisposable)?.Dispose();
        (_wifiSta as IDisposable)?.Dispose();
        (_wifiAp as IDisposable)?.Dispose();
        (_mqtt as IDisposable)?.Dispose();
        (_socket as IDisposable)?.Dispose();
        (_bt as IDisposable)?.Dispose();
        (_btConn as IDisposable)?.Dispose();
        (_btGatt as IDisposable)?.Dispose();

        // Nulling through the properties raises change notifications, so the view drops its
        // bindings to the disposed panels.
        RightBlockOverviewViewModel = null;
        RightBlockSerialConnectionViewModel = null;
        RightBlockBluetoothViewModel = null;
        RightBlockWifiStationViewModel = null;
        RightBlockMqttConnectionViewModel = null;
        RightBlockBluetoothConnectionsViewModel = null;
        RightBlockSocketConnectionsViewModel = null;
        RightBlockWifiAccessPointViewModel = null;
        RightBlockBluetoothGattServerViewModel = null;
    }

    /// <summary>
    /// The workspace reference is kept, so a second call only removes a handler that is already
    /// gone and finds no panels to dispose.
    /// </summary>
    public void Dispose() {
        if (_workspace != null)
            _workspace.PropertyChanged -= OnWorkspaceChanged;

        ClearBlocks();
    }
}
