/*
 * Gives derived services structured debug logging around their operations, with every entry tagged
 * with the concrete service's type name, which is captured at construction. LogOperationStart and
 * LogOperationComplete start a log write and return without awaiting it. Their Async variants
 * await the write. ExecuteOperationAsync wraps a supplied delegate in the logger's
 * ExecuteWithLoggingAsync and runs the awaited variants around it, so the start entry, the work
 * and the completion entry happen in that order.
 */
using DALRONO.TORMEREX.Logging.ExtensionMethods;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DALRONO.TORMEREX.UIPresentation.Base
{
    /// <summary>
    /// Base class for services that need logging capabilities
    /// </summary>
    public abstract class LoggingServiceBase
    {
        protected readonly IApplicationLogger Logger;
        private readonly string _serviceName;

        /// <summary>
        /// Initializes a new instance of the LoggingServiceBase class.
        /// </summary>
        /// <param name="logger">Logger instance</param>
        protected LoggingServiceBase(IApplicationLogger logger)
        {
            Logger = logger ?? throw new ArgumentNullException(nameof(logger));
            // GetType returns the runtime type, so an instance of a subclass records the
            // subclass's name rather than LoggingServiceBase.
            _serviceName = GetType().Name;

            // The returned task is discarded, so construction continues before the debug entry is
            // written.
            Logger.DebugAsync($"Creating service {_serviceName}", new Dictionary<string, object>
            {
                ["ServiceType"] = GetType().FullName
            });
        }

        /// <summary>
        /// Logs the start of a service operation.
        /// </summary>
        protected void LogOperationStart(string operationName, object? parameters = null)
        {
            var properties = new Dictionary<string, object>
            {
                ["Service"] = _serviceName,
                ["Operation"] = operationName
            };

            // Parameters are stored as their ToString text; when they are null, the Parameters key
            // is left out rather than logged empty.
            if (parameters != null)
                properties["Parameters"] = parameters.ToString();

            Logger.DebugAsync($"Starting operation {operationName}", properties);
        }

        /// <summary>
        /// Logs the completion of a service operation.
        /// </summary>
        protected void LogOperationComplete(string operationName, object? result = null)
        {
            var properties = new Dictionary<string, object>
            {
                ["Service"] = _serviceName,
                ["Operation"] = operationName
            };

            if (result != null)
                properties["Result"] = result.ToString();

            Logger.DebugAsync($"Completed operation {operationName}", properties);
        }

        /// <summary>
        /// Executes an async operation with logging
        /// </summary>
        protected async Task<T> ExecuteOperationAsync<T>(Func<Task<T>> func, string operationName, object? parameters = null)
        {
            // The whole sequence runs as one delegate, so the wrapper surrounds both log entries
            // and the call to func.
            return await Logger.ExecuteWithLoggingAsync(async () =>
            {
                await LogOperationStartAsync(operationName, parameters);
                // If func throws, the completion entry below is skipped and the exception leaves
                // this lambda.
                var result = await func();
                // For a value-type T the boxed result is never null, so a T = int call that
                // returns 0 still logs Result as "0".
                await LogOperationCompleteAsync(operationName, result);
                return result;
            }, operationName);
        }

        /// <summary>
        /// Logs the start of a service operation asynchronously.
        /// </summary>
        protected async Task LogOperationStartAsync(string operationName, object? parameters = null)
        {
            var properties = new Dictionary<string, object>
            {
                ["Service"] = _serviceName,
                ["Operation"] = operationName
            };

            if (parameters != null)
                properties["Parameters"] = parameters.ToString();

            await Logger.DebugAsync($"Starting operation {operationName}", properties);
        }

        /// <summary>
        /// Logs the completion of a service operation asynchronously.
        /// </summary>
        protected async Task LogOperationCompleteAsync(string operationName, object? result = null)
        {
            var properties = new Dictionary<string, object>
            {
                ["Service"] = _serviceName,
                ["Operation"] = operationName
            };

            if (result != null)
                properties["Result"] = result.ToString();

            await Logger.DebugAsync($"Completed operation {operationName}", properties);
        }
    }
}
