/*
 * Code-behind for a Wi-Fi access point block that only loads its XAML.
 */
using Microsoft.UI.Xaml.Controls;

namespace scenter2.Views.Blocks;

public sealed partial class RightBlockWifiAccessPoint : UserControl
{
    public RightBlockWifiAccessPoint()
    {
        InitializeComponent();
    }
}
