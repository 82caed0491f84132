namespace DALRONO.TORMEREX.Logging.Interfaces
{
    /// <summary>
    /// Provides configuration parameters for logging
    /// </summary>
    public interface ILoggingConfiguration
    {
        /// <summary>
        /// Gets the minimum log level to capture
        /// </summary>
        LogLevel MinimumLogLevel { get; }
        
        /// <summary>
        /// Gets whether asynchronous logging is enabled
        /// </summary>
        bool AsyncLoggingEnabled { get; }
        
        /// <summary>
        /// Gets whether file logging is enabled
        /// </summary>
        bool FileLoggingEnabled { get; }
        
        /// <summary>
        /// Gets whether database logging is enabled
        /// </summary>
        bool DatabaseLoggingEnabled { get; }
        
        /// <summary>
        /// Gets whether console logging is enabled
        /// </summary>
        bool ConsoleLoggingEnabled { get; }
        
        /// <summary>
        /// Gets the log file directory path
        /// </summary>
        string LogFileDirectory { get; }
        
        /// <summary>
        /// Gets the database file path for SQLite database
        /// </summary>
        string DatabaseFilePath { get; }
        
        /// <summary>
        /// Ensures that the necessary directory structures exist for logging
        /// </summary>
        void EnsureDirectoriesExist();
        
        /// <summary>
        /// Gets the value for a specific configuration key
        /// </summary>
        string GetConfigurationValue(string key, string defaultValue);
    }
}
