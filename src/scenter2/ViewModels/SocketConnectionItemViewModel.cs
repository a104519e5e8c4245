/*
 * Wraps one socket connection session for the UI. Endpoint details, line logs, transfer statistics
 * and status are read straight from the session at each access, while user actions become commands
 * that call into the session. Only a few values live here: whether the item is expanded, whether
 * it is in data pump mode, the draft line and the data pump settings. Starting the pump forces
 * pump mode on, then hands the selected duration, transmit size and baud rate to the session in
 * that order.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.UI.Xaml.Input;
using Windows.System;
using scenter2.Features;
using scenter2.Helpers;
using scenter2.Models;

namespace scenter2.ViewModels;

public sealed partial class SocketConnectionItemViewModel : ObservableObject
{
    [ObservableProperty] private bool isExpanded;

    [ObservableProperty] private bool isInDataPumpMode;

    public SocketConnectionSession Session { get; }

    [ObservableProperty] private string lineToSend = string.Empty;

    public ObservableCollection<int> BaudRates { get; } = new()
    {
        115200, 128000, 230400, 250000, 460800, 500000, 576000, 921600,
        1000000, 1152000, 1500000, 2000000, 3000000, 3500000, 4000000
    };

    /// <summary>
    /// The duration is passed unchanged as the first argument to StartDataPumpAsync, so its unit is
    /// whatever the session expects.
    /// </summary>
    [ObservableProperty] private int selectedDuration = 30000;

    /// <summary>
    /// 115200 is also the first entry of BaudRates, so the default is one of the listed choices.
    /// </summary>
    [ObservableProperty] private int selectedBaudRate = 115200;

    [ObservableProperty] private int selectedTxSize = 1024;

    public SocketConnectionItemViewModel(SocketConnectionSession session)
    {
        Session = session;

        ToggleExpandCommand = new RelayCommand(() => { IsExpanded = !IsExpanded; });
        CloseCommand = new AsyncRelayCommand(Session.CloseAsync);

        SendCommand = new AsyncRelayCommand(async () =>
        {
            // Empty or whitespace-only drafts are not sent, and the draft keeps its text.
            if (!string.IsNullOrWhiteSpace(LineToSend))
            {
                await Session.SendAsync(LineToSend);
                // The draft is cleared only after SendAsync completes, so if the send throws, the
                // typed text stays in the box.
                LineToSend = string.Empty;
            }
        });

        EnableDataPumpModeCommand = new RelayCommand(() => { IsInDataPumpMode = true; });
        DisableDataPumpModeCommand = new RelayCommand(() => { IsInDataPumpMode = false; });

        StartDataPumpCommand = new AsyncRelayCommand(async () =>
        {
            // Starting the pump also switches into pump mode, so the pump view shows even if the
            // user never enabled that mode first.
            if (!IsInDataPumpMode)
            {
                IsInDataPumpMode = true;
            }

            await Session.StartDataPumpAsync(SelectedDuration, SelectedTxSize, SelectedBaudRate);
        });

        StopDataPumpCommand = new RelayCommand(Session.StopDataPump);

        SendTestDataCommand = new AsyncRelayCommand(Session.SendTestDataAsync);
        SendExitTransparentModeCommand = new AsyncRelayCommand(Session.SendExitTransparentSequenceAsync);

        SendOnEnterCommand = new AsyncRelayCommand<KeyRoutedEventArgs>(async e =>
        {
            // Other keys and a null argument return without setting Handled, so ordinary typing
            // still reaches the text box.
            if (e == null || e.Key != VirtualKey.Enter)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(LineToSend))
            {
                await Session.SendAsync(LineToSend);
                LineToSend = string.Empty;
            }

            // Enter is marked handled even when the draft was blank and nothing was sent.
            e.Handled = true;
        });
    }

    public SocketConnection Connection => Session.Connection;

    public int SocketHandle => Session.SocketHandle;

    public int Protocol => Session.Protocol;

    public int LocalPort => Session.LocalPort;

    public int RemotePort => Session.RemotePort;

    public string RemoteAddress => Session.RemoteAddress;

    public ReadOnlyObservableCollection<Line> IncomingLines => Session.IncomingLines;

    public ReadOnlyObservableCollection<Line> OutgoingLines => Session.OutgoingLines;

    /// <summary>
    /// These pass-through properties raise no PropertyChanged from this class, so bindings update
    /// only if something else notifies.
    /// </summary>
    public bool IsDataPumpRunning => Session.IsDataPumpRunning;

    public int RxSpeedMax => Session.RxSpeedMax;

    public int RxSpeedCurrent => Session.RxSpeedCurrent;

    public int RxSpeedAverage => Session.RxSpeedAverage;

    public long RxBytesReceived => Session.RxBytesReceived;

    public int TxSpeedMax => Session.TxSpeedMax;

    public int TxSpeedCurrent => Session.TxSpeedCurrent;

    public int TxSpeedAverage => Session.TxSpeedAverage;

    public long TxBytesSent => Session.TxBytesSent;

    public string StatusText => Session.StatusText;

    public IRelayCommand ToggleExpandCommand { get; }

    public IAsyncRelayCommand CloseCommand { get; }

    public IAsyncRelayCommand SendCommand { get; }

    /// <summary>
    /// Each read of this property builds a new RelayCommand.
    /// </summary>
    public IRelayCommand ClearConsoleCommand => new RelayCommand(() => Session.ClearLogs());

    public IAsyncRelayCommand<KeyRoutedEventArgs> SendOnEnterCommand { get; }

    public IRelayCommand EnableDataPumpModeCommand { get; }

    public IRelayCommand DisableDataPumpModeCommand { get; }

    public IAsyncRelayCommand StartDataPumpCommand { get; }

    public IRelayCommand StopDataPumpCommand { get; }

    public IAsyncRelayCommand SendTestDataCommand { get; }

    public IAsyncRelayCommand SendExitTransparentModeCommand { get; }
}
