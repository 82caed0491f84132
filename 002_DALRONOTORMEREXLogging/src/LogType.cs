namespace DALRONO.TORMEREX.Logging
{
    /// <summary>
    /// Defines the types of logs that can be sent to DataDog
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// Trace level log
        /// </summary>
        Trace,
        
        /// <summary>
        /// Debug level log
        /// </summary>
        Debug,
        
        /// <summary>
        /// Information level log
        /// </summary>
        Info,
        
        /// <summary>
        /// Warning level log
        /// </summary>
        Warn,
        
        /// <summary>
        /// Error level log
        /// </summary>
        Error,
        
        /// <summary>
        /// Fatal level log
        /// </summary>
        Fatal,

        // Other names the business logic logs under, each standing for one of the levels above.
        ERROR = Error, EXCEPTION = Error, Exception = Error, ErrorLog = Error,
        WARNING = Warn,
        INFO = Info, INFORMATION = Info, InfoLog = Info, Audit = Info, BusniessLogicLogs = Info, ServiceLayer = Info,
        HardCoded = Debug, PermanentStack = Debug
    }
}
