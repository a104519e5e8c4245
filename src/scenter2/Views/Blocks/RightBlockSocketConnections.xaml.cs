/*
 * Code-behind for a socket connections block that only loads its XAML.
 */
using Microsoft.UI.Xaml.Controls;

namespace scenter2.Views.Blocks;

public sealed partial class RightBlockSocketConnections : UserControl
{
    public RightBlockSocketConnections()
    {
        InitializeComponent();
    }
}
