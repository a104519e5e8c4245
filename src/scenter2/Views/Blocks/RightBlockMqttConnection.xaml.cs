/*
 * Code-behind for an MQTT connection block. The constructor loads the XAML layout, then subscribes
 * a handler to DataContextChanged so the block can react when a view model is assigned.
 */
namespace scenter2.Views.Blocks;
using Microsoft.UI.Xaml.Controls;
using scenter2.ViewModels;

public sealed partial class RightBlockMqttConnection
{
    public RightBlockMqttConnection()
    {
        InitializeComponent();
        DataContextChanged += RightBlockMqttConnection_DataContextChanged;
    }

    private void RightBlockMqttConnection_DataContextChanged(Microsoft.UI.Xaml.FrameworkElement sender, Microsoft.UI.Xaml.DataContextChangedEventArgs args)
    {
    }
}
