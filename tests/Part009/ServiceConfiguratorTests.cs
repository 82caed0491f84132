/*
 * Checks how ServiceConfigurator fills a service collection, both for the fixed logging services
 * and for classes it finds by naming convention. Each test hands in its own ServiceCollection and
 * inspects it after BuildServiceProvider returns, so the assertions run against the registrations
 * made there. The convention tests build a small in-memory assembly whose classes carry the
 * suffixes under test. That assembly must exist before the configurator scans, which is why each
 * convention test touches ConventionAssembly first.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Implementations;
using DALRONO.TORMEREX.Logging.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Tormerex.Tests.Part009
{
    public class ServiceConfiguratorTests
    {
        /// <summary>
        /// Takes the last descriptor for the type, which is the one the container resolves when the
        /// type was registered more than once; throws if there is none.
        /// </summary>
        private static ServiceDescriptor Find(ServiceCollection services, Type serviceType)
        {
            return services.Last(s => s.ServiceType == serviceType);
        }

        [Fact]
        public void LoggingInterfacesAreMappedToTheirClassesAndResolve()
        {
            var services = new ServiceCollection();
            var provider = ServiceConfigurator.BuildServiceProvider(additionalServices: services);

            var loggingService = Find(services, typeof(ILoggingService));
            Assert.Equal(typeof(LoggingService), loggingService.ImplementationType);
            Assert.Equal(ServiceLifetime.Singleton, loggingService.Lifetime);
            var applicationLogger = Find(services, typeof(IApplicationLogger));
            Assert.Equal(typeof(ApplicationLogger), applicationLogger.ImplementationType);
            Assert.Equal(ServiceLifetime.Transient, applicationLogger.Lifetime);

            // The locator must be initialized with the built provider before any
            // GetRequiredService call.
            ServiceLocator.Initialize(provider);
            // A singleton gives the same instance on both calls; for the transient logger only the
            // concrete type is checked.
            Assert.Same(ServiceLocator.GetRequiredService<ILoggingService>(), ServiceLocator.GetRequiredService<ILoggingService>());
            Assert.IsType<ApplicationLogger>(ServiceLocator.GetRequiredService<IApplicationLogger>());
        }

        /// <summary>
        /// An assembly whose name carries the scanned prefix, holding classes named by the conventions.
        /// </summary>
        private static Assembly ConventionAssembly { get; } = BuildConventionAssembly();

        private static Assembly BuildConventionAssembly()
        {
            // Run access keeps the assembly in memory and loaded in the running process, and its
            // name starts with the prefix the configurator scans for.
            var assembly = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("DALRONO.TORMEREX.Conventions"), AssemblyBuilderAccess.Run);
            var module = assembly.DefineDynamicModule("Conventions");
            // Each defined type is a public class with a public parameterless constructor, so the
            // container can create it; CreateType finishes the type.
            Type Define(string name, params Type[] interfaces)
            {
                var type = module.DefineType("Conventions." + name, TypeAttributes.Public | TypeAttributes.Class, null, interfaces);
                type.DefineDefaultConstructor(MethodAttributes.Public);
                return type.CreateType();
            }
            // Two classes implement this interface, so the test can check which one the
            // configurator picks.
            var settings = module.DefineType("Conventions.IPlateSettingsService", TypeAttributes.Public | TypeAttributes.Interface | TypeAttributes.Abstract).CreateType();
            Define("LegacyPlateSettings", settings);
            Define("PlateSettingsService", settings);
            Define("AnchorRepository");
            Define("ConcreteProvider");
            Define("ExportHandler");
            Define("ReportManager");
            // Carries no recognized suffix and is expected to stay unregistered.
            Define("PlateHelper");
            return assembly;
        }

        [Theory]
        [InlineData("AnchorRepository", ServiceLifetime.Scoped)]
        [InlineData("ConcreteProvider", ServiceLifetime.Singleton)]
        [InlineData("ExportHandler", ServiceLifetime.Transient)]
        [InlineData("ReportManager", ServiceLifetime.Transient)]
        public void SuffixNamedClassesRegisterThemselvesWithTheNamedLifetime(string name, ServiceLifetime lifetime)
        {
            var services = new ServiceCollection();
            // Reading ConventionAssembly here forces it to be built before the scan in the next
            // line.
            Type type = ConventionAssembly.GetType("Conventions." + name);
            ServiceConfigurator.BuildServiceProvider(additionalServices: services);

            // The class must be registered exactly once, as both its own service type and its
            // implementation.
            var descriptor = Assert.Single(services, s => s.ServiceType == type);
            Assert.Equal(type, descriptor.ImplementationType);
            Assert.Equal(lifetime, descriptor.Lifetime);
        }

        [Fact]
        public void InterfacePrefersTheClassNamedAfterItAndOtherClassesAreLeftOut()
        {
            var services = new ServiceCollection();
            // Touching ConventionAssembly before the configurator runs makes sure the scanned
            // assembly already exists.
            Type settings = ConventionAssembly.GetType("Conventions.IPlateSettingsService");
            ServiceConfigurator.BuildServiceProvider(additionalServices: services);

            var descriptor = Find(services, settings);
            Assert.Equal("PlateSettingsService", descriptor.ImplementationType.Name);
            Assert.Equal(ServiceLifetime.Singleton, descriptor.Lifetime);
            Assert.DoesNotContain(services, s => s.ServiceType == ConventionAssembly.GetType("Conventions.PlateHelper"));
        }
    }
}
