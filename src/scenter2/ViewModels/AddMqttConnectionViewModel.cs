using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Models;

namespace scenter2.ViewModels
{
    /// <summary>
    /// ViewModel for the "Create MQTT connection" engineering modal.
    /// Backs the dialog content around Models.MqttConnection.
    /// </summary>
    public partial class AddMqttConnectionViewModel : ObservableObject
    {
        /// <summary>
        /// The generated properties raise change notifications, so the dialog fields stay bound to
        /// these values.
        /// </summary>
        [ObservableProperty] 
        private int remotePort;

        [ObservableProperty] 
        private string remoteAddress;

        [ObservableProperty] 
        private string errorMessage;

        [ObservableProperty]
        private int keepAlive;

        /// <summary>
        /// Build a domain model from the current UI state.
        /// UI is authoritative; no filling from defaults.
        /// </summary>
        public MqttConnection ToModel() => new MqttConnection()
        {
            RemotePort = this.RemotePort,
            RemoteAddress = this.RemoteAddress,
            KeepAlive = this.KeepAlive
        };

        /// <summary>
        /// Validate input in the UI layer.
        /// All input is currently accepted.
        /// </summary>
        public bool Validate(out string? error)
        {
            // This always succeeds with no error text, so ToModel receives the fields exactly as
            // typed, including a null address or a zero port.
            error = null;
            return true;
        }


    }
}
