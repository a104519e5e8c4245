/*
 * Keeps one WifiAccessPoint model in step with the product's access point and raises events for
 * its state and for stations joining or leaving. The load methods run query commands that fill
 * CurrentAccessPoint in place. The set, activate and deactivate methods each send one command and
 * return its success flag without touching the model. Unsolicited messages arrive through the
 * controller's MessageReceived and are dispatched by prefix. The station and network handlers do
 * their work on the app's dispatcher queue.
 */
using scenter2.Commands;
using scenter2.Models;
using scenter2.Services;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace scenter2.Controllers
{
    /// <summary>
    /// Utility class for controlling the access point on the product.
    /// </summary>
    public class WifiAccessPointManager
    {
        private readonly ProductController _controller; // u-calnetra product must be known to be able to send commands through it and provide access to its serial connection

        public event Action<WifiAccessPoint> AccessPointDown;
        public event Action<WifiAccessPoint> AccessPointUp;
        public event Action<string> StationConnected;
        public event Action<string> StationDisconnected;

        /// <summary>
        /// Created once in the constructor and then changed in place by commands and handlers, so
        /// subscribers holding the reference see later updates.
        /// </summary>
        public WifiAccessPoint CurrentAccessPoint { get; private set; }

        public WifiAccessPointManager(ProductController product)
        {
            _controller = product ?? throw new ArgumentNullException(nameof(product));
            _controller.MessageReceived += OnMessageReceived;
            CurrentAccessPoint = new WifiAccessPoint();
        }

        public void Cleanup()
        {
            
        }

        /// <summary>
        /// Returns false if the parameter query fails; the command writes its results into
        /// CurrentAccessPoint.
        /// </summary>
        public async Task<bool> LoadProductConfigurationAsync()
        {
            // Read product settings for the access point
            var cmdGetConnectionSettings = new WifiAccessPointGetNetworkConnectionParametersCommand(CurrentAccessPoint);
            if (!await cmdGetConnectionSettings.ExecuteAsync(_controller)) return false;

            return true;
        }

        /// <summary>
        /// Queries status into CurrentAccessPoint, raises AccessPointUp or AccessPointDown from its
        /// IsActive flag, then asks for connected stations. A failed status query returns before
        /// any event. A failed station query returns false after the up or down event has already
        /// fired.
        /// </summary>
        public async Task<bool> LoadProductStatusAsync()
        {

            // Get network (station) state
            var cmdGetNetworkStatus = new WifiAccessPointGetNetworkStatusCommand(CurrentAccessPoint);
            if (!await cmdGetNetworkStatus.ExecuteAsync(_controller)) return false;

            // Update UI
            if (CurrentAccessPoint.IsActive)
            {
                AccessPointUp?.Invoke(CurrentAccessPoint);
            }
            else
            {
                AccessPointDown?.Invoke(CurrentAccessPoint);
            }

            // On app start, get a list of connected stations to the AP
            var cmdGetStations = new WifiAccessPointGetConnectedStationsCommand(CurrentAccessPoint);
            if (!await cmdGetStations.ExecuteAsync(_controller)) return false;
            return true;
        }

        /// <summary>
        /// Each setter sends one command and returns its result; CurrentAccessPoint is not changed
        /// by these calls.
        /// </summary>
        public async Task<bool> SetAccessPointConnectionParametersAsync(string ssid, int channel, CancellationToken cancellationToken = default)
        {
            bool success = await new WifiAccessPointSetConnectionParametersCommand(ssid, channel).ExecuteAsync(_controller, cancellationToken);
            return success;
        }

        public async Task<bool> SetAccessPointSecurityModeWpaAsync(string wpaPassword, int wpaVersion, CancellationToken cancellationToken = default)
        {
            bool success = await new WifiAccessPointSetSecurityModeWpaCommand(wpaPassword, wpaVersion).ExecuteAsync(_controller, cancellationToken);
            return success;
        }

        public async Task<bool> SetAccessPointSecurityModeOpenAsync(CancellationToken cancellationToken = default)
        {
            bool success = await new WifiAccessPointSetSecurityModeOpenCommand().ExecuteAsync(_controller, cancellationToken);
            return success;
        }

        public async Task<bool> ActivateAccessPointAsync(CancellationToken cancellationToken = default)
        {
            bool success = await new WifiAccessPointActivateCommand().ExecuteAsync(_controller, cancellationToken);
            return success;
        }

        public async Task<bool> DeactivateAccessPointAsync(CancellationToken cancellationToken = default)
        {
            bool success = await new WifiAccessPointDeactivateCommand().ExecuteAsync(_controller, cancellationToken);
            return success;
        }

        /// <summary>
        /// The +UEWAPNU and +UEWAPND prefixes differ from +UEWAPU and +UEWAPD right after +UEWAP,
        /// so a network message never reaches the access-point handlers.
        /// </summary>
        private void OnMessageReceived(string message)
        {
            if (message.StartsWith("+UEWAPNU"))
            {
                HandleWifiNetworkUp(message);
            }
            if (message.StartsWith("+UEWAPND"))
            {
                HandleWifiNetworkDown(message);
            }
            if (message.StartsWith("+UEWAPU"))
            {
                HandleAccessPointUp(message);
            }
            if (message.StartsWith("+UEWAPD"))
            {
                HandleAccessPointDown(message);
            }
            if (message.StartsWith("+UEWAPSA:"))
            {
                HandleAccessPointStationAssociated(message);
            }
            if (message.StartsWith("+UEWAPSDA:"))
            {
                HandleAccessPointStationDisassociated(message);
            }
        }

        /// <summary>
        /// Triggers a full status reload on the dispatcher queue. If the queue is null, nothing
        /// happens.
        /// </summary>
        private void HandleWifiNetworkUp(string message)
        {
            // offload to main thread
            App.DispatcherQueue?.TryEnqueue(async () =>{

                await LoadProductStatusAsync();

            });
        }

        private void HandleWifiNetworkDown(string message)
        {
            // offload to main thread
            App.DispatcherQueue?.TryEnqueue(async () =>{

                // Clear out the old values (could be different next time we receive them)
                CurrentAccessPoint.IsActive = false;
                // The network details are blanked, and IsActive was cleared just before, so
                // AccessPointDown handlers see an inactive point with empty addresses.
                CurrentAccessPoint.IpAddress = "";
                CurrentAccessPoint.Gateway = "";
                CurrentAccessPoint.SubnetMask = "";
                CurrentAccessPoint.Dns1 = "";
                CurrentAccessPoint.Dns2 = "";
                AccessPointDown?.Invoke(CurrentAccessPoint);
            });
        }

        private void HandleAccessPointUp(string message)
        {

        }

        private void HandleAccessPointDown(string message)
        {
        }

        private void HandleAccessPointStationAssociated(string message)
        {
            // offload to main thread
            App.DispatcherQueue?.TryEnqueue(async () =>{
                // Passes the second colon-separated field to StationConnected; a message without a
                // colon raises nothing.
                string[] parts = message.Split(':');
                if (parts.Length < 2) return;

                string macAddress = parts[1];
                StationConnected?.Invoke(macAddress);
            });
        }

        private void HandleAccessPointStationDisassociated(string message)
        {
            // offload to main thread
            App.DispatcherQueue?.TryEnqueue(async () =>{
                // Same parsing as the associated handler, raising StationDisconnected instead.
                string[] parts = message.Split(':');
                if (parts.Length < 2) return;

                string macAddress = parts[1];
                StationDisconnected?.Invoke(macAddress);
            });
        }
    }
}
