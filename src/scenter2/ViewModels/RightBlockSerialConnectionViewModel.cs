/*
 * Serial connection panel for one product. It shows the port and line settings, lists the
 * registry's ports, and runs two edit flows, one for the baud rate and one for the COM port. Each
 * flow is a flag: Enable turns it on, Reject turns it off, and Accept turns it off only after the
 * product call finishes. Product changes are re-raised under matching names, and the registry's
 * PortsChanged re-raises AvailablePorts.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Coms;
using scenter2.Enums;
using scenter2.Views.Controls;
using Windows.UI;
using Microsoft.UI.Xaml;

namespace scenter2.ViewModels
{
    public partial class RightBlockSerialConnectionViewModel : ObservableObject
    {
        private readonly ISerialPortRegistry _ports;
        private ProductViewModel _product;

        public bool IsValid => true;
        public int StopBits => _product.StopBits;
        public int Parity => _product.Parity;
        public int DataBits => _product.DataBits;
        public int BaudRate => _product.BaudRate;
        public int CurrentBaudRate => _product.CurrentBaudRate;
        public bool FlowControl => _product.FlowControl;
        public string PortName => _product.PortName ?? "N/A";
        public bool IsOpen => _product.IsOpen;

        /// <summary>
        /// Fifteen fixed choices, from 115200 to 4000000, offered by the baud-rate picker.
        /// </summary>
        public ObservableCollection<int> BaudRates { get; } = new()
        {
            115200, 128000, 230400, 250000, 460800, 500000, 576000, 921600, 1000000, 1152000, 1500000, 2000000, 3000000, 3500000, 4000000
        };

        /// <summary>
        /// This is the registry's own collection instance; the PortsChanged handler raises this
        /// name so bindings re-read it.
        /// </summary>
        public ReadOnlyObservableCollection<SerialPortInfo> AvailablePorts => _ports.Ports;

        public RightBlockSerialConnectionViewModel(ProductViewModel vm, ISerialPortRegistry ports)
        {
            this._product = vm;
            this._product.PropertyChanged += OnProductViewModelPropertyChanged;

            _ports = ports;
            _ports.PortsChanged += (_, __) => OnPropertyChanged(nameof(AvailablePorts));
        }

        private void OnProductViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ProductViewModel.IsOpen):
                    OnPropertyChanged(nameof(IsOpen));
                    break;
                case nameof(ProductViewModel.StopBits):
                    OnPropertyChanged(nameof(StopBits));
                    break;
                case nameof(ProductViewModel.Parity):
                    OnPropertyChanged(nameof(Parity));
                    break;
                case nameof(ProductViewModel.DataBits):
                    OnPropertyChanged(nameof(DataBits));
                    break;
                case nameof(ProductViewModel.FlowControl):
                    OnPropertyChanged(nameof(FlowControl));
                    break;
                case nameof(ProductViewModel.BaudRate):
                    OnPropertyChanged(nameof(BaudRate));
                    break;
                case nameof(ProductViewModel.CurrentBaudRate):
                    OnPropertyChanged(nameof(CurrentBaudRate));
                    break;
                case nameof(ProductViewModel.PortName):
                    OnPropertyChanged(nameof(PortName));
                    break;
            }
        }

        /// <summary>
        /// Starts at 0 and holds whatever the picker writes; AcceptBaudRateChange sends this value.
        /// </summary>
        [ObservableProperty]
        private int selectedBaudRate;

        // Serial Connection

        [ObservableProperty]
        private bool isBaudRateChangeEnabled;

        /// <summary>
        /// These commands only toggle the edit flag; nothing is sent to the device.
        /// </summary>
        [RelayCommand]
        private void EnableBaudRateChange() => IsBaudRateChangeEnabled = true;

        [RelayCommand]
        private void RejectBaudRateChange() => IsBaudRateChangeEnabled = false;

        /// <summary>
        /// Sends the chosen baud rate with the product's current flow control, so only the rate
        /// changes. If the call throws, the flag stays on and the editor stays open.
        /// </summary>
        [RelayCommand]
        private async Task AcceptBaudRateChangeAsync()
        {
            await _product.ChangeSerialParameters(SelectedBaudRate, _product.FlowControl);
            IsBaudRateChangeEnabled = false;
        }

        [ObservableProperty]
        private SerialPortInfo selectedPort;

        [ObservableProperty]
        private bool isComPortChangeEnabled;

        [RelayCommand] private void EnableComPortChange() => IsComPortChangeEnabled = true;
        [RelayCommand] private void RejectComPortChange() => IsComPortChangeEnabled = false;

        [RelayCommand]
        private async Task AcceptComPortChangeAsync()
        {
            // A null SelectedPort or an empty port name returns early and leaves edit mode on.
            if (string.IsNullOrEmpty(SelectedPort?.PortName)) return;
            // Past the check SelectedPort is non-null, so this dereference cannot throw.
            await _product.ChangeComPortAsync(SelectedPort.PortName);
            IsComPortChangeEnabled = false;
        }

        /// <summary>
        /// The null-conditional skips the call when no product is set.
        /// </summary>
        [RelayCommand]
        private void Disconnect()
        {
            _product?.Disconnect();
        }
    }
}
