using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    /// <summary>
    /// Classe responsável por gerenciar propriedades de contexto e CorrelationIds
    /// Otimizado para performance com estruturas thread-safe e inicialização sob demanda
    /// </summary>
    public class LoggingContextManager : ILoggingContextManager
    {
        /// <summary>
        /// Propriedades globais que são incluídas em todos os logs
        /// Usa ConcurrentDictionary por ser thread-safe e otimizado para performance multi-thread
        /// </summary>
        protected readonly ConcurrentDictionary<string, object> _globalProperties;

        /// <summary>
        /// ID de correlação para o contexto atual
        /// </summary>
        protected string _correlationId;

        /// <summary>
        /// Opções de serialização JSON compartilhadas - cache para evitar recriação
        /// </summary>
        protected readonly JsonSerializerOptions _jsonOptions;

        /// <summary>
        /// Nome da aplicação para facilitar agrupamento nos logs
        /// </summary>
        protected readonly string _applicationName;

        /// <summary>
        /// Nome do host/máquina para facilitar identificação em ambientes distribuídos
        /// </summary>
        protected readonly string _machineName;

        protected readonly NLog.Logger _logger;
        protected readonly AsyncLogQueue _asyncLogQueue;
        protected readonly bool _asyncLoggingEnabled;

        /// <summary>
        /// Limits the async methods to one caller at a time. The synchronous methods do not take
        /// it, so it gives no ordering against them.
        /// </summary>
        protected readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        public LoggingContextManager(NLog.Logger logger,
            ConcurrentDictionary<string, object> globalProperties,
            AsyncLogQueue asyncLogQueue,
            bool asyncLoggingEnabled)
        {
            _logger = logger;
            _globalProperties = globalProperties;
            _asyncLogQueue = asyncLogQueue;
            _asyncLoggingEnabled = asyncLoggingEnabled;
            // Each instance starts with its own new correlation ID, so logs have one even before
            // SetCorrelationId is called.
            _correlationId = Guid.NewGuid().ToString();
            
            // Inicializa valores que raramente mudam durante a execução
            _applicationName = AppDomain.CurrentDomain.FriendlyName;
            _machineName = Environment.MachineName;
            
            // Configuração de serialização reutilizável
            _jsonOptions = new JsonSerializerOptions
            {
                WriteIndented = false,
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase
            };

            // Inicializa propriedades padrão que serão incluídas em todos os logs
            AddGlobalProperty("ApplicationName", _applicationName);
            AddGlobalProperty("MachineName", _machineName);
            AddGlobalProperty("CorrelationId", _correlationId);
        }

        public void SetCorrelationId(string correlationId)
        {
            if (string.IsNullOrEmpty(correlationId))
                throw new ArgumentNullException(nameof(correlationId));

            _correlationId = correlationId;

            // Atualiza a propriedade global de correlação
            AddGlobalProperty("CorrelationId", correlationId);

            // The IDisposable from PushProperty is discarded, so this scope value is never popped.
            // A later BeginScope restore pushes another value on top of it.
            NLog.ScopeContext.PushProperty("CorrelationId", correlationId);

            // When async logging is on, the debug message is queued instead of written here, so it
            // can appear after logs written later on this thread.
            if (_asyncLoggingEnabled)
            {
                _asyncLogQueue.Enqueue(() =>
                {
                    _logger.Debug($"Correlation ID set: {correlationId}");
                });
            }
            else
            {
                _logger.Debug($"Correlation ID set: {correlationId}");
            }
        }
        
        public async Task SetCorrelationIdAsync(string correlationId)
        {
            await _semaphore.WaitAsync();
            try
            {
                SetCorrelationId(correlationId);
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public string GetCorrelationId()
        {
            return _correlationId;
        }

        public void AddGlobalProperty(string key, object value)
        {
            _globalProperties[key] = value;

            // Adiciona a propriedade global ao NLog Context
            NLog.ScopeContext.PushProperty(key, value);
        }

        public IDisposable BeginScope(bool createNewCorrelationId = false)
        {
            // The old ID is captured before any change so that disposing the scope can restore it.
            string oldCorrelationId = _correlationId;

            if (createNewCorrelationId)
            {
                string newCorrelationId = Guid.NewGuid().ToString();
                SetCorrelationId(newCorrelationId);
            }

            return new DisposableAction(() =>
            {
                // Without a new ID the disposer does nothing, so the outer correlation ID is never
                // reset by a plain scope.
                if (createNewCorrelationId)
                {
                    SetCorrelationId(oldCorrelationId);
                }
            });
        }
        
        public async Task<IDisposable> BeginScopeAsync(bool createNewCorrelationId = false)
        {
            await _semaphore.WaitAsync();
            try
            {
                string oldCorrelationId = _correlationId;

                if (createNewCorrelationId)
                {
                    string newCorrelationId = Guid.NewGuid().ToString();
                    SetCorrelationId(newCorrelationId);
                }

                return new DisposableAction(() =>
                {
                    // Unlike BeginScope, this restore runs even when no new ID was made, so
                    // disposing resets the ID to the captured value and logs a debug line. It runs
                    // outside the semaphore.
                    SetCorrelationId(oldCorrelationId);
                });
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public void ClearGlobalProperties()
        {
            // The correlation ID is rebuilt from the current field, so clearing keeps whatever ID
            // is active and does not go back to the constructor's ID.
            _globalProperties.Clear();

            // Recria as propriedades padrão
            _globalProperties["ApplicationName"] = _applicationName;
            _globalProperties["MachineName"] = _machineName;
            _globalProperties["CorrelationId"] = _correlationId;
        }

        public IDisposable PushProperties(IDictionary<string, object> properties)
        {
            // Null or empty input returns a do-nothing disposer, so callers can always dispose the
            // result.
            if (properties == null || properties.Count == 0)
                return new DisposableAction(() => { });

            var disposables = new List<IDisposable>();

            foreach (var kvp in properties)
            {
                disposables.Add(PushProperty(kvp.Key, kvp.Value));
            }

            return new CompositeDisposable(disposables);
        }
        
        public Task<IDisposable> PushPropertyAsync(string key, object value)
        {
            _semaphore.Wait();
            try
            {
                return Task.FromResult<IDisposable>(PushProperty(key, value));
            }
            finally
            {
                _semaphore.Release();
            }
        }
        
        public IDisposable PushProperty(string key, object value)
        {
            // Cria uma propriedade "com escopo limitado" que é removida quando o objeto IDisposable é liberado
            object originalValue = null;
            // The earlier value is kept so that disposing restores it. A null value stored
            // under the key also counts as present.
            bool hadValue = _globalProperties.TryGetValue(key, out originalValue);

            // Adiciona a propriedade
            _globalProperties[key] = value;

            var scopeDisposable = NLog.ScopeContext.PushProperty(key, value);

            // Retorna um disposable que restaura o estado original
            return new ScopedPropertyDisposer(key, hadValue, originalValue, _globalProperties, scopeDisposable);
        }
        
        public void RemoveGlobalProperty(string key)
        {
            _globalProperties.TryRemove(key, out _);
        }
        
        public Task<IDisposable> PushPropertiesAsync(IDictionary<string, object> properties)
        {
            if (properties == null || properties.Count == 0)
                return Task.FromResult<IDisposable>(new DisposableAction(() => { }));

            _semaphore.Wait();
            try
            {
                return Task.FromResult<IDisposable>(PushProperties(properties));
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Método auxiliar para serialização manual quando necessário
        /// Utilizado apenas em casos específicos onde queremos garantir o objeto é serializado
        /// </summary>
        private string SerializeToJson(object value)
        {
            try
            {
                return JsonSerializer.Serialize(value, _jsonOptions);
            }
            catch (Exception)
            {
                // Fallback para string simples em caso de falha na serialização
                return value?.ToString() ?? "null";
            }
        }

        /// <summary>
        /// Classe de utilidade para executar uma ação no Dispose
        /// </summary>
        private class DisposableAction : IDisposable
        {
            private readonly Action _action;
            private bool _disposed;

            public DisposableAction(Action action)
            {
                _action = action ?? throw new ArgumentNullException(nameof(action));
            }

            public void Dispose()
            {
                if (_disposed)
                    return;

                _action();
                // The action runs before _disposed is set, so if it throws, a later Dispose runs
                // it again.
                _disposed = true;
            }
        }

        /// <summary>
        /// Classe de utilidade para gerenciar múltiplos disposables
        /// </summary>
        private class CompositeDisposable : IDisposable
        {
            private readonly List<IDisposable> _disposables;
            private bool _disposed;

            public CompositeDisposable(List<IDisposable> disposables)
            {
                _disposables = disposables ?? throw new ArgumentNullException(nameof(disposables));
            }

            public void Dispose()
            {
                if (_disposed)
                    return;

                // Disposers run in reverse of the order they were added. If the same key
                // appears in more than one, the last one run decides the restored value.
                for (int i = _disposables.Count - 1; i >= 0; i--)
                {
                    _disposables[i].Dispose();
                }

                _disposed = true;
            }
        }

        /// <summary>
        /// Classe que gerencia propriedades com escopo limitado
        /// </summary>
        private class ScopedPropertyDisposer : IDisposable
        {
            private readonly string _key;
            private readonly bool _hadValue;
            private readonly object _originalValue;
            private readonly ConcurrentDictionary<string, object> _globalProperties;
            private readonly IDisposable _scopeContextDisposable;
            private bool _disposed;

            public ScopedPropertyDisposer(string key, bool hadValue, object originalValue,
                ConcurrentDictionary<string, object> globalProperties, IDisposable scopeContextDisposable)
            {
                _key = key;
                _hadValue = hadValue;
                _originalValue = originalValue;
                _globalProperties = globalProperties;
                _scopeContextDisposable = scopeContextDisposable;
            }

            public void Dispose()
            {
                if (_disposed)
                    return;

                // Libera o disposable do ScopeContext, se existir
                _scopeContextDisposable?.Dispose();

                // Restaura o estado original
                if (_globalProperties != null)
                {
                    if (_hadValue)
                    {
                        _globalProperties[_key] = _originalValue;
                    }
                    else
                    {
                        // A key that did not exist before the push is removed, not set to null, so
                        // it no longer appears as a global property.
                        _globalProperties.TryRemove(_key, out _);
                    }
                }

                _disposed = true;
            }
        }
    }
}
