/*
 * Undoes one pushed logging property: disposing it ends the NLog ScopeContext property and
 * restores or removes the key in a shared property dictionary. The first constructor pushes the
 * scope property itself, while the second adopts a scope the caller has already pushed. Dispose
 * does its work only once, even when called repeatedly or from several threads.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using NLog;

namespace DALRONO.TORMEREX.Logging.Implementations
{
    public class PropertyDisposer : IDisposable
    {
        private readonly string _key;
        private readonly bool _hadValue;
        private readonly object? _originalValue;
        private readonly ConcurrentDictionary<string, object?>? _globalProperties;
        private readonly IDisposable? _scopeDisposable;
        private int _disposed;
        public PropertyDisposer(string key, bool hadValue, object? originalValue, ConcurrentDictionary<string, object?>? globalProperties = null)
        {
            _key = key;
            _hadValue = hadValue;
            _originalValue = originalValue;
            _globalProperties = globalProperties;
            // Prefers the value currently in globalProperties and falls back to originalValue; a
            // null result is pushed as an empty string. For example, a key present with "bob"
            // pushes "bob".
            var pushedValue = globalProperties != null && globalProperties.TryGetValue(key, out var currentValue) ? currentValue : originalValue;
            _scopeDisposable = ScopeContext.PushProperty(key, pushedValue ?? string.Empty);
        }

        public PropertyDisposer(string key, bool hadValue, object? originalValue,
            ConcurrentDictionary<string, object?>? globalProperties, IDisposable? scopeDisposable)
        {
            _key = key;
            _hadValue = hadValue;
            _originalValue = originalValue;
            _globalProperties = globalProperties;
            _scopeDisposable = scopeDisposable;
        }
        public void Dispose()
        {
            // Thread-safe single execution
            if (Interlocked.Exchange(ref _disposed, 1) != 0)
                return;

            // Dispose the NLog scope property
            _scopeDisposable?.Dispose();

            // Restore previous value in global properties if it was replaced
            if (_globalProperties != null)
            {
                // If the key existed before, it is put back to its earlier value, even a null one;
                // otherwise it is removed.
                if (_hadValue)
                {
                    _globalProperties[_key] = _originalValue;
                }
                else
                {
                    _globalProperties.TryRemove(_key, out _);
                }
            }
        }
    }
}
