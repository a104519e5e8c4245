/*
 * Picks the template for each Bluetooth connection wizard step from the runtime type of the step's
 * view model. The overview, ACL-connected and SPS-connected steps map to the three settable
 * templates in that order.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;

namespace scenter2.Selectors;

internal class BluetoothConnectWizardStepTemplateSelector : DataTemplateSelector
{
    public DataTemplate Step1Template { get; set; }
    public DataTemplate Step2Template { get; set; }
    public DataTemplate Step3Template { get; set; }

    protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
    {
        // Type patterns also match subclasses of each step type. Null or any other item falls
        // through to the base selector.
        return item switch
        {
            BluetoothConnectOverviewStepViewModel => Step1Template,
            BluetoothConnectAclConnectedStepViewModel => Step2Template,
            BluetoothConnectSpsConnectedStepViewModel => Step3Template,
            _ => base.SelectTemplateCore(item, container)
        };
    }
}
