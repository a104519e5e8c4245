/*
 * Presents one local GATT service to the UI and lets the user activate it and add characteristics
 * to it. The service's handles and UUID are read straight from the wrapped model, and a display
 * name is looked up once when the object is built. The two async commands go through the product's
 * controller and its Bluetooth connection manager. Adding a characteristic first validates
 * NewUUID. It then asks the manager to create the characteristic, and only a non-null result
 * appends a new characteristic view model to Characteristics.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Commands;
using scenter2.Enums;
using scenter2.Helpers;
using scenter2.Models;
using scenter2.Services;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace scenter2.ViewModels
{
    public partial class BluetoothGattLocalServiceViewModel : ObservableObject
    {
        /// <summary>
        /// Gives access to the controller's Bluetooth connection manager, which both async commands
        /// use, and is passed on to each characteristic view model.
        /// </summary>
        private readonly ProductViewModel _productViewModel;

        private readonly BluetoothGattService _service;

        public int StartHandle => _service.StartHandle;

        public int EndHandle => _service.EndHandle;

        public string Uuid => _service.Uuid;

        /// <summary>
        /// Computed once in the constructor from the service UUID, so it does not follow later
        /// changes to the model.
        /// </summary>
        public string UuidName { get; }

        /// <summary>
        /// Set to true only after activation reports success, and nothing here sets it back to
        /// false.
        /// </summary>
        [ObservableProperty]
        private bool isActive;

        /// <summary>
        /// Text bound to the input box; it is validated before any characteristic is created from
        /// it.
        /// </summary>
        [ObservableProperty]
        private string newUUID;

        [ObservableProperty]
        private bool isExpanded;

        /// <summary>
        /// Filled only by CreateLocalGattCharacteristic, and only after a successful create.
        /// </summary>
        public ObservableCollection<BluetoothGattLocalCharacteristicViewModel> Characteristics { get; } = new ObservableCollection<BluetoothGattLocalCharacteristicViewModel>();

        public ICommand ToggleExpandCommand
        {
            get
            {
                // Each read of the property builds a new RelayCommand, but every instance flips
                // the same IsExpanded, so bindings behave the same.
                return new RelayCommand(() =>
                {
                    IsExpanded = !IsExpanded;
                });
            }
        }

        [ObservableProperty]
        private bool isEditMode;

        public ICommand ToggleEditModeCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    IsEditMode = !IsEditMode;
                });
            }
        }

        /// <summary>
        /// Expression-bodied, so every read returns a fresh AsyncRelayCommand.
        /// </summary>
        public ICommand ActivateServiceCommand => new AsyncRelayCommand(ActivateService);

        public ICommand AddCharacteristicCommand => new AsyncRelayCommand(AddCharacteristic);

        public BluetoothGattLocalServiceViewModel(ProductViewModel productViewModel, BluetoothGattService service)
        {
            _productViewModel = productViewModel;
            _service = service;
            UuidName = GattUuidHelper.GetServiceName(_service.Uuid);
        }

        private async Task<bool> ActivateService()
        {
            // A false result leaves IsActive unchanged and is passed back to the caller.
            bool result = await _productViewModel.Controller.BluetoothConnectionManager.ActivateLocalGattService();
            if (result)
            {
                IsActive = true;
            }
            return result;
        }

        private async Task<bool> AddCharacteristic()
        {
            // Invalid input shows a snackbar and returns false before the connection manager is
            // called.
            if (!GattUuidHelper.IsValidUuid(NewUUID))
            {
                SnackbarService.Instance.ShowMessage("Please enter a valid 16 or 128-bit UID.");
                return false;
            }
            // Uses fixed settings: read, write, notify and indicate, unauthenticated for both
            // reading and writing, an initial value built from the hex string "AA", and the
            // default maximum length.
            return await CreateLocalGattCharacteristic(NewUUID, GattCharacteristicProperties.Read | GattCharacteristicProperties.Write | GattCharacteristicProperties.Notify | GattCharacteristicProperties.Indicate, GattSecurityLevel.Unauthenticated, GattSecurityLevel.Unauthenticated, HexHelper.HexStringToBytes("AA"));
        }

        /// <summary>
        /// maxLength defaults to 244 bytes when the caller does not pass a value.
        /// </summary>
        private async Task<bool> CreateLocalGattCharacteristic(string uuid, GattCharacteristicProperties properties, GattSecurityLevel securityRead, GattSecurityLevel securityWrite, byte[] defaultValue, int maxLength = 244)
        {
            CreateGattLocalCharacteristicResult result = await _productViewModel.Controller.BluetoothConnectionManager.CreateGattLocalCharacteristicAsync(uuid, properties, securityRead, securityWrite, defaultValue, maxLength);
            // A null result means creation failed, so nothing is added and false is returned.
            if (result != null)
            {
                // The value handle and the CCCD handle from the result go into the model; the CCCD
                // handle is stored in AttrHandle.
                BluetoothGattCharacteristic service = new BluetoothGattCharacteristic
                {
                    Uuid = uuid,
                    ValueHandle = result.ValueHandle,
                    AttrHandle = result.CccdHandle
                };
                BluetoothGattLocalCharacteristicViewModel viewModel = new BluetoothGattLocalCharacteristicViewModel(_productViewModel, service);
                Characteristics.Add(viewModel);
                return true;
            }
            return false;
        }
    }
}
