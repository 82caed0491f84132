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
        Fatal
    }
}
