using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Tormerex.Tests.Part001Startup
{
    /// <summary>
    /// Start-up's services, and the design file through the menu bar's view model. The UI assembly is loaded only
    /// for that view model, which touches no WPF type, and unloaded again, so that no later ServiceConfigurator scan
    /// meets it (its views derive from WPF types, which do not load here).
    /// </summary>
    [Collection("Globals")]
    public class StartupTests
    {
        /// <summary>
        /// The tests reference the UI project, so its build lies beside theirs.
        /// </summary>
        private static string UiAssemblyPath => Path.Combine(AppContext.BaseDirectory, "BraterioDesignAssist.dll");

        /// <summary>
        /// App.InitializeServices' collection: the business logic registrations, then ServiceConfigurator.
        /// </summary>
        private static ServiceCollection BuildServices()
        {
            var services = new ServiceCollection();
            services.ConfigureBusinessLogicServices();
            ServiceLocator.Initialize(ServiceConfigurator.BuildServiceProvider(additionalServices: services));
            return services;
        }

        [Fact]
        public void ServicesStartUpFetchesAreRegistered()
        {
            ServiceCollection services = BuildServices();

            foreach (Type service in new[] { typeof(ILoggingService), typeof(IApplicationLogger), typeof(INetworkStatusService),
                typeof(IJsonDataRepository), typeof(ILocalizationRepository), typeof(IAnalyticsRepository), typeof(DesignUnit) })
            {
                Assert.Contains(services, s => s.ServiceType == service);
            }
        }

        /// <summary>
        /// Save then Open through the menu bar's view model, as File > Save As and File > Open run them.
        /// </summary>
        [Fact]
        public void DesignSavedThroughTheMenuBarOpensAgain()
        {
            BuildServices();
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tormerex-menubar-" + Guid.NewGuid().ToString("N"))).FullName;
            Globals.Default.AppSettingsFolderPath = folder;
            Globals.Default.SelectedDesignPreset = DesignPresets.StarterBar;
            Globals.Default.DesignName = "Retrofit";
            StarterBar.Instance = null;
            StarterBar.Instance._starterBarBusinessObject.DesignName = "Retrofit";
            StarterBar.Instance._starterBarBusinessObject.ProjectName = "North wing";
            string path = Path.Combine(folder, "Retrofit.tormerex");

            WeakReference context = SaveAndOpen(path, out bool saved, out DesignPresets opened);

            for (int i = 0; context.IsAlive && i < 20; i++)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            Assert.False(context.IsAlive, "the UI assembly stayed loaded");
            Assert.True(saved);
            Assert.Equal(DesignPresets.StarterBar, opened);
            Assert.Equal("North wing", StarterBar.Instance._starterBarBusinessObject.ProjectName);
            Assert.Equal("Retrofit", new Repository().Load(path).DesignName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference SaveAndOpen(string path, out bool saved, out DesignPresets opened)
        {
            var context = new AssemblyLoadContext("BraterioDesignAssist", isCollectible: true);
            try
            {
                // Everything else the UI assembly uses comes from the tests' own context, so Globals, the
                // ServiceLocator and the module singletons are shared.
                Type viewModelType = context.LoadFromAssemblyPath(UiAssemblyPath).GetType("DALRONO.TORMEREX.UIPresentation.ViewModels.TORMEREXMenuBarViewModel", true);
                object viewModel = Activator.CreateInstance(viewModelType);
                saved = (bool)viewModelType.GetMethod("FileSave", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .Invoke(viewModel, new object[] { path, true, false, 2 });

                StarterBar.Instance = null;
                SerializedContent content = new Repository().Load(path);
                opened = (DesignPresets)viewModelType.GetMethod("FileOpen", new[] { typeof(string), typeof(SerializedContent) })
                    .Invoke(viewModel, new object[] { path, content });
            }
            finally
            {
                context.Unload();
            }
            return new WeakReference(context);
        }
    }
}
