using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_ACI_CSA;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Calculations_CEN_AS;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialMomentFrames;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.SpecialStructuralWalls;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars;
using DALRONO.TORMEREX.BusinessLogic.Models;
using PIR = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR;

namespace DALRONO.TORMEREX.BusinessLogic.Utility
{
    /// <summary>
    /// Registers the classes that the business logic fetches from the service locator by their own
    /// type: the module singletons, their business objects (a working object and a copy, so
    /// transient), the calculation engines and the design unit lookup.
    /// </summary>
    public static class BusinessLogicServiceRegistration
    {
        public static void ConfigureBusinessLogicServices(this IServiceCollection services)
        {
            services.AddTransient<RectangularSlab>().AddTransient<RectangularSlabBusinessObject>();
            services.AddTransient<SoffitOfDeckMember>().AddTransient<SoffitOfDeckMemberBusinessObject>();
            services.AddTransient<BaseMounted>().AddTransient<BaseMountedBusinessObject>();
            services.AddTransient<MasonryCMUWall>().AddTransient<CMUWallBusinessObject>();
            services.AddTransient<PIR.StarterBar.StarterBar>().AddTransient<StarterBarBusinessObject>();
            services.AddTransient<PIR.LapSplice.LapSplice>().AddTransient<LapSpliceBusinessObject>();
            services.AddTransient<PIR.ShearDowels.ShearDowels>().AddTransient<ShearDowelsBusinessObject>();
            services.AddTransient<PIR.SpecialMomentFrame.SpecialMomentFrame>().AddTransient<SpecialMomentFrameBusinessObject>();
            services.AddTransient<PIR.SpecialStructuralWall.SpecialStructuralWall>().AddTransient<SpecialStructuralWallBusinessObject>();
            services.AddTransient<Calculations_ACI_CSA>().AddTransient<Calculations_CEN_AS>().AddTransient<DesignUnit>();
            // The load wizards' rows, fetched by the wizards and their views one new row at a time.
            services.AddTransient<LoadWizardModel>().AddTransient<LoadWizardComponentLoadsModel>();
            services.AddTransient<PlateShape>();
        }
    }
}
