using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using DALRONO.TORMEREX.Logging.ExtensionMethods;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    /// <summary>
    /// Times one operation from construction to disposal and sends a single performance log entry
    /// with the elapsed time and any extra properties.
    /// </summary>
    public class AsyncPerformanceMonitorScope : IDisposable
    {
        private readonly LoggingService _loggingService;
        private readonly string _operationName;
        private readonly IDictionary<string, object> _properties;
        private readonly Stopwatch _stopwatch;
        private int _disposed;

        public AsyncPerformanceMonitorScope(
            LoggingService loggingService,
            string operationName,
            IDictionary<string, object> properties = null)
        {
            _loggingService = loggingService ?? throw new ArgumentNullException(nameof(loggingService));
            _operationName = operationName ?? throw new ArgumentNullException(nameof(operationName));
            _properties = properties;
            _stopwatch = Stopwatch.StartNew();
        }

        // Properties para acessar valores do stopwatch
        public long ElapsedMilliseconds => _stopwatch.ElapsedMilliseconds;
        public long ElapsedTicks => _stopwatch.ElapsedTicks;
        public TimeSpan Elapsed => _stopwatch.Elapsed;

        /// <summary>
        /// Método para dispor de forma assíncrona, chamado normalmente via using(...) com await dentro de método async
        /// </summary>
        public async Task DisposeAsyncCore()
        {
            // Only the first caller to swap _disposed from 0 to 1 goes on, so a second Dispose or
            // a concurrent call neither stops the stopwatch twice nor logs a second performance
            // entry.
            if (Interlocked.Exchange(ref _disposed, 1) != 0)
                return;

            // The stopwatch is stopped before the properties are built, so ElapsedMilliseconds,
            // ElapsedTicks and the begin timestamp all read the same frozen duration.
            _stopwatch.Stop();

            // Usando o dicionário do pool para otimização de performance
            DictionaryPoolExtensions.UsePooledDictionary<string, object>(combinedProperties =>
            {
                // Copia propriedades originais
                if (_properties != null)
                {
                    // Caller properties are copied first, so a caller key named
                    // ElapsedMilliseconds, ElapsedTicks, TimestampBegin or TimestampEnd is
                    // overwritten by the measured value below.
                    foreach (var kvp in _properties)
                        combinedProperties[kvp.Key] = kvp.Value;
                }

                // Adiciona métricas de performance
                combinedProperties["ElapsedMilliseconds"] = _stopwatch.ElapsedMilliseconds;
                combinedProperties["ElapsedTicks"] = _stopwatch.ElapsedTicks;
                // The begin time is derived back from the current time, so with an elapsed time of
                // 250 ms and a current time of 12:00:00.250 UTC it is 12:00:00.000. UtcNow is read
                // separately here and on the next line, so the two ends can differ by a few ticks
                // from the elapsed value.
                combinedProperties["TimestampBegin"] = DateTime.UtcNow.AddMilliseconds(-_stopwatch.ElapsedMilliseconds);
                combinedProperties["TimestampEnd"] = DateTime.UtcNow;

                // Chama o método async de forma "fire and forget" para não bloquear o dispose
                // A performance de logging não deve afetar o tempo de operação medido
                _ = _loggingService.LogPerformanceAsync(_operationName, _stopwatch.ElapsedMilliseconds, combinedProperties);
            });
        }

        /// <summary>
        /// Dispose síncrono sobrecarregado chama a versão assíncrona e aguarda
        /// Para compatibilidade com "using" padrão
        /// </summary>
        public void Dispose()
        {
            // O DisposeAsync é executado de forma síncrona aqui
            DisposeAsyncCore().GetAwaiter().GetResult();
        }
    }
}
