using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using DALRONO.TORMEREX.Logging.Interfaces;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.Logging.ExtensionMethods
{
    /// <summary>
    /// Provides fully asynchronous extension methods for contextual logging
    /// </summary>
    public static class LoggingExtensions
    {
        /// <summary>
        /// Starts tracking execution within a logging scope based on the method's context (non-blocking)
        /// </summary>
        /// <param name="logger">The asynchronous logger</param>
        /// <param name="scopeName">Optional name for the scope</param>
        /// <param name="callerMemberName">Automatically determined method name</param>
        /// <param name="callerFilePath">Automatically determined file path</param>
        /// <param name="callerLineNumber">Automatically determined line number</param>
        /// <returns>A disposable scope that automatically restores the logging context when disposed</returns>
        public static IDisposable BeginMethodScope(
            this IApplicationLogger logger,
            string scopeName = null,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            // Only create scopes for debug-level logging to minimize overhead
            if (!logger.IsDebugEnabled)
                return new DummyDisposable();

            // Use the method name as scope name if not specified
            var scope = scopeName ?? callerMemberName;

            // Create the logging scope
            var disposable = logger.BeginScope(scope);

            // Add the method context to properties
            var properties = new Dictionary<string, object>
            {
                ["Method"] = callerMemberName,
                ["File"] = Path.GetFileName(callerFilePath),
                ["Line"] = callerLineNumber
            };

            // Push the properties for this scope
            logger.PushProperties(properties);

            // Return the scope
            return disposable;
        }

        /// <summary>
        /// Starts tracking execution within a logging scope based on a module/service context (non-blocking)
        /// </summary>
        public static IDisposable BeginModuleScope<T>(this IApplicationLogger logger, string operation = null)
        {
            // Scope example: type Order with operation Save gives Order.Save; a null or empty
            // operation gives just Order.
            var baseScope = typeof(T).Name;
            var scope = string.IsNullOrEmpty(operation) ? baseScope : $"{baseScope}.{operation}";

            // Create the logging scope
            var disposable = logger.BeginScope(scope);

            // Add the module context to properties
            logger.PushProperty("ModuleType", typeof(T).FullName);

            // Return the scope for module-level tracking
            return disposable;
        }

        /// <summary>
        /// Executes the given function and logs its execution with a tracking scope
        /// </summary>
        public static async Task<T> ExecuteWithLoggingAsync<T>(
            this IApplicationLogger logger,
            Func<Task<T>> function,
            string operationName = null,
            bool createNewCorrelationId = false,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            var operation = operationName ?? callerMemberName;
            // A scope is opened only when a new correlation id is requested; otherwise the
            // caller's scope is used.
            IDisposable scope = createNewCorrelationId ?
                await logger.BeginScopeAsync(operation, true) :
                null;

            try
            {
                var properties = new Dictionary<string, object>
                {
                    ["Operation"] = operation,
                    ["Method"] = callerMemberName,
                    ["File"] = Path.GetFileName(callerFilePath),
                    ["Line"] = callerLineNumber
                };

                // The pushed properties stay in effect for the start and end debug logs and for
                // the function's own logging.
                using (logger.PushProperties(properties))
                {

                    // Debug log
                    await logger.DebugAsync($"Starting operation: {operation}");

                    // Execute the function
                    var result = await function();

                    // Debug log
                    await logger.DebugAsync($"Completed operation: {operation}");

                    return result;
                }
            }
            catch (Exception ex)
            {
                // Log the error in a non-blocking way
                await logger.ErrorAsync($"Error in operation: {operation}", ex);
                // The exception is rethrown after logging, so callers still see the failure.
                throw;
            }
            finally
            {
                // Disposed after the error log, so the error is still written inside the scope.
                scope?.Dispose();
            }
        }

        /// <summary>
        /// Executes the given action and logs its execution with a tracking scope
        /// </summary>
        public static async Task ExecuteWithLoggingAsync(
            this IApplicationLogger logger,
            Func<Task> function,
            string operationName = null,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            var operation = operationName ?? callerMemberName;
            // Unlike the generic overload, this one always opens a performance scope, which is
            // disposed in finally on both success and failure.
            var perfScope = logger.BeginAsyncPerformanceScope(operation);
            try
            {
                // Debug log
                await logger.DebugAsync($"Starting operation: {operation}", new Dictionary<string, object>
                {
                    ["Method"] = callerMemberName,
                    ["File"] = Path.GetFileName(callerFilePath),
                    ["Line"] = callerLineNumber
                });

                // Execute the function
                await function();

                // Debug log
                await logger.DebugAsync($"Completed operation: {operation}");
            }
            catch (Exception ex)
            {
                // Log the error in a non-blocking way
                await logger.ErrorAsync($"Error in operation: {operation}", ex);
                throw;
            }
            finally
            {
                perfScope?.Dispose();
            }
        }

        /// <summary>
        /// Creates properties that include method context information for structured logging
        /// </summary>
        public static Dictionary<string, object> CreateCallerProperties(
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            // Uses the same keys as the method scope, plus ThreadId, which is the thread that
            // built this dictionary.
            return new Dictionary<string, object>
            {
                ["Method"] = callerMemberName,
                ["File"] = Path.GetFileName(callerFilePath),
                ["Line"] = callerLineNumber,
                ["ThreadId"] = Thread.CurrentThread.ManagedThreadId
            };
        }

        /// <summary>
        /// A dummy disposable that does nothing (for when scope is not needed)
        /// </summary>
        private class DummyDisposable : IDisposable
        {
            /// <summary>
            /// Returned when debug logging is off, so callers can dispose without a null check.
            /// </summary>
            public void Dispose() { }
        }
    }
}
