using NLog;
using NLog.Config;
using NLog.Common;
using NLog.Targets;
using NLog.Targets.Wrappers;
using DALRONO.TORMEREX.Logging.DataDog;
using DALRONO.TORMEREX.Logging.ExtensionMethods;
using DALRONO.TORMEREX.Logging.Interfaces;
using LogLevel = DALRONO.TORMEREX.Logging.Interfaces.LogLevel;
using DALRONO.TORMEREX.Logging.NLogSQLiteTarget;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    /// <summary>
    /// Concrete implementation of the logging service using NLog
    /// </summary>
    public class LoggingService : LoggingContextManager, ILoggingService
    {
        private readonly Dictionary<LogLevel, NLog.LogLevel> _logLevelMap;
        private readonly int _flushThreshold = 100;
        private readonly TimeSpan _autoFlushInterval = TimeSpan.FromSeconds(3);
        private readonly string _userName;
        private INetworkStatusService? networkStatusService = null;
        private bool _isDisposed = false;
        private readonly List<(NLog.Config.LoggingRule Rule, NLog.Targets.Target Target)> _offlineDetachedTargets = new List<(NLog.Config.LoggingRule Rule, NLog.Targets.Target Target)>();

        /// <summary>
        /// Initializes a new instance of the LoggingService class
        /// </summary>
        /// <param name="loggerName">Logger name</param>
        public LoggingService(string loggerName = "DefaultLogger")
            : base(LogManager.GetLogger(loggerName), new ConcurrentDictionary<string, object>(),
                  CreateAsyncLogQueue(), new LoggingConfiguration().AsyncLoggingEnabled)
        {
            // Callers use this service's LogLevel enum, and this map turns it into NLog levels.
            // Critical maps to Fatal and None to Off. Any lookup with a value not in this map
            // throws KeyNotFoundException.
            _logLevelMap = new Dictionary<LogLevel, NLog.LogLevel>
            {
                { LogLevel.Trace, NLog.LogLevel.Trace },
                { LogLevel.Debug, NLog.LogLevel.Debug },
                { LogLevel.Info, NLog.LogLevel.Info },
                { LogLevel.Warning, NLog.LogLevel.Warn },
                { LogLevel.Error, NLog.LogLevel.Error },
                { LogLevel.Critical, NLog.LogLevel.Fatal },
                { LogLevel.None, NLog.LogLevel.Off }
            };

            networkStatusService = null;
            _userName = Environment.UserName;
            AddGlobalProperty("ApplicationName", _applicationName);
            AddGlobalProperty("MachineName", _machineName);

            // Schema creation runs in the constructor, so the database file and Logs table exist
            // before the first event can be written.
            InitializeDatabaseSchema();
            StartAutoFlushTimer();
        }

        /// <summary>
        /// The queue exists only when the AsyncLoggingEnabled setting is on.
        /// </summary>
        private static AsyncLogQueue CreateAsyncLogQueue()
        {
            return new LoggingConfiguration().AsyncLoggingEnabled ? new AsyncLogQueue(10000, TimeSpan.FromSeconds(3)) : null;
        }

        /// <summary>
        /// Finalizer to ensure cleanup if Dispose is not called
        /// </summary>
        ~LoggingService()
        {
            // The finalizer passes false, so the queue and semaphore are not touched from the
            // finalizer thread.
            Dispose(false);
        }

        /// <summary>
        /// Logs a trace message
        /// </summary>
        public async Task TraceAsync(string message, IDictionary<string, object>? properties = null)
        {
            await LogAsync(message, LogLevel.Trace, properties);
        }

        /// <summary>
        /// Logs a debug message
        /// </summary>
        public async Task DebugAsync(string message, IDictionary<string, object>? properties = null)
        {
            await LogAsync(message, LogLevel.Debug, properties);
        }

        /// <summary>
        /// Logs an informational message
        /// </summary>
        public async Task InfoAsync(string message, IDictionary<string, object>? properties = null)
        {
            await LogAsync(message, LogLevel.Info, properties);
        }

        /// <summary>
        /// Logs a warning message
        /// </summary>
        public async Task WarningAsync(string message, IDictionary<string, object>? properties = null)
        {
            await LogAsync(message, LogLevel.Warning, properties);
        }

        /// <summary>
        /// Logs an error message
        /// </summary>
        public async Task ErrorAsync(string message, Exception? exception = null, IDictionary<string, object>? properties = null)
        {
            var logEvent = CreateEnrichedLogEvent(_logLevelMap[LogLevel.Error], message, properties);
            // Datadog receives the event before the exception details are attached below. The
            // forwarded entry carries only the message and the merged properties.
            await DatadogInsert(message, LogLevel.Error, logEvent);
            if (exception != null)
            {
                logEvent.Exception = exception;

                var exceptionInfo = new Dictionary<string, object>
                {
                    ["Type"] = exception.GetType().FullName,
                    ["Message"] = exception.Message,
                    ["StackTrace"] = exception.StackTrace,
                    ["Source"] = exception.Source
                };

                if (exception.InnerException != null)
                {
                    exceptionInfo["InnerType"] = exception.InnerException.GetType().FullName;
                    exceptionInfo["InnerMessage"] = exception.InnerException.Message;
                    exceptionInfo["InnerStackTrace"] = exception.InnerException.StackTrace;
                }

                // The exception is stored twice: as the event's Exception object for NLog layouts,
                // and as a JSON string under "Exception" for targets that only read properties.
                logEvent.Properties["Exception"] = SerializeToJson(exceptionInfo);
            }

            // Unlike LogAsync, this path enqueues Error events whenever async logging is on.
            // Errors logged through ErrorAsync are therefore not written synchronously.
            if (_asyncLoggingEnabled && _asyncLogQueue != null)
            {
                await _asyncLogQueue.EnqueueAsync(logEvent);
            }
            else
            {
                _logger.Log(logEvent);
            }
        }

        /// <summary>
        /// Logs user activity
        /// </summary>
        public async Task LogUserActivityAsync(string userId, string activity, string details = null, IDictionary<string, object>? properties = null)
        {
            // The merged properties are copied into a pooled dictionary. The event is built inside
            // the callback so it holds its own property copies before the pool reclaims the
            // dictionary.
            DictionaryPoolExtensions.UsePooledDictionary<string, object>(combinedProperties =>
            {
                foreach (var prop in MergeProperties(properties))
                {
                    combinedProperties[prop.Key] = prop.Value;
                }

                combinedProperties["UserId"] = userId;
                combinedProperties["Activity"] = activity;

                if (!string.IsNullOrEmpty(details))
                {
                    combinedProperties["Details"] = details;
                }

                var logEvent = CreateEnrichedLogEvent(NLog.LogLevel.Info, $"User Activity: {activity}", combinedProperties);

                if (_asyncLoggingEnabled && _asyncLogQueue != null)
                {
                    // The enqueued delegate logs through the dedicated "UserActivityLogger". This
                    // lets NLog rules route activity events separately by logger name.
                    _asyncLogQueue.EnqueueAsync(() =>
                    {
                        var activityLogger = LogManager.GetLogger("UserActivityLogger");
                        activityLogger.Log(logEvent);
                    });
                }
                else
                {
                    var activityLogger = LogManager.GetLogger("UserActivityLogger");
                    activityLogger.Log(logEvent);
                }
            });
        }

        /// <summary>
        /// Logs authentication attempts
        /// </summary>
        public async Task LogAuthenticationAsync(string userId, bool success, IDictionary<string, object>? properties = null)
        {
            DictionaryPoolExtensions.UsePooledDictionary<string, object>(combinedProperties =>
            {
                foreach (var prop in MergeProperties(properties))
                {
                    combinedProperties[prop.Key] = prop.Value;
                }

                combinedProperties["UserId"] = userId;
                combinedProperties["Success"] = success;

                var logEvent = CreateEnrichedLogEvent(NLog.LogLevel.Info,
                    $"Authentication {(success ? "succeeded" : "failed")} for user {userId}",
                    combinedProperties);

                if (_asyncLoggingEnabled && _asyncLogQueue != null)
                {
                    // Authentication events go to "AuthenticationLogger" so rules can route them
                    // separately. The message includes the user id as well as the property.
                    _asyncLogQueue.EnqueueAsync(() =>
                    {
                        var authLogger = LogManager.GetLogger("AuthenticationLogger");
                        authLogger.Log(logEvent);
                    });
                }
                else
                {
                    var authLogger = LogManager.GetLogger("AuthenticationLogger");
                    authLogger.Log(logEvent);
                }
            });
        }

        /// <summary>
        /// Logs command execution
        /// </summary>
        public async Task LogCommandAsync(string commandName, object parameters = null, string module = null, IDictionary<string, object>? properties = null)
        {
            DictionaryPoolExtensions.UsePooledDictionary<string, object>(combinedProperties =>
            {
                foreach (var prop in MergeProperties(properties))
                {
                    combinedProperties[prop.Key] = prop.Value;
                }

                combinedProperties["CommandName"] = commandName;

                if (parameters != null)
                {
                    // Parameters are stored as a JSON string. If serialization fails,
                    // SerializeToJson falls back to ToString, so the property is always text.
                    combinedProperties["Parameters"] = SerializeToJson(parameters);
                }

                if (!string.IsNullOrEmpty(module))
                {
                    combinedProperties["Module"] = module;
                }

                var logEvent = CreateEnrichedLogEvent(NLog.LogLevel.Info, $"Command executed: {commandName}", combinedProperties);

                if (_asyncLoggingEnabled && _asyncLogQueue != null)
                {
                    _asyncLogQueue.EnqueueAsync(() =>
                    {
                        var commandLogger = LogManager.GetLogger("CommandLogger");
                        commandLogger.Log(logEvent);
                    });
                }
                else
                {
                    var commandLogger = LogManager.GetLogger("CommandLogger");
                    commandLogger.Log(logEvent);
                }
            });
        }

        /// <summary>
        /// Logs business events
        /// </summary>
        public async Task LogEventAsync(string eventName, object eventData = null, IDictionary<string, object>? properties = null)
        {
            DictionaryPoolExtensions.UsePooledDictionary<string, object>(combinedProperties =>
            {
                foreach (var prop in MergeProperties(properties))
                {
                    combinedProperties[prop.Key] = prop.Value;
                }

                combinedProperties["EventName"] = eventName;

                if (eventData != null)
                {
                    combinedProperties["EventData"] = SerializeToJson(eventData);
                }

                var logEvent = CreateEnrichedLogEvent(NLog.LogLevel.Info, $"Event: {eventName}", combinedProperties);

                if (_asyncLoggingEnabled && _asyncLogQueue != null)
                {
                    _asyncLogQueue.EnqueueAsync(() =>
                    {
                        var eventLogger = LogManager.GetLogger("EventLogger");
                        eventLogger.Log(logEvent);
                    });
                }
                else
                {
                    var eventLogger = LogManager.GetLogger("EventLogger");
                    eventLogger.Log(logEvent);
                }
            });
        }

        /// <summary>
        /// Configures the logger to set minimum log level
        /// </summary>
        public void SetMinimumLogLevel(LogLevel level)
        {
            var nLogLevel = _logLevelMap[level];

            // Update global config
            if (LogManager.Configuration != null)
            {
                foreach (var rule in LogManager.Configuration.LoggingRules)
                {
                    // Only rules matching every logger ("*") are changed. Rules aimed at named
                    // loggers such as "UserActivityLogger" keep their own levels.
                    if (rule.LoggerNamePattern == "*")
                    {
                        // The range always ends at Fatal, so setting a minimum never filters out
                        // anything above it.
                        rule.SetLoggingLevels(nLogLevel, NLog.LogLevel.Fatal);
                    }
                }

                // Changed rules take effect only after existing loggers are reconfigured. Without
                // this call, loggers already created keep their old levels.
                LogManager.ReconfigExistingLoggers();
            }
        }

        /// <summary>
        /// Configures the service's log level for the given environment
        /// </summary>
        public void ConfigureForEnvironment(string environment)
        {
            // Add environment to global properties
            AddGlobalProperty("Environment", environment);

            // Adjust log level based on environment
            switch (environment?.ToLowerInvariant())
            {
                case "dev":
                case "development":
                    SetMinimumLogLevel(LogLevel.Debug);
                    break;
                case "qa":
                case "test":
                case "testing":
                    SetMinimumLogLevel(LogLevel.Info);
                    break;
                case "prod":
                case "production":
                    SetMinimumLogLevel(LogLevel.Warning);
                    break;
            }
        }

        /// <summary>
        /// Configures the logger for offline mode
        /// </summary>
        public void SetOfflineLogging(bool enabled)
        {
            // Check if we're going offline to not lose any critical shutdown logs
            if (LogManager.Configuration != null)
            {
                // Find and disable database target if offline
                foreach (var target in LogManager.Configuration.AllTargets)
                {
                    // Targets are matched by case-sensitive substring of their name. A target
                    // named "Database" is not matched.
                    if (target.Name != null && (target.Name.Contains("database") || target.Name.Contains("network")))
                    {
                        foreach (var rule in LogManager.Configuration.LoggingRules)
                        {
                            foreach (var ruleTarget in rule.Targets)
                            {
                                if (ruleTarget.Name == target.Name)
                                {
                                    // When enabled, a matched target is detached from every rule
                                    // that writes to it. The rule's other targets keep logging.
                                    if (enabled)
                                    {
                                        rule.Targets.Remove(ruleTarget);
                                        _offlineDetachedTargets.Add((rule, ruleTarget));
                                    }
                                    // The break exits only the inner target loop. The outer loop
                                    // still visits every remaining rule.
                                    break;
                                }
                            }
                        }
                    }
                }

                if (!enabled)
                {
                    foreach (var (detachedRule, detachedTarget) in _offlineDetachedTargets)
                    {
                        detachedRule.Targets.Add(detachedTarget);
                    }
                    _offlineDetachedTargets.Clear();
                }

                LogManager.ReconfigExistingLoggers();
            }

            // Add property indicating offline mode
            AddGlobalProperty("IsOffline", enabled);

            // Log state change
            InfoAsync($"Offline logging mode {(enabled ? "enabled" : "disabled")}");
        }

        /// <summary>
        /// Configures async targets for NLog
        /// </summary>
        private void ConfigureAsyncTargets()
        {
            try
            {
                if (LogManager.Configuration == null)
                    return;

                bool configChanged = false;

                // Wrap each target with an AsyncTargetWrapper if not already wrapped
                foreach (var target in LogManager.Configuration.AllTargets)
                {
                    // Skip targets that are already wrapped or are special cases
                    if (target is AsyncTargetWrapper ||
                        target is BufferingTargetWrapper ||
                        target.Name == "console" ||
                        target.Name == "blackhole")
                    {
                        continue;
                    }

                    // Create async wrapper
                    var asyncWrapper = new AsyncTargetWrapper
                    {
                        Name = "async_" + target.Name,
                        WrappedTarget = target,
                        QueueLimit = 10000,
                        OverflowAction = AsyncTargetWrapperOverflowAction.Grow,
                        BatchSize = 100,
                        FullBatchSizeWriteLimit = 5
                    };

                    // Add the wrapped target
                    LogManager.Configuration.AddTarget(asyncWrapper.Name, asyncWrapper);

                    // Update any rules using the original target
                    foreach (var rule in LogManager.Configuration.LoggingRules)
                    {
                        for (int i = 0; i < rule.Targets.Count; i++)
                        {
                            // Rules still point at the raw target until replaced here. Adding the
                            // wrapper alone would leave events bypassing it.
                            if (rule.Targets[i] == target)
                            {
                                rule.Targets[i] = asyncWrapper;
                                configChanged = true;
                            }
                        }
                    }
                }

                // Only reconfigure if changes were made
                if (configChanged)
                {
                    // Loggers are reconfigured only when a rule actually changed, so calling this
                    // again with everything already wrapped is cheap.
                    LogManager.ReconfigExistingLoggers();
                }
            }
            catch (Exception ex)
            {
                // Don't let logging configuration errors crash the app
                InternalLogger.Error(ex, "Failed to configure async targets");
            }
        }
        /// <summary>
        /// Starts a background task that periodically flushes logs
        /// </summary>
        private void StartAutoFlushTimer()
        {
            // Only start if async logging is enabled
            if (!_asyncLoggingEnabled || _asyncLogQueue == null)
                return;

            // Start a background task that periodically flushes logs
            _ = Task.Run(async () =>
            {
                // The loop checks _isDisposed only after each 3-second delay. One more flush can
                // start after disposal.
                while (!_isDisposed)
                {
                    await Task.Delay(_autoFlushInterval);
                    try
                    {
                        await _asyncLogQueue.FlushAsync();
                    }
                    catch (Exception ex)
                    {
                        // Flush errors are reported to NLog's internal log and the loop keeps
                        // running, so one failed flush does not stop later flushes.
                        InternalLogger.Error(ex, "Error during automatic log flush");
                    }
                }
            });
        }

        /// <summary>
        /// Optimizes the logging service for performance
        /// </summary>
        public void OptimizeForPerformance()
        {
            if (LogManager.Configuration == null)
                return;

            // Configure async wrapper for all targets where not already wrapped
            ConfigureAsyncTargets();

            // Configure buffer sizes and flush intervals
            foreach (var target in LogManager.Configuration.AllTargets)
            {
                if (target is BufferingTargetWrapper bufferWrapper)
                {
                    // BufferSize 100 and FlushTimeout 5000 ms mean a buffer is written once it
                    // holds 100 events or after 5 seconds, whichever comes first.
                    bufferWrapper.BufferSize = 100;
                    bufferWrapper.FlushTimeout = 5000;
                }
                else if (target is AsyncTargetWrapper asyncWrapper)
                {
                    asyncWrapper.BatchSize = 100;
                    // With BatchSize 100 and FullBatchSizeWriteLimit 5, one write pass handles up
                    // to 5 full batches, which is 500 events.
                    asyncWrapper.FullBatchSizeWriteLimit = 5;
                    asyncWrapper.QueueLimit = 10000;
                    asyncWrapper.OverflowAction = AsyncTargetWrapperOverflowAction.Grow;
                }
            }

            LogManager.ReconfigExistingLoggers();
        }

        /// <summary>
        /// Logs performance metrics for an operation
        /// </summary>
        public async Task LogPerformanceAsync(string operation, long elapsedMilliseconds, IDictionary<string, object>? properties = null)
        {
            DictionaryPoolExtensions.UsePooledDictionary<string, object>(combinedProperties =>
            {
                // Merge properties
                foreach (var prop in MergeProperties(properties))
                {
                    combinedProperties[prop.Key] = prop.Value;
                }

                // Add performance-specific properties
                combinedProperties["Operation"] = operation;
                combinedProperties["ElapsedMilliseconds"] = elapsedMilliseconds;

                var logEvent = CreateEnrichedLogEvent(NLog.LogLevel.Info,
                    $"Performance: {operation} took {elapsedMilliseconds}ms",
                    combinedProperties);

                if (_asyncLoggingEnabled && _asyncLogQueue != null)
                {
                    _asyncLogQueue.EnqueueAsync(() =>
                    {
                        var perfLogger = LogManager.GetLogger("PerformanceLogger");
                        perfLogger.Log(logEvent);
                    });
                }
                else
                {
                    var perfLogger = LogManager.GetLogger("PerformanceLogger");
                    perfLogger.Log(logEvent);
                }
            });
        }
        /// <summary>
        /// Starts a performance measurement scope that logs timing information when disposed
        /// </summary>
        /// <param name="operationName">Name of the operation being measured</param>
        /// <param name="properties">Additional properties to include with the log</param>
        /// <returns>An IDisposable scope that handles timing and logging when disposed</returns>
        public PerformanceMonitorScope BeginPerformanceScope(string operationName, IDictionary<string, object>? properties = null)
        {
            return new PerformanceMonitorScope(this, operationName, properties);
        }

        /// <summary>
        /// Starts an asynchronous performance measurement scope that logs timing information when disposed
        /// </summary>
        /// <param name="operationName">Name of the operation being measured</param>
        /// <param name="properties">Additional properties to include with the log</param>
        /// <returns>An IAsyncDisposable scope that handles timing and logging when disposed</returns>
        public AsyncPerformanceMonitorScope BeginAsyncPerformanceScope(string operationName, IDictionary<string, object>? properties = null)
        {
            return new AsyncPerformanceMonitorScope(this, operationName, properties);
        }

        /// <summary>
        /// Logs application startup information
        /// </summary>
        /// <param name="appVersion">Application version</param>
        /// <param name="properties">Additional properties</param>
        public void LogApplicationStartup(string appVersion, IDictionary<string, object>? properties = null)
        {
            DictionaryPoolExtensions.UsePooledDictionary<string, object>(combinedProperties =>
            {
                // Add application properties
                foreach (var prop in MergeProperties(properties))
                {
                    combinedProperties[prop.Key] = prop.Value;
                }

                combinedProperties["AppVersion"] = appVersion;
                // StartupTime is stored as an ISO-8601 "O" string in UTC. The value is recorded
                // here, not when the event is written.
                combinedProperties["StartupTime"] = DateTime.UtcNow.ToString("O");
                combinedProperties["ProcessId"] = System.Diagnostics.Process.GetCurrentProcess().Id;
                combinedProperties["CommandLine"] = Environment.CommandLine;
                combinedProperties["OSVersion"] = Environment.OSVersion.ToString();
                combinedProperties["Is64BitProcess"] = Environment.Is64BitProcess;
                combinedProperties["Framework"] = Environment.Version.ToString();

                // Add application-specific info
                var application = Application.Current;
                if (application != null)
                {
                    combinedProperties["StartupUri"] = application.StartupUri?.ToString();
                }

                // Log startup event
                InfoAsync(
                    $"Application started: {_applicationName} v{appVersion}",
                    combinedProperties);
            });
        }

        /// <summary>
        /// Logs application shutdown information
        /// </summary>
        /// <param name="reason">Reason for shutdown</param>
        /// <param name="properties">Additional properties</param>
        public void LogApplicationShutdown(string reason = null, IDictionary<string, object>? properties = null)
        {
            DictionaryPoolExtensions.UsePooledDictionary<string, object>(combinedProperties =>
            {
                // Add shutdown properties
                foreach (var prop in MergeProperties(properties))
                {
                    combinedProperties[prop.Key] = prop.Value;
                }

                combinedProperties["ShutdownTime"] = DateTime.UtcNow;

                if (!string.IsNullOrEmpty(reason))
                {
                    combinedProperties["ShutdownReason"] = reason;
                }

                // Log shutdown event
                var shutdownMessage = $"Application shutting down: {_applicationName}";
                var shutdownEvent = CreateEnrichedLogEvent(_logLevelMap[LogLevel.Info], shutdownMessage, MergeProperties(combinedProperties));
                _logger.Log(shutdownEvent);
                _ = DatadogInsert(shutdownMessage, LogLevel.Info, shutdownEvent);

                // Ensure logs are flushed
                NLog.LogManager.Flush();
            });
        }

        /// <summary>
        /// Creates a crash report with application state information
        /// </summary>
        /// <param name="exception">The exception that caused the crash</param>
        /// <param name="additionalInfo">Additional information to include in the crash report</param>
        /// <returns>The path to the crash report file, or null if it could not be created</returns>
        public string CreateCrashReport(Exception exception, IDictionary<string, object>? additionalInfo = null)
        {
            string crashFile = string.Empty;
            try
            {
                // Log the crash event
                ErrorAsync("Application crash", exception, additionalInfo);

                // Create directory for crash reports
                string crashPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    _applicationName,
                    "CrashReports");

                Directory.CreateDirectory(crashPath);
                // The file name pairs a local time stamp with a GUID in "N" format, so two crashes
                // in the same second still get distinct files. Example: Crash_20240102_130405_<32
                // hex digits>.json.
                crashFile = Path.Combine(crashPath, $"Crash_{DateTime.Now:yyyyMMdd_HHmmss}_{Guid.NewGuid():N}.json");

                // Use the dictionary pool with a return value
                return DictionaryPoolExtensions.UsePooledDictionary<string, object, string>(crashReport =>
                {
                    crashReport["Application"] = _applicationName;
                    crashReport["Timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    crashReport["MachineName"] = _machineName;
                    crashReport["UserName"] = _userName;
                    crashReport["ProcessId"] = System.Diagnostics.Process.GetCurrentProcess().Id;
                    crashReport["CommandLine"] = Environment.CommandLine;
                    crashReport["OSVersion"] = Environment.OSVersion.ToString();
                    crashReport["DotNetVersion"] = Environment.Version.ToString();
                    crashReport["CorrelationId"] = _correlationId;

                    // Add additional information
                    if (additionalInfo != null)
                    {
                        crashReport["AdditionalInfo"] = additionalInfo;
                    }

                    // Add exception details
                    var exceptionInfo = DictionaryPool<string, object>.Get();
                    try
                    {
                        exceptionInfo["Type"] = exception.GetType().FullName;
                        exceptionInfo["Message"] = exception.Message;
                        exceptionInfo["Source"] = exception.Source;
                        exceptionInfo["StackTrace"] = exception.StackTrace;

                        if (exception.InnerException != null)
                        {
                            var innerInfo = DictionaryPool<string, object>.Get();
                            try
                            {
                                innerInfo["Type"] = exception.InnerException.GetType().FullName;
                                innerInfo["Message"] = exception.InnerException.Message;
                                innerInfo["StackTrace"] = exception.InnerException.StackTrace;
                                // The inner-exception details are copied into a new dictionary
                                // before the pooled one is returned. Otherwise the report would
                                // hold a dictionary cleared by Return.
                                exceptionInfo["InnerException"] = new Dictionary<string, object>(innerInfo);
                            }
                            finally
                            {
                                DictionaryPool<string, object>.Return(innerInfo);
                            }
                        }

                        // The same copy-before-return rule applies to the outer exception details.
                        crashReport["Exception"] = new Dictionary<string, object>(exceptionInfo);
                    }
                    finally
                    {
                        DictionaryPool<string, object>.Return(exceptionInfo);
                    }

                    // Add application state information
                    var application = Application.Current;
                    if (application != null)
                    {
                        var wpfInfo = DictionaryPool<string, object>.Get();
                        try
                        {
                            wpfInfo["MainWindow"] = application.Dispatcher.CheckAccess() ? application.MainWindow?.GetType().FullName : null;
                            wpfInfo["StartupUri"] = application.StartupUri?.ToString();
                            // Only the dispatcher thread's id is read. MainWindow is read only on
                            // the dispatcher thread; StartupUri on whichever thread creates the report.
                            wpfInfo["DispatcherThreadId"] = application.Dispatcher.Thread.ManagedThreadId;
                            crashReport["WPF"] = new Dictionary<string, object>(wpfInfo);
                        }
                        finally
                        {
                            DictionaryPool<string, object>.Return(wpfInfo);
                        }
                    }

                    string serialized = SerializeToJson(crashReport);
                    File.WriteAllText(crashFile, serialized);

                    // Log the crash report location
                    InfoAsync($"Crash report created at {crashFile}");

                    return crashFile;
                });
            }
            catch (Exception ex)
            {
                // Last-resort error handling for crash report creation
                ErrorAsync("Failed to create crash report", ex);
                // Any failure, including a null exception, returns null, so callers must handle a
                // missing path.
                return null;
            }
        }

        /// <summary>
        /// Logs a message asynchronously at the specified level
        /// </summary>
        public async Task LogAsync(string message, LogLevel level, IDictionary<string, object>? properties = null)
        {
            var combinedProperties = MergeProperties(properties);

            // Add offline generated state if network service is available
            if (networkStatusService != null)
            {
                // The value is inverted, so IsOfflineGenerated is true when the event was created
                // while the service reported offline.
                combinedProperties["IsOfflineGenerated"] = !networkStatusService.IsOnline;
            }

            var logEvent = CreateEnrichedLogEvent(_logLevelMap[level], message, combinedProperties);
            // The event goes to Datadog before it is queued or logged locally. This post is
            // awaited, so a slow network call delays local logging of every level routed through
            // here.
            await DatadogInsert(message, level, logEvent);
            // Use async logging for better performance if available
            if (_asyncLoggingEnabled && _asyncLogQueue != null && level != LogLevel.Critical && level != LogLevel.Error)
            {
                // Critical & Error logs are processed sync to ensure delivery
                await _asyncLogQueue.EnqueueAsync(logEvent);
            }
            else
            {
                // Fall back to synchronous logging
                _logger.Log(logEvent);
            }
        }
        private async Task DatadogInsert(string message, LogLevel level, LogEventInfo logEvent)
        {
            // A network status service, once set, takes precedence. Without one, the check falls
            // back to whether any network interface is up.
            bool hasNetwork = networkStatusService?.IsOnline ?? NetworkInterface.GetIsNetworkAvailable();
            // send to datadog
            if (hasNetwork)
            {
                try
                {
                    var ddog = new LogEvent(message, level, logEvent);
                    await DataDogClient.PostAsync(ddog);
                }
                catch (Exception ex)
                {
                    // A failure to reach Datadog is logged locally as a warning and swallowed, so
                    // a network error never reaches the caller.
                    _logger.Warn($"[Datadog] Failed to send log: {ex.Message}");
                }
            }
            else
            {
                _logger.Info($"[Datadog] Skipped sending log because offline.");
            }
        }
        /// <summary>
        /// Creates a log event enriched with core, global and system context properties
        /// </summary>
        private LogEventInfo CreateEnrichedLogEvent(NLog.LogLevel level, string message,
    IDictionary<string, object> properties = null,
    bool includeSystemContext = true)
        {
            var logEvent = new LogEventInfo(level, _logger.Name, message);

            // Always add critical properties directly for database logging
            logEvent.Properties["Timestamp"] = DateTime.UtcNow.ToString("O");
            logEvent.Properties["CorrelationId"] = _correlationId;
            logEvent.Properties["MachineName"] = _machineName;

            // Add global properties directly
            foreach (var prop in _globalProperties)
            {
                // Skip if already added to avoid overwriting
                if (!logEvent.Properties.ContainsKey(prop.Key))
                {
                    logEvent.Properties[prop.Key] = prop.Value;
                }
            }

            // Add custom properties
            if (properties != null)
            {
                foreach (var prop in properties)
                {
                    logEvent.Properties[prop.Key] = prop.Value;
                }
            }

            if (includeSystemContext)
            {
                // Only include expensive system context properties for errors or verbose logging
                if (level >= NLog.LogLevel.Warn || _logger.IsDebugEnabled)
                {
                    GetSystemContextInfo(logEvent);
                }
            }

            return logEvent;
        }
        private void EnsureCoreProperties(LogEventInfo logEvent)
        {
            // Add critical properties directly so they appear in database columns
            logEvent.Properties["Timestamp"] = DateTime.UtcNow.ToString("O");
            logEvent.Properties["CorrelationId"] = _correlationId;
            logEvent.Properties["MachineName"] = _machineName;
        }
        /// <summary>
        /// Creates an enriched log event with contextual properties
        /// </summary>
        private LogEventInfo CreateLogEvent(NLog.LogLevel level, string message, IDictionary<string, object>? properties = null)
        {
            var logEvent = new LogEventInfo(level, _logger.Name, message);

            // Add global properties
            foreach (var prop in _globalProperties)
            {
                logEvent.Properties[prop.Key] = prop.Value;
            }

            // Add correlation ID
            logEvent.Properties["CorrelationId"] = _correlationId;

            // Add thread information when running inside an application
            var application = Application.Current;
            if (application != null)
            {
                logEvent.Properties["IsUIThread"] = System.Threading.Thread.CurrentThread == application.Dispatcher.Thread;
                logEvent.Properties["ThreadId"] = System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            // Add timestamp
            logEvent.Properties["Timestamp"] = DateTime.UtcNow.ToString("o");

            // Add custom properties
            if (properties != null)
            {
                foreach (var prop in properties)
                {
                    logEvent.Properties[prop.Key] = prop.Value;
                }
            }

            return logEvent;
        }

        /// <summary>
        /// Merges global properties with provided properties, using dictionary pooling
        /// </summary>
        private Dictionary<string, object> MergeProperties(IDictionary<string, object>? properties)
        {
            var combined = DictionaryPool<string, object>.Get();

            try
            {
                // Add global properties first
                foreach (var prop in _globalProperties)
                {
                    combined[prop.Key] = prop.Value;
                }

                // Add provided properties
                if (properties != null)
                {
                    foreach (var prop in properties)
                    {
                        combined[prop.Key] = prop.Value;
                    }
                }

                // Always add correlation ID
                combined["CorrelationId"] = _correlationId;

                // Create a copy to return (to avoid returning a dictionary that will be cleared)
                return new Dictionary<string, object>(combined);
            }
            finally
            {
                // Return the dictionary to the pool
                DictionaryPool<string, object>.Return(combined);
            }
        }

        /// <summary>
        /// Adds system context information to a log event
        /// </summary>
        public void GetSystemContextInfo(LogEventInfo logEvent)
        {
            // Add cached system information
            if (!logEvent.Properties.ContainsKey("AssemblyVersion"))
            {
                logEvent.Properties["AssemblyVersion"] = SystemContextCache.AssemblyVersion;
            }

            // Add cached process information
            if (!logEvent.Properties.ContainsKey("ProcessStartTime"))
            {
                logEvent.Properties["ProcessStartTime"] = SystemContextCache.ProcessStartTime.ToString("O");
            }

            if (!logEvent.Properties.ContainsKey("ProcessMemoryUsedMB"))
            {
                logEvent.Properties["ProcessMemoryUsedMB"] = SystemContextCache.MemoryUsageMB;
            }

            // Add cached network availability
            if (!logEvent.Properties.ContainsKey("IsNetworkAvailable"))
            {
                logEvent.Properties["IsNetworkAvailable"] = SystemContextCache.IsNetworkAvailable;
            }

            // Add any other needed properties using the cache
            if (!logEvent.Properties.ContainsKey("ProcessId"))
            {
                logEvent.Properties["ProcessId"] = SystemContextCache.ProcessId;
            }
        }

        /// <summary>
        /// Serializes an object to JSON
        /// </summary>
        private string SerializeToJson(object value)
        {
            try
            {
                return JsonSerializer.Serialize(value, _jsonOptions);
            }
            catch (Exception)
            {
                // If serialization throws, the value's ToString is used instead. A null value
                // becomes the literal text "null".
                return value?.ToString() ?? "null";
            }
        }

        /// <summary>
        /// Logs network status changes
        /// </summary>
        private async void OnNetworkStatusChanged(object sender, NetworkStatusChangedEventArgs e)
        {
            // Log the network status change
            await InfoAsync(
                $"Network status changed to {(e.IsOnline ? "Online" : "Offline")}",
                new Dictionary<string, object>
                {
                    ["Category"] = "System",
                    ["Module"] = "NetworkMonitor",
                    ["NetworkStatus"] = e.IsOnline ? "Online" : "Offline",
                    ["ChangeReason"] = e.Reason,
                    ["Timestamp"] = e.Timestamp
                });
        }

        /// <summary>
        /// Sets offline mode explicitly (beyond just network availability)
        /// </summary>
        public async Task SetOfflineModeAsync(bool isOffline, string reason = null)
        {
            await InfoAsync(
                $"Application {(isOffline ? "entering" : "exiting")} offline mode",
                new Dictionary<string, object>
                {
                    ["Category"] = "System",
                    ["Module"] = "OfflineMode",
                    ["IsOfflineMode"] = isOffline,
                    ["Reason"] = reason ?? "Manual toggle"
                });
        }
        /// <summary>
        /// Configures the logging service to use network status information
        /// </summary>
        public void SetNetworkStatusService(INetworkStatusService statusService)
        {
            networkStatusService = statusService;
            // Passing null clears the service but never unsubscribes the handler from an earlier
            // service.
            if (networkStatusService != null)
            {
                // Subscribe to network status changes
                networkStatusService.NetworkStatusChanged += OnNetworkStatusChanged;
            }
        }

        /// <summary>
        /// Ensures the SQLite logging database schema exists
        /// </summary>
        private void InitializeDatabaseSchema()
        {
            try
            {
                // Only proceed if database logging is enabled
                string databaseLoggingEnabled = GetConfigurationValue("AppSettings.DatabaseLoggingEnabled", "true");
                // The database schema is created only when the DatabaseLoggingEnabled setting is
                // "true", compared without regard to case. A missing key falls back to "true", so
                // an unset value still creates the schema. Any other value, including "yes" or
                // "1", skips it.
                if (!string.Equals(databaseLoggingEnabled?.ToLower(), "true", StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                // Get database path using same logic as NLog.config
                var companyNameFolder = GetConfigurationValue("AppSettings.CompanyLocalPathName", "Example Company");
                // The Environment setting becomes a path segment. When it is empty, Path.Combine
                // skips it, so the database lands directly under the company folder.
                var environment = GetConfigurationValue("AppSettings.Environment", "");
                var sdfFolder = "SDF";

                var logPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    companyNameFolder, environment ?? "", sdfFolder);

                // This path is meant to match the one NLog.config builds. If the two differ, the
                // schema is created for a database NLog never writes to.
                var dbPath = Path.Combine(logPath, "Logs.db");

                // Ensure the directory exists
                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }

                // Connect directly to the database 
                using (var connection = new SQLiteConnection($"Data Source={dbPath};Version=3;"))
                {
                    connection.Open();

                    // Create Logs table matching the schema defined in NLog.config
                    using (var command = new SQLiteCommand(@"CREATE TABLE IF NOT EXISTS Logs (
                    Id INTEGER PRIMARY KEY AUTOINCREMENT,
                    TimeStamp TEXT NOT NULL,
                    Level TEXT NOT NULL,
                    Message TEXT NOT NULL,
                    Exception TEXT,
                    Properties TEXT,
                    CorrelationId TEXT
                );
                
                CREATE INDEX IF NOT EXISTS idx_logs_timestamp ON Logs(TimeStamp);
                CREATE INDEX IF NOT EXISTS idx_logs_level ON Logs(Level);
                CREATE INDEX IF NOT EXISTS idx_logs_correlation ON Logs(CorrelationId);", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }

                InternalLogger.Info($"Database schema initialized at: {dbPath}");
            }
            catch (Exception ex)
            {
                // Schema errors are only sent to NLog's internal log, so the service still
                // constructs when the database cannot be opened.
                InternalLogger.Error(ex, "Failed to initialize database schema");
            }
        }

        /// <summary>
        /// Gets a configuration value from app.config
        /// </summary>
        private string GetConfigurationValue(string key, string defaultValue)
        {
            try
            {
                // The "AppSettings." prefix is stripped, because ConfigurationManager.AppSettings
                // keys hold only the bare name.
                return ConfigurationManager.AppSettings[key.Replace("AppSettings.", "")] ?? defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// Flushes all pending log messages
        /// </summary>
        public async Task FlushAsync()
        {
            if (_asyncLoggingEnabled && _asyncLogQueue != null)
            {
                await _asyncLogQueue.FlushAsync();
            }

            // The async queue is drained first, then NLog's own targets, so queued events get into
            // NLog before its flush.
            await Task.Run(() => NLog.LogManager.Flush());
        }

        /// <summary>
        /// Checks if logging is enabled for the specified level
        /// </summary>
        public bool IsEnabled(LogLevel level)
        {
            return _logger.IsEnabled(_logLevelMap[level]);
        }

        /// <summary>
        /// Disposes resources used by the logging service
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Dispose pattern
        /// </summary>
        /// <param name="disposing">True if disposing managed resources</param>
        protected virtual void Dispose(bool disposing)
        {
            if (_isDisposed)
                return;

            if (disposing)
            {
                // Flush logs before disposing
                try
                {
                    // FlushAsync is started but not awaited, so disposal of the queue below can
                    // run before the flush finishes.
                    FlushAsync();
                }
                catch
                {
                    // Ignore exceptions during dispose
                }

                // Dispose async queue if enabled
                if (_asyncLoggingEnabled && _asyncLogQueue != null)
                {
                    _asyncLogQueue.Dispose();
                }

                // Dispose the semaphore
                _semaphore.Dispose();
            }

            // The flag is set even when not disposing, so a later Dispose after the finalizer does
            // nothing.
            _isDisposed = true;
        }

        // Simple IDisposable implementation that runs an action once
        private class DisposableAction : IDisposable
        {
            private readonly Action _action;
            private bool _disposed = false;

            public DisposableAction(Action action)
            {
                _action = action ?? throw new ArgumentNullException(nameof(action));
            }

            public void Dispose()
            {
                if (_disposed) return;
                // _disposed is set only after the action succeeds. An action that throws can be
                // run again by a later Dispose.
                _action();
                _disposed = true;
            }
        }

        // IDisposable implementation for combining multiple disposables
        private class CompositeDisposable : IDisposable
        {
            private readonly List<IDisposable> _disposables;
            private bool _disposed = false;

            public CompositeDisposable(List<IDisposable> disposables)
            {
                _disposables = disposables ?? throw new ArgumentNullException(nameof(disposables));
            }

            public void Dispose()
            {
                if (_disposed) return;

                foreach (var disposable in _disposables)
                {
                    // If one disposable throws, the rest are skipped and _disposed stays false.
                    disposable.Dispose();
                }

                _disposed = true;
            }
        }
        // IDisposable implementation for scoped properties
        private class ScopedPropertyDisposer : IDisposable
        {
            private readonly string _key;
            private readonly bool _hadValue;
            private readonly object _originalValue;
            private readonly ConcurrentDictionary<string, object> _globalProperties;
            private readonly IDisposable _scopeContextDisposable;
            private bool _disposed = false;

            public ScopedPropertyDisposer(
                string key,
                bool hadValue,
                object originalValue,
                ConcurrentDictionary<string, object> globalProperties,
                IDisposable scopeContextDisposable)
            {
                _key = key;
                _hadValue = hadValue;
                _originalValue = originalValue;
                _globalProperties = globalProperties;
                _scopeContextDisposable = scopeContextDisposable;
            }

            public void Dispose()
            {
                if (_disposed) return;

                // Dispose NLog scope context first
                _scopeContextDisposable?.Dispose();

                // Restore the original global property value or remove if it didn't exist before
                if (_globalProperties != null)
                {
                    if (_hadValue)
                    {
                        // When a value existed before the scope, it is written back. Otherwise the
                        // key is removed, so a scoped property never outlives its scope.
                        _globalProperties[_key] = _originalValue;
                    }
                    else
                    {
                        _globalProperties.TryRemove(_key, out _);
                    }
                }

                _disposed = true;
            }
        }
    }
}
