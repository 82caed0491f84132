/*
 * Defines request containers for two anchor-design calls, plus two data records that can be built
 * from other objects. SODMRequest uses public fields, each given a fresh instance, so a new
 * request has no null members apart from Identity. BMEAnchorForceRequest mostly uses
 * auto-properties that start null, and only R_SpacingV, R_SpacingN, P_TYPE and BaseMounted are
 * created up front. BaseMountedBusinessObjectData and EquipmentShapeData each offer an explicit
 * cast that copies a source object by serializing it to JSON with Newtonsoft.Json and reading that
 * JSON back as the data type, so only members whose names match carry over.
 */
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Every member is a public field. All but Identity are assigned a new, empty instance at
    /// construction, so callers can use the records and collections straight away without null
    /// checks.
    /// </summary>
    public class SODMRequest
    {
        /// <summary>
        /// Has no initializer and stays null until set.
        /// </summary>
        public string Identity;
        public AnchorForceData AnchorForceData = new AnchorForceData();
        public OutputData OUTPUT = new OutputData();
        public DesignMethodData SelectedDesignMethod = new DesignMethodData();
        public MethodData SelectedMethod = new MethodData();
        public AnchorSizeData SelectedAnchorSize = new AnchorSizeData();
        public AnchorMaterialData SelectedAnchorMaterial = new AnchorMaterialData();
        public AnchorFamilyData SelectedAnchor = new AnchorFamilyData();
        public InsertMaterialTypeData SelectedInsertMaterialType = new InsertMaterialTypeData();
        public InsertFamilyTypeData SelectedInsertFamilyType = new InsertFamilyTypeData();
        public InsertSizeData SelectedInsertSize = new InsertSizeData();
        public AnchorSizeAdditionalPropertiesForMechanicalAnchorsData SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = new AnchorSizeAdditionalPropertiesForMechanicalAnchorsData();
        public InsertSizeAdditionalPropertiesForCastInPlaceBoltData SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = new InsertSizeAdditionalPropertiesForCastInPlaceBoltData();
        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsData SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = new AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsData();
        public BaseMaterialTypeData SelectedBaseMaterialType = new BaseMaterialTypeData();
        public BaseMaterialFormData SelectedBaseMaterialFormType = new BaseMaterialFormData();
        public StateData SelectedState = new StateData();
        /// <summary>
        /// Unlike the field of the same name in AnchorForceRequest, this one is created at
        /// construction.
        /// </summary>
        public LoadStateData SelectedLoadState = new LoadStateData();
        public LoadCombinationData L_Combination = new LoadCombinationData();
        public SeismicConditionNData L_SeismicN = new SeismicConditionNData();
        public SeismicConditionVData L_SeismicV = new SeismicConditionVData();
        public SpacingTensionData R_SpacingN = new SpacingTensionData();
        public SpacingShearData R_SpacingV = new SpacingShearData();
        public DirectionData SelectedDirection = new DirectionData();
        public HoleConditionData SelectedHoleCondition = new HoleConditionData();
        public ObservableCollection<EdgeSpacingData> EdgeSpacings = new ObservableCollection<EdgeSpacingData>();
        /// <summary>
        /// Arr_Ixy, AnchorLocations and A_Coordinates_R are three separate collections of the same
        /// element type, so changing one leaves the others as they were.
        /// </summary>
        public ObservableCollection<AnchorLocationData> Arr_Ixy = new ObservableCollection<AnchorLocationData>();
        public ObservableCollection<AnchorLocationData> AnchorLocations = new ObservableCollection<AnchorLocationData>();
        public ObservableCollection<AnchorLocationData> A_Coordinates_R = new ObservableCollection<AnchorLocationData>();
        /// <summary>
        /// Typed as LocationData here, whereas BaseMountedBusinessObjectData keeps a property of
        /// the same name as a plain string.
        /// </summary>
        public LocationData SelectedLocation = new LocationData();
        public SoffitOfDeckBusinessObjectData Soffit = new SoffitOfDeckBusinessObjectData();
        /// <summary>
        /// Starts empty. As an ObservableCollection, it raises CollectionChanged for each warning
        /// added or removed.
        /// </summary>
        public ObservableCollection<WarningsData> ErrorsAndWarnings = new ObservableCollection<WarningsData>();
    }
    /// <summary>
    /// Unlike SODMRequest, most members are auto-properties with no initializer, so on a new
    /// request they are all null and the caller must assign each one it uses. Identity is a bare
    /// field, and only R_SpacingV, R_SpacingN, P_TYPE and BaseMounted are fields created up front.
    /// </summary>
    public class BMEAnchorForceRequest
    {
        public string Identity;
        public BMELoadWizardData BMELoadWizard { get; set; }

        public AnchorFamilyData SelectedAnchor { get; set; }
        public InsertSizeData SelectedInsertSize { get; set; }
        public AnchorMaterialData SelectedAnchorMaterial { get; set; }
        public AnchorSizeData SelectedAnchorSize { get; set; }
        public InsertFamilyTypeData SelectedInsertFamilyType { get; set; }
        public InsertMaterialTypeData SelectedInsertMaterialType { get; set; }
        public BaseMaterialTypeData SelectedBaseMaterialType { get; set; }
        public EdgeData SelectedEdge { get; set; }
        /// <summary>
        /// SelectedSpacingTension and SelectedSpacingShear share their types with the R_SpacingN
        /// and R_SpacingV fields further down but are separate members. R_SpacingN and R_SpacingV
        /// start filled, while these start null.
        /// </summary>
        public SpacingTensionData SelectedSpacingTension { get; set; }
        public SpacingShearData SelectedSpacingShear { get; set; }
        public StateData SelectedState { get; set; }
        public TemperatureRangeData SelectedTemperatureRange { get; set; }
        public MethodData SelectedMethod { get; set; }
        public DirectionData SelectedDirection { get; set; }
        public HoleConditionData SelectedHoleCondition { get; set; }
        /// <summary>
        /// SelectedType and SelectedBaseMaterialFormType below are two independent members of the
        /// same type, and setting one does not set the other.
        /// </summary>
        public BaseMaterialFormData SelectedType { get; set; }
        public PlateShapeData SelectedPlateShape { get; set; }
        public ProfileTypeData SelectedProfileType { get; set; }
        public ProfileMemberData SelectedProfileMember { get; set; }
        public StandoffTypeData SelectedStandoffType { get; set; }
        public PatternTypeData SelectedPatternType { get; set; }
        /// <summary>
        /// The custom pattern and custom equipment shape sit beside the standard selections as
        /// separate members of the same types.
        /// </summary>
        public PatternTypeData SelectedCustomPatternType { get; set; }
        public EquipmentShapeData SelectedEquipmentShape { get; set; }
        public EquipmentShapeData SelectedCustomEquipmentShape { get; set; }
        public LoadCombinationData SelectedLoadcombination { get; set; }
        public LoadStateData SelectedLoadState { get; set; }
        public SeismicConditionNData SelectedSeismicConditionN { get; set; }
        public SeismicConditionVData SelectedSeismicConditionV { get; set; }
        public BaseConditionData SelectedBaseCondition { get; set; }
        public HnomData SelectedHnom { get; set; }
        /// <summary>
        /// Holds the same record type that SODMRequest keeps in its AnchorForceData field, under a
        /// different name.
        /// </summary>
        public AnchorForceData CalculationResult { get; set; }
        public DesignMethodData SelectedDesignMethod { get; set; }
        public BaseMaterialFormData SelectedBaseMaterialFormType { get; set; }
        public WindExposureData Wind_Exposure { get; set; }
        public SurfaceTypeData EQ_Surface { get; set; }
        public TTypeData T_Type { get; set; }


        //Additional properties
        public InsertSizeAdditionalPropertiesForAdhesiveAnchorsData SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors { get; set; }
        /// <summary>
        /// Each of these additional-property records is null until assigned, whichever anchor kind
        /// is in use.
        /// </summary>
        public InsertSizeAdditionalPropertiesForCastInPlaceBoltData SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt { get; set; }
        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsData SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors { get; set; }
        public AnchorSizeAdditionalPropertiesForMechanicalAnchorsData SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors { get; set; }


        //Distances from Studwall location, X and Y dimensions desired.
        public ObservableCollection<AnchorLocationData> Arr_Ixy { get; set; }
        /// <summary>
        /// Like Arr_Ixy above, these collections are null on a new request, so code that adds to
        /// them must create them first.
        /// </summary>
        public ObservableCollection<AnchorLocationData> AnchorLocations { get; set; }
        public ObservableCollection<AnchorLocationData> A_Coordinates_R { get; set; }

        /// <summary>
        /// Moments and Moments_R reuse the location record type.
        /// </summary>
        public AnchorLocationData Moments { get; set; }
        public AnchorLocationData Moments_R { get; set; }

        //Anchors affected by loading, Mutliple of anchor size for center to center spacing. 
        public ObservableCollection<AnchorSpacingData> AnchorSpacings { get; set; }

        public SpacingShearData R_SpacingV = new SpacingShearData();
        public SpacingTensionData R_SpacingN = new SpacingTensionData();

        //Any edges closer than 35 Type Ca.
        public ObservableCollection<EdgeSpacingData> EdgeSpacings { get; set; }

        //Profile Type
        public ProfileTypeData P_TYPE = new ProfileTypeData();

        /// <summary>
        /// Null until assigned, unlike in SODMRequest, where the list starts empty.
        /// </summary>
        public ObservableCollection<WarningsData> ErrorsAndWarnings { get; set; }
        /// <summary>
        /// Created at construction, so a new request always has a base-mounted record to fill in.
        /// </summary>
        public BaseMountedBusinessObjectData BaseMounted = new BaseMountedBusinessObjectData();
    }

    /// <summary>
    /// A flat record made only of auto-properties. On a new instance, numbers are 0, bools are
    /// false, and strings and byte arrays are null, except the nullable doubles, which start null.
    /// </summary>
    public class BaseMountedBusinessObjectData
    {
        /// <summary>
        /// Both flags start false until set.
        /// </summary>
        public bool CanCalculate { get; set; }
        public bool IsDataPopulationComplete { get; set; }
        public string FileUniqueID { get; set; }

        //Base material
        public double BaseMaterialStrength { get; set; }

        //Strength design default 
        public bool IsSupplemental { get; set; }
        //Strenth check
        public bool IsAnchorTension { get; set; }
        public bool IsAnchorShear { get; set; }

        //Load duration
        public string ShortTerm { get; set; }
        public string LongTerm { get; set; }
        //Associateed buidling information
        public string SelectedLocation { get; set; }
        /// <summary>
        /// Name kept as spelled; a plain flag with no link to the spacing collections.
        /// </summary>
        public bool IsCloslySpaced { get; set; }
        public bool Is_EQ_Location_Rooftop { get; set; }
        /// <summary>
        /// Building dimensions are plain doubles with no range check, so 0 or negative values pass
        /// through unchanged.
        /// </summary>
        public double BuildingLength { get; set; }
        public double BuildingWidth { get; set; }
        public double MeanRoofHeight { get; set; }
        public double EquipmentElevation { get; set; }

        //Base material
        public double BaseMaterialThickness { get; set; }
        //Edge Left
        public string EdgeCxMinus { get; set; }
        /// <summary>
        /// Each edge is held as a string value plus a separate bool flag. The two are set
        /// independently, so callers must keep each pair in step.
        /// </summary>
        public bool IsEdgeCxMinus { get; set; }
        //Edge Right
        public string EdgeCxPlus { get; set; }
        public bool IsEdgeCxPlus { get; set; }
        //Edge Bottom
        public string EdgeCyMinus { get; set; }
        public bool IsEdgeCyMinus { get; set; }
        //Edge Top
        public string EdgeCyPlus { get; set; }
        public bool IsEdgeCyPlus { get; set; }

        //Plate thickness
        public double BasePlateThickness { get; set; }

        //Resultants: no of sides & sides vertices coordinates
        public int Strength { get; set; }
        /// <summary>
        /// Location and rotation are doubles, while Strength above is an int.
        /// </summary>
        public double LocationX { get; set; }
        public double LocationY { get; set; }
        public double Rotation { get; set; }
        public double StandoffDistance { get; set; }
        public int DegofRestraint { get; set; }
        /// <summary>
        /// The number of plate sides and Count are plain ints with no bound checked here.
        /// </summary>
        public int SelectedBPNumberOfSides { get; set; }
        public int Count { get; set; }

        //Grout strength
        public int GroutStrength { get; set; }

        //Equipment Weight (Optional)
        public double EquipmentWeight { get; set; }
        //Equipment Center of Gravity (Optional)
        public double EquipmentHeight { get; set; }
        /// <summary>
        /// Equipment size and centre-of-gravity values are optional doubles that stay 0 when not
        /// supplied.
        /// </summary>
        public double EquipmentLength { get; set; }
        public double EquipmentWidth { get; set; }
        public double EquipmentDiameter { get; set; }
        public double CGx { get; set; }
        public double CGy { get; set; }
        public double CGz { get; set; }

        //Analysis results in
        public bool IsResultsinASD { get; set; }

        /// <summary>
        /// Force and moment components are stored one per axis, alongside a CombinationSet string.
        /// </summary>
        public double ForceZAxis { get; set; }
        public double ForceXAxis { get; set; }
        public double ForceYAxis { get; set; }
        public double MomentZAxis { get; set; }
        public double MomentXAxis { get; set; }
        public double MomentYAxis { get; set; }
        public string CombinationSet { get; set; }

        //Load reversal
        public double LoadReversalX { get; set; }
        public double LoadReversalY { get; set; }

        //Sustained loading
        public double SustainedLoadN { get; set; }
        //Post baseline
        public bool IsShorttermLoading { get; set; }

        //Anchor rod torqued
        public bool IsTorquedAnchor { get; set; }

        //Concrete cover
        public double CoverBase { get; set; }
        public double CoverEdge { get; set; }

        /// <summary>
        /// Kept as a string, not a number, so no numeric parsing happens here.
        /// </summary>
        public string CLOmega { get; set; }

        //Load combination
        public string CriticalLoading { get; set; }

        public double CriticalAngle { get; set; }

        //Anchor
        public double Hef { get; set; }
        public double Hmin { get; set; }
        /// <summary>
        /// Nullable, so an unset minimum (null) stays distinct from an explicit 0.
        /// </summary>
        public double? A_Cmin { get; set; }
        public double? A_Smin { get; set; }
        public double InitialEmbedment { get; set; }

        //Version
        public string ProductVersion { get; set; }
        //New Version
        public string DesignName { get; set; }
        /// <summary>
        /// Free-text report fields, all null until set.
        /// </summary>
        public string ProjectName { get; set; }
        public string ProjectAddress { get; set; }
        public string DesignNotes { get; set; }
        public string Company { get; set; }
        public string ProjectEngineer { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string AdditionalComments { get; set; }
        public string Approval { get; set; }

        //Valid from, Valid to
        public string ValidFromDateString { get; set; }
        /// <summary>
        /// Validity and revision dates are kept as strings, so no date format is enforced.
        /// </summary>
        public string ValidToDateString { get; set; }
        public string ValidRevisionDateString { get; set; }

        /// <summary>
        /// A plain string here, whereas the request classes hold base material type as a
        /// BaseMaterialTypeData record.
        /// </summary>
        public string BaseMaterialType { get; set; }
        public string AnchorMaterialforReport { get; set; }
        public string AnchorMaterialforReport1 { get; set; }

        /// <summary>
        /// Raw image bytes. The JSON-based cast below carries them as base64 text and restores them
        /// to new arrays.
        /// </summary>
        public byte[] VisualImage { get; set; }
        public byte[] SelectedAnchorImage { get; set; }

        /// <summary>
        /// Gets or sets the design language.
        /// </summary>
        /// <value>
        /// The design language.
        /// </value>
        public string DesignLanguage { get; set; }

        /// <summary>
        /// Serializes v to a JSON string and deserializes it as this type. Properties whose names
        /// match are copied into a new object, and the result shares no references with v.
        /// Properties without a counterpart are dropped, and ones missing from v keep their
        /// defaults. A null v serializes to the JSON literal null, which deserializes back to null,
        /// so the cast yields null rather than throwing.
        /// </summary>
        public static explicit operator BaseMountedBusinessObjectData(BaseMountedBusinessObject v)
        {
            return JsonConvert.DeserializeObject<BaseMountedBusinessObjectData>(JsonConvert.SerializeObject(v));
        }
    }

    /// <summary>
    /// Describes an equipment shape with a name, an int value, an image and whole-number
    /// dimensions.
    /// </summary>
    public class EquipmentShapeData
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public byte[] Image { get; set; }
        /// <summary>
        /// Dimensions are ints, so they can only hold whole numbers.
        /// </summary>
        public int Radius { get; set; }
        public int Height { get; set; }
        public int Length { get; set; }
        public int Width { get; set; }

        /// <summary>
        /// Uses the same JSON round trip as the cast above, so only members whose names match in
        /// the source shape are copied onto the new data object.
        /// </summary>
        public static explicit operator EquipmentShapeData(DALRONO.TORMEREX.BusinessObject.EquipmentShape v)
        {
            return JsonConvert.DeserializeObject<EquipmentShapeData>(JsonConvert.SerializeObject(v));
        }
    }
}
