/*
 * Tracks whether the machine has a usable network connection and raises NetworkStatusChanged when
 * that state flips. The constructor records the initial state and creates a stopped timer;
 * StartMonitoringAsync starts a 30-second poll and subscribes to the system NetworkChange events,
 * and StopMonitoring or Dispose undoes both. The poll and both event handlers compare a fresh
 * reading with IsOnline; only when they differ do they update it, log the change and raise the
 * event. A connection counts as usable when any interface that is neither loopback nor tunnel is
 * up.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    public class NetworkStatusService : INetworkStatusService, IDisposable
    {
        private readonly IApplicationLogger _logger;
        private readonly Timer _networkCheckTimer;
        private bool _isOnline;
        private bool _isMonitoring;
        /// <summary>
        /// This lock guards _isOnline through the IsOnline property; _isMonitoring is read and
        /// written without it.
        /// </summary>
        private readonly object _lockObject = new();

        public bool IsOnline
        {
            get { lock (_lockObject) { return _isOnline; } }
            private set { lock (_lockObject) { _isOnline = value; } }
        }

        /// <summary>
        /// The event is raised on the thread that detected the change, for example the timer's
        /// thread-pool thread during a periodic check.
        /// </summary>
        public event EventHandler<NetworkStatusChangedEventArgs>? NetworkStatusChanged;

        public NetworkStatusService(IApplicationLogger logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
            // Connectivity is read at construction so that IsOnline has a value before monitoring
            // starts.
            _isOnline = CheckNetworkConnectivity();
            // An infinite due time and period create the timer disabled; it first fires only after
            // StartMonitoringAsync calls Change.
            _networkCheckTimer = new Timer(CheckNetworkStatus, null, Timeout.Infinite, Timeout.Infinite);
        }

        public async Task StartMonitoringAsync()
        {
            // A second call while monitoring returns early, so the NetworkChange events are not
            // subscribed twice.
            if (_isMonitoring)
                return;

            _isMonitoring = true;

            await _logger.InfoAsync($"Network monitoring started. Initial status: {(IsOnline ? "Online" : "Offline")}",
                new System.Collections.Generic.Dictionary<string, object>
                {
                    ["Category"] = "System",
                    ["Module"] = "NetworkMonitor",
                    ["IsOnline"] = IsOnline
                });

            // A due time of zero runs the first check at once, then every 30 seconds.
            _networkCheckTimer.Change(TimeSpan.Zero, TimeSpan.FromSeconds(30));
            NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
            NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
        }

        public void StopMonitoring()
        {
            if (!_isMonitoring)
                return;

            _isMonitoring = false;
            // Stops the timer without disposing it, so monitoring can be started again later.
            _networkCheckTimer.Change(Timeout.Infinite, Timeout.Infinite);
            NetworkChange.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged;
            NetworkChange.NetworkAddressChanged -= OnNetworkAddressChanged;

            // The logging task is not awaited, so this method returns without waiting for the
            // write.
            _logger.InfoAsync("Network monitoring stopped",
                new System.Collections.Generic.Dictionary<string, object>
                {
                    ["Category"] = "System",
                    ["Module"] = "NetworkMonitor"
                });
        }

        private void CheckNetworkStatus(object? state)
        {
            try
            {
                bool currentStatus = CheckNetworkConnectivity();
                // When the status is unchanged, nothing is logged or raised, so steady polling
                // stays silent.
                if (currentStatus != IsOnline)
                {
                    bool previousStatus = IsOnline;
                    IsOnline = currentStatus;

                    var args = new NetworkStatusChangedEventArgs
                    {
                        IsOnline = currentStatus,
                        Timestamp = DateTime.UtcNow,
                        Reason = "Periodic check detected change"
                    };

                    _logger.InfoAsync($"Network status changed: {(previousStatus ? "Online" : "Offline")} → {(currentStatus ? "Online" : "Offline")}",
                        new System.Collections.Generic.Dictionary<string, object>
                        {
                            ["Category"] = "System",
                            ["Module"] = "NetworkMonitor",
                            ["PreviousStatus"] = previousStatus,
                            ["CurrentStatus"] = currentStatus,
                            ["ChangeReason"] = args.Reason
                        });

                    NetworkStatusChanged?.Invoke(this, args);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the check is logged and swallowed, so the timer keeps firing.
                _logger.ErrorAsync("Error checking network status", ex,
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["Category"] = "System",
                        ["Module"] = "NetworkMonitor"
                    });
            }
        }

        /// <summary>
        /// Uses the availability flag delivered with the event rather than running a fresh check.
        /// </summary>
        private void OnNetworkAvailabilityChanged(object? sender, NetworkAvailabilityEventArgs e)
        {
            HandleNetworkChange(e.IsAvailable, "Network availability changed");
        }

        private void OnNetworkAddressChanged(object? sender, EventArgs e)
        {
            // Address change events carry no status, so connectivity is recomputed here.
            bool isConnected = CheckNetworkConnectivity();
            HandleNetworkChange(isConnected, "Network address changed");
        }

        private void HandleNetworkChange(bool isConnected, string reason)
        {
            if (isConnected != IsOnline)
            {
                bool previousStatus = IsOnline;
                IsOnline = isConnected;

                var args = new NetworkStatusChangedEventArgs
                {
                    IsOnline = isConnected,
                    Timestamp = DateTime.UtcNow,
                    Reason = reason
                };

                _logger.InfoAsync($"Network status changed: {(previousStatus ? "Online" : "Offline")} → {(isConnected ? "Online" : "Offline")}",
                    new System.Collections.Generic.Dictionary<string, object>
                    {
                        ["Category"] = "System",
                        ["Module"] = "NetworkMonitor",
                        ["PreviousStatus"] = previousStatus,
                        ["CurrentStatus"] = isConnected,
                        ["ChangeReason"] = reason
                    });

                NetworkStatusChanged?.Invoke(this, args);
            }
        }

        private bool CheckNetworkConnectivity()
        {
            try
            {
                // Returns false early when the system reports no network at all. Otherwise one
                // interface that is up and is neither loopback nor tunnel is enough; for example,
                // an up Ethernet adapter gives true even if Wi-Fi is down.
                if (!NetworkInterface.GetIsNetworkAvailable())
                    return false;

                foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (networkInterface.OperationalStatus == OperationalStatus.Up &&
                        networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                // Any failure while querying the interfaces is treated as offline.
                return false;
            }
        }

        public void Dispose()
        {
            // Unsubscribes from the events and stops the timer before the timer is disposed.
            StopMonitoring();
            _networkCheckTimer?.Dispose();
        }
    }

    public class NetworkStatusChangedEventArgs : EventArgs
    {
        public bool IsOnline { get; set; }
        public DateTime Timestamp { get; set; }
        public string Reason { get; set; }
    }
}
