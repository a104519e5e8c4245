/*
 * Tracks the module's station Wi-Fi link on top of a ProductController by sending command objects
 * and watching unsolicited messages. CurrentConnection is the shared state, and WifiConnected and
 * WifiDisconnected are raised around changes to it. LoadProductConfigurationAsync queries station
 * and network status. ConnectToWifiAsync sends the SSID, the password and a start command, waits
 * for the module's events, then refreshes status. A link-up message with nothing tracked schedules
 * a status reload on the app dispatcher, and a network-down message clears the tracked connection.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using scenter2.Commands;
using scenter2.Models;

/*
 * WifiStationManager
 * -------------------------------------
 * Station (STA) Wi-Fi control:
 *  - Scanning for networks
 *  - Connecting / disconnecting
 *  - Tracking link-up / network-down events from the module
 */
namespace scenter2.Controllers
{
    public class WifiStationManager
    {
        private readonly ProductController _controller;
        public WifiConnection CurrentConnection { get; private set; } = null;
        public event Action<WifiConnection> WifiConnected;
        public event Action<WifiConnection> WifiDisconnected;

        public WifiStationManager(ProductController product)
        {
            _controller = product;
            // Subscribed for the manager's lifetime; Cleanup does not detach it.
            _controller.MessageReceived += OnMessageReceived;
        }

        public void Cleanup()
        {
            // Raises WifiDisconnected once for a tracked connection and clears it. Nothing is sent
            // to the module.
            if (CurrentConnection != null)
            {
                WifiDisconnected?.Invoke(CurrentConnection);
                CurrentConnection = null;
            }
        }

        public async Task<bool> LoadProductConfigurationAsync()
        {
            // Both status commands fill this fresh object, so CurrentConnection is replaced only
            // after both queries finish.
            WifiConnection temp = new();

            var cmdStaStatus = new WifiStationStatusCommand(temp);
            await cmdStaStatus.ExecuteAsync(_controller);

            var cmdNetStatus = new WifiNetworkStatusCommand(temp);
            await cmdNetStatus.ExecuteAsync(_controller);

            if (temp.IsConnected && !string.Equals(temp.IpAddress, "0.0.0.0", StringComparison.OrdinalIgnoreCase))
            {
                CurrentConnection = temp;
                WifiConnected?.Invoke(CurrentConnection);
            }
            else if (CurrentConnection != null)
            {
                WifiDisconnected?.Invoke(CurrentConnection);
                CurrentConnection = null;
            }

            // Every path that completes returns true; failures surface only as exceptions from the
            // commands.
            return true;
        }

        public async Task<List<WifiConnection>> ScanForStationsAsync(CancellationToken cancellationToken = default)
        {
            // Both a closed port and a failed scan give an empty list.
            if (!_controller.IsOpen) return [];
            try
            {
                return await new WifiScanCommand(true).ExecuteAsync(_controller, cancellationToken);
            }
            catch (Exception)
            {
                return [];
            }
        }

        private void OnMessageReceived(string message)
        {
            if (message.StartsWith("+UEWSND:"))
            {
                HandleWifiNetworkDown(message);
            }
            if (message.StartsWith("+UEWLU:"))
            {
                HandleWifiLinkUp(message);
            }
        }

        private void HandleWifiLinkUp(string message)
        {
            // For "+UEWLU:0,HomeNet,-60", parts[1] is "0,HomeNet,-60", ssid is HomeNet and rssi is
            // -60. A message with fewer than three fields stops here.
            string[] parts = message.Split(':');
            if (parts.Length < 2) return;

            string[] fields = parts[1].Split(',');
            if (fields.Length < 3) return;

            string ssid = fields[1];
            int rssi = int.Parse(fields[2]);

            // Reloads only when nothing is tracked. The reload runs later on the app's dispatcher
            // queue, and it is skipped if that queue is null.
            if (CurrentConnection == null)
            {
                App.DispatcherQueue?.TryEnqueue(async () =>
                {
                    await LoadProductConfigurationAsync();
                });
            }
        }

        private void HandleWifiNetworkDown(string message)
        {
            string[] parts = message.Split(':');
            if (parts.Length < 2) return;

            string[] fields = parts[1].Split(',');
            // At least two fields are required, but only whether a connection is tracked decides
            // the outcome.
            if (fields.Length < 2) return;

            if (CurrentConnection != null)
            {
                WifiDisconnected?.Invoke(CurrentConnection);
                CurrentConnection = null;
            }
        }

        public async Task<bool> ConnectToWifiAsync(string ssid, string password, CancellationToken cancellationToken = default)
        {
            if (!_controller.IsOpen) return false;

            // Each step stops at its first failure and returns false without raising any event.
            var cmdSsid = new SetWifiSsidCommand(ssid);
            bool ssidSet = await cmdSsid.ExecuteAsync(_controller, cancellationToken);
            if (!ssidSet) return false;

            var cmdPassword = new SetWifiPasswordCommand(password);
            bool passwordSet = await cmdPassword.ExecuteAsync(_controller, cancellationToken);
            if (!passwordSet) return false;

            var cmdConnect = new StartWifiConnectionCommand();
            WifiConnection cmdStart = await cmdConnect.ExecuteAsync(_controller, cancellationToken);
            if (cmdStart == null) return false;

            // The connection is tracked before the module confirms the link. If the wait below
            // fails, CurrentConnection stays set and no event is raised.
            CurrentConnection = cmdStart;
            // The SSID comes from the argument and overwrites whatever the start command returned.
            CurrentConnection.Ssid = ssid;

            // Waits for the module's events on this same object; false ends the connect attempt.
            var cmdWaitForWifiEvents = new WaitForWifiEventsCommand(CurrentConnection);
            bool connected = await cmdWaitForWifiEvents.ExecuteAsync(_controller, cancellationToken);
            if (!connected) return false;

            // Refresh status after connection
            var cmdStaStatus = new WifiStationStatusCommand(CurrentConnection);
            // The status commands update CurrentConnection in place before subscribers see it.
            await cmdStaStatus.ExecuteAsync(_controller, cancellationToken);

            var cmdNetStatus = new WifiNetworkStatusCommand(CurrentConnection);
            await cmdNetStatus.ExecuteAsync(_controller, cancellationToken);

            WifiConnected?.Invoke(CurrentConnection);
            return true;
        }

        public async Task<bool> DisconnectFromWifiAsync(CancellationToken cancellationToken = default)
        {
            // Returns false without contacting the module when nothing is tracked.
            if (CurrentConnection == null) return false;

            var cmdDisconnect = new StopWifiConnectionCommand(CurrentConnection);
            bool disconnected = await cmdDisconnect.ExecuteAsync(_controller, cancellationToken);
            // If the stop command fails, the connection stays tracked and no event is raised.
            if (!disconnected) return false;

            WifiDisconnected?.Invoke(CurrentConnection);
            CurrentConnection = null;
            return true;
        }
    }
}
