/*
 * Builds the application's dependency-injection container by scanning assemblies with reflection
 * and registering types by naming convention. BuildServiceProvider runs two passes over a
 * caller-supplied collection. The first pass covers assemblies whose names start with the core
 * prefix, plus two assemblies loaded by name. The second pass covers the UI assemblies. In each
 * assembly, interfaces are mapped to implementations first, and the later steps skip types that
 * are already registered, so this order decides whether a class is reached through its interface
 * or by its own type. Lifetimes come from type names alone, and the diagnostics flag and the bag
 * of registration descriptions are static state shared by every step and by later print calls.
 */
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

namespace DALRONO.TORMEREX.Core
{
    public static class ServiceConfigurator
    {

        // Diagnostic flag - only enable in debug builds or when troubleshooting DI issues
        private static bool EnableDiagnostics = false;

        // Registered services tracked for diagnostics
        private static readonly ConcurrentBag<string> _registeredServices = new ConcurrentBag<string>();

        /// <summary>
        /// Assemblies whose full name starts with this are scanned in the core pass; a full name
        /// begins with the simple name, so this effectively matches by simple name.
        /// </summary>
        private const string AssemblyPrefix = "DALRONO.TORMEREX.";
        /// <summary>
        /// Loaded by simple name both in EnsureAssembliesLoaded and in
        /// RegisterServicesByConvention; it does not carry the core prefix, so the prefix scan
        /// alone would not pick it up.
        /// </summary>
        private const string AssemblyBusinessObjects = "BusinessObjects";
        /// <summary>
        /// Prefix of the assemblies scanned in the UI pass, which also registers view models and
        /// WPF views.
        /// </summary>
        private const string AssemblyPrefixUI = "BraterioDesignAssist";

        /// <summary>
        /// The six class-name suffixes below mark classes for self-registration and, together with
        /// the two interface-name prefixes, steer DetermineLifetime.
        /// </summary>
        private const string RepositorySuffix = "Repository";
        private const string ServiceSuffix = "Service";
        private const string LoggingInterface = "ILogging";
        private const string ApplicationLogInterface = "IApplicationLog";
        private const string ViewModelSuffix = "ViewModel";
        private const string ManagerSuffix = "Manager";
        private const string ProviderSuffix = "Provider";
        private const string FactorySuffix = "Factory";
        private const string HandlerSuffix = "Handler";

        public static ServiceProvider BuildServiceProvider(
            ServiceCollection additionalServices,
            bool enableDiagnostics = false,
            bool validateCriticalServices = false)
        {
            // Set before any registration runs, because every registration step reads this static
            // flag when deciding whether to record a diagnostic entry; a later call overwrites it
            // for all callers.
            EnableDiagnostics = enableDiagnostics;

            // Register base services
            RegisterServicesByConvention(additionalServices);
            // Runs after the core pass, so the already-registered checks in the UI steps see every
            // core registration.
            RegisterUIPresentationServices(additionalServices);

            // Build the provider
            var provider = additionalServices.BuildServiceProvider();

            // Validate critical services
            if (validateCriticalServices)
            {
                // Only reports what was recorded; with diagnostics off it prints a single notice
                // line.
                ValidateCriticalServices(provider);
            }

            return provider;
        }

        /// <summary>
        /// Unlike EnsureAssembliesLoaded, a failure to load either of the two assemblies named here
        /// is not caught and propagates out of BuildServiceProvider.
        /// </summary>
        private static void RegisterServicesByConvention(IServiceCollection services)
        {
            // Get all assemblies for scanning
            var assemblies = GetAssembliesForScanning(AssemblyPrefix);
            
            // Always explicitly load the DataAccess and BusinessObjects projects
            assemblies.Add(Assembly.Load("DALRONO.TORMEREX.DataAccess"));
            assemblies.Add(Assembly.Load(AssemblyBusinessObjects));
            
            // Register services from each assembly
            foreach (var assembly in assemblies)
            {
                // Must come before the two self-registration steps: their filters skip any type
                // already used as an implementation, so a class mapped to its interface here is
                // not also registered under its own type.
                RegisterInterfaceImplementations(services, assembly);
                RegisterServiceClasses(services, assembly);
                // Applies the same suffix filter as the step above plus extra exclusions, and
                // again skips anything already registered.
                RegisterAllConcreteClasses(services, assembly);
            }
        }

        /// <summary>
        /// The UI pass has no RegisterServiceClasses step, so suffix-named UI classes not bound to
        /// an interface are picked up only by RegisterAllConcreteClasses, always as transient.
        /// </summary>
        private static void RegisterUIPresentationServices(IServiceCollection services)
        {
            // Get all UI assemblies
            var uiAssemblies = GetAssembliesForScanning(AssemblyPrefixUI);
            
            // Register ViewModels and Views from each assembly
            foreach (var assembly in uiAssemblies)
            {
                RegisterInterfaceImplementations(services, assembly);
                RegisterViewModels(services, assembly);
                // Views and view models go in as transient under their own type, skipped only when
                // that exact type is already a service type.
                RegisterViews(services, assembly);
                RegisterAllConcreteClasses(services, assembly);
            }
        }

        /// <summary>
        /// Only looks at assemblies already loaded in the current AppDomain, which is why
        /// EnsureAssembliesLoaded runs first.
        /// </summary>
        private static List<Assembly> GetAssembliesForScanning(string prefix)
        {
            EnsureAssembliesLoaded();
            
            // Full names containing "Test" anywhere are dropped, as are assemblies whose types
            // fail to load; for example, DALRONO.TORMEREX.DataAccess.Tests matches the prefix but
            // is removed by the second filter.
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.FullName.StartsWith(prefix))
                .Where(a => !a.FullName.Contains("Test"))
                .Where(TypesLoad)
                .ToList();
        }

        /// <summary>
        /// False for an assembly some of whose types cannot load, as the UI's WPF types where the
        /// desktop runtime is absent (the tests on Linux): its types are then not scanned.
        /// </summary>
        private static bool TypesLoad(Assembly assembly)
        {
            try
            {
                // The result is discarded; the call is made only to see whether it throws.
                assembly.GetTypes();
                return true;
            }
            catch (ReflectionTypeLoadException)
            {
                return false;
            }
        }

        /// <summary>
        /// Loading by name forces these into the AppDomain so the GetAssemblies scan can see them.
        /// </summary>
        private static void EnsureAssembliesLoaded()
        {
            // Ensure these assemblies are loaded
            string[] assembliesToLoad = { "DALRONO.TORMEREX.BusinessLogic", AssemblyBusinessObjects };

            foreach (var assemblyName in assembliesToLoad)
            {
                try
                {
                    Assembly.Load(assemblyName);
                }
                catch (Exception ex)
                {
                    // A failed load is reported and skipped, so scanning proceeds without that
                    // assembly.
                    Console.WriteLine($"Warning: Could not load assembly {assemblyName}: {ex.Message}");
                }
            }
        }

        private static void RegisterInterfaceImplementations(
            IServiceCollection services,
            Assembly assembly)
        {
            // Find all interfaces (starting with 'I') in the assembly
            var interfaceTypes = assembly.GetTypes()
                .Where(t => t.IsInterface && 
                            t.Name.StartsWith("I") && 
                            t.Name.Length > 1)
                .ToList();

            foreach (var interfaceType in interfaceTypes)
            {
                // Find implementation classes in the same assembly
                var implementationTypes = assembly.GetTypes()
                    .Where(t => !t.IsInterface && 
                                !t.IsAbstract &&
                                interfaceType.IsAssignableFrom(t))
                    .ToList();

                if (implementationTypes.Count == 0)
                {
                    if (EnableDiagnostics)
                    {
                        Console.WriteLine($"Warning: No implementation found for {interfaceType.FullName}");
                    }
                    continue;
                }

                // Get the most appropriate implementation (preferring names that match convention)
                var implementationType = implementationTypes
                    .FirstOrDefault(t => t.Name.Equals(
                        interfaceType.Name.Substring(1))) // Remove 'I' prefix
                    ?? implementationTypes.First();

                // Determine lifetime
                RegisterServiceWithLifetime(services, interfaceType, implementationType);
                
                if (EnableDiagnostics)
                {
                    _registeredServices.Add($"{interfaceType.FullName} -> {implementationType.FullName}");
                }
            }
        }

        /// <summary>
        /// Self-registers suffix-named classes under their own type, with a lifetime from
        /// DetermineLifetime; the already-registered check is evaluated once, before the loop,
        /// against the collection as it stood then.
        /// </summary>
        private static void RegisterServiceClasses(
            IServiceCollection services,
            Assembly assembly)
        {
            // Find concrete classes that follow service naming convention
            var serviceClasses = assembly.GetTypes()
                .Where(t => !t.IsAbstract && 
                            !t.IsInterface &&
                            (t.Name.EndsWith(ServiceSuffix) || 
                             t.Name.EndsWith(RepositorySuffix) ||
                             t.Name.EndsWith(ManagerSuffix) ||
                             t.Name.EndsWith(ProviderSuffix) ||
                             t.Name.EndsWith(FactorySuffix) ||
                             t.Name.EndsWith(HandlerSuffix)))
                .Where(t => !services.Any(
                    s => s.ServiceType == t || 
                        s.ImplementationType == t))
                .ToList();

            foreach (var serviceClass in serviceClasses)
            {
                // Register with appropriate lifetime
                var lifetime = DetermineLifetime(serviceClass);
                
                // Explicitly specify lifetime
                switch (lifetime)
                {
                    // Worked cases from DetermineLifetime: UserRepository is Scoped;
                    // AppSettingsService, ReportFactory and DataProvider are Singleton;
                    // OrderService and EmailHandler fall through to Transient.
                    case ServiceLifetime.Singleton:
                        services.AddSingleton(serviceClass);
                        break;
                    case ServiceLifetime.Scoped:
                        services.AddScoped(serviceClass);
                        break;
                    // Transient covers every name that DetermineLifetime does not map to Singleton
                    // or Scoped.
                    default:
                        services.AddTransient(serviceClass);
                        break;
                }
                
                if (EnableDiagnostics)
                {
                    _registeredServices.Add($"{serviceClass.FullName} (Self-registered by convention)");
                }
            }
        }

        /// <summary>
        /// Registers suffix-named classes under their own type, always as transient whatever
        /// DetermineLifetime would say. Enums, structs, classes named App, compiler-generated types
        /// and types without a namespace are left out.
        /// </summary>
        private static void RegisterAllConcreteClasses(
            IServiceCollection services,
            Assembly assembly)
        {
            // Register ONLY naming convention-based service classes
            var serviceClasses = assembly.GetTypes()
                .Where(t => !t.IsAbstract && 
                            !t.IsInterface &&
                            (t.Name.EndsWith(ServiceSuffix) || 
                             t.Name.EndsWith(RepositorySuffix) ||
                             t.Name.EndsWith(ManagerSuffix) ||
                             t.Name.EndsWith(ProviderSuffix) ||
                             t.Name.EndsWith(FactorySuffix) ||
                             t.Name.EndsWith(HandlerSuffix)))
                .Where(t => !t.IsEnum && !t.IsValueType)
                .Where(t => !IsNonServiceClass(t))
                .Where(t => !services.Any(
                    s => s.ServiceType == t || 
                        s.ImplementationType == t))
                .ToList();

            foreach (var serviceClass in serviceClasses)
            {
                services.AddTransient(serviceClass);
                
                if (EnableDiagnostics)
                {
                    _registeredServices.Add($"{serviceClass.FullName} (Self-registered as concrete class)");
                }
            }
        }

        // Helper method to filter out classes that are not services
        private static bool IsNonServiceClass(Type type)
        {
            // Skip WPF Application class
            if (type.Name.Equals("App")) return true;
            
            // Skip compiler-generated classes
            if (type.Name.StartsWith("<>")) return true;
            
            // Skip classes in the global namespace
            if (type.Namespace == null) return true;
            
            // Any other name and namespace counts as a candidate service.
            return false;
        }

        /// <summary>
        /// Matches by the ViewModel name suffix only, not by base type.
        /// </summary>
        private static void RegisterViewModels(
            IServiceCollection services,
            Assembly assembly)
        {
            // Find all ViewModel classes
            var viewModelTypes = assembly.GetTypes()
                .Where(t => !t.IsAbstract && 
                            !t.IsInterface &&
                            t.Name.EndsWith(ViewModelSuffix))
                .ToList();

            // A type that appears only as an implementation type does not count as registered
            // here, unlike in the self-registration steps.
            foreach (var viewModelType in viewModelTypes)
            {
                // ViewModels are typically registered as transient
                if (!services.Any(s => s.ServiceType == viewModelType))
                {
                    services.AddTransient(viewModelType);
                    
                    if (EnableDiagnostics)
                    {
                        _registeredServices.Add($"{viewModelType.FullName} (ViewModel)");
                    }
                }
            }
        }

        /// <summary>
        /// Matches any concrete subclass of Window, UserControl or Page, whatever its name.
        /// </summary>
        private static void RegisterViews(
            IServiceCollection services,
            Assembly assembly)
        {
            // Find all View classes (Windows, UserControls, etc.)
            var viewTypes = assembly.GetTypes()
                .Where(t => !t.IsAbstract && 
                            !t.IsInterface &&
                            (typeof(Window).IsAssignableFrom(t) ||
                             typeof(System.Windows.Controls.UserControl).IsAssignableFrom(t) ||
                             typeof(System.Windows.Controls.Page).IsAssignableFrom(t)))
                .ToList();

            foreach (var viewType in viewTypes)
            {
                // Views are typically registered as transient
                if (!services.Any(s => s.ServiceType == viewType))
                {
                    services.AddTransient(viewType);
                    
                    if (EnableDiagnostics)
                    {
                        _registeredServices.Add($"{viewType.FullName} (View)");
                    }
                }
            }
        }

        /// <summary>
        /// The lifetime is derived from the interface's name, not the implementation's:
        /// IUserRepository maps to Scoped even if its class is named SqlUsers.
        /// </summary>
        private static void RegisterServiceWithLifetime(
            IServiceCollection services,
            Type interfaceType,
            Type implementationType)
        {
            // Determine appropriate lifetime based on naming conventions
            switch (DetermineLifetime(interfaceType))
            {
                // Singleton is chosen for names ending in Cache or Provider, names containing
                // Factory, and names ending in Service that start with ILogging or IApplicationLog
                // or contain Config or Settings.
                case ServiceLifetime.Singleton:
                    services.AddSingleton(interfaceType, implementationType);
                    break;

                // Scoped comes only from names ending in Repository, a test checked before every
                // other rule, so ConfigRepository is Scoped and not Singleton.
                case ServiceLifetime.Scoped:
                    services.AddScoped(interfaceType, implementationType);
                    break;

                default: // Transient is the default and a good fallback
                    services.AddTransient(interfaceType, implementationType);
                    break;
            }
        }

        /// <summary>
        /// Determines the appropriate service lifetime based on naming conventions
        /// </summary>
        private static ServiceLifetime DetermineLifetime(Type type)
        {
            // Repositories always get Scoped lifetime
            if (type.Name.EndsWith(RepositorySuffix))
                return ServiceLifetime.Scoped;

            // Services might get Singleton or Scoped, default to Transient
            if (type.Name.EndsWith(ServiceSuffix))
            {
                // Specific services that should be singletons
                if (type.Name.StartsWith(LoggingInterface) || 
                    type.Name.StartsWith(ApplicationLogInterface) ||
                    type.Name.Contains("Config") ||
                    type.Name.Contains("Settings"))
                    return ServiceLifetime.Singleton;
            }

            // Services that might hold state should be singleton
            if (type.Name.EndsWith("Cache") ||
                type.Name.EndsWith(ProviderSuffix) ||
                type.Name.Contains(FactorySuffix))
                return ServiceLifetime.Singleton;

            // Default to Transient for most services (safest option)
            return ServiceLifetime.Transient;
        }

        /// <summary>
        /// Reports the registered services and the registration count
        /// </summary>
        private static void ValidateCriticalServices(IServiceProvider serviceProvider)
        {
            PrintRegisteredServices();

            // The count covers every entry ever added to the static bag, including those from
            // earlier BuildServiceProvider calls in the same process.
            if (EnableDiagnostics)
            {
                Console.WriteLine($"Service registration complete. {_registeredServices.Count} services registered.");
            }
        }

        /// <summary>
        /// Prints registered services to console if diagnostics enabled
        /// </summary>
        public static void PrintRegisteredServices()
        {
            // Callable from outside at any time; it reflects the flag set by the latest
            // BuildServiceProvider call.
            if (!EnableDiagnostics || _registeredServices.Count == 0)
            {
                Console.WriteLine("Service diagnostics not enabled or no services tracked.");
                return;
            }

            Console.WriteLine("=== Registered Services ===");
            // ConcurrentBag gives no ordering guarantee, so entries may not print in registration
            // order.
            foreach (var service in _registeredServices)
            {
                Console.WriteLine(service);
            }
            Console.WriteLine("==========================");
        }
    }
}
