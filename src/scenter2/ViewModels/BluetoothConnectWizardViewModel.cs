/*
 * Tracks one chosen device, its connection and the active step sub-ViewModel. It watches the
 * shared connections collection: when a connection to the device's address appears, that
 * connection becomes CurrentConnection and the wizard goes to step 1; when the current connection
 * is removed, it returns to step 0. Each step change disposes the old step and builds the new one
 * through dependency injection, passing this wizard so the step can read CurrentConnection and
 * call the navigation methods. The constructor takes an existing connection if one is found, but
 * the step index starts at 0.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Models;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

namespace scenter2.ViewModels;

/// <summary>
/// Page-owning ViewModel for the widget-face Bluetooth wizard. Tracks the chosen device's
/// connection and owns the current step's sub-ViewModel.
/// </summary>
public sealed partial class BluetoothConnectWizardViewModel : ObservableObject, IDisposable
{
  private readonly IServiceProvider _sp;

  [ObservableProperty] public partial BluetoothConnectionFeature? CurrentConnection { get; set; }

  [ObservableProperty] public partial bool IsStatusActive { get; set; }
  [ObservableProperty] public partial string? StatusText { get; set; }

  public ProductViewModel Product { get; }
  public BluetoothDevice Device { get; }
  public BluetoothConnectionsFeature ConnectionsFeature { get; }

  public object? CurrentStep { get; private set; }

  public IAsyncRelayCommand ConnectAsyncCommand { get; }

  private int _currentStepIndex;
  /// <summary>
  /// Kept so Dispose can unsubscribe; it stays null if Connections does not raise collection
  /// changes.
  /// </summary>
  private INotifyCollectionChanged? _connsNcc;

  public BluetoothConnectWizardViewModel(
      IServiceProvider sp,
      ProductViewModel product,
      BluetoothDevice device,
      BluetoothConnectionsFeature connectionsFeature)
  {
    _sp = sp;
    Product = product;
    Device = device;
    ConnectionsFeature = connectionsFeature;

    ConnectAsyncCommand = new AsyncRelayCommand(ConnectAsync);

    if (ConnectionsFeature.Connections is INotifyCollectionChanged ncc)
    {
      _connsNcc = ncc;
      _connsNcc.CollectionChanged += OnConnectionsChanged;
    }

    CurrentConnection = FindConnectionForDevice();

    UpdateStep();
  }

  public void ShowStatus(string text)
  {
    IsStatusActive = true;
    StatusText = text;
  }

  public void HideStatus()
  {
    IsStatusActive = false;
    StatusText = null;
  }

  #region Step Management

  private async Task ConnectAsync()
  {
    try
    {
      // Uses the device name when it has one, otherwise its address.
      ShowStatus("Connecting to " + (Device.Name ?? Device.Address) + "…");
      await ConnectionsFeature.ConnectAsync(Device);
    }
    finally
    {
      // Runs even if ConnectAsync throws, so the status overlay is always cleared; the exception
      // still reaches the command.
      HideStatus();
    }
  }

  /// <summary>
  /// Moves the wizard through its steps as an ACL link to the device opens or drops.
  /// </summary>
  private void OnConnectionsChanged(object? sender, NotifyCollectionChangedEventArgs e)
  {
    if (e.NewItems != null)
    {
      foreach (var feature in e.NewItems)
      {
        // If several added connections match, each one moves to step 1 and the last one stays as
        // CurrentConnection.
        if (feature is BluetoothConnectionFeature newConnection
            && AddressesEqual(newConnection.Connection.RemoteAddress, Device.Address))
        {
          CurrentConnection = newConnection;

          GotoAclConnectedStep();
        }
      }
    }

    if (e.OldItems != null && CurrentConnection != null)
    {
      foreach (var feature in e.OldItems)
      {
        // Reference comparison, so only this exact connection object counts as removed, not
        // another one to the same address.
        if (feature == CurrentConnection)
        {
          // Setting this to null raises PropertyChanged, which lets a live SPS step detach before
          // it is replaced.
          CurrentConnection = null;

          GoToFirstStep();
        }
      }
    }
  }

  /// <summary>
  /// Returns the first connection whose remote address matches, or null if none does.
  /// </summary>
  private BluetoothConnectionFeature? FindConnectionForDevice()
      => ConnectionsFeature.Connections
          .FirstOrDefault(c => AddressesEqual(c.Connection.RemoteAddress, Device.Address));

  /// <summary>
  /// Trims and ignores case, so " aa:bb " equals "AA:BB"; two null addresses also count as equal.
  /// </summary>
  private static bool AddressesEqual(string? a, string? b)
      => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);

  /// <summary>
  /// Gives this wizard as an explicit constructor argument; the step's other parameters come from
  /// the service provider.
  /// </summary>
  private T CreateStep<T>() where T : class
      => ActivatorUtilities.CreateInstance<T>(_sp, this);

  private void UpdateStep()
  {
    (CurrentStep as IDisposable)?.Dispose();

    CurrentStep = _currentStepIndex switch
    {
      0 => CreateStep<BluetoothConnectOverviewStepViewModel>(),
      1 => CreateStep<BluetoothConnectAclConnectedStepViewModel>(),
      2 => CreateStep<BluetoothConnectSpsConnectedStepViewModel>(),
      _ => CurrentStep,
    };

    // CurrentStep is a plain property, so the change has to be raised by hand for the view to swap
    // steps.
    OnPropertyChanged(nameof(CurrentStep));
  }

  public void GotoOverviewStep()
  {
    _currentStepIndex = 0;
    UpdateStep();
  }

  public void GotoAclConnectedStep()
  {
    _currentStepIndex = 1;
    UpdateStep();
  }

  public void GotoSpsConnectedStep()
  {
    _currentStepIndex = 2;
    UpdateStep();
  }

  public void GoToFirstStep()
  {
    _currentStepIndex = 0;
    UpdateStep();
  }

  public void GoToNextStep()
  {
    _currentStepIndex++;
    UpdateStep();
  }

  public void GoToPreviousStep()
  {
    _currentStepIndex--;
    UpdateStep();
  }

  public void GoToLastStep()
  {
    _currentStepIndex = 2;
    UpdateStep();
  }

  public void Dispose()
  {
    if (_connsNcc != null)
      _connsNcc.CollectionChanged -= OnConnectionsChanged;
    (CurrentStep as IDisposable)?.Dispose();
  }

  #endregion
}
