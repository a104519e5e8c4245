/*
 * Gathers a serial port and baud rate, then on save opens a debug log widget preloaded with them,
 * sends a navigation message for the selected workspace, and starts the widget's connection. The
 * port list comes from the shared port registry. Each registry change raises a change notification
 * for AvailablePorts, so bound lists read it again.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using scenter2.Coms;
using scenter2.Enums;
using scenter2.Helpers;
using scenter2.Messages;
using scenter2.Pages;
using scenter2.Services;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace scenter2.ViewModels;

public partial class DebugLogConfigurationViewModel : ObservableObject
{
   
    private readonly IWidgetLauncher _launcher;
    private readonly WorkspaceManagerViewModel _mgr;
    private readonly HelpService _help;
    private readonly IMessenger _messenger;

    private readonly ISerialPortRegistry _ports;
    /// <summary>
    /// The collection is never reassigned here, so the PortsChanged handler in the constructor is
    /// what prompts bindings to re-read it.
    /// </summary>
    public ReadOnlyObservableCollection<SerialPortInfo> AvailablePorts => _ports.Ports;

    
    [ObservableProperty] private string labeledName;
    [ObservableProperty] private SerialPortInfo selectedPort;
    

    /// <summary>
    /// The default baud rate is the first entry in BaudRates, so the picker starts on a listed
    /// value; Save reads neither stop bits nor flow control.
    /// </summary>
    [ObservableProperty] private int selectedBaudRate = 115200;
    [ObservableProperty] private int selectedStopBits = 1;
    [ObservableProperty] private bool selectedFlowControl = true;

    

    public ObservableCollection<int> BaudRates { get; } = new ObservableCollection<int>
    {
        115200, 128000, 230400, 250000, 460800, 500000, 576000, 921600,
        1000000, 1152000, 1500000, 2000000, 3000000, 3500000, 4000000
    };

    [ObservableProperty] private string description;

    public DebugLogConfigurationViewModel(WorkspaceManagerViewModel mgr, IWidgetLauncher launcher, HelpService help, IMessenger messenger, ISerialPortRegistry ports)
    {

        _launcher = launcher;
        _mgr = mgr;
        _help = help;
        _messenger = messenger;
        _ports = ports;
        _ports.PortsChanged += (_, __) => OnPropertyChanged(nameof(AvailablePorts));
    }

    [RelayCommand]
    private async Task Save()
    {
        // Both guards run before any widget is created, so a missing port or workspace makes Save
        // a silent no-op.
        if (SelectedPort == null) return;
        if (_mgr.SelectedWorkspace is null) return;

        var name = SelectedPort.DeviceName;
        var port = SelectedPort.PortName;
        var baud = SelectedBaudRate;

        var caps = ProductCapabilityHelper.GetCapabilities(name);

        // create the DebugLog widget in this workspace
        var dbg = (DebugLogWidgetViewModel)_launcher.ShowStandalone(
            WidgetKind.DebugLog
        );


        // preload connection settings
        dbg.SelectedPort = port;
        // These are assigned before the open below, so the widget's OpenAsync uses this port and
        // baud rate.
        dbg.BaudRate = baud;

        // navigate to the workspace page
        _messenger.Send(new NavigationMessage(typeof(WorkspacePage), _mgr.SelectedWorkspace));

        // auto-start the connection
        try
        {
            // Any exception from opening is discarded, so Save still completes after the
            // navigation message has gone out.
            await dbg.OpenAsyncCommand!.ExecuteAsync(null);
        }
        catch (Exception)
        {
        }
    }


    [RelayCommand]
    private void Cancel()
    {
        // The service is resolved from App.Services at call time rather than injected.
        var nav = App.Services.GetRequiredService<NavigationService>();
        nav.GoBack();
    }

    /// <summary>
    /// The toolkit generates RefreshPortsCommand, which stays disabled while a refresh is running,
    /// so repeated clicks cannot overlap.
    /// </summary>
    [RelayCommand(AllowConcurrentExecutions = false)]
    private async Task RefreshPortsAsync() => await _ports.RefreshAsync();
}
