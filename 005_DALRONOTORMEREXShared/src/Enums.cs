namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// State of the plate FEA, sent through the Messenger under the keys "FEAStatus" and
    /// "OptimizedThickness", and kept with the design. The listeners take Enabled and Partial as
    /// a usable result, so the names the senders use for a usable state stand for those two.
    /// </summary>
    public enum FEAStatus
    {
        NotStarted,
        ModelGenerated,
        Enabled,
        Calculated = Enabled,
        Valid = Enabled,
        enabled = Enabled,
        Active = Enabled,
        Ready = Enabled,
        Partial,
        Warnings = Partial,
        Error,
        ErrorOccured,
        Fail,
        Failed,
        FailedStress,
        NoStress,
        NotPassed,
        RecalculationRequired,
        False,
        Invalid,
        disabled,
        Inactive,
        Thickness,
        Dirty,
        Success,
        InValidPreset,
        SPIFEAPassed,
        SPIFEAFailed,
    }

    /// <summary>
    /// Which stress ratio the FEA heat map shows.
    /// </summary>
    public enum FeaHeatmapType
    {
        StressDistributionToYield,
        StressDistributionToMax,
    }

    /// <summary>
    /// The group of design conditions whose errors and warnings changed
    /// (Globals.OnErrorsAndWarningsChanged).
    /// </summary>
    public enum DesignConditionTypes
    {
        None,
        Error,
        GeometricConditions,
        SlabConditions,
        SoffitOfDeckTensile,
        Design_Anchor_Pattern,
        LRFD,
        WarningsandErrors,
        Anchor,
        BME,
        BaseMountedEquipment,
        CalculationSummary,
        Design,
        Design_Base_Plate_Anchor,
        Diagram,
        FEA,
        General,
        GeoMetricSettings,
        INSTALLATION,
        Installation,
        LoadWizard,
        Loadconditions,
        Loading,
        Loads,
        MasonaryCMUWall,
        OnDesign,
        PIRGeometricConditions,
        Quality,
        RectangularSlab,
        Resistance,
        Rod,
        TabUserControl,
        UIPresenation,
        UseControl,
        Validations,
        installationConditions,
    }

    /// <summary>
    /// Design unit systems as stored in Globals.ToCurrentDesignUnit: 1 is imperial (inch-pound),
    /// 2 is metric.
    /// </summary>
    public enum DisplayUnits
    {
        IP = 1,
        SI = 2,
    }

    /// <summary>
    /// Same numbering as DisplayUnits, under the names the code compares with; English is the
    /// imperial system.
    /// </summary>
    public enum UnitSystem
    {
        Imperial = 1,
        English = Imperial,
        Metric = 2,
    }

    /// <summary>
    /// The value its one reader, the CMU wall loads panel, compares ToCurrentDesignUnit with: a match
    /// takes the kN default loads (-0.445 kN = -100 lb), the other unit the lb ones, so it is the
    /// design unit 2 (metric).
    /// </summary>
    public enum UnitSystems
    {
        ImperialUnits = 2,
    }

    /// <summary>
    /// Design method ids (Globals.CurrentDesignMethodValue, the Value of vw_LoadDesignMethods) that
    /// change the default limits in Constants: 40 is ACI 318-19; cast-in-place concrete has an id of
    /// its own that no other method takes.
    /// </summary>
    public enum DesignMethodTypes
    {
        CIP_Concrete = 39,
        ACI318_19 = 40,
    }

    /// <summary>
    /// The tension failure mode whose tooltip is shown. The CBP tension result parses the name of
    /// its governing mode's type, so those names share the value of the mode they show.
    /// </summary>
    public enum TensionTooltip
    {
        Steel,
        Pullout,
        Cbreakout,
        Bond,
        SideFaceBlowout,
        SplitCEN,
        Breakout = Cbreakout,
        BondSustained = Bond,
        Blowout = SideFaceBlowout,
        Split = SplitCEN,
    }

    /// <summary>
    /// The shear failure mode whose tooltip is shown. The CBP shear result parses the name of its
    /// governing mode's type, so those names share the value of the mode they show.
    /// </summary>
    public enum ShearTooltip
    {
        Steel,
        SteelW,
        Cbreakout,
        Cpyout,
        SteelLever = SteelW,
        Breakout = Cbreakout,
        Pryout = Cpyout,
    }

    /// <summary>
    /// The masonry tension failure mode whose tooltip is shown.
    /// </summary>
    public enum MasonryTensionTooltip
    {
        Steel,
        Pullout,
        Cbreakout,
        Bond,
        Concrete,
        Cracked,
        Interaction,
    }

    /// <summary>
    /// The masonry shear failure mode whose tooltip is shown.
    /// </summary>
    public enum MasonryShearTooltip
    {
        Steel,
        Cbreakout,
        Cpyout,
        Pryout,
        Crushing,
        Concrete,
        ConcreteSide,
        ConcreteFar,
        ConcreteSideFar,
        TopPlate,
        Anchorage,
        ledgerStrength,
    }

    /// <summary>
    /// The ACI 318 equation that governs the shear concrete breakout strength.
    /// </summary>
    public enum ShearConcreteBreakoutStrengthEquation
    {
        Eq0,
        Eq1,
        Eq2,
        Eqn17_5_2_2a,
        Eqn17_7_2_2_1b,
        Eqn17_7_2_3_1,
    }

    /// <summary>Anchor groups as Lookups.db numbers them; group 2 anchors take a steel insert (bolt or rod).</summary>
    public enum AnchorGroupTypes { SteelBolt = 2 }

    /// <summary>Connection styles as Lookups.db numbers them.</summary>
    public enum DesignConnectionStyle { CouplerThreadedBar = 2 }
}
