/*
 * User control whose constructor only loads its markup-defined content.
 */
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace scenter2.Views.Wizards;

public sealed partial class WifiConnectOverviewStep : UserControl
{
    public WifiConnectOverviewStep()
    {
        InitializeComponent();
    }
}
