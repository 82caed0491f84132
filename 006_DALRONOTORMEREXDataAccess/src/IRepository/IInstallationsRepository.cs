/*
 * Declares the installation option lookups, each returning a list of view rows. Most take no
 * arguments; four filter by an int design method, two by the DesignPresets enum, one by load
 * condition and anchor family, and one by fixture type.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.DataAccess.IRepository
{
    public interface IInstallationsRepository
    {
        List<InstallationDirectionView> GetDirections();
        List<BaseConditionView> GetBaseConditions();
        List<MaterialSlectionDto> GetMaterialBaseTypes(int selectedDesignMethod);
        List<BaseMaterialStateView> GetStates();
        List<DrillBitTypeView> GetDrillBitTypesForPIR();
        /// <summary>
        /// Takes the DesignPresets enum, as GetLocations does, rather than the int design method
        /// used by the material base, edge, spacing and hole condition queries.
        /// </summary>
        List<DrillBitTypeCBPView> GetDrillBitTypesForCBP(DesignPresets designPreset);
        List<EdgeView> GetEdges(int selectedDesignMethod);
        List<LocationView> GetLocations(DesignPresets designPreset);
        List<LocationFactorView> GetLocationFactors();
        List<SpacingTensionView> GetSpacingTension(int selectedDesignMethod);
        List<HoleConditionView> GetHoleConditions(int selectedDesignMethod);
        List<TemperatureRangeView> GetTemperatureRanges();
        List<GetMinMaxStrengthView> GetMinMaxStrength(int load_Condition, int anchorFamilyID);
        List<AnchorToView> GetAnchorToItems();
        List<StructureView> GetStructureBondTypes();
        List<UnitFormView> GetUnitFormTypes();
        List<UnitSizeView> GetUnitSizeTypes();
        List<StrengthView> GetStrengthTypes();

        List<FixtureLocationView> GetFixtureLocationTypes();
        List<FixtureTypeView> GetFixtureTypes();
        List<FixtureSizeView> GetFixtureSizes();
        List<FixtureOrientationView> GetFixtureOrientationTypes();
        List<FixtureMaterialView> GetFixtureMaterialTypes();
        /// <summary>
        /// The fixture type is passed as an int, not as a FixtureTypeView row.
        /// </summary>
        List<InstallationLayoutView> GetInstallationLayoutTypes(int FixtureType);
        List<MoistureLevelView> GetMoistureLevelTypes();
    }
}
