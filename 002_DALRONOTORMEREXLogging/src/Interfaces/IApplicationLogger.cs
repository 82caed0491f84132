using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DALRONO.TORMEREX.Logging.Interfaces
{
    /// <summary>
    /// Simplified logging interface for application developers
    /// </summary>
    public interface IApplicationLogger
    {
        /// <summary>
        /// Checks if logging for TRACE level is enabled
        /// </summary>
        bool IsTraceEnabled { get; }
        
        /// <summary>
        /// Checks if logging for DEBUG level is enabled
        /// </summary>
        bool IsDebugEnabled { get; }
        
        /// <summary>
        /// Checks if logging for INFO level is enabled
        /// </summary>
        bool IsInfoEnabled { get; }
        
        /// <summary>
        /// Checks if logging for WARNING level is enabled
        /// </summary>
        bool IsWarningEnabled { get; }
        
        /// <summary>
        /// Checks if logging for ERROR level is enabled
        /// </summary>
        bool IsErrorEnabled { get; }
        
        /// <summary>
        /// Log a message at TRACE level
        /// </summary>
        Task TraceAsync(string message, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a message at DEBUG level
        /// </summary>
        Task DebugAsync(string message, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a message at INFO level
        /// </summary>
        Task InfoAsync(string message, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a message at WARNING level
        /// </summary>
        Task WarningAsync(string message, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a message at ERROR level
        /// </summary>
        Task ErrorAsync(string message, Exception exception = null, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Begin a logical operation scope
        /// </summary>
        IDisposable BeginScope(string scopeName = null, bool createNewCorrelationId = false);
        
        /// <summary>
        /// Begin a logical operation scope asynchronously
        /// </summary>
        Task<IDisposable> BeginScopeAsync(string scopeName = null, bool createNewCorrelationId = false);
        
        /// <summary>
        /// Push a single property to the logging context
        /// </summary>
        IDisposable PushProperty(string key, object value);
        
        /// <summary>
        /// Push multiple properties to the logging context
        /// </summary>
        IDisposable PushProperties(IDictionary<string, object> properties);
        
        /// <summary>
        /// Gets the current correlation ID
        /// </summary>
        string GetCorrelationId();
        
        /// <summary>
        /// Begin performance monitoring for an operation
        /// </summary>
        IDisposable BeginPerformanceScope(string operationName, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Begin performance monitoring for an async operation
        /// </summary>
        IDisposable BeginAsyncPerformanceScope(string operationName, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a user activity
        /// </summary>
        void LogUserActivity(string userId, string activity, string details = null, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log a command execution
        /// </summary>
        void LogCommand(string commandName, object parameters = null, string module = null, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log an event
        /// </summary>
        void LogEvent(string eventName, object eventData = null, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log application startup with environment information
        /// </summary>
        void LogApplicationStartup(string appVersion, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Log application shutdown
        /// </summary>
        void LogApplicationShutdown(string reason = null, IDictionary<string, object> properties = null);
        
        /// <summary>
        /// Creates a crash report for a system exception
        /// </summary>
        string CreateCrashReport(Exception exception, IDictionary<string, object> additionalInfo = null);
    }
}
