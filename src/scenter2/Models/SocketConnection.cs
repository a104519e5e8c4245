/*
 * Observable socket configuration and mode flags; the partial class lets the toolkit generator
 * emit a notifying public property for each private field.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace scenter2.Models;

public partial class SocketConnection : ObservableObject
{
    /// <summary>
    /// Protocol and Type are plain ints whose meaning comes from the code that reads them.
    /// </summary>
    [ObservableProperty]
    private int protocol;
    [ObservableProperty]
    private int type;
    [ObservableProperty]
    private bool isClient;
    [ObservableProperty]
    private int localPort;
    [ObservableProperty]
    private string remoteAddress;
    [ObservableProperty]
    private int remotePort;
    [ObservableProperty]
    private bool isPersistent;    
    [ObservableProperty]
    private bool isRoaming;
    [ObservableProperty]
    private bool isInTransparentMode;
}
