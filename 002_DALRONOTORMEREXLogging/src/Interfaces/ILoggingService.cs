using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DALRONO.TORMEREX.Logging.Implementations;

namespace DALRONO.TORMEREX.Logging.Interfaces
{
    /// <summary>
    /// Defines a contract for application-wide logging capabilities
    /// </summary>
    public interface ILoggingService : ILoggingContextManager, IDisposable
    {
        /// <summary>
        /// Log a message at the TRACE level
        /// </summary>
        Task TraceAsync(string message, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a message at the DEBUG level
        /// </summary>
        Task DebugAsync(string message, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a message at the INFO level
        /// </summary>
        Task InfoAsync(string message, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a message at the WARNING level
        /// </summary>
        Task WarningAsync(string message, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a message at the ERROR level
        /// </summary>
        Task ErrorAsync(string message, Exception exception = null, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a user activity
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <param name="activity">Description of the activity</param>
        /// <param name="details">Additional activity details</param>
        /// <param name="properties">Additional properties to include with the log</param>
        Task LogUserActivityAsync(string userId, string activity, string details = null, 
            IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log authentication status change
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <param name="success">Whether the authentication was successful</param>
        /// <param name="properties">Additional properties to include with the log</param>
        Task LogAuthenticationAsync(string userId, bool success, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a command execution
        /// </summary>
        /// <param name="commandName">Command name</param>
        /// <param name="parameters">Command parameters</param>
        /// <param name="module">Optional module providing the command</param>
        /// <param name="properties">Additional properties to include with the log</param>
        Task LogCommandAsync(string commandName, object parameters = null, string module = null, 
            IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log an event
        /// </summary>
        /// <param name="eventName">Event name</param>
        /// <param name="eventData">Event data</param>
        /// <param name="properties">Additional properties to include with the log</param>
        Task LogEventAsync(string eventName, object eventData = null, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log performance metrics
        /// </summary>
        /// <param name="operation">Operation name</param>
        /// <param name="elapsedMilliseconds">Elapsed time in milliseconds</param>
        /// <param name="properties">Additional performance metrics</param>
        Task LogPerformanceAsync(string operation, long elapsedMilliseconds, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Sets the correlation ID for all subsequent logs on this thread
        /// </summary>
        /// <param name="correlationId">Correlation ID to set</param>
        void SetCorrelationId(string correlationId);
        
        /// <summary>
        /// Gets the current correlation ID for this thread
        /// </summary>
        /// <returns>Current correlation ID</returns>
        string GetCorrelationId();
        
        /// <summary>
        /// Sets the correlation ID for all subsequent logs on this thread asynchronously
        /// </summary>
        /// <param name="correlationId">Correlation ID to set</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task SetCorrelationIdAsync(string correlationId);
        
        /// <summary>
        /// Begin a performance monitoring scope asynchronously that automatically logs its duration when disposed
        /// </summary>
        /// <param name="operationName">Name of the operation being monitored</param>
        /// <param name="properties">Additional properties to include with performance logs</param>
        /// <returns>Disposable scope that will log performance data when disposed</returns>
        AsyncPerformanceMonitorScope BeginAsyncPerformanceScope(string operationName, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Sets the minimum log level to capture
        /// </summary>
        /// <param name="level">The minimum log level</param>
        void SetMinimumLogLevel(LogLevel level);
        
        /// <summary>
        /// Configure logging behavior for a specific environment
        /// </summary>
        /// <param name="environment">Environment name (development, staging, production)</param>
        void ConfigureForEnvironment(string environment);
        
        /// <summary>
        /// Enable or disable offline logging (automatic to files when network is unavailable)
        /// </summary>
        /// <param name="enabled">Whether to enable offline logging</param>
        void SetOfflineLogging(bool enabled);
        
        /// <summary>
        /// Log application startup with environment information
        /// </summary>
        void LogApplicationStartup(string appVersion, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log application shutdown with reason
        /// </summary>
        void LogApplicationShutdown(string reason = null, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log an exception with crash report information
        /// </summary>
        string CreateCrashReport(Exception exception, IDictionary<string, object> additionalInfo = null);
        
        /// <summary>
        /// Flush all pending logs
        /// </summary>
        Task FlushAsync();
        
        /// <summary>
        /// Optimize logging for minimal performance impact (development mode)
        /// </summary>
        void OptimizeForPerformance();
        
        /// <summary>
        /// Checks if a specific log level is currently enabled
        /// </summary>
        /// <param name="level">The log level to check</param>
        /// <returns>True if the log level is enabled</returns>
        bool IsEnabled(LogLevel level);
        
        /// <summary>
        /// Begin a performance monitoring scope that automatically logs its duration when disposed (alias for BeginAsyncPerformanceScope)
        /// </summary>
        /// <param name="operationName">The name of the operation being monitored</param>
        /// <param name="properties">Additional properties to log with the performance information</param>
        /// <returns>A disposable object that will stop the timer and log when disposed</returns>
        PerformanceMonitorScope BeginPerformanceScope(string operationName, IDictionary<string, object> properties = null);
        
    }
}
