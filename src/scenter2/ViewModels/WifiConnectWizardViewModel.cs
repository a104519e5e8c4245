/*
 * Three-step Wi-Fi connect wizard for one candidate network. The shell holds the product, its
 * WifiStationFeature and the candidate, and it swaps CurrentStep by index between the overview,
 * authenticate and connected step view models. Steps are built through the service provider with
 * the shell passed in, and they move the wizard by calling its GoTo methods. The shell also
 * watches the feature's IsConnected and queues a jump to the connected step or back to the
 * overview, so connects and drops from outside move the wizard too.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.DependencyInjection;
using scenter2.Features;
using scenter2.Models;
using scenter2.Services;

namespace scenter2.ViewModels;

// ----------------------------------------------------------------------
//  Wizard shell – owns the connection candidate and shuttles between
//  the three step view-models. Models only the "steps" semantics.
// ----------------------------------------------------------------------
public partial class WifiConnectWizardViewModel : ObservableObject, IDisposable
{
  private readonly IServiceProvider _sp;
  private readonly IDispatcherService _dispatcher;

  /// <summary>
  /// ShowStatus and HideStatus set these two together; hiding also clears the text to null.
  /// </summary>
  [ObservableProperty] private bool isStatusActive;
  [ObservableProperty] private string statusText;

  public ProductViewModel Product { get; }
  public WifiStationFeature Feature { get; }
  public WifiConnection Candidate { get; }

  public object CurrentStep { get; private set; }
  private int _currentStepIndex;

  public WifiConnectWizardViewModel(
    IServiceProvider sp,
    ProductViewModel product,
    WifiStationFeature feature,
    WifiConnection candidate,
    IDispatcherService dispatcher)
  {
    _sp = sp;
    Product = product ?? throw new ArgumentNullException(nameof(product));
    Feature = feature ?? throw new ArgumentNullException(nameof(feature));
    Candidate = candidate ?? throw new ArgumentNullException(nameof(candidate));
    _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));

    // Subscribes before building the first step, so this handler runs ahead of any handler a step
    // later adds to the same feature.
    Feature.PropertyChanged += OnFeatureChanged;
    GoToFirstStep();
  }

  private T CreateStep<T>() where T : class
  {
    // ActivatorUtilities fills the step's constructor from the service provider and uses this
    // wizard for the parameter of its type.
    return ActivatorUtilities.CreateInstance<T>(_sp, this);
  }

  public void ShowStatus(string text) { IsStatusActive = true; StatusText = text; }
  public void HideStatus() { IsStatusActive = false; StatusText = null; }

  /// <summary>
  /// Disposes the outgoing step before creating the next one, so the connected step stops listening
  /// to the feature and its connection. An index from 0 to 2 builds a fresh step even when the
  /// index is unchanged, and then CurrentStep is raised.
  /// </summary>
  private void UpdateStep()
  {
    (CurrentStep as IDisposable)?.Dispose();

    CurrentStep = _currentStepIndex switch
    {
      0 => CreateStep<WifiConnectOverviewStepViewModel>(),
      1 => CreateStep<WifiConnectAuthenticateStepViewModel>(),
      2 => CreateStep<WifiConnectConnectedStepViewModel>(),
      _ => CurrentStep
    };

    OnPropertyChanged(nameof(CurrentStep));
  }

  /// <summary>
  /// The absolute jumps set the index directly. GoToNextStep and GoToPreviousStep move it by one,
  /// for example from authenticate (1) to connected (2).
  /// </summary>
  public void GotoOverviewStep() { _currentStepIndex = 0; UpdateStep(); }
  public void GotoAuthenticateStep() { _currentStepIndex = 1; UpdateStep(); }
  public void GotoConnectedStep() { _currentStepIndex = 2; UpdateStep(); }
  public void GoToFirstStep() { _currentStepIndex = 0; UpdateStep(); }
  public void GoToNextStep() { _currentStepIndex++; UpdateStep(); }
  public void GoToPreviousStep() { _currentStepIndex--; UpdateStep(); }
  public void GoToLastStep() { _currentStepIndex = 2; UpdateStep(); }

  /// <summary>
  /// Any exception from the feature is reported as false, so the authenticate step shows its
  /// generic failure message.
  /// </summary>
  public async Task<bool> ConnectAsync(string passphrase)
  {
    try { return await Feature.ConnectAsync(Candidate, passphrase); }
    catch { return false; }
  }

  /// <summary>
  /// Posts the step change through the dispatcher instead of switching inside the feature's event,
  /// whatever thread raised it; other property names are ignored.
  /// </summary>
  private void OnFeatureChanged(object sender, PropertyChangedEventArgs e)
  {
    if (e.PropertyName == nameof(WifiStationFeature.IsConnected))
    {
      if (Feature.IsConnected)
      {
        _dispatcher.Enqueue(() => GotoConnectedStep());
      }
      else
      {
        _dispatcher.Enqueue(() => GotoOverviewStep());
      }
    }
  }

  public void Dispose()
  {
    Feature.PropertyChanged -= OnFeatureChanged;
    (CurrentStep as IDisposable)?.Dispose();
  }
}


// ----------------------------------------------------------------------
//  Step 1 – Overview (SSID, BSSID, RSSI, channel, security summary)
// ----------------------------------------------------------------------
public class WifiConnectOverviewStepViewModel : ObservableObject
{
  private readonly WifiConnectWizardViewModel _wizard;

  /// <summary>
  /// The class raises no change notifications, so each value reflects the moment the view reads it.
  /// </summary>
  public bool IsConnected => _wizard.Feature.IsConnected;

  public string Ssid => _wizard.Candidate?.Ssid ?? "N/A";
  public string Bssid => _wizard.Candidate?.Bssid ?? "N/A";
  public int Rssi => _wizard.Candidate?.Rssi ?? -1;
  public int Channel => _wizard.Candidate?.Channel ?? -1;
  public int AuthenticationSuites => _wizard.Candidate?.AuthenticationSuites ?? -1;
  public int UnicastCiphers => _wizard.Candidate?.UnicastCiphers ?? -1;
  public System.Windows.Input.ICommand ConnectCommand { get; }

  public WifiConnectOverviewStepViewModel(WifiConnectWizardViewModel wizard)
  {
    _wizard = wizard;
    // Moves from index 0 to 1, the authenticate step.
    ConnectCommand = new RelayCommand(() => _wizard.GoToNextStep());
  }
}


// ----------------------------------------------------------------------
//  Step 2 – Authenticate (passphrase input + ConnectAsync call)
// ----------------------------------------------------------------------
public partial class WifiConnectAuthenticateStepViewModel : ObservableObject
{
  private readonly WifiConnectWizardViewModel _wizard;

  public string Ssid => _wizard.Candidate?.Ssid ?? "N/A";

  /// <summary>
  /// Starts empty, so ConnectCommand stays disabled until non-blank text is typed.
  /// </summary>
  [ObservableProperty] private string password = string.Empty;
  [ObservableProperty] private bool isBusy;
  [ObservableProperty] private string error;

  public IAsyncRelayCommand ConnectCommand { get; }
  public IRelayCommand BackCommand { get; }

  public WifiConnectAuthenticateStepViewModel(WifiConnectWizardViewModel wizard)
  {
    _wizard = wizard;

    ConnectCommand = new AsyncRelayCommand(ConnectAsync, CanConnect);
    // Back moves from index 1 to 0 and rebuilds the overview step.
    BackCommand = new RelayCommand(_wizard.GoToPreviousStep);

    // Re-queries CanConnect on each Password change; other properties do not trigger it.
    PropertyChanged += (_, e) =>
    {
      if (e.PropertyName == nameof(Password))
        ConnectCommand.NotifyCanExecuteChanged();
    };
  }

  private bool CanConnect() => !IsBusy && !string.IsNullOrWhiteSpace(Password);

  /// <summary>
  /// Clears any earlier error, awaits the shell's connect, then clears IsBusy. On success it
  /// advances from index 1 to 2 if this step is still current. On failure it sets the retry
  /// message.
  /// </summary>
  private async Task ConnectAsync()
  {
    IsBusy = true;
    Error = null;

    var ok = await _wizard.ConnectAsync(Password);

    IsBusy = false;
    if (ok)
    {
      if (_wizard.CurrentStep == this)   // unless IsConnected has moved the wizard on already
        _wizard.GoToNextStep();
    }
    else
      Error = "Failed to connect. Check password and try again.";
  }
}

// ----------------------------------------------------------------------
//  Step 3 – Connected state (full detail + Disconnect action)
// ----------------------------------------------------------------------
public sealed partial class WifiConnectConnectedStepViewModel : ObservableObject, IDisposable
{
  private readonly WifiConnectWizardViewModel _wizard;

  private WifiStationFeature Feature => _wizard.Feature;
  private ProductViewModel Product => _wizard.Product;

  private WifiConnection _conn;

  public bool? IsConnected => _conn?.IsConnected;
  public string Bssid => _conn?.Bssid ?? "";
  public string Ssid => _conn?.Ssid ?? "";
  public int? Rssi => _conn?.Rssi;
  public string IpAddress => _conn?.IpAddress ?? "";
  public int? Channel => _conn?.Channel;
  public int? AuthenticationSuites => _conn?.AuthenticationSuites;
  public int? UnicastCiphers => _conn?.UnicastCiphers;
  public int? GroupCiphers => _conn?.GroupCiphers;
  public string SubnetMask => _conn?.SubnetMask ?? "";
  public string Gateway => _conn?.Gateway ?? "";
  public string Dns1 => _conn?.Dns1 ?? "";
  public string Dns2 => _conn?.Dns2 ?? "";
  public string Ipv6Address => _conn?.Ipv6Address ?? "";

  public IAsyncRelayCommand DisconnectCommand { get; }
  public IRelayCommand OpenConnectionsWidgetCommand { get; }
  public IRelayCommand OpenMqttConnectionWidgetCommand { get; }

  public WifiConnectConnectedStepViewModel(WifiConnectWizardViewModel wizard)
  {
    _wizard = wizard ?? throw new ArgumentNullException(nameof(wizard));
    DisconnectCommand = new AsyncRelayCommand(DisconnectAsync);
    OpenConnectionsWidgetCommand = new RelayCommand(() => Product.EnsureWidget(scenter2.Enums.WidgetKind.SocketConnections));
    OpenMqttConnectionWidgetCommand = new RelayCommand(() => Product.EnsureWidget(scenter2.Enums.WidgetKind.MqttConnection));
    Feature.PropertyChanged += OnFeatureChanged;
    SwapConnection(Feature.Current);
  }

  /// <summary>
  /// Moves OnConnChanged from the old connection to the new one so only one connection feeds this
  /// step, then raises every display property.
  /// </summary>
  private void SwapConnection(WifiConnection next)
  {
    if (_conn is INotifyPropertyChanged old)
      old.PropertyChanged -= OnConnChanged;
    _conn = next;
    if (_conn is INotifyPropertyChanged cur)
      cur.PropertyChanged += OnConnChanged;
    RaiseAll();
  }

  /// <summary>
  /// A new Current swaps the watched connection. When IsConnected turns false, this step sends the
  /// wizard to the first step at once. The shell's earlier handler has already queued a jump to the
  /// overview, so a drop reaches the overview twice.
  /// </summary>
  private void OnFeatureChanged(object sender, PropertyChangedEventArgs e)
  {
    if (e.PropertyName == nameof(WifiStationFeature.Current))
    {
      SwapConnection(Feature.Current);
    }
    else if (e.PropertyName == nameof(WifiStationFeature.IsConnected))
    {
      OnPropertyChanged(nameof(IsConnected));
      if (!Feature.IsConnected)
        _wizard.GoToFirstStep();
    }
  }

  private void OnConnChanged(object sender, PropertyChangedEventArgs e)
  {
    RaiseAll();
  }

  /// <summary>
  /// Raises all 14 display properties; a new display property needs a line here.
  /// </summary>
  private void RaiseAll()
  {
    OnPropertyChanged(nameof(IsConnected));
    OnPropertyChanged(nameof(Ssid));
    OnPropertyChanged(nameof(Bssid));
    OnPropertyChanged(nameof(Rssi));
    OnPropertyChanged(nameof(Channel));
    OnPropertyChanged(nameof(IpAddress));
    OnPropertyChanged(nameof(AuthenticationSuites));
    OnPropertyChanged(nameof(UnicastCiphers));
    OnPropertyChanged(nameof(GroupCiphers));
    OnPropertyChanged(nameof(SubnetMask));
    OnPropertyChanged(nameof(Gateway));
    OnPropertyChanged(nameof(Dns1));
    OnPropertyChanged(nameof(Dns2));
    OnPropertyChanged(nameof(Ipv6Address));
  }

  /// <summary>
  /// The finally returns the wizard to the first step even if the disconnect throws, and the
  /// exception still reaches the command.
  /// </summary>
  private async Task DisconnectAsync()
  {
    try
    {
      await Feature.DisconnectAsync();
    }
    finally
    {
      _wizard.GoToFirstStep();
    }
  }

  /// <summary>
  /// The shell calls this when the step is replaced or the wizard is disposed; it detaches from the
  /// feature and the current connection.
  /// </summary>
  public void Dispose()
  {
    Feature.PropertyChanged -= OnFeatureChanged;
    if (_conn is INotifyPropertyChanged cur)
      cur.PropertyChanged -= OnConnChanged;
  }
}
