/*
 * Code-behind for a Bluetooth side block that only loads its XAML.
 */
using Microsoft.UI.Xaml.Controls;

namespace scenter2.Views.Blocks;

public partial class RightBlockBluetooth : UserControl
{
    public RightBlockBluetooth()
    {
        InitializeComponent();
    }
}
