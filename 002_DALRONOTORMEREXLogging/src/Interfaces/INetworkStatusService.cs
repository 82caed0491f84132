using System;
using System.Threading.Tasks;
using DALRONO.TORMEREX.Logging.Implementations;

namespace DALRONO.TORMEREX.Logging.Interfaces
{
    /// <summary>
    /// Interface for network status monitoring service
    /// </summary>
    public interface INetworkStatusService
    {
        /// <summary>
        /// Gets whether the network is currently online
        /// </summary>
        bool IsOnline { get; }
        
        /// <summary>
        /// Event raised when network status changes
        /// </summary>
        event EventHandler<NetworkStatusChangedEventArgs> NetworkStatusChanged;
        
        /// <summary>
        /// Starts monitoring network connectivity
        /// </summary>
        Task StartMonitoringAsync();
        
        /// <summary>
        /// Stops monitoring network connectivity
        /// </summary>
        void StopMonitoring();
    }
}
