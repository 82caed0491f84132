using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using NLog;
using DALRONO.TORMEREX.Logging.ExtensionMethods;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    /// <summary>
    /// Times an operation from construction until Dispose, then logs the elapsed time along with
    /// the caller's properties.
    /// </summary>
    public class PerformanceMonitorScope : IDisposable
    {
        private readonly LoggingService _loggingService;
        private readonly string _operationName;
        private readonly IDictionary<string, object> _properties;
        private readonly Stopwatch _stopwatch;
        private int _disposed;
        public PerformanceMonitorScope(
            LoggingService loggingService,
            string operationName,
            IDictionary<string, object> properties = null)
        {
            _loggingService = loggingService ?? throw new ArgumentNullException(nameof(loggingService));
            _operationName = operationName ?? throw new ArgumentNullException(nameof(operationName));
            _properties = properties;
            _stopwatch = Stopwatch.StartNew();
        }

        /// <summary>
        /// Gets the elapsed time in milliseconds
        /// </summary>
        public long ElapsedMilliseconds => _stopwatch.ElapsedMilliseconds;

        /// <summary>
        /// Gets the elapsed time in ticks
        /// </summary>
        public long ElapsedTicks => _stopwatch.ElapsedTicks;

        /// <summary>
        /// Gets the elapsed time in TimeSpan format
        /// </summary>
        public TimeSpan Elapsed => _stopwatch.Elapsed;

        /// <summary>
        /// Stops the timer and logs the performance metrics
        /// </summary>
        public void Dispose()
        {
            // Thread-safe single execution
            if (Interlocked.Exchange(ref _disposed, 1) != 0)
                return;

            _stopwatch.Stop();

            // The pooled dictionary is returned to the pool once this callback ends, while the log
            // call below is not awaited. The logger must not read the dictionary after this call
            // returns.
            DictionaryPoolExtensions.UsePooledDictionary<string, object>(combinedProperties =>
            {
                // Add provided properties if any
                if (_properties != null)
                {
                    foreach (var prop in _properties)
                    {
                        // Caller keys that collide with the metric names below are overwritten by
                        // the metrics.
                        combinedProperties[prop.Key] = prop.Value;
                    }
                }

                // Add performance metrics
                combinedProperties["ElapsedMilliseconds"] = _stopwatch.ElapsedMilliseconds;
                combinedProperties["ElapsedTicks"] = _stopwatch.ElapsedTicks;
                // The begin time is derived from now, for example a 250 ms operation ending at
                // 12:00:00.250 gives 12:00:00.000. It has millisecond precision, and UtcNow is
                // read twice, so the begin and end times can differ by a little more than the
                // elapsed time.
                combinedProperties["TimestampBegin"] = DateTime.UtcNow.AddMilliseconds(-_stopwatch.ElapsedMilliseconds);
                combinedProperties["TimestampEnd"] = DateTime.UtcNow;

                // Log performance metrics (fire and forget)
                _loggingService.LogPerformanceAsync(_operationName, _stopwatch.ElapsedMilliseconds, combinedProperties)
                    .ConfigureAwait(true);
            });
        }
    }
}
