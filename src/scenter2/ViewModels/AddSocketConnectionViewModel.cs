using System;
using System.Net;
using CommunityToolkit.Mvvm.ComponentModel;
using scenter2.Models;
using scenter2.ViewModels;

namespace scenter2.ViewModels
{
    /// <summary>
    /// ViewModel for the "Create Socket" engineering modal.
    /// Backs the dialog content around Models.SocketConnection.
    /// </summary>
    public partial class AddSocketConnectionViewModel : ObservableObject
    {
        [ObservableProperty] 
        private int protocol = 6; // TCP

        [ObservableProperty] 
        private bool isClient = true;

        [ObservableProperty] 
        private bool isPersistent = false;

        [ObservableProperty] 
        private int type;

        [ObservableProperty] 
        private int localPort;

        [ObservableProperty] 
        private int remotePort;

        [ObservableProperty] 
        private string remoteAddress;

        [ObservableProperty] 
        private string errorMessage;

        /// <summary>
        /// Build a domain model from the current UI state.
        /// UI is authoritative; no filling from defaults.
        /// </summary>
        public SocketConnection ToModel() => new SocketConnection()
        {
            Protocol = this.Protocol,
            Type = this.Type,
            IsClient = this.IsClient,
            IsPersistent = this.IsPersistent,
            LocalPort = this.LocalPort,
            RemotePort = this.RemotePort,
            RemoteAddress = this.RemoteAddress
        };

        /// <summary>
        /// Validate obvious input issues in the UI layer.
        /// Example: client mode with empty or invalid remote IP
        /// or illegal port numbers.
        /// </summary>
        public bool Validate(out string? error)
        {
            // All checks apply only in client mode. Server mode accepts any address and port.
            if (this.IsClient)
            {
                // The address is checked for blanks before parsing so that an empty field gets its
                // own message rather than a format error.
                if (string.IsNullOrWhiteSpace(this.RemoteAddress))
                {
                    error = "Remote IP is required in client mode.";
                    return false;
                }

                // Only literal IP addresses pass this check, so host names are rejected.
                if (!IPAddress.TryParse(this.RemoteAddress, out _))
                {
                    error = "Invalid IP format.";
                    return false;
                }

                // Port 0 is refused, and 65535 is the top of the 16-bit port range.
                if (this.RemotePort < 1 || this.RemotePort > 65535)
                {
                    error = "A valid remote port is required in client mode i.e. a value between 1-65535";
                    return false;
                }
            }

            // In server mode, LocalPort and Type are passed on without any check.
            error = null;
            return true;
        }
    }
}
