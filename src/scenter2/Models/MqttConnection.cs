/*
 * Observable MQTT connection settings and state; the toolkit generator turns each private field
 * into a change-notifying public property.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace scenter2.Models;

public partial class MqttConnection : ObservableObject
{
    [ObservableProperty]
    private int remotePort;
    [ObservableProperty]
    private string remoteAddress;
    [ObservableProperty]
    private bool isConnected;
    [ObservableProperty]
    private int keepAlive;

}
