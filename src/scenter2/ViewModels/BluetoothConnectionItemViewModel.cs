/*
 * Wraps one BluetoothConnectionFeature for display in a list. It forwards the feature's address,
 * handle, status and connection flags, and relays the feature's change notifications for the
 * status and flags. Its commands disconnect, start SPS, send a typed line, and enter or leave
 * transparent mode. Three mutually exclusive flags select which sub-tab is visible, starting on
 * the overview tab. The item also opens the GATT client widget for its connection through the
 * widget launcher.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Threading.Tasks;
using scenter2.Enums;
using scenter2.Services;
using System.ComponentModel;
using Windows.System;
using Microsoft.UI.Xaml.Input;

namespace scenter2.ViewModels;

public sealed partial class BluetoothConnectionItemViewModel
    : ObservableObject, IDisposable
{
    private readonly IWidgetLauncher _launcher;

    public BluetoothConnectionFeature Feature { get; }

    public string Address => Feature.Address;
    public bool IsConnected => Feature.IsConnected;
    public bool IsSpsConnected => Feature.IsSpsConnected;
    public int ConnectionHandle => Feature.ConnectionHandle;
    public string StatusText => Feature.StatusText;

    [ObservableProperty]
    private string lineToSend = "";

    [ObservableProperty]
    private bool isExpanded;

    // Sub-Tab visibility
    [ObservableProperty]
    private bool isOverviewTabVisible;

    [ObservableProperty]
    private bool isSpsTabVisible;

    [ObservableProperty]
    private bool isTransparentTabVisible;

    public IRelayCommand ToggleExpandCommand { get; }
    public IAsyncRelayCommand DisconnectCommand { get; }
    public IAsyncRelayCommand ConnectSpsCommand { get; }
    public IAsyncRelayCommand SendAsyncCommand { get; }
    public IAsyncRelayCommand EnterTransparentModeCommand { get; }
    public IAsyncRelayCommand ExitTransparentModeCommand { get; }
    public IAsyncRelayCommand<KeyRoutedEventArgs> SendOnEnterCommand { get; }

    public BluetoothConnectionItemViewModel(
    IWidgetLauncher launcher,
    BluetoothConnectionFeature feature)
    {
        _launcher = launcher;
        Feature = feature;

        Feature.PropertyChanged += OnFeatureChanged;
        // Refreshes only DisconnectCommand's enabled state. The lambda reads the command when an
        // event fires, which happens after the assignment below.
        Feature.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(BluetoothConnectionFeature.IsConnected))
            {
                DisconnectCommand.NotifyCanExecuteChanged();
            }
        };

        DisconnectCommand = new AsyncRelayCommand(DisconnectAsync, () => IsConnected);
        ConnectSpsCommand = new AsyncRelayCommand(ConnectSpsAsync, () => IsConnected);
        SendAsyncCommand = new AsyncRelayCommand(SendAsync);
        EnterTransparentModeCommand = new AsyncRelayCommand(EnterTransparentMode);
        ExitTransparentModeCommand = new AsyncRelayCommand(ExitTransparentMode);
        ToggleExpandCommand = new RelayCommand(() => IsExpanded = !IsExpanded);

        // SendOnEnter
        SendOnEnterCommand = new AsyncRelayCommand<KeyRoutedEventArgs>(async e =>
        {
            // Any key other than Enter returns without setting Handled, so normal typing reaches
            // the text box.
            if (e is null || e.Key != VirtualKey.Enter)
                return;

            // A blank line is not sent, but Enter is still marked handled. After a send the box is
            // cleared: typing "AT" and pressing Enter sends "AT" and empties LineToSend.
            if (!string.IsNullOrWhiteSpace(LineToSend))
            {
                await Feature.SendAsync(LineToSend);
                LineToSend = string.Empty;
            }

            e.Handled = true;
        });

        IsOverviewTabVisible = true;
    }

    private void OnFeatureChanged(object? sender, PropertyChangedEventArgs e)
    {
        // A change to any one of the three names raises all three forwarded properties, so the
        // bindings stay in step without tracking which one changed.
        if (e.PropertyName is nameof(BluetoothConnectionFeature.IsConnected) or
                       nameof(BluetoothConnectionFeature.IsSpsConnected) or
                       nameof(BluetoothConnectionFeature.StatusText))
        {
            OnPropertyChanged(nameof(StatusText));
            OnPropertyChanged(nameof(IsConnected));
            OnPropertyChanged(nameof(IsSpsConnected));
        }
    }

    private Task DisconnectAsync() => Feature.DisconnectAsync();

    private Task ConnectSpsAsync() => Feature.ConnectSps();

    /// <summary>
    /// Unlike the Enter path, this leaves LineToSend in place after sending.
    /// </summary>
    private Task SendAsync()
    {
        if (string.IsNullOrWhiteSpace(LineToSend))
            return Task.CompletedTask;

        return Feature.SendAsync(LineToSend);
    }

    // Transparent mode
    private Task EnterTransparentMode()
    {
        // Switches to the transparent tab right after the feature call, whereas exiting leaves the
        // current tab as it is.
        Feature.EnterTransparentMode();
        ShowTransparentTab();
        return Task.CompletedTask;
    }

    private Task ExitTransparentMode() => Feature.ExitTransparentMode();

    // Sub-Tab visibility
    [RelayCommand]
    private void ShowOverviewTab()
    {
        IsOverviewTabVisible = true;
        IsSpsTabVisible = false;
        IsTransparentTabVisible = false;
    }

    /// <summary>
    /// [RelayCommand] generates a ShowSpsTabCommand property from this method. Each Show method
    /// sets exactly one of the three visibility flags true.
    /// </summary>
    [RelayCommand]
    private void ShowSpsTab()
    {
        IsOverviewTabVisible = false;
        IsSpsTabVisible = true;
        IsTransparentTabVisible = false;
    }

    [RelayCommand]
    private void ShowTransparentTab()
    {
        IsOverviewTabVisible = false;
        IsSpsTabVisible = false;
        IsTransparentTabVisible = true;
    }

    [RelayCommand]
    private void OpenGattServicesWidget()
    {
        // The launcher receives the product that the feature itself carries, not one held by this
        // item.
        if (Feature != null)
        {
            _launcher.ShowGattClient(Feature.Product, Feature);
        }
    }

    public void Dispose()
    {
        Feature.PropertyChanged -= OnFeatureChanged;
    }
}
