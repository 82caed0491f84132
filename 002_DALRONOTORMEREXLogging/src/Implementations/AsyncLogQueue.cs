/*
 * Buffers NLog events and deferred logging actions in a bounded concurrent queue, so callers
 * return without waiting on log targets while background worker tasks drain it. Once the count
 * reaches the cap, new items are dropped and counted as overflow. The LogEventInfo overloads are
 * the exception: for Error and above they write the event directly on the caller's thread. Each
 * worker wakes on a signal or after 50 ms, writes each event through the NLog logger named in it
 * or invokes the action, and calls LogManager.Flush after the flush interval has passed. Flush and
 * FlushAsync drain on the caller's thread. Dispose cancels the workers, waits up to one second,
 * then drains what remains. The shared _disposed flag turns the enqueue and flush methods into
 * no-ops after disposal.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using NLog;
using DALRONO.TORMEREX.Logging.ExtensionMethods;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    /// <summary>
    /// Cola asncrona para registros, permite procesamiento en segundo plano sin bloquear la aplicacin
    /// </summary>
    public class AsyncLogQueue : IDisposable
    {
        /// <summary>
        /// Typed as object so LogEventInfo items and Action items share one FIFO. Every consumer
        /// dispatches on the runtime type, and an item of neither type is dequeued and counted with
        /// no other effect.
        /// </summary>
        private readonly ConcurrentQueue<object> _queue;
        /// <summary>
        /// Compared against Count before each enqueue. The check and the enqueue are separate
        /// steps, so with several concurrent callers the queue can briefly hold a few more items
        /// than this.
        /// </summary>
        private readonly int _maxQueueSize;
        /// <summary>
        /// One worker per two logical processors, with at least one. For example, 8 processors give
        /// 4 workers, and 1 processor gives 1 / 2 = 0, which Math.Max raises to 1.
        /// </summary>
        private readonly Task[] _processors;
        /// <summary>
        /// The worker loops poll this source to stop. Dispose cancels it before waiting on the
        /// tasks.
        /// </summary>
        private readonly CancellationTokenSource _cts;
        /// <summary>
        /// An AutoResetEvent releases a single waiting worker per Set. The other workers pick up
        /// new items on their 50 ms timeout instead.
        /// </summary>
        private readonly AutoResetEvent _queueEvent;
        /// <summary>
        /// Minimum gap between the automatic LogManager.Flush calls made by workers, compared in
        /// milliseconds.
        /// </summary>
        private readonly TimeSpan _flushInterval;
        /// <summary>
        /// Stored as an int because Interlocked works on integers: 0 means live and 1 means
        /// disposed. CompareExchange(ref _disposed, 0, 0) is used as an atomic read that never
        /// changes the value.
        /// </summary>
        private int _disposed = 0;
        
        // Contadores para mtricas
        private long _totalEnqueued;
        /// <summary>
        /// Incremented only after an item has been written or invoked without throwing, so failed
        /// items do not count here.
        /// </summary>
        private long _totalDequeued;
        /// <summary>
        /// Counts every enqueue attempt that found the queue full. This includes Error events
        /// written synchronously and async attempts that later got in after yielding.
        /// </summary>
        private long _overflowCount;
        /// <summary>
        /// Unix time in milliseconds of the last flush. Workers use it to decide when the next
        /// automatic flush is due.
        /// </summary>
        private long _lastFlushTime;

        /// <summary>
        /// Constructor de la cola asncrona
        /// </summary>
        public AsyncLogQueue(int maxQueueSize, TimeSpan flushInterval)
        {
            _queue = new ConcurrentQueue<object>();
            _maxQueueSize = maxQueueSize;
            _flushInterval = flushInterval;
            _cts = new CancellationTokenSource();
            _queueEvent = new AutoResetEvent(false);
            
            // Crear un procesador por cada 2 ncleos, mnimo 1
            _processors = new Task[Math.Max(1, Environment.ProcessorCount / 2)];
            // Setting it to now makes the first automatic flush wait a full interval after
            // construction.
            _lastFlushTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            
            // Iniciar los hilos procesadores
            for (int i = 0; i < _processors.Length; i++)
            {
                // LongRunning asks for a dedicated thread, because each worker stays in its loop
                // and blocks in WaitOne instead of returning to the pool. The loop checks the
                // token itself, so passing it here only stops a task that has not yet started.
                _processors[i] = Task.Factory.StartNew(
                    ProcessQueue,
                    _cts.Token,
                    TaskCreationOptions.LongRunning,
                    TaskScheduler.Default);
            }
        }
        
        /// <summary>
        /// Cantidad actual de elementos en la cola
        /// </summary>
        public int QueueCount => _queue.Count;
        
        /// <summary>
        /// Nmero total de elementos encolados
        /// </summary>
        public long TotalEnqueued => _totalEnqueued;
        
        /// <summary>
        /// Nmero total de elementos procesados
        /// </summary>
        public long TotalDequeued => _totalDequeued;
        
        /// <summary>
        /// Nmero de elementos descartados por desbordamiento
        /// </summary>
        public long OverflowCount => _overflowCount;
        
        /// <summary>
        /// Encola un evento de registro
        /// </summary>
        public void Enqueue(LogEventInfo logEvent)
        {
            // Enqueueing after Dispose silently discards the event.
            if (Interlocked.CompareExchange(ref _disposed, 0, 0) == 1)
                return;
                
            // Full queue: the event is not queued. Only its level decides whether it is still
            // written.
            if (_queue.Count >= _maxQueueSize)
            {
                // Registrar desbordamiento (pero no bloquear)
                Interlocked.Increment(ref _overflowCount);
                
                // Registrar en caso de logs crticos incluso con desbordamiento
                if (logEvent.Level >= LogLevel.Error)
                {
                    var sw = Stopwatch.StartNew();
                    try 
                    {
                        // Intentar logging sincrnico para errores graves
                        var logger = LogManager.GetLogger(logEvent.LoggerName);
                        // Writes the event on the caller's thread, bypassing the queue, so errors
                        // are kept even when it is full. It can appear in the output before older
                        // events still waiting in the queue.
                        logger.Log(logEvent);
                        
                        // Registrar mtrica
                        RecordLogMetrics(logEvent.Level);
                    }
                    catch (Exception ex)
                    {
                        // Registrar el error interno
                        DictionaryPoolExtensions.UsePooledDictionary<string, object>(errorProps => {
                            // The diagnostic fields are joined as Key=Value pairs, e.g.
                            // "Operation=SynchronousLog, Level=Error, Logger=App,
                            // ErrorMessage=...".
                            errorProps["Operation"] = "SynchronousLog";
                            errorProps["Level"] = logEvent.Level.ToString();
                            errorProps["Logger"] = logEvent.LoggerName;
                            errorProps["ErrorMessage"] = ex.Message;
                            
                            string diagnosticMessage = string.Join(", ", 
                                errorProps.Select(kv => $"{kv.Key}={kv.Value}"));
                                
                            // The joined text is passed as the {0} argument rather than as the
                            // format, so braces inside logger names or messages are not read as
                            // placeholders.
                            NLog.Common.InternalLogger.Error(ex, 
                                "Error in synchronous logging: {0}", 
                                new object[] { diagnosticMessage });
                        });
                    }
                    finally
                    {
                        sw.Stop();
                    }
                }
                
                // Events below Error are dropped here, and only the overflow counter records them.
                return;
            }
            
            _queue.Enqueue(logEvent);
            Interlocked.Increment(ref _totalEnqueued);
            // Wakes one waiting worker so the item is handled without waiting for the 50 ms
            // timeout.
            _queueEvent.Set();
        }

        /// <summary>
        /// Encola un evento de registro sincrnico
        /// </summary>
        public void Enqueue(Action logAction)
        {
            if (Interlocked.CompareExchange(ref _disposed, 0, 0) == 1)
                return;
                
            // Actions have no synchronous fallback: when the queue is full they are dropped at any
            // severity.
            if (_queue.Count >= _maxQueueSize)
            {
                // Registrar desbordamiento (pero no bloquear)
                Interlocked.Increment(ref _overflowCount);
                return;
            }
            
            _queue.Enqueue(logAction);
            Interlocked.Increment(ref _totalEnqueued);
            _queueEvent.Set();
        }
        
        /// <summary>
        /// Encola un evento de registro de forma asncrona
        /// </summary>
        public async Task EnqueueAsync(LogEventInfo logEvent)
        {
            if (Interlocked.CompareExchange(ref _disposed, 0, 0) == 1)
                return;
                
            // Same rules as the synchronous overload, except that lower-level events get one retry
            // after yielding.
            if (_queue.Count >= _maxQueueSize)
            {
                // Registrar desbordamiento
                Interlocked.Increment(ref _overflowCount);
                
                // En caso de logs crticos, intentar registrar incluso si se excede la capacidad
                if (logEvent.Level >= LogLevel.Error)
                {
                    var sw = Stopwatch.StartNew();
                    try 
                    {
                        var logger = LogManager.GetLogger(logEvent.LoggerName);
                        // Written directly on the calling context, as in Enqueue, so the event is
                        // not lost to overflow.
                        logger.Log(logEvent);
                        
                        // Registrar mtrica
                        RecordLogMetrics(logEvent.Level);
                    }
                    catch (Exception ex)
                    {
                        DictionaryPoolExtensions.UsePooledDictionary<string, object>(errorProps => {
                            errorProps["Operation"] = "AsyncSynchronousLog";
                            errorProps["Level"] = logEvent.Level.ToString();
                            errorProps["Logger"] = logEvent.LoggerName;
                            errorProps["ErrorMessage"] = ex.Message;
                            
                            // Utilizar un formato seguro que no interpreta caracteres especiales
                            string diagnosticMessage = string.Join(", ", 
                                errorProps.Select(kv => $"{kv.Key}={kv.Value}"));
                                
                            // Pasar el mensaje como argumento en lugar de formato directo
                            NLog.Common.InternalLogger.Error(ex, 
                                "Error in asynchronous logging: {0}", 
                                new object[] { diagnosticMessage });
                        });
                    }
                    finally
                    {
                        sw.Stop();
                    }
                    
                    // Returns without queueing, so the event is written exactly once.
                    return;
                }
                
                // Dar una oportunidad a procesar otras cosas y volver a intentar
                await Task.Yield();
                // Task.Yield gives workers a chance to drain. If there is room now, the event is
                // queued, although this attempt already counted as an overflow.
                if (_queue.Count >= _maxQueueSize)
                    return;
            }
            
            _queue.Enqueue(logEvent);
            Interlocked.Increment(ref _totalEnqueued);
            _queueEvent.Set();
        }

        /// <summary>
        /// Encola un evento de registro de forma asncrona
        /// </summary>
        public async Task EnqueueAsync(Action logAction)
        {
            if (Interlocked.CompareExchange(ref _disposed, 0, 0) == 1)
                return;
                
            if (_queue.Count >= _maxQueueSize)
            {
                // Registrar desbordamiento
                Interlocked.Increment(ref _overflowCount);
                
                await Task.Yield();
                // Same single retry as the event overload. If the queue is still full, the action
                // is discarded.
                if (_queue.Count >= _maxQueueSize)
                    return;
            }
            
            _queue.Enqueue(logAction);
            Interlocked.Increment(ref _totalEnqueued);
            _queueEvent.Set();
        }
        
        /// <summary>
        /// Registra mtricas de log
        /// </summary>
        private void RecordLogMetrics(LogLevel level)
        {
        }

        /// <summary>
        /// Runs on each worker until cancellation. It waits up to 50 ms for a signal, drains
        /// everything it can dequeue, and then considers an automatic flush.
        /// </summary>
        private void ProcessQueue()
        {
            while (!_cts.IsCancellationRequested)
            {
                // Esperar por evento o timeout reducido
                _queueEvent.WaitOne(50);
                
                // Procesamiento de elementos en la cola
                var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                
                // Drains until the queue is empty or cancellation is requested. Items left behind
                // on cancellation are handled by the FlushPending call in Dispose. The flush
                // timestamp used below is taken before this drain.
                while (!_cts.IsCancellationRequested && _queue.TryDequeue(out var item))
                {
                    var sw = Stopwatch.StartNew();
                    try
                    {
                        // Each event is routed to the NLog logger named in the event, so it keeps
                        // that logger's rules and targets.
                        if (item is LogEventInfo logEvent)
                        {
                            var logger = LogManager.GetLogger(logEvent.LoggerName);
                            logger.Log(logEvent);
                            
                            // Registrar mtricas por nivel
                            RecordLogMetrics(logEvent.Level);
                        }
                        else if (item is Action logAction)
                        {
                            // Actions run on the worker thread, not the thread that queued them.
                            logAction();
                        }
                        
                        Interlocked.Increment(ref _totalDequeued);
                    }
                    catch (Exception ex)
                    {
                        // Failures go only to NLog's internal logger. The inner catch swallows
                        // even that, so one bad item never ends the worker loop.
                        try 
                        {
                            NLog.Common.InternalLogger.Error(ex, 
                                "Error processing log event in async queue");
                        }
                        catch {}
                    }
                    finally
                    {
                        sw.Stop();
                    }
                }
                
                // Flush automtico
                if (now - _lastFlushTime > _flushInterval.TotalMilliseconds)
                {
                    // Reached when more than the interval has passed since the last flush. For
                    // example, with a 5 s interval, a last flush at 1000 ms and now at 6500 ms,
                    // 5500 > 5000, so this worker flushes and records 6500.
                    _lastFlushTime = now;
                    try
                    {
                        // Flushes every NLog target and blocks this worker until it returns.
                        LogManager.Flush();
                    }
                    catch (Exception ex)
                    {
                        try 
                        {
                            NLog.Common.InternalLogger.Error(ex, 
                                "Error flushing logs in async queue");
                        }
                        catch {}
                    }
                }
            }
        }

        /// <summary>
        /// Asegura que todos los logs se procesen y se descarguen
        /// </summary>
        public async Task FlushAsync()
        {
            // After Dispose, nothing is drained or flushed.
            if (Interlocked.CompareExchange(ref _disposed, 0, 0) == 1)
                return;
            
            // Procesar toda la cola actual
            while (_queue.TryDequeue(out var item))
            {
                // The drain runs on the caller while workers may be dequeuing too. TryDequeue
                // hands each item to exactly one thread, but cross-thread output order is not
                // fixed.
                var sw = Stopwatch.StartNew();
                try
                {
                    if (item is LogEventInfo logEvent)
                    {
                        var logger = LogManager.GetLogger(logEvent.LoggerName);
                        logger.Log(logEvent);
                        
                        // Mtrica
                        RecordLogMetrics(logEvent.Level);
                    }
                    else if (item is Action logAction)
                    {
                        logAction();
                    }
                    
                    Interlocked.Increment(ref _totalDequeued);
                }
                catch (Exception ex)
                {
                    try
                    {
                        var item2 = item;
                        DictionaryPoolExtensions.UsePooledDictionary<string, object>(errorProps => {
                            // For events, the report names the logger, the level and the raw
                            // message template. Other items report only their type name, or
                            // "null".
                            if (item2 is LogEventInfo logEvent)
                            {
                                errorProps["Logger"] = logEvent.LoggerName;
                                errorProps["Level"] = logEvent.Level.ToString();
                                errorProps["Message"] = logEvent.Message;
                            }
                            else
                            {
                                errorProps["ItemType"] = item2?.GetType().Name ?? "null";
                            }
                            
                            errorProps["ErrorMessage"] = ex.Message;
                            errorProps["ErrorType"] = ex.GetType().Name;
                            
                            string diagnosticMessage = string.Join(", ", errorProps.Select(kv => $"{kv.Key}={kv.Value}"));
                            NLog.Common.InternalLogger.Error(ex, "Error processing log event in async queue: {0}", new object[] { diagnosticMessage });
                        });
                    }
                    catch {}
                }
                finally
                {
                    sw.Stop();
                }
            }
            
            // Forzar un flush en NLog de manera asncrona
            try
            {
                // Runs the blocking NLog flush on the thread pool so the awaiting caller is not
                // held. Afterwards _lastFlushTime is reset whether or not the flush failed, which
                // postpones the workers' next automatic flush.
                await Task.Run(() => {
                    LogManager.Flush();
                });
            }
            catch (Exception ex)
            {
                try
                {
                    DictionaryPoolExtensions.UsePooledDictionary<string, object>(errorProps => {
                        errorProps["Operation"] = "AutoFlush";
                        // The previous flush time is formatted with the "o" round-trip pattern.
                        errorProps["LastFlushTime"] = DateTimeOffset.FromUnixTimeMilliseconds(_lastFlushTime).ToString("o");
                        errorProps["ErrorMessage"] = ex.Message;
                        
                        string diagnosticMessage = string.Join(", ", errorProps.Select(kv => $"{kv.Key}={kv.Value}"));
                        NLog.Common.InternalLogger.Error(ex, "Error flushing logs in async queue: {0}", new object[] { diagnosticMessage });
                    });
                }
                catch {}
            }
            
            // Actualizar el ltimo tiempo de flush
            _lastFlushTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// Asegura que todos los logs se procesen y se descarguen sincrnicamente
        /// </summary>
        public void Flush()
        {
            if (Interlocked.CompareExchange(ref _disposed, 0, 0) == 1)
                return;
            
            // The drain is kept separate from the disposed check so Dispose can still run it after
            // setting the flag.
            FlushPending();
        }

        /// <summary>
        /// Same drain-then-flush sequence as FlushAsync, but LogManager.Flush blocks the calling
        /// thread. It does not check _disposed.
        /// </summary>
        private void FlushPending()
        {
            // Procesar toda la cola actual
            while (_queue.TryDequeue(out var item))
            {
                var sw = Stopwatch.StartNew();
                try
                {
                    if (item is LogEventInfo logEvent)
                    {
                        var logger = LogManager.GetLogger(logEvent.LoggerName);
                        logger.Log(logEvent);
                        
                        // Mtrica
                        RecordLogMetrics(logEvent.Level);
                    }
                    else if (item is Action logAction)
                    {
                        logAction();
                    }
                    
                    Interlocked.Increment(ref _totalDequeued);
                }
                catch (Exception ex)
                {
                    try
                    {
                        DictionaryPoolExtensions.UsePooledDictionary<string, object>(errorProps => {
                            if (item is LogEventInfo logEvent)
                            {
                                errorProps["Logger"] = logEvent.LoggerName;
                                errorProps["Level"] = logEvent.Level.ToString();
                                errorProps["Message"] = logEvent.Message;
                            }
                            else
                            {
                                errorProps["ItemType"] = item?.GetType().Name ?? "null";
                            }
                            
                            // Tags the report so flush-time failures can be told apart from worker
                            // failures.
                            errorProps["Operation"] = "Flush";
                            errorProps["ErrorMessage"] = ex.Message;
                            
                            string diagnosticMessage = string.Join(", ", errorProps.Select(kv => $"{kv.Key}={kv.Value}"));
                            NLog.Common.InternalLogger.Error(ex, "Error processing log event during flush: {0}", new object[] { diagnosticMessage });
                        });
                    }
                    catch {}
                }
                finally
                {
                    sw.Stop();
                }
            }
            
            // Forzar un flush en NLog
            try
            {
                // Runs even when the queue was empty, so events written elsewhere through NLog are
                // also pushed to their targets.
                LogManager.Flush();
            }
            catch (Exception ex)
            {
                try
                {
                    DictionaryPoolExtensions.UsePooledDictionary<string, object>(errorProps => {
                        errorProps["Operation"] = "Flush.NLogFlush";
                        errorProps["ErrorMessage"] = ex.Message;
                        errorProps["ErrorType"] = ex.GetType().Name;
                        
                        string diagnosticMessage = string.Join(", ", errorProps.Select(kv => $"{kv.Key}={kv.Value}"));
                        NLog.Common.InternalLogger.Error(ex, "Error flushing logs in async queue: {0}", new object[] { diagnosticMessage });
                    });
                }
                catch {}
            }
            
            // Actualizar el ltimo tiempo de flush
            _lastFlushTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
        
        /// <summary>
        /// Libera recursos de la cola
        /// </summary>
        public void Dispose()
        {
            // Exchange sets the flag and returns the old value, so only the first caller, even
            // under a race, goes on to tear down.
            if (Interlocked.Exchange(ref _disposed, 1) == 1)
                return;
            
            // Cancellation comes before the Set below, so the woken worker sees the request and
            // leaves its loop instead of draining again.
            _cts.Cancel();
            
            // Dar tiempo limitado para que los procesadores terminen
            _queueEvent.Set();
            try 
            {
                // Waits at most 1000 ms. A timeout returns false and is ignored. A faulted or
                // canceled worker surfaces here as an AggregateException.
                Task.WaitAll(_processors, 1000);
            }
            catch (AggregateException ex)
            {
                DictionaryPoolExtensions.UsePooledDictionary<string, object>(errorProps => {
                    errorProps["Operation"] = "Dispose.WaitAll";
                    // Reports how many inner exceptions there were and the first message, as text.
                    errorProps["InnerExceptionCount"] = ex.InnerExceptions?.Count.ToString() ?? "0";
                    errorProps["FirstErrorMessage"] = ex.InnerExceptions?.FirstOrDefault()?.Message ?? "Unknown";
                    
                    string diagnosticMessage = string.Join(", ", errorProps.Select(kv => $"{kv.Key}={kv.Value}"));
                    NLog.Common.InternalLogger.Debug(ex, "Error waiting for log processors to finish: {0}", new object[] { diagnosticMessage });
                });
            }
            
            // Procesar cualquier elemento restante
            FlushPending();
            
            // Freed last, after the wait and the final drain of any remaining items.
            _queueEvent.Dispose();
            _cts.Dispose();
        }
    }
}
