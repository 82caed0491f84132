using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Core;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Tormerex.Tests.Part001Startup
{
    /// <summary>
    /// The views and view models start-up fetches, read from the UI assembly through a MetadataLoadContext: its
    /// views derive from WPF types, which do not load here.
    /// </summary>
    public class StartupRegistrationTests
    {
        private static string UiAssemblyPath => Path.Combine(AppContext.BaseDirectory, "BraterioDesignAssist.dll");

        /// <summary>
        /// The views and view models App, MainWindow and the menu bar fetch from the ServiceLocator by type.
        /// </summary>
        private static readonly string[] FetchedUiTypes =
        {
            "DALRONO.TORMEREX.UIPresentation.MainWindow",
            "DALRONO.TORMEREX.UIPresentation.UserControls.TORMEREXMenuBar",
            "DALRONO.TORMEREX.UIPresentation.ViewModels.TORMEREXMenuBarViewModel",
            "DALRONO.TORMEREX.UIPresentation.UserControls.StartupProject",
            "DALRONO.TORMEREX.UIPresentation.UserControls.StartupProjectViewModel",
            "DALRONO.TORMEREX.UIPresentation.UserControls.Activation.View.ActivationProcess",
            "DALRONO.TORMEREX.UIPresentation.UserControls.ActivationProcessViewModel",
            "DALRONO.TORMEREX.UIPresentation.UserControls.EULAScreen.ViewModel.EULAScreenViewModel",
            "DALRONO.TORMEREX.UIPresentation.UserControls.TORMEREXUserDetailsViewModel",
            "DALRONO.TORMEREX.UIPresentation.UserControls.FEA.ViewModel.FEALayoutViewModel",
            "DALRONO.TORMEREX.UIPresentation.UserControls.DesignSummary",
            "DALRONO.TORMEREX.UIPresentation.UserControls.PIR.SelectedAnchor.userControlSelectedAnchor",
            "DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted.userControlSelectedAnchorBME",
            "DALRONO.TORMEREX.UIPresentation.UserControls.TORMEREXLogin.View.ProfileInformation",
            "DALRONO.TORMEREX.UIPresentation.UserControls.TORMEREXProfileInformationViewModel",
        };

        [Fact]
        public void UiTypesStartUpFetchesAreOnesServiceConfiguratorRegisters()
        {
            // WPF's own WindowsBase, not the runtime's facade of the same name.
            var references = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "WindowsDesktopRef"), "*.dll")
                .Concat(Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                .Concat(Directory.GetFiles(Path.GetDirectoryName(typeof(object).Assembly.Location), "*.dll"))
                .GroupBy(Path.GetFileName).Select(g => g.First());
            using var metadata = new MetadataLoadContext(new PathAssemblyResolver(references));
            Assembly ui = metadata.LoadFromAssemblyPath(UiAssemblyPath);
            Assembly wpf = metadata.LoadFromAssemblyName("PresentationFramework");
            Type[] views = { wpf.GetType("System.Windows.Window", true), wpf.GetType("System.Windows.Controls.UserControl", true), wpf.GetType("System.Windows.Controls.Page", true) };

            // ServiceConfigurator registers, from the assemblies named BraterioDesignAssist, every concrete class
            // named ...ViewModel and every Window, UserControl or Page.
            bool registeredUiType(Type type) => type != null && type.Assembly == ui && type.IsClass && !type.IsAbstract
                && (type.Name.EndsWith("ViewModel") || views.Any(view => view.IsAssignableFrom(type)));
            Assert.Empty(FetchedUiTypes.Where(name => !registeredUiType(ui.GetType(name))));

            // The provider builds each of them through a constructor whose parameters it holds: the UI's own types
            // or the services start-up registers beneath the UI.
            var services = new ServiceCollection();
            services.ConfigureBusinessLogicServices();
            ServiceConfigurator.BuildServiceProvider(additionalServices: services).Dispose();
            bool resolvable(ParameterInfo parameter) => parameter.HasDefaultValue || registeredUiType(parameter.ParameterType)
                || services.Any(service => service.ServiceType.FullName == parameter.ParameterType.FullName);
            Assert.Empty(FetchedUiTypes.Where(name => !ui.GetType(name).GetConstructors().Any(constructor => constructor.GetParameters().All(resolvable))));
        }
    }
}
