using System;
using System.Reflection;
using DALRONO.TORMEREX.Logging.Implementations;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.Logging.DataDog
{
    /// <summary>
    /// Represents a log event to be sent to DataDog
    /// </summary>
    public class LogEvent : IDataDogObject, IDataDogLogEvent
    {
        /// <summary>
        /// The log message
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// The log level/status (info, error, warn, etc.)
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// The version of the application generating the log
        /// </summary>
        public string version { get; set; }

        /// <summary>
        /// The timestamp when the log was generated
        /// </summary>
        public string timeStamp { get; set; }

        /// <summary>
        /// Correlation ID for tracing related operations
        /// </summary>
        public string correlationId { get; set; }

        /// <summary>
        /// Machine name where the log was generated
        /// </summary>
        public string machineName { get; set; }

        /// <summary>
        /// Application name
        /// </summary>
        public string applicationName { get; set; }

        /// <summary>
        /// Creates a new log event
        /// </summary>
        public LogEvent(string message, LogLevel level, NLog.LogEventInfo info)
        {
            this.message = message;
            // Status and version are fixed at construction; changing the level or assembly
            // afterwards does not update this event.
            status = getLogStatus(level);
            version = getVersion();
            
            // Extract additional info from NLog context
            timeStamp = info.Properties.ContainsKey("Timestamp") ? info.Properties["Timestamp"].ToString() : string.Empty;
            // Each context property is optional; a missing key leaves the field as an empty string
            // rather than null, so serialized events always carry every field.
            correlationId = info.Properties.ContainsKey("CorrelationId") ? info.Properties["CorrelationId"].ToString() : string.Empty;
            machineName = info.Properties.ContainsKey("MachineName") ? info.Properties["MachineName"].ToString() : string.Empty;
            applicationName = info.Properties.ContainsKey("ApplicationName") ? info.Properties["ApplicationName"].ToString() : string.Empty;
        }

        private string getVersion()
        {
            // GetEntryAssembly can return null when there is no managed entry point, hence the
            // "unknown" fallback.
            Assembly thisAssembly = Assembly.GetEntryAssembly();
            if (thisAssembly != null)
            {
                return thisAssembly.GetName().Version.ToString();
            }
            return "unknown";
        }

        private string getLogStatus(LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Warning:
                    return "warn";
                case LogLevel.Debug:
                    return "debug";
                case LogLevel.Error:
                    return "error";
                case LogLevel.Info:
                    return "info";
                case LogLevel.Critical:
                    return "critical";
                case LogLevel.Trace:
                default:
                    // None and any value outside the enum fall through to "trace".
                    return "trace";
            }
        }

        /// <summary>
        /// Sends the log event to DataDog
        /// </summary>
        public void Post()
        {
            // The call's result is not awaited, so Post returns before the send finishes and a
            // failed send is not reported here.
            DataDogClient.PostAsync(this);
        }
    }
}
