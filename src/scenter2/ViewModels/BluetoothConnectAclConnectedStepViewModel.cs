/*
 * Backs the wizard step shown once a Bluetooth link is up. It tracks the wizard's
 * CurrentConnection as Feature and listens both to that feature and to its underlying Connection.
 * All four commands are enabled only while the link is live. Wizard changes, feature IsConnected
 * changes and constructor setup all lead into RaiseState, which refreshes the bound flags and
 * every command's enabled state. When the connection reports SPS as connected while this step is
 * the wizard's current one, the wizard moves on to its SPS step. Dispose unhooks the wizard and
 * the current feature's handlers.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using scenter2.Enums;
using scenter2.Services;

namespace scenter2.ViewModels;

public sealed partial class BluetoothConnectAclConnectedStepViewModel
    : ObservableObject, IDisposable
{
    private readonly BluetoothConnectWizardViewModel _wizard;
    private readonly IWidgetLauncher _launcher;

    [ObservableProperty]
    private BluetoothConnectionFeature? feature;

    /// <summary>
    /// False when there is no feature, so the commands stay disabled until a connection exists.
    /// </summary>
    public bool IsConnected => Feature?.IsConnected ?? false;

    // for disabling GATT Client button if not connected
    public bool HasLiveConnection => IsConnected;

    public IAsyncRelayCommand DisconnectCommand { get; }
    public IAsyncRelayCommand ConnectSpsCommand { get; }
    public IRelayCommand OpenConnectionsWidgetCommand { get; }
    public IRelayCommand OpenGattServicesWidgetCommand { get; }

    public BluetoothConnectAclConnectedStepViewModel(
        BluetoothConnectWizardViewModel wizard,
        IWidgetLauncher launcher)
    {
        _wizard = wizard;
        _launcher = launcher;

        // The commands must exist before Feature is assigned below, because that assignment runs
        // OnFeatureChanged and then RaiseState, which calls NotifyCanExecuteChanged on the widget
        // commands without a null check.
        DisconnectCommand = new AsyncRelayCommand(DisconnectAsync, () => HasLiveConnection);
        ConnectSpsCommand = new AsyncRelayCommand(ConnectSpsAsync, () => HasLiveConnection);
        OpenConnectionsWidgetCommand = new RelayCommand(OpenConnectionsWidget, () => HasLiveConnection);
        OpenGattServicesWidgetCommand = new RelayCommand(OpenGattServicesWidget, () => HasLiveConnection);

        _wizard.PropertyChanged += OnWizardPropertyChanged;

        Feature = _wizard.CurrentConnection;
        AttachToFeature(Feature);
        RaiseState();
    }

    partial void OnFeatureChanged(BluetoothConnectionFeature? oldValue, BluetoothConnectionFeature? newValue)
    {
        AttachToFeature(null);
        AttachToFeature(newValue);
        RaiseState();
    }

    /// <summary>
    /// Only a CurrentConnection change matters here; the new value is copied into Feature so the
    /// step follows whichever connection the wizard holds.
    /// </summary>
    private void OnWizardPropertyChanged(object? s, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(BluetoothConnectWizardViewModel.CurrentConnection))
        {
            AttachToFeature(null);
            Feature = _wizard.CurrentConnection;
            AttachToFeature(Feature);
            RaiseState();
        }
    }

    /// <summary>
    /// Subscribes to the feature itself for IsConnected and, when its Connection raises change
    /// notifications, to that object for SPS state; a null feature is ignored.
    /// </summary>
    private void AttachToFeature(BluetoothConnectionFeature? feat)
    {
        if (feat is null) return;
        feat.PropertyChanged += OnFeaturePropChanged;
        if (feat.Connection is INotifyPropertyChanged npc)
            npc.PropertyChanged += OnConnectionPropChanged;
    }

    // React to connect / disconnect
    private void OnFeaturePropChanged(object? s, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(BluetoothConnectionFeature.IsConnected))
            RaiseState();
    }

    /// <summary>
    /// All three conditions must hold, so an SPS link reported while another step is showing does
    /// not move the wizard.
    /// </summary>
    private void OnConnectionPropChanged(object? s, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(Models.BluetoothConnection.IsSpsConnected) && Feature?.IsSpsConnected == true
            && _wizard.CurrentStep == this)
            _wizard.GotoSpsConnectedStep();
    }

    private void RaiseState()
    {
        OnPropertyChanged(nameof(IsConnected));
        OnPropertyChanged(nameof(HasLiveConnection));
        DisconnectCommand?.NotifyCanExecuteChanged();
        ConnectSpsCommand?.NotifyCanExecuteChanged();
        OpenConnectionsWidgetCommand.NotifyCanExecuteChanged();
        OpenGattServicesWidgetCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    /// With no feature the command completes at once and does nothing.
    /// </summary>
    private Task DisconnectAsync()
        => Feature?.DisconnectAsync() ?? Task.CompletedTask;

    private Task ConnectSpsAsync()
        => Feature?.ConnectSps() ?? Task.CompletedTask;

    private void OpenConnectionsWidget()
    {
        _launcher.Show(_wizard.Product, WidgetKind.BluetoothConnections);
    }

    /// <summary>
    /// The GATT client widget needs a concrete connection, so nothing opens when Feature is null.
    /// </summary>
    private void OpenGattServicesWidget()
    {
        if (Feature != null)
        {
            _launcher.ShowGattClient(_wizard.Product, Feature);
        }
    }

    public void Dispose()
    {
        _wizard.PropertyChanged -= OnWizardPropertyChanged;

        if (Feature != null)
        {
            Feature.PropertyChanged -= OnFeaturePropChanged;
            if (Feature.Connection is INotifyPropertyChanged npc)
                npc.PropertyChanged -= OnConnectionPropChanged;
        }
    }
}
