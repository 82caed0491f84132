using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.Logging.Implementations;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.UIPresentation.Base
{
    /// <summary>
    /// Extension methods for registering logging services
    /// </summary>
    public static class LoggingServiceRegistration
    {
        /// <summary>
        /// Registers all logging-related services
        /// </summary>
        public static void ConfigureLoggingServices(this IServiceCollection services)
        {
            // Initialize logging system first
            LogConfigureExtension.EnsureLoggingSetup();
            // Targets are set up before anything is registered or resolved, so loggers created
            // later find them configured.
            LogConfigureExtension.ConfigureLoggingTargets();

            // Register logging services
            services.AddSingleton<ILoggingService>(provider =>
                new LoggingService("Application"));

            // These are singletons, so every consumer shares one instance for the container's
            // lifetime.
            services.AddSingleton<IApplicationLogger, ApplicationLogger>();

            services.AddSingleton<INetworkStatusService, NetworkStatusService>();
        }
    }
}
