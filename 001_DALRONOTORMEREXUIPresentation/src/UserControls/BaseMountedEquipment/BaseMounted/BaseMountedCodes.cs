namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted
{
    // Lookup codes the base-mounted equipment screens compare with. Codes that Lookups.db does not
    // list for this module are negative, so they never match a value it stores.

    /// <summary>Load states of the equipment loads panel (seismic on: dynamic, wind and factored ones).</summary>
    public enum BaseMountedTypes { StaticLoad = -1, SeasoandWind = -2, SeismicLoadVertical = -3, DynamicLoad = -4, WindLoading = -5, WindLoadingFactored = -6, SeismicLoadVerticalFactored = -7 }

    /// <summary>The load wizard input whose change the view reports through OnSourceUpdated.</summary>
    public enum BMELoadWizardProperties
    {
        None, EQ_Wind_Loading, Active_Topo, Active_Seismic, Active_Seismic_Changed, Wind_Exposure, Wind_Velocity, EQ_Surface,
        User_Kd, L_Kd, User_Kzt, L_Kzt, T_Type, T_Lh, T_Height, T_Distance, User_Gust, L_Gust,
        LS_Site_Class, LS_Importance, LS_Response, LS_Spectral_Acc, LS_Omega, LS_Amplification,
        IsGroundElevated, GroundElevation, Angle_Increment,
        AngleIncrement_Changed, AmplificationFactor_Changed, ResponseFactor_Changed, ImportanceFactor_Changed, OverstrengthFactor_Changed
    }

    /// <summary>Cast-in-place bolt families (AnchorFamilyID) whose inserts are listed by family.</summary>
    public enum CastInPlaceBoltFamilies { UntorqueControlledExpansionAnchorBolt = -1, CastInPlaceAnchorBolt = 20, HeadedStud = -3, HookBolt = -4, CastInPlaceBoltsPlusConnectorGroup = -5 }

    /// <summary>Tension seismic conditions (SeismicConditionsN values).</summary>
    public enum ConcreteConditionN { CrackFree = -1, CrackFreeResistanceFactorChanges = -2, CrackFreeResistanceFactorChangesTIA = -3 }

    /// <summary>Shear seismic conditions (SeismicConditionsV values).</summary>
    public enum ConcreteConditionV { CrackFree = -1, CrackFreeResistanceFactorChanges = -2, CrackFreeResistanceFactorChangesTIA = -3, CrackedwithResistanceFactorChanges = -4 }

    /// <summary>Load combinations: factored loads of ACI 318-14, the design method of the module.</summary>
    public enum LoadCombinationTypes { LRFD = 4 }

    /// <summary>Anchor groups (AnchorGroupId).</summary>
    public enum BoltTypes { Cast_In_Place = 3 }

    public enum EnumPlateShapes { Rectangular = 1, Circular = 2, Custom = -1 }

    public enum EnumBaseMountedMatUnit { US = 1, SI = 2 }

    public enum EnumStandoffType { PlateWasher = 1 }

    public enum EnumMaterialForm { EmbedPlate = 1 }

    public enum EnumEquipmentShapes { Rectangular = 1 }

    public enum EnumAnchorPattern { Circle = -1, Custom = -2 }
}
