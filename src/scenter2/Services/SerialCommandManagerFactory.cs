using scenter2.Coms;

namespace scenter2.Services
{
    /// <summary>
    /// Creates the SerialCommandManager a ProductController owns (registered in App.ConfigureServices).
    /// </summary>
    public delegate SerialCommandManager SerialCommandManagerFactory(ISerialPortShim shim, string portName, int baudRate);
}
