/*
 * Declares load, seismic and environment lookups returning view rows. About half take no
 * arguments, while the rest filter by specification, design method or a combination set name
 * string.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.IRepository
{
    public interface ILoadRepository
    {
        List<CombinationSetView> LoadCombinationset(Cultures currentCulture, string combinationSet);
        /// <summary>
        /// Unlike LoadCombinationset, takes no Cultures argument, only the set name.
        /// </summary>
        List<EngLoadCombinationSetView> EngLoadCombinationset(string combinationSet);
        List<LoadCombinationView> GetLoadCombinations(int specificationID);
        List<SeismicConditionsVView> GetSeismicConditionsV(int selectedDesignMethod);
        List<SeismicConditionsNView> GetSeismicConditionsN(int selectedDesignMethod);
        List<DesignClass1View> GetDesignClass1();
        List<DesignClass2View> GetDesignClass2();
        /// <summary>
        /// The parameter is named designMethod here but selectedDesignMethod in the seismic
        /// queries, which matters only for named arguments.
        /// </summary>
        List<LoadConditionView> GetLoadConditions(int designMethod);

        List<EquipmentShapeView> LoadEquipmentShapes();
        List<LoadSurfaceTypesView> LoadSurfaceTypes();
        List<ExposureClassesView> LoadWindExposures();
        List<GetWorkingLifeView> GetWorkingLife();
        List<LoadTTypesView> LoadTTypes();
    }
}
