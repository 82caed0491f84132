using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DALRONO.TORMEREX.Logging.Interfaces
{
    /// <summary>
    /// Manages logging context scopes and properties
    /// </summary>
    public interface ILoggingContextManager
    {
        /// <summary>
        /// Push a property to the current logging context
        /// </summary>
        /// <param name="key">Property name</param>
        /// <param name="value">Property value</param>
        /// <returns>Disposable scope that will remove the property when disposed</returns>
        IDisposable PushProperty(string key, object value);
        
        /// <summary>
        /// Push multiple properties to the current logging context
        /// </summary>
        /// <param name="properties">Properties to add</param>
        /// <returns>Disposable scope that will remove the properties when disposed</returns>
        IDisposable PushProperties(IDictionary<string, object> properties);
        
        /// <summary>
        /// Push a property to the current logging context asynchronously
        /// </summary>
        /// <param name="key">Property name</param>
        /// <param name="value">Property value</param>
        /// <returns>A task that represents the operation, with a disposable scope that will remove the property when disposed</returns>
        Task<IDisposable> PushPropertyAsync(string key, object value);
        
        /// <summary>
        /// Push multiple properties to the current logging context asynchronously
        /// </summary>
        /// <param name="properties">Properties to add</param>
        /// <returns>A task that represents the operation, with a disposable scope that will remove the properties when disposed</returns>
        Task<IDisposable> PushPropertiesAsync(IDictionary<string, object> properties);
        
        /// <summary>
        /// Create a new logging scope that can contain properties and is tracked with a correlation ID
        /// </summary>
        /// <param name="createNewCorrelationId">If true, creates a new correlation ID; otherwise the current one is used</param>
        /// <returns>A disposable scope that marks the end of the logging context</returns>
        IDisposable BeginScope(bool createNewCorrelationId = false);
        
        /// <summary>
        /// Create a new logging scope that can contain properties and is tracked with a correlation ID
        /// </summary>
        /// <param name="createNewCorrelationId">If true, creates a new correlation ID; otherwise the current one is used</param>
        /// <returns>A task that represents the operation, with a disposable scope that marks the end of the logging context</returns>
        Task<IDisposable> BeginScopeAsync(bool createNewCorrelationId = false);
        
        /// <summary>
        /// Add global properties that will be included in all log messages
        /// </summary>
        /// <param name="key">Property name</param>
        /// <param name="value">Property value</param>
        void AddGlobalProperty(string key, object value);
        
        /// <summary>
        /// Remove a global property
        /// </summary>
        /// <param name="key">Property name</param>
        void RemoveGlobalProperty(string key);
        
        /// <summary>
        /// Clear all global properties
        /// </summary>
        void ClearGlobalProperties();
    }
}
