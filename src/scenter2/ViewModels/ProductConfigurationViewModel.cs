/*
 * Backs the form for adding a product. The user picks a serial port, a baud rate, stop bits, flow
 * control and a name. The port list comes from a registry and is rebuilt, sorted by COM number,
 * whenever the registry reports a change. That rebuild also picks the first port when none is
 * selected. Save adds the product to the selected workspace, opens the help sidebar if the device
 * model was not recognised, and navigates to the workspace page. Cancel goes back, and refresh
 * asks the registry to rescan.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using scenter2.Coms;
using scenter2.Enums;
using scenter2.Helpers;
using scenter2.Messages;
using scenter2.Models;
using scenter2.Pages;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using scenter2.Services;

namespace scenter2.ViewModels
{
	public partial class ProductConfigurationViewModel : ObservableObject
	{
		private readonly IProductVmFactory _productFactory;
		private readonly WorkspaceManagerViewModel _mgr;
		private readonly HelpService _help;
		private readonly IMessenger _messenger;
		private readonly ISerialPortRegistry _ports;
		/// <summary>
		/// Owned sort buffer behind AvailablePorts. Only UpdateSortedPorts changes it, and the UI
		/// sees it through a read-only wrapper.
		/// </summary>
		private readonly ObservableCollection<SerialPortInfo> _sortedPorts = new();

		public ReadOnlyObservableCollection<SerialPortInfo> AvailablePorts { get; }
		/// <summary>
		/// Selectable rates. The default of 115200 for SelectedBaudRate is the first entry.
		/// </summary>
		public ObservableCollection<int> BaudRates { get; }
		 = new ObservableCollection<int> {
		115200, 128000, 230400, 250000, 460800,  500000, 576000, 921600,  1000000, 1152000, 1500000,  2000000, 3000000, 3500000, 4000000
		};

		[ObservableProperty] private string labeledName;
		[ObservableProperty] private SerialPortInfo selectedPort;
		[ObservableProperty] private int selectedBaudRate = 115200;
		[ObservableProperty] private int selectedStopBits = 1;
		[ObservableProperty] private bool selectedFlowControl = false;
		[ObservableProperty] private string description;

		public ProductConfigurationViewModel(IProductVmFactory productFactory,
									  WorkspaceManagerViewModel mgr,
									  HelpService           help,
									  IMessenger            messenger,
									  ISerialPortRegistry   ports)
		{
			_productFactory = productFactory;
			_mgr       = mgr;
			_help      = help;
			_messenger = messenger;
			_ports     = ports;

			AvailablePorts = new ReadOnlyObservableCollection<SerialPortInfo>(_sortedPorts);

			// The list is built once here, so it is filled before any change event arrives.
			_ports.PortsChanged += OnPortsChanged;
			UpdateSortedPorts();
		}

		private void OnPortsChanged(object? sender, EventArgs e)
		{
			UpdateSortedPorts();
			// Also raises a change for the AvailablePorts property itself, on top of the add/clear
			// notifications the wrapper already forwards.
			OnPropertyChanged(nameof(AvailablePorts));
		}

		private void UpdateSortedPorts()
		{
			// Example: COM10, COM3 and USB0 sort as COM3 (3), COM10 (10), USB0 (int.MaxValue).
			// This is numeric rather than alphabetic order.
			var sortedList = _ports.Ports
				.OrderBy(p => ExtractComPortNumber(p.PortName))
				.ToList();

			// Clearing and re-adding keeps the same collection instance, so existing bindings stay
			// attached.
			_sortedPorts.Clear();
			foreach (var port in sortedList)
			{
				_sortedPorts.Add(port);
			}

			// Ensure SelectedPort is set if there are ports available
			if (_sortedPorts.Count > 0 && SelectedPort == null)
			{
				// An existing selection is kept even if that port is no longer listed.
				SelectedPort = _sortedPorts[0];
			}
		}

		private static int ExtractComPortNumber(string? portName)
		{
			// The prefix check is case-sensitive, so "com3" sorts last.
			if (string.IsNullOrEmpty(portName) || !portName.StartsWith("COM"))
				return int.MaxValue;

			// "COM" with no digits gives an empty suffix, which fails to parse and falls through
			// to int.MaxValue.
			if (int.TryParse(portName.Substring(3), out int portNumber))
					return portNumber;
			
			return int.MaxValue;
		}

		[RelayCommand] private void Save()
		{
			// Does nothing when no port or no workspace is selected.
			if (SelectedPort is null || _mgr.SelectedWorkspace is null) return;

			var device = SelectedPort.DeviceName;
			var port		= SelectedPort.PortName;
			var label  = device;

			var caps = ProductCapabilityHelper.GetCapabilities(device);

			// An empty or whitespace LabeledName falls back to the device name. The label argument
			// is always the device name, and 8 and 0 are fixed arguments not taken from the form.
			_mgr.SelectedWorkspace.AddProduct(
				string.IsNullOrWhiteSpace(LabeledName) ? device : LabeledName,
				device, port, SelectedBaudRate, 8, 0, SelectedStopBits, SelectedFlowControl,
				label, caps);

			// When the capabilities are a fallback, the Help tab is switched to before the help
			// topic is shown, and navigation still follows.
			if (caps.IsFallback) // fallback case
			{
				_messenger.Send(new SwitchToTabMessage(RightSidebarTabs.Help));
				_help.ShowHelp(HelpContext.Product_FailedToIdentifyModel);
			}

			_messenger.Send(new NavigationMessage(typeof(WorkspacePage), _mgr.SelectedWorkspace));
		}

		[RelayCommand] private void Cancel()
			=> App.Services.GetRequiredService<NavigationService>().GoBack();


		/// <summary>
		/// While a refresh is running the command cannot execute, so repeated clicks do not start
		/// overlapping rescans.
		/// </summary>
		[RelayCommand(AllowConcurrentExecutions = false)]
		private async Task RefreshPortsAsync()
		{
			await _ports.RefreshAsync();
		}
	}
}
