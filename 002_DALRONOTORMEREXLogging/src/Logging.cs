/*
 * Static logging helpers over NLog. DataDogConfig keeps a trimmed key string. Log sends messages
 * at the level chosen by a LogType value through one shared class logger, and can expand an
 * exception into a multi-line text block. LogBuilder gathers timestamped lines in memory for later
 * output. LogLevel is aliased to NLog's type.
 */
using LogLevel = NLog.LogLevel;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using NLog;
using NLog.Config;
using RestSharp;												
using Newtonsoft.Json.Linq;

namespace DALRONO.TORMEREX.Logging
{
    /// <summary>
    /// Configuracin centralizada para DataDog compatible con .NET Framework 4.8
    /// </summary>
    public static class DataDogConfig
    {
        /// <summary>
        /// Holds a trimmed, non-blank value, or stays null until a valid one is set.
        /// </summary>
        private static string _apiKey;

        /// <summary>
        /// Clave de API de Datadog
        /// </summary>
        public static string ApiKey 
        { 
            get 
            { 
                // Blank values are never stored by the setter, so this returns null until a valid
                // key is assigned.
                if (string.IsNullOrWhiteSpace(_apiKey))
                {
                    return null;
                }
                return _apiKey; 
            }
            set 
            { 
                // Null or blank input is ignored, so the key cannot be cleared. Input such as "
                // abc " is stored as "abc". The comparison uses the untrimmed input.
                if (!string.IsNullOrWhiteSpace(value) && value != _apiKey)
                {
                    _apiKey = value.Trim();
                }
            }
        }
        
        /// <summary>
        /// Verifica si la clave API de Datadog est configurada
        /// </summary>
        public static bool IsApiKeySet => !string.IsNullOrWhiteSpace(_apiKey);
    }
    
    
    public class Log
    {
        /// <summary>
        /// Named after this class, so every message from Log shares one logger name and is routed
        /// by the same NLog rules.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        static string _ConfigurationFile;
        /// <summary>
        /// Gets or sets the NLog configuration file (external configuration file).
        /// </summary>
        public static string ConfigurationFile
        {
            get { return _ConfigurationFile; }
            set { 
                // Builds a configuration from the XML file and assigns it to LogManager, which
                // replaces NLog's configuration for the whole process.
                _ConfigurationFile = value;
                LogManager.Configuration = new XmlLoggingConfiguration(value); 
            }
            
        }
        public static void WriteLogAppver(string messagetext)
        {
            // Stores the value in NLog's global diagnostics context, shared by all threads, where
            // layouts can read it under the key Appver.
            GlobalDiagnosticsContext.Set("Appver", messagetext);
        }
        public static void WriteLog(string Message, LogType logType)
        {
            // A LogType outside the six handled cases falls to default, and nothing is logged.
            switch (logType)
            {
                case LogType.Trace:
                    logger.Trace(Message);
                    break;
                case LogType.Debug:
                    logger.Debug(Message);
                    break;
                case LogType.Info:
                    logger.Info(Message);
                    break;
                case LogType.Warn:
                    logger.Warn(Message);
                    break;
                case LogType.Error:
                    logger.Error(Message);
                    break;
                case LogType.Fatal:
                    logger.Fatal(Message);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Passes the exception object to NLog so layouts can render its type and stack trace
        /// themselves.
        /// </summary>
        public static void WriteException(string Message, LogType logType, Exception ex)
        {
            switch (logType)
            {
                case LogType.Trace:
                    logger.Trace(ex, Message);
                    break;
                case LogType.Debug:
                    logger.Debug(ex, Message);
                    break;
                case LogType.Info:
                    logger.Info(ex, Message);
                    break;
                case LogType.Warn:
                    logger.Warn(ex, Message);
                    break;
                case LogType.Error:
                    logger.Error(ex, Message);
                    break;
                case LogType.Fatal:
                    logger.Fatal(ex, Message);
                    break;
                default:
                    break;
            }
        }
        public static void WriteLog(string CustomMessage, LogType logType, Exception ex)
        {
           
            // The true argument captures file and line data, which are blank or 0 when symbols are
            // missing. If GetFrames returns null, an empty array is used instead.
            var exceptionDetails = from frame in new StackTrace(ex, true).GetFrames() ?? new StackFrame[0]
                                select new
                                {
                                    FileName = frame.GetFileName(),
                                    LineNumber = frame.GetFileLineNumber(),
                                    Method = frame.GetMethod(),
                                    Class = frame.GetMethod().DeclaringType,
                                };
            // The last frame of an exception's trace is the one nearest where it was caught. With
            // no frames, exDetails is null and those fields print blank.
            var exDetails = exceptionDetails.LastOrDefault();
            // An empty CustomMessage is shown as [Custom_Message]. A null one is not replaced and
            // prints blank.
            var exceptionMessageDetails = string.Format("\n" +
                                                    "Custom_Message \t \t\t : {0}\n" +
                                                    "Error_Message            : {1}\n" +
                                                    "Inner_Exception          : {2}\n" +
                                                    "Class                    : {3}\n" +
                                                    "File_Name                : {4}\n" +
                                                    "Method                   : {5}\n" +
                                                    "Line_Number              : {6}\n" +
                                                    "StackTrace               :\n{7}",
                                                    (CustomMessage != string.Empty) ? CustomMessage : "[Custom_Message]",
                                                    ex.Message,
                                                    ex.InnerException != null ? ex.InnerException.Message : "Not_Available",
                                                    exDetails?.Class,
                                                    exDetails?.FileName,
                                                    exDetails?.Method,
                                                    exDetails?.LineNumber,
                                                    ex.StackTrace);
            switch (logType)
            {
                case LogType.Trace:
                    logger.Trace(exceptionMessageDetails);
                    break;
                case LogType.Debug:
                    logger.Debug(exceptionMessageDetails);
                    break;
                case LogType.Info:
                    logger.Info(exceptionMessageDetails);
                    break;
                case LogType.Warn:
                    logger.Warn(exceptionMessageDetails);
                    break;
                case LogType.Error:
                    logger.Error(exceptionMessageDetails);
                    break;
                case LogType.Fatal:
                    logger.Fatal(exceptionMessageDetails);
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Accumulates lines in a StringBuilder, which has no locking, so one instance should be used
    /// by one thread at a time.
    /// </summary>
    public class LogBuilder
    {
        private StringBuilder _stringBuilder;

        public LogBuilder()
        {
            _stringBuilder = new StringBuilder();
        }

        public void AppendLine(string msg)
        {
            // Each line is prefixed with local time in yyyy-MM-dd HH:mm:ss:fff form, using a colon
            // before the milliseconds.
            _stringBuilder.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + " : " + msg);
        }

        public void AppendLine(string msg, params object[] formatParams)
        {
            // String.Format throws a FormatException when msg refers to a placeholder index beyond
            // formatParams.
            _stringBuilder.AppendLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff") + " : " + String.Format(msg, formatParams));
        }

        public override string ToString()
        {
            // Returns all lines appended so far without clearing them.
            return _stringBuilder.ToString();
        }
    }
}
