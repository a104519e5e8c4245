/*
 * Wraps one scanned Wi-Fi connection as a list row that can expand. The connect wizard view model
 * is built once by the factory from Device and the product, on first access, and is then reused
 * for this row.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using scenter2.Models;
using System.Windows.Input;

namespace scenter2.ViewModels;

public partial class WifiScanItemViewModel : ObservableObject
{
	[ObservableProperty]
	public partial WifiConnection Device { get; set; }
	private ProductViewModel _product;
	public WifiConnectWizardViewModel WifiConnectWizardViewModel => (_wizard ??= _wizardFactory(Device, _product));

	private readonly WifiConnectWizardFactory _wizardFactory;

	[ObservableProperty]
	public partial bool IsExpanded { get; set; }
	public WifiScanItemViewModel(WifiConnection device, ProductViewModel product, WifiConnectWizardFactory wizardFactory)
	{
		Device = device;
		_product = product;
		_wizardFactory = wizardFactory;
	}

	public ICommand ToggleExpandCommand => new RelayCommand(() =>
	{
		IsExpanded = !IsExpanded;
		// Reading the property is enough to build the wizard the first time the row expands.
		// Collapsing the row keeps the wizard that was already built.
		if (IsExpanded && _wizard is null) _ = WifiConnectWizardViewModel;
	});

	private WifiConnectWizardViewModel? _wizard;
}
