using System;
using System.Security.Principal;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    /// <summary>
    /// Implementacin de alto nivel para registro de eventos de aplicacin
    /// </summary>
    public class ApplicationLogger : IApplicationLogger
    {
        /// <summary>
        /// All calls go through this service. Level checks are made here first, so a disabled call
        /// costs only that check.
        /// </summary>
        private readonly ILoggingService _loggingService;
        
        /// <summary>
        /// Constructor para bsqueda y registro de eventos de aplicacin
        /// </summary>
        public ApplicationLogger(ILoggingService loggingService)
        {
            // Fails at construction rather than on the first log call.
            _loggingService = loggingService ?? throw new ArgumentNullException(nameof(loggingService));
        }
        
        /// <summary>
        /// Comprueba si un nivel de registro est habilitado
        /// </summary>
        public bool IsEnabled(LogLevel level)
        {
            return _loggingService.IsEnabled(level);
        }
        
        /// <summary>
        /// Indica si el nivel debug est habilitado
        /// </summary>
        public bool IsDebugEnabled => _loggingService.IsEnabled(LogLevel.Debug);
        
        /// <summary>
        /// Indica si el nivel trace est habilitado
        /// </summary>
        public bool IsTraceEnabled => _loggingService.IsEnabled(LogLevel.Trace);
        
        /// <summary>
        /// Indica si el nivel info est habilitado
        /// </summary>
        public bool IsInfoEnabled => _loggingService.IsEnabled(LogLevel.Info);
        
        /// <summary>
        /// Indica si el nivel warning est habilitado
        /// </summary>
        public bool IsWarningEnabled => _loggingService.IsEnabled(LogLevel.Warning);
        
        /// <summary>
        /// Indica si el nivel error est habilitado
        /// </summary>
        public bool IsErrorEnabled => _loggingService.IsEnabled(LogLevel.Error);
        
        /// <summary>
        /// Registra un mensaje de rastreo de forma asncrona
        /// </summary>
        public Task TraceAsync(string message, IDictionary<string, object> properties = null)
        {
            // A completed task is returned instead of null, so callers can await unconditionally
            // even when the level is off.
            if (!IsTraceEnabled)
                return Task.CompletedTask;
                
            return _loggingService.TraceAsync(message, properties);
        }

        /// <summary>
        /// Registra un mensaje de depuracin de forma asncrona
        /// </summary>
        public Task DebugAsync(string message, IDictionary<string, object> properties = null)
        {
            if (!IsDebugEnabled)
                return Task.CompletedTask;
                
            return _loggingService.DebugAsync(message, properties);
        }

        /// <summary>
        /// Registra un mensaje informativo de forma asncrona
        /// </summary>
        public Task InfoAsync(string message, IDictionary<string, object> properties = null)
        {
            if (!IsInfoEnabled)
                return Task.CompletedTask;
                
            return _loggingService.InfoAsync(message, properties);
        }

        /// <summary>
        /// Registra un mensaje de advertencia de forma asncrona
        /// </summary>
        public Task WarningAsync(string message, IDictionary<string, object> properties = null)
        {
            if (!IsWarningEnabled)
                return Task.CompletedTask;
                
            return _loggingService.WarningAsync(message, properties);
        }
        
        /// <summary>
        /// Registra un mensaje de error con una excepcin de forma asncrona
        /// </summary>
        public Task ErrorAsync(string message, Exception exception = null, IDictionary<string, object> properties = null)
        {
            if (!IsErrorEnabled)
                return Task.CompletedTask;
                
            return _loggingService.ErrorAsync(message, exception, properties);
        }

        /// <summary>
        /// Abre un nuevo mbito de registro
        /// </summary>
        public IDisposable BeginScope(string scopeName = null, bool createNewCorrelationId = false)
        {
            // Throws InvalidCastException when the service does not also implement
            // ILoggingContextManager.
            var scope = ((ILoggingContextManager)_loggingService).BeginScope(createNewCorrelationId);
            
            if (!string.IsNullOrEmpty(scopeName))
            {
                // Registrar el inicio del mbito
                var properties = new Dictionary<string, object>
                {
                    ["ScopeName"] = scopeName
                };
                // Not awaited: the scope is returned without waiting for the start message, and
                // exceptions from that task are not observed here. This message is not checked
                // against IsDebugEnabled in this class.
                _loggingService.DebugAsync($"Beginning scope: {scopeName}", properties);
            }
            
            return scope;
        }
        
        /// <summary>
        /// Abre un nuevo mbito de registro de forma asncrona
        /// </summary>
        public async Task<IDisposable> BeginScopeAsync(string scopeName = null, bool createNewCorrelationId = false)
        {
            var scope = await ((ILoggingContextManager)_loggingService).BeginScopeAsync(createNewCorrelationId);
            
            if (!string.IsNullOrEmpty(scopeName))
            {
                // Registrar el inicio del mbito
                var properties = new Dictionary<string, object>
                {
                    ["ScopeName"] = scopeName
                };
                // Awaited, so the scope is returned only after the start message has been handed
                // off.
                await _loggingService.DebugAsync($"Beginning scope: {scopeName}", properties);
            }
            
            return scope;
        }

        /// <summary>
        /// Agrega una propiedad al contexto de registro actual
        /// </summary>
        public IDisposable PushProperty(string key, object value)
        {
            return _loggingService.PushProperty(key, value);
        }
        
        /// <summary>
        /// Agrega varias propiedades al contexto de registro actual
        /// </summary>
        public IDisposable PushProperties(IDictionary<string, object> properties)
        {
            return _loggingService.PushProperties(properties);
        }
        
        /// <summary>
        /// Obtiene el ID de correlacin actual
        /// </summary>
        public string GetCorrelationId()
        {
            return _loggingService.GetCorrelationId();
        }

        /// <summary>
        /// Registra el inicio y finalizacin de una operacin
        /// </summary>
        public IDisposable BeginPerformanceScope(string operationName, IDictionary<string, object> properties = null)
        {
            // With debug off, a no-op disposable is returned, so callers' using blocks behave the
            // same and simply record no timing.
            if (!IsDebugEnabled)
                return new DummyDisposable();
                
            return _loggingService.BeginPerformanceScope(operationName, properties);
        }
        
        /// <summary>
        /// Registra el inicio y finalizacin de una operacin asncrona
        /// </summary>
        public IDisposable BeginAsyncPerformanceScope(string operationName, IDictionary<string, object> properties = null)
        {
            // Este mtodo siempre debe ejecutarse independientemente del nivel de log, 
            // ya que se utiliza para medir el rendimiento de mtodos crticos
            return _loggingService.BeginAsyncPerformanceScope(operationName, properties);
        }
        
        /// <summary>
        /// Registra la actividad de un usuario
        /// </summary>
        public void LogUserActivity(string userId, string activity, string details = null, IDictionary<string, object> properties = null)
        {
            // Fire-and-forget: the caller gets neither completion nor exceptions from the service
            // task.
            _ = _loggingService.LogUserActivityAsync(userId, activity, details, properties);
        }
        
        /// <summary>
        /// Registra la ejecucin de un comando
        /// </summary>
        public void LogCommand(string commandName, object parameters = null, string module = null, IDictionary<string, object> properties = null)
        {
            // Fire-and-forget, like LogUserActivity.
            _ = _loggingService.LogCommandAsync(commandName, parameters, module, properties);
        }
        
        /// <summary>
        /// Registra un evento de la aplicacin
        /// </summary>
        public void LogEvent(string eventName, object eventData = null, IDictionary<string, object> properties = null)
        {
            _ = _loggingService.LogEventAsync(eventName, eventData, properties);
        }
        
        /// <summary>
        /// Registra el inicio de la aplicacin
        /// </summary>
        public void LogApplicationStartup(string appVersion, IDictionary<string, object> properties = null)
        {
            // Synchronous pass-through. Any exception from the service reaches the caller.
            _loggingService.LogApplicationStartup(appVersion, properties);
        }
        
        /// <summary>
        /// Registra el cierre de la aplicacin
        /// </summary>
        public void LogApplicationShutdown(string reason = null, IDictionary<string, object> properties = null)
        {
            _loggingService.LogApplicationShutdown(reason, properties);
        }
        
        /// <summary>
        /// Crea un informe de error o cierre inesperado
        /// </summary>
        public string CreateCrashReport(Exception exception, IDictionary<string, object> additionalInfo = null)
        {
            // Returns whatever text the service builds; nothing is added here.
            return _loggingService.CreateCrashReport(exception, additionalInfo);
        }
        
        /// <summary>
        /// Implementacin vaca de IDisposable para mbitos desactivados
        /// </summary>
        private class DummyDisposable : IDisposable
        {
            /// <summary>
            /// Nothing to release. It exists only so disabled scopes can be disposed safely.
            /// </summary>
            public void Dispose()
            {
                // No-op
            }
        }
    }
}
