using System;
using System.Threading.Tasks;

namespace DALRONO.TORMEREX.Logging.Interfaces
{
    /// <summary>
    /// Defines a pattern for asynchronously disposable resources
    /// </summary>
    public interface IAsyncDisposable
    {
        /// <summary>
        /// Asynchronously releases the resources used by the object
        /// </summary>
        /// <returns>A task that represents the asynchronous dispose operation</returns>
        ValueTask DisposeAsync();
    }
}
