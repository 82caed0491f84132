namespace DALRONO.TORMEREX.Logging.Interfaces
{
    /// <summary>
    /// Defines log levels used for categorizing the severity of log messages
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Most detailed log level, used only for development
        /// </summary>
        Trace,
        
        /// <summary>
        /// Debug information useful during development
        /// </summary>
        Debug,
        
        /// <summary>
        /// Informational messages highlighting the progress of the application
        /// </summary>
        Info,
        
        /// <summary>
        /// Warning messages highlighting potentially harmful situations
        /// </summary>
        Warning,
        
        /// <summary>
        /// Error events that might still allow the application to continue running
        /// </summary>
        Error,
        
        /// <summary>
        /// Critical errors that may lead to application termination
        /// </summary>
        Critical,
        
        /// <summary>
        /// No logging - used to disable logging
        /// </summary>
        None
    }
}
