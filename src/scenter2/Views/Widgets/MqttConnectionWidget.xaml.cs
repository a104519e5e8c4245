/*
 * Hosts the MQTT connection view. It takes its view model through the constructor and sets it as
 * the DataContext that the XAML binds to.
 */
using scenter2.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Dispatching;
using VirtualKey = Windows.System.VirtualKey;
using VirtualKeyModifiers = Windows.System.VirtualKeyModifiers;

namespace scenter2.Views.Widgets;

public sealed partial class MqttConnectionWidget : UserControl
{
    public MqttConnectionWidget(MqttConnectionWidgetViewModel vm)
    {
        InitializeComponent();
        DataContext = vm;
    }
}
