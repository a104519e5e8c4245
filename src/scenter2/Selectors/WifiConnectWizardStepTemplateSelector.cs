/*
 * Picks the template for each Wi-Fi connection wizard step from its view model's runtime type. The
 * overview, authenticate and connected steps map to the three settable templates in order.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;

namespace scenter2.Selectors;

public class WifiConnectWizardStepTemplateSelector : DataTemplateSelector
{
    public DataTemplate Step1Template { get; set; }
    public DataTemplate Step2Template { get; set; }
    public DataTemplate Step3Template { get; set; }

    protected override DataTemplate SelectTemplateCore(object item, DependencyObject container)
    {
        // Subclasses of a step type get that step's template. Null or unmatched items fall through
        // to the base selector.
        return item switch
        {
            WifiConnectOverviewStepViewModel => Step1Template,
            WifiConnectAuthenticateStepViewModel => Step2Template,
            WifiConnectConnectedStepViewModel => Step3Template,
            _ => base.SelectTemplateCore(item, container)
        };
    }
}
