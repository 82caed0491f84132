namespace DALRONO.TORMEREX.Logging.DataDog
{
    /// <summary>
    /// Represents a log event to be sent to DataDog
    /// </summary>
    public interface IDataDogLogEvent : IDataDogObject
    {
        /// <summary>
        /// The log message
        /// </summary>
        string message { get; }
        
        /// <summary>
        /// The log level/status (info, error, warn, etc.)
        /// </summary>
        string status { get; }
        
        /// <summary>
        /// The version of the application generating the log
        /// </summary>
        string version { get; }
        
        /// <summary>
        /// The timestamp when the log was generated
        /// </summary>
        string timeStamp { get; }
        
        /// <summary>
        /// Correlation ID for tracing related operations
        /// </summary>
        string correlationId { get; }
        
        /// <summary>
        /// Machine name where the log was generated
        /// </summary>
        string machineName { get; }
        
        /// <summary>
        /// Application name
        /// </summary>
        string applicationName { get; }
    }
}
