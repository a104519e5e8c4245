/*
 * Keeps the wizard's SPP step in step with whichever connection the wizard currently tracks, and
 * exposes that connection's link and SPS flags to the view. The constructor listens to the
 * wizard's property changes, and Attach moves the per-connection subscription each time the
 * wizard's CurrentConnection changes. After each attach, and after each IsConnected or
 * IsSpsConnected change, both flags are raised again and all three commands requery their enabled
 * state. Dispose removes both subscriptions.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Enums;
using scenter2.Services;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace scenter2.ViewModels;

/// <summary>
/// Wizard step 2 (SPP-Mode): ACL link open or torn down, whether SPS is available, and the
/// two spawnable widgets. Subscribes directly to the live connection for its state.
/// </summary>
public sealed partial class BluetoothConnectSpsConnectedStepViewModel : ObservableObject, IDisposable
{
  private readonly BluetoothConnectWizardViewModel _wizard;
  private readonly IWidgetLauncher _launcher;

  /// <summary>
  /// The connection whose PropertyChanged this step is subscribed to; Attach keeps it and
  /// CurrentConnection equal.
  /// </summary>
  private BluetoothConnectionFeature? _conn;

  [ObservableProperty] public partial BluetoothConnectionFeature? CurrentConnection { get; set; }

  public bool HasLiveConnection => _conn?.IsConnected ?? false;
  public bool HasSps => _conn?.IsSpsConnected ?? false;

  public IAsyncRelayCommand DisconnectAclCommand { get; }
  public IRelayCommand OpenConnectionsWidgetCommand { get; }
  public IRelayCommand OpenGattServicesWidgetCommand { get; }

  public BluetoothConnectSpsConnectedStepViewModel(
      BluetoothConnectWizardViewModel wizard, IWidgetLauncher launcher)
  {
    _wizard = wizard;
    _launcher = launcher;

    // All three commands are enabled only while the attached connection reports IsConnected; with
    // no connection they stay disabled.
    DisconnectAclCommand = new AsyncRelayCommand(DisconnectAsync, () => HasLiveConnection);
    OpenConnectionsWidgetCommand = new RelayCommand(OpenConnectionsWidget, () => HasLiveConnection);
    OpenGattServicesWidgetCommand = new RelayCommand(OpenGattServicesWidget, () => HasLiveConnection);

    _wizard.PropertyChanged += OnWizardPropertyChanged;
    // The commands must exist before this call, because Attach ends by calling NotifyCanExecutes
    // on them.
    Attach(_wizard.CurrentConnection);
  }

  private void OnWizardPropertyChanged(object? s, PropertyChangedEventArgs e)
  {
    if (e.PropertyName == nameof(BluetoothConnectWizardViewModel.CurrentConnection))
      Attach(_wizard.CurrentConnection);
  }

  private void Attach(BluetoothConnectionFeature? newConn)
  {
    // Unsubscribe from the replaced connection so its later changes no longer drive this step's
    // flags.
    if (_conn != null)
      _conn.PropertyChanged -= OnConnPropertyChanged;
    _conn = newConn;
    CurrentConnection = _conn;
    if (_conn != null)
      _conn.PropertyChanged += OnConnPropertyChanged;

    OnPropertyChanged(nameof(HasLiveConnection));
    OnPropertyChanged(nameof(HasSps));
    NotifyCanExecutes();
  }

  private void OnConnPropertyChanged(object? s, PropertyChangedEventArgs e)
  {
    // Other property changes on the connection are ignored; only these two feed HasLiveConnection
    // and HasSps.
    if (e.PropertyName is nameof(BluetoothConnectionFeature.IsConnected)
        or nameof(BluetoothConnectionFeature.IsSpsConnected))
    {
      OnPropertyChanged(nameof(HasLiveConnection));
      OnPropertyChanged(nameof(HasSps));
      NotifyCanExecutes();
    }
  }

  private void NotifyCanExecutes()
  {
    ((IRelayCommand)DisconnectAclCommand)?.NotifyCanExecuteChanged();
    OpenConnectionsWidgetCommand.NotifyCanExecuteChanged();
    OpenGattServicesWidgetCommand.NotifyCanExecuteChanged();
  }

  public async Task DisconnectAsync()
  {
    // Does nothing when no connection is attached, and the wizard stays on this step.
    if (_conn == null) return;
    await _conn.DisconnectAsync();
    // While this object is the wizard's current step, this call disposes it, because UpdateStep
    // disposes the step it replaces.
    _wizard.GoToFirstStep();
  }

  private void OpenConnectionsWidget()
      => _launcher.Show(_wizard.Product, WidgetKind.BluetoothConnections);

  private void OpenGattServicesWidget()
  {
    if (_conn == null) return;
    // Passes the attached connection itself, so the launched widget works on this live link.
    _launcher.ShowGattClient(_wizard.Product, _conn);
  }

  public void Dispose()
  {
    _wizard.PropertyChanged -= OnWizardPropertyChanged;
    if (_conn != null)
      _conn.PropertyChanged -= OnConnPropertyChanged;
  }
}
