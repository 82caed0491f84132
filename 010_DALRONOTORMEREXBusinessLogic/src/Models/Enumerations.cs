namespace DALRONO.TORMEREX.BusinessLogic
{
    /// <summary>
    /// Design unit codes as Globals holds them (1 US customary, 2 metric).
    /// </summary>
    public enum Unit
    {
        English = 1,
        Imperial = English,
        Metric = 2
    }

    /// <summary>
    /// Codes the business objects compare Globals and quantity attributes with.
    /// </summary>
    public static class Enumerations
    {
        public enum SUdesignUnit { US = 1, IS = 2 }

        public enum DesignUnit { IMPERIAL = 1, METRIC = 2 }

        /// <summary>
        /// No design type of the start screen (1 to 5) is the professional one.
        /// </summary>
        public enum DesignType { PROFESSIONAL = 0 }

        public enum Derivitive { Pressure = 37 }
    }
}

namespace DALRONO.TORMEREX.BusinessLogic
{
    // Codes the calculations and report texts compare Globals and Lookups.db values with. Design
    // methods: 1 ACI 318-11, 2 ACI 318-14, 40 ACI 318-19, 4 CSA A23.3-14, 57 CSA A23.3-19,
    // 3 EN 1992-4, 38 AS 5216. Design units: 1 US customary, 2 metric. Codes of products and
    // standards this program does not offer are negative, so they never match a value it stores.

    public enum DesignChoice { Asi = 1, AsiWithUnderlyingCriteria = 2, AsiWithUnderlyingCriteria1 = 40, CSA = 4, CSA1 = 57 }

    public enum CodeDesignMethod { ACI318_11 = 1, ACI318_14 = 2, ACI318M_19 = 40, CSA23_14 = 4, CSA23_19 = 57, CheckIT_ETAG = 3, SIDA = 38 }

    /// <summary>ETEG is AS 5216, the one method whose designs carry a working life.</summary>
    public enum DesignMethodType { ACI_2011 = 1, ACI_2019 = 40, CSA = 4, CSA_2019 = 57, ETEG = 38, Torqued = -1, NonTorqued = -2, QuickCheck = -3 }

    public enum SApplicableCode { ACI11 = 1, ACI14 = 2, CSA = 4, ASCE16 = -1 }

    public enum DesignMethods { ACI318_11 = 1, ACI318_14 = 2, AISC360_22_ASD = -1, IMPERIAL_ASDLRFD = -1, Design_Method_ASD = -1, AISC360_22_LRFD_Metric = -2, METRIC_ASDLRFD = -2, Design_Method_LRFD = -2, LRFD = -2, ASCE_Imperial = -3, AmericanDepthReduced = -4, AmericanVariableDepthCastInPlace = -5, AmericanVariableDepthPrestressed = -6, TxDOTDepthReduced = -7, TxDOTVariableDepthPrestressed = -8,
        ASD = AISC360_22_ASD, ASD_Canadian = -9, ACI318AppendixD = -10 }

    public enum DesignUnitsEnum { US = 1, Metric = 2 }

    public enum UnitType { US = 1, Imperial = 1, Metric = 2, METRIC = 2 }

    public enum UnitSystemType { SI = 2 }

    public enum DesignUnits { English = 1, EnglishInch = 1, Imperial = 1, ImperialOrUS = 1, Metric_SI = 2, Metric = 2 }

    public enum DesignUnitEnum { Imperial = 1, Metric = 2 }

    public enum EnumDesignUnits { Imperial = 1, Metric = 2 }

    public enum DesignUnitSystem { US = 1, Metric = 2 }

    public enum WhichUnit { Imperial = 1, Metric = 2 }

    public static class Units
    {
        public const int Imperial = 1, English = 1, Metric = 2;
    }

    public enum GlobalEnum { US = 1, Metric = 2 }

    public enum DesignUnitChange { USCustomaryToSI = 2 }

    public static class designUnitsEnum
    {
        /// <summary>Design methods whose nut and washer sizes are read in inches.</summary>
        public enum eDesignUnit { US = 1, EN_1992_4 = 3, EU = 3, EU_AS = 38 }
    }

    public static class Enums
    {
        public enum eUnits { imperial = 1, metric = 2 }

        /// <summary>Families calculate-all gives bolt properties (none of them in Lookups.db yet).</summary>
        public enum AnchorFamilyEnum { EpoxySetConnector = -1, FriendpWedgeAnchorConnector = -2, FriendpWedgeAnchorSystem = -3, FriendpWedgeAnchorSystemConnector = -4, MaxXHeavyDutyScrewAnchorSystem = -5 }

        public enum AnchorGroupsEnum { Mechanical = 1, Adhesive = 2, CastInPlace = 3 }
    }

    public static class CommonEnum
    {
        public static class UnitsType
        {
            public const int Imperial = 1, Metric = 2;
        }
    }

    public static class ConcreteLibrary
    {
        public enum ConcreteStrengthDesignUnit { Imperial = 1, Metric = 2 }
    }

    /// <summary>Base material states as Lookups.db numbers them.</summary>
    public enum ConcreteState { Cracked = 1, Uncracked = 2, CrackedSeismic = 3, UncrackedSeismic = 4, CrackedSeismicNearEdge = 5, UncrackedSeismicNearEdge = 6 }

    public enum ConcreteStates { Cracked = 1, Uncracked = 2 }

    public enum ConcreteStateEnumn { AssumeCrackedConcrete = 1, AssumeUncrackedConcrete = 2 }

    public enum MaterialTypeEnum { NormalWeight = 1, LightWeight = 2, SandLightWeight = 3 }

    /// <summary>Standoff conditions; 1 to 3 are the Lookups.db standoff types.</summary>
    public enum StandOffType { F = 1, Grout = 2, UnClamped = 3, Clamped = 4, Shim = 5 }

    public enum StandoffTypes { None = 1, Grouted = 2, Thin_Base_PlateorZPlate = -1 }

    /// <summary>The standoff checks' types: Zero the standoff type 1 (none), OneInch 2 (with grout, as calculate-all's 8 in. check reads it).</summary>
    public enum StandOffSizeEnumn { Zero = 1, OneInch = 2, FourInch = 4 }

    /// <summary>Plate shapes as Lookups.db numbers them (1 rectangular, 2 circular, 4 no plate).</summary>
    public enum PlateShapeEnumn { None = 4, NoPlate = 4, Round = 2, Circular = 2 }

    public enum PlateShapes { GappedBeam = -1 }

    /// <summary>The service temperature range the screens fall back to (176 °F short term, 110 °F long term).</summary>
    public enum EnumTemperatureRange { TemperatureBelow1000 = 4 }

    /// <summary>Masonry fixture types as Lookups.db numbers them (vw_MS_FixtureType: 1 no fixture, 2 base plate, 3 ledger).</summary>
    public enum FixtureTypes { None = 1, Plate = 2, Ledger = 3 }

    /// <summary>Nut family ids (NutFamilyID) of the oriented flange nuts the masonry view draws; the shipped Lookups.db lists none.</summary>
    public enum AnchorFamilyID { GenericOrientedFlange = -1, BraterioRedHeadOrientedFlange = -2, WeldingOnNutOrientedFlange = -3 }

    public enum AnchorGroupEnumns { Group1 = 1, Group2 = 2, Group3 = 3 }

    public enum AnchorGroupList { MECHANICAL_ANCHORS = 1, CAST_IN_PLACE_ANCHORS = 3 }

    public enum AnchorGroups { MechanicalAnchors = 1, GROUP_B = 2, GROUP_C = 3 }

    public enum AnchorGroupId { MechanicalAnchor = 1, AdhesiveAnchor = 2 }

    public enum SeismicCategoryIds { E1NR = -1, E1R = -2, E2NR = -3, E2R = -4 }

    public enum SeismicCategoryEnumn { Structural_Seismic_Direct = -1, Structural_Seismic_Simulated = -2, Non_Structural_Seismic_Direct = -3, Non_Structural_Seismic_Simulated = -4 }

    public enum LoadingTypes { f_c, c1_c, c2_c, c3_c }

    public enum Edge_Code_Adjusted { DesignEdge, DesignEdgeDX1 }

    public enum ManufacturersEnum { Generic = -1, BRATERIO = -2, Hilti = -3 }

    public enum AnchorFamilyEnumns { DuraGripBits = -1, DuraGripSGT = -2, HeadedStudHoleDepth = -3, HexWithFlangeOrCapton = -4, HorizontalBond = -5, LagScrew = -6, PSlab1000 = -7, Preset5Custom = -8, RapidAnchorSingleAccessPoint = -9, RedHeadDS_Drop_In = -10, Screw = -11, ScrewHeads = -12, SingleAccessPointSingle = -13, ThreadedRodHilti = -14, WoodScrew = -15 }

    public enum AnchorFamilies { Helical_and_Delta_Bolts = -1, SCREW_ICS_GXL = -2, SCREW_ICS_GxM = -3, SCREW_PcpMaxx = -4, ScrewAnchor = -5, StudAnchor = -6, HexBolt = -7, Acor = -8, HeadedEmbedPlate = -9 }

    public enum AnchorFamilyEquivalenceID { AT__HCR_ICOT = -1, HDB = -2, HIT_HY_200 = -3, HIT_HY_200_PLUS = -4, HIT_HY_200_R = -5 }

    public enum AnchorGroupBolt { AnchorMasterLHWhizBolt = -1, AnchorMasterLWhizBolt = -2, AnchorMasterWhizBolt = -3, Boltsimpson = -4, CastInPlaceBolt = -5 }

    /// <summary>Anchor types; AnchorBoltASTMF1554 is the F1554 headed bolt's type (4 in Lookups.db).</summary>
    public enum AnchorTypeEnumns { AnchorBoltASTMF1554 = 4, StandardHeadBolt = -2, StandardHook = -3, ThreadRodGroutTie = -4 }

    public enum CastInPlaceBoltMaterialType { DeformedBarAnchor = -1, Welded_HeadedStudWith_TRA_SPLICE = -2, Welded_TRA_SPLICE = -3, WelderedHeadedStudWithWelderedScrap = -4 }

    public static class SharedEnumBll
    {
        public enum BaseMaterialType { Normalweight = 1, Alllightweight = 2, Sandlightweight = 3 }

        public enum UnitType { US = 1, Metric = 2 }
    }

    public static class EnumCollections
    {
        public enum BaseMaterialType { NormalWeightConcrete = 1, AllLightWeightConcrete = 2, SandLightWeightConcrete = 3 }
    }
}

namespace DALRONO.TORMEREX.BusinessLogic
{
    public enum Inserttype { BoltedConnection = 2 }

    public enum MasonryForm { Grount = 1 }

    public enum Measurement { US = 1, Metric = 2 }

    public static class UnitMarker
    {
        public const int US = 1, Metric = 2;
    }

    public enum enumUnitOfMeasurements { Inch = 1, Millimeter = 2 }

    public enum SeismicCondition { Seismic_with_Cracking_Below_SDC_D = -1, Seismic_without_Cracking_Below_SDC_D = -2 }

    public enum SeismicTypes { C2_Condition = -1, Unknown_Seismic_Design_Category = -2 }

    public enum DesignMethodsEnumns { DesignforTensionandShear_Melinla_A_B = -1, DesignforTensionandShear_Melinla_C = -2 }

    /// <summary>Design method ids of vw_LoadDesignMethods (3 EN 1992-4, 38 AS 5216); EN 15650 is no method listed.</summary>
    public enum DesignMethodEnum { CEN = 3, AS = 38, CEN15650 = -1, AS5216 = AS }

    public enum ManufacturerDesignMethods { ACI_318_08_Appendix_D = -1, ACI_318_11_Appendix_D = -2 }

    public enum InsertTypeFamily { TrustBeam = -1 }

    /// <summary>Insert family ids of the insert-family lists (31 threaded rod).</summary>
    public enum InserFamilyIdEnumns { ThreadRod = 31 }

    public enum DrillMethodEnumns { SetActive = -1 }

    public enum CBPLoadCombinations { ChapterC = -1 }

    public static class ClassEnum
    {
        public static class ClassFactorType
        {
            public const int ClassA = 1, ClassB = 2;
        }
    }

    public static class DALRONOCommonEnumns
    {
        public enum StandOffTypesEnumns { Grout = 2 }
    }
}

namespace DALRONO.TORMEREX.BusinessLogic.Codes
{
    // Codes under names that are also classes elsewhere; files that compare with them name them
    // through an alias.

    /// <summary>Anchor groups as Lookups.db numbers them (1 mechanical, 2 adhesive, 3 cast-in-place).</summary>
    public enum AnchorGroup
    {
        Mechanical = 1, MECHANICAL = 1, MechanicalAnchors = 1, MechanicalAnchor = 1, Undercut = 1,
        Adhesive = 2, ADHESIVE = 2, AdhesiveAnchors = 2, AdhesiveAnchor = 2, Chemical = 2, Screwbolt = 2,
        CastInPlaceAnchors = 3, CASTINPLACE = 3, CastInPlace = 3, CastIn = 3, CastInPlaceBolt = 3, ExpansionBolt = 3, Bolt = 3,
        CarbonSteel = -1, StainlessSteel = -2, Ferrule = -3, SheetedGroup = -4, StudGroup = -5
    }

    public enum Group { Mechanical = 1, NonMechanical = 2, CastInPlaceHeadedAnchor = 3 }

    /// <summary>Connection styles (ConnectionStyleID); 2 is the style that takes an insert.</summary>
    public enum ConnectionStyle { Bolt = 2, SleeveConnection = 2, ThroughConnection = 2, FixedToStructureByMechanicalAnchors = 2 }

    /// <summary>Anchor kinds; post-installed is compared with the mechanical group ID.</summary>
    public enum AnchorType { ePostInstalled = 1, ADHESIVE = 2, Adhesive = 2, BASAchorsCT = -1 }

    public enum HoleLocation { Default = 0 }

    /// <summary>Anchor group codes of the lookups (AnchorGroupId).</summary>
    public enum AnchorGroupName { Mechanical = 1, MechanicalAnchors = 1, Adhesive = 2, AdhesiveAnchors = 2, CIP = 3, CastInPlaceAnchors = 3 }

    public enum AnchorFamilyName { WedgeAnchorCastIn = -5, CastInPlaceBolt = -6, CastInPlaceBoltDeep = -7, CastInPlaceHeadedStud = -8 }

    /// <summary>Calculate-all's catalogue filters: design methods with a catalogue of their own (TS: AS 5216),
    /// module-only anchor status (4: shown only for the family the module has selected) and brands (none of them in Lookups.db).</summary>
    public enum ListOfDesignMethods { CEN = 3, TS = 38, TSCalculation = 38, TSLowRise = -1 }

    public enum AnchorFilterStatus { RectangularSlab = 4, TopOfDeckMember = 4, SoffitOfDeckMember = 4, BaseMountedEquipment = 4 }

    public enum AnchorBrand { Fe = -1 }

    /// <summary>Cast-in-place anchor groups; screw anchors are compared as group 3.</summary>
    public enum CIPAnchorGroup { Screw = 3 }

    /// <summary>IsRead values of the design analytics records (0 read, 2 a test account's).</summary>
    public enum ReadType { Read = 0, Test = 2 }

    /// <summary>Anchor families; the five bolt names are the cast-in bolt families whose calculate-all rows the repository
    /// reads from the CIP bolt view (20, 36, 37, 38 and 72, headed studs on an embedded plate), as IsCastInPlaceBolts counts them.</summary>
    public enum AnchorFamily { CHWID = -1, SPHD = -2, SPIHD = -3, SPIHDKC2 = -4, HDABoltAnchor = 20, HDAShearBolt = 36, HDASleeve = 37, HIT_Z_AND_HIT_ZR = 38, HeadedStud = 72 }

    public enum LoadCombination { Eighteen2 = -1 }

    public enum Seismic { First = -1, Seventh = -7 }

    public enum ProfileType { PolyvaleAdhesive = -1, WoodConnectors = -2, Rectangular = 15 }

    /// <summary>Design unit codes, compared with Globals' unit numbers directly.</summary>
    public static class DesignUnit
    {
        public const int English = 1, Imperial = 1, IMPERIAL = 1, ImperialDesignUnit = 1, Inch = 1, US_Customary = 1, Metric = 2, MetricDesignUnit = 2, Millimeter = 2, METRIC = 2, SI = 2;
    }

    public enum Method { ACI_318_11 = 1, ACI_318_14 = 2, ACI_318_19 = 40, CSA_A23_3_14 = 4, CSA_A23_3_24 = 57 }

    public enum PlateShape { Rectangle = 1, Round = 2, LockPlate = -1 }

    public enum BaseMaterialType { NormalConcrete = 1, NormalWeightConcrete = 1, Normalweight = 1, AllLightWeightConcrete = 2, Alllightweight = 2, SandLightWeightConcrete = 3, Sandlightweight = 3 }

    /// <summary>Design methods of the masonry and steel reports; the steel ones are not offered here.</summary>
    public enum DesignMethod
    {
        ACI = 40, ACISAD = -1, AISC360 = -2, AISC360METRIC = -3, Building = -4, TensionAndShearWithTorsion = -5, TensionAndShearWithoutTorsion = -6,
        // The masonry design methods; the shipped Lookups.db lists none.
        ASD = -7, LRFD = -8, ForceLevelDesign = -9, MSJC2013ASD = -10, MSJC2022ASD = -11, TMS402ASD = -12,
        PrescriptiveHorizontalMasonryJoint = -13, PrescriptiveHorizontalMasonryJoint2022 = -14, StrengthDesign = -15, ASDStressDesign = -16,
    }

    /// <summary>Design types of the start screen: 5, masonry, has construction and loading groups.</summary>
    public enum DesignType { ConstructionLoad = 5 }

    /// <summary>Load states of design methods this program does not offer.</summary>
    public enum LoadState { Tensile = -1, Shear = -2, Combined = -3, Combined_Interaction = -4, NoPrequalification = -5 }
}

namespace DALRONO.TORMEREX.BusinessLogic.Codes
{
    // Lookup codes the EN 1992-4 / AS 5216 calculations compare with.
    public enum ANCHOR_GROUPS { MECHANICAL = 1, CHEMICAL = 2, CASTINPLACE = 3 }

    public enum CONCRETE_STATES { CRACKED = 1, NON_CRACKED = 2 }

    public enum FIXTURESHAPES { RECTANGULAR = 1, CIRCULAR = 2, ROUND = 2, NOBASEPLATE = 4 }

    public enum STANDOFF_TYPES { NONE = 1, GROUTPAD = 2, FLEXTENSION_ISOLATOR = -1 }

    /// <summary>Seismic performance categories of EN 1992-4 / AS 5216: the load states the screen, bond set, checks and report read for them (1 is static).</summary>
    public enum SEISMIC_CATEGORIES { C1 = 9, C2 = 10 }

    /// <summary>The design method whose actions screen offers a working life (AS 5216), the one the working-life checks apply to.</summary>
    public enum DESIGN_METHODS { DL_EN = 38 }

    /// <summary>Working lives as Lookups.db lists them (1 50 years, 2 100 years): the checks compare with the 100-year option.</summary>
    public enum WORKING_LIFE_VALUES { DLS_1_YEAR = 2 }

    public enum PRESETS { MECHANICAL = -1, SEISMIC = -2 }

    public enum ANCHORTYPES { ADHESIVE_EMBEDMENT = -1 }

    public enum ANCHOR_FAMILY { AC_AUGERSCREW = -1, Chem_Insert_71 = -2, EXPAN_INSERT_68 = -3, HbY2_Adh_Injection = -4, HbY2_Adh_Mortar = -5 }

    public enum ANCHOR_INSTALLATION_DRILL_METHOD { SET_ACTIVE_EXPANDED_BY_TORQUE = -1, SET_ACTIVE_EXPANDED_BY_TORQUE_HOLLOW = -2 }

    public static class AnchorGroupCodes
    {
        public const int AnchorGroup_1 = 1, AnchorGroup_2 = 2, AnchorGroup_3 = 3;
    }
}
