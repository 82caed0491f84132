using DALRONO.TORMEREX.Core;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Tormerex.Tests.Part005
{
    /// <summary>
    /// The shared code reaches its logger through the ServiceLocator: set it up as the program does.
    /// The tests share Globals.Default, so they run one after another.
    /// </summary>
    [CollectionDefinition("Globals")]
    public class GlobalsCollection
    {
        private static readonly object Gate = new object();
        private static bool started;

        public static void StartServices()
        {
            lock (Gate)
            {
                if (!started)
                {
                    ServiceLocator.Initialize(ServiceConfigurator.BuildServiceProvider(additionalServices: new ServiceCollection()));
                    started = true;
                }
            }
        }
    }
}
