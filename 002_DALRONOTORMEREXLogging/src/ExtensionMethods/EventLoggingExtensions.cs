/*
 * Builds a property dictionary for an event and passes it, with the event name and data, to
 * IApplicationLogger.LogEvent. Each method starts from caller details captured by the compiler
 * attributes, adds fields for its own kind of event, then copies additionalProperties last, so a
 * caller-supplied key replaces a built-in one of the same name. The methods contain no await, so
 * all work, including the LogEvent call, finishes on the calling thread before the returned task
 * completes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using DALRONO.TORMEREX.Logging.Interfaces;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.Logging.ExtensionMethods
{
    /// <summary>
    /// Provides fully asynchronous extension methods for event logging
    /// </summary>
    public static class EventLoggingExtensions
    {
        /// <summary>
        /// Asynchronously logs a custom event
        /// </summary>
        public static async Task LogEventAsync(
            this IApplicationLogger logger,
            string eventName,
            object eventData = null,
            IDictionary<string, object> additionalProperties = null,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            // Create properties dictionary
            var properties = CreateCallerProperties(callerMemberName, callerFilePath, callerLineNumber);

            // Add additional properties
            if (additionalProperties != null)
            {
                // These are copied over the caller fields, so a key such as "SourceMethod" here
                // overwrites the captured value.
                foreach (var kvp in additionalProperties)
                {
                    properties[kvp.Key] = kvp.Value;
                }
            }

            // Log event with properties
            logger.LogEvent(eventName, eventData, properties);
        }

        /// <summary>
        /// Asynchronously logs a domain event with standardized properties
        /// </summary>
        public static async Task LogDomainEventAsync<T>(
            this IApplicationLogger logger,
            string eventName,
            string entityId,
            object eventData = null,
            IDictionary<string, object> additionalProperties = null,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            // Create properties dictionary
            var properties = CreateCallerProperties(callerMemberName, callerFilePath, callerLineNumber);

            // Add domain-specific fields
            properties["Domain"] = typeof(T).Name;
            // Domain is the simple type name of T; for example, LogDomainEventAsync<Order> gives
            // "Order". Timestamp is taken in UTC at the moment of the call.
            properties["EntityId"] = entityId;
            properties["Timestamp"] = DateTime.UtcNow;

            // Add additional properties
            if (additionalProperties != null)
            {
                // These are applied after Domain, EntityId and Timestamp, so the caller can
                // replace any of those.
                foreach (var kvp in additionalProperties)
                {
                    properties[kvp.Key] = kvp.Value;
                }
            }

            // Log event with properties
            logger.LogEvent(eventName, eventData, properties);
        }

        /// <summary>
        /// Asynchronously logs a state change event
        /// </summary>
        public static async Task LogStateChangeEventAsync<T>(
            this IApplicationLogger logger,
            string entityId,
            object oldState,
            object newState,
            string reason = null,
            IDictionary<string, object> additionalProperties = null,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            // Create properties dictionary
            var properties = CreateCallerProperties(callerMemberName, callerFilePath, callerLineNumber);

            // Add state change specific fields
            properties["EntityType"] = typeof(T).Name;
            // EntityType uses the simple type name of T, which also forms the logged event name.
            // For example, T of Invoice logs "InvoiceStateChanged" with OldState and NewState as
            // the event data.
            properties["EntityId"] = entityId;
            properties["Timestamp"] = DateTime.UtcNow;

            // Only a null reason is left out; an empty string is still recorded.
            if (reason != null)
            {
                properties["Reason"] = reason;
            }

            // Add additional properties
            if (additionalProperties != null)
            {
                // These are applied after EntityType, EntityId, Timestamp and Reason, so a caller
                // key of the same name replaces them; they go into the property set, not into the
                // state change data.
                foreach (var kvp in additionalProperties)
                {
                    properties[kvp.Key] = kvp.Value;
                }
            }

            // Create state change data
            var stateChangeData = new Dictionary<string, object>
            {
                ["OldState"] = oldState,
                ["NewState"] = newState
            };

            // Log event with properties
            logger.LogEvent($"{typeof(T).Name}StateChanged", stateChangeData, properties);
        }

        /// <summary>
        /// Asynchronously logs an integration event (e.g., API call, external system)
        /// </summary>
        public static async Task LogIntegrationEventAsync(
            this IApplicationLogger logger,
            string systemName,
            string eventName,
            object eventData = null,
            bool successful = true,
            IDictionary<string, object> additionalProperties = null,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            // Create properties dictionary
            var properties = CreateCallerProperties(callerMemberName, callerFilePath, callerLineNumber);

            // Add integration specific fields
            properties["SystemName"] = systemName;
            // Successful defaults to true, so a failure is recorded only when the caller passes
            // false. The event name is composed as Integration.{systemName}.{eventName}, for
            // example "Integration.Billing.Charge".
            properties["Successful"] = successful;
            properties["Timestamp"] = DateTime.UtcNow;

            // Add additional properties
            if (additionalProperties != null)
            {
                // These are applied last, so a caller key named SystemName, Successful or
                // Timestamp replaces the value set above.
                foreach (var kvp in additionalProperties)
                {
                    properties[kvp.Key] = kvp.Value;
                }
            }

            // Log event with properties
            logger.LogEvent($"Integration.{systemName}.{eventName}", eventData, properties);
        }

        /// <summary>
        /// Creates a new dictionary on each call, so every event gets its own property set.
        /// Path.GetFileName keeps only the file name, so a path ending in Services/OrderService.cs
        /// yields "OrderService.cs". ThreadId is the ID of the thread calling the logging method.
        /// </summary>
        private static Dictionary<string, object> CreateCallerProperties(string callerMemberName, string callerFilePath, int callerLineNumber)
        {
            return new Dictionary<string, object>
            {
                ["SourceMethod"] = callerMemberName,
                ["SourceFile"] = Path.GetFileName(callerFilePath),
                ["SourceLine"] = callerLineNumber,
                ["ThreadId"] = Thread.CurrentThread.ManagedThreadId
            };
        }
    }
}
