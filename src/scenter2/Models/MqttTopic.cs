/*
 * Observable per-topic state with subscription, last received and binary flags, each exposed as a
 * generated notifying property.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace scenter2.Models;

public partial class MqttTopic : ObservableObject
{
    [ObservableProperty]
    private string topic;
    [ObservableProperty]
    private bool subscribed;
    [ObservableProperty]
    private string lastReceived;
    [ObservableProperty]
    private bool isBinaryEnabled;
}
