/*
 * Code-behind for a serial connection block that only loads its XAML.
 */
using Microsoft.UI.Xaml.Controls;

namespace scenter2.Views.Blocks;

public sealed partial class RightBlockSerialConnection : UserControl
{
    public RightBlockSerialConnection()
    {
        InitializeComponent();
    }
}
