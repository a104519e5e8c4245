/*
 * Holds one scan result row: the device, an expansion flag, and a connect wizard. The injected
 * factory builds the wizard from the device and the product the first time the wizard property is
 * read or the row is expanded.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Models;
using System.Windows.Input;

namespace scenter2.ViewModels
{
    public partial class BluetoothScanItemViewModel : ObservableObject
    {
        [ObservableProperty]
        private BluetoothDevice device;

        private ProductViewModel _product;
        private readonly BluetoothWizardFactory _wizardFactory;
        private BluetoothConnectWizardViewModel _wizard;

        [ObservableProperty]
        private bool isExpanded;

        /// <summary>
        /// The ??= keeps the factory's result, so later reads reuse the same wizard.
        /// </summary>
        public BluetoothConnectWizardViewModel BluetoothConnectWizardViewModel => _wizard
            ??= _wizardFactory(Device, _product);

        public BluetoothScanItemViewModel(BluetoothDevice device, ProductViewModel product, BluetoothWizardFactory wizardFactory)
        {
            Device = device;
            _product = product;
            _wizardFactory = wizardFactory;
        }

        public ICommand ToggleExpandCommand
        {
            get
            {
                // Each read of ToggleExpandCommand builds a new RelayCommand.
                return new RelayCommand(() =>
                {
                    IsExpanded = !IsExpanded;

                    // Expanding forces the wizard to be built, so it already exists when the
                    // expanded content binds to it.
                    if (IsExpanded && _wizard == null)
                    {
                        _ = BluetoothConnectWizardViewModel; // builds now
                    }
                });
            }
        }
    }
}
