/*
 * Holds one process-wide ServiceProvider for static lookup. Initialize must run first, or either
 * getter throws a NullReferenceException; GetService returns default for unregistered types, while
 * GetRequiredService throws.
 */
using Microsoft.Extensions.DependencyInjection;

namespace DALRONO.TORMEREX.Core
{
    public class ServiceLocator
    {
        private static ServiceProvider _serviceProvider;

        public static void Initialize(ServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public static T GetService<T>()
        {
            return _serviceProvider.GetService<T>();
        }

        public static T GetRequiredService<T>()
        {
            return _serviceProvider.GetRequiredService<T>();
        }
    }
}
