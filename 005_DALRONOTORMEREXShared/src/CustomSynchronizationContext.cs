/*
 * Picks a TaskScheduler for the calling thread through three fallbacks. It first tries the
 * scheduler of the thread's current synchronization context. If that is null, it uses the ambient
 * TaskScheduler.Current. If that is also null, it installs a new CustomSynchronizationContext on
 * the thread and builds a scheduler from that. Only the last attempt logs its failure.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DALRONO.TORMEREX.Shared
{
    public class CustomSynchronizationContext : SynchronizationContext
    {
        /// <summary>
        /// Resolved once when the type initializes, so IApplicationLogger must already be
        /// registered with ServiceLocator.
        /// </summary>
        private static readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        public static TaskScheduler GetSynchronizationContext()
        {
            TaskScheduler scheduler = null;
            try
            {
                // Throws when the thread has no synchronization context, leaving scheduler null
                // for the fallbacks.
                scheduler = TaskScheduler.FromCurrentSynchronizationContext();
            }
            catch
            {
                // ignored
            }

            if (scheduler == null)
            {
                try
                {
                    scheduler = TaskScheduler.Current;
                }
                catch
                {
                    // ignored
                }
            }

            if (scheduler == null)
            {
                try
                {
                    SetSynchronizationContext(new CustomSynchronizationContext());
                    scheduler = TaskScheduler.FromCurrentSynchronizationContext();
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Entered in catch block for SynchronizationContext", ex);
                }
            }

            return scheduler;
        }
    }
}
