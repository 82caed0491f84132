using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Registers the classes the 3D visual models fetch from the service locator by their own type
    /// and that no naming convention picks up: the input snapshots each layout draws from (one per
    /// module, shared by the input screens and the layout) and the CBP graphics helper.
    /// </summary>
    public static class VisualModelServiceRegistration
    {
        public static void ConfigureVisualModelServices(this IServiceCollection services)
        {
            services.AddSingleton<ValuesTo3D>();
            services.AddSingleton<CMUWallValuesTo3D>();
            services.AddSingleton<SODMValuesTo3D>();
            services.AddSingleton<BMEValuesTo3D>();
            services.AddTransient<CBPGraphicsHelper>();
        }
    }
}
