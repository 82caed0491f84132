/*
 * Gathers many selection records, anchor and plate-point coordinate collections, breakout records,
 * an output record and a warnings list into one object made only of public members, with no
 * methods. Nearly every member gets a new instance at construction, so a freshly built request can
 * be filled in or read without null checks. The exceptions are Identity, SelectedLoadState and the
 * AnchorSpacings property, which all start as null.
 */
using System;
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.Services.Request
{
    /// <summary>
    /// Members are mostly public fields rather than properties, so any holder of a reference can
    /// replace or change a member directly. The collections and records are reference types, so
    /// they are shared with whoever reads them.
    /// </summary>
    public class AnchorForceRequest
    {
        public String Identity;
        /// <summary>
        /// Has no initializer, so it is null on a new request, while L_State below has the same
        /// type and is created up front. The two are separate members, and setting one leaves the
        /// other unchanged.
        /// </summary>
        public LoadStateData SelectedLoadState;
        public AnchorForceData AnchorForceData = new AnchorForceData();
        public InsertMaterialTypeData SelectedInsertMaterialType = new InsertMaterialTypeData();
        public AnchorSizeAdditionalPropertiesForMechanicalAnchorsData SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = new AnchorSizeAdditionalPropertiesForMechanicalAnchorsData();
        public InsertSizeAdditionalPropertiesForAdhesiveAnchorsData SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors = new InsertSizeAdditionalPropertiesForAdhesiveAnchorsData();        
        public AnchorSizeData SelectedAnchorSize = new AnchorSizeData();
        public AnchorMaterialData SelectedAnchorMaterial = new AnchorMaterialData();
        public BaseMaterialFormData SelectedBaseMaterialFormType = new BaseMaterialFormData();
        public PlateShapeData SelectedPlateShape = new PlateShapeData();
        public AnchorFamilyData SelectedAnchor = new AnchorFamilyData();
        public SpacingShearData R_SpacingV = new SpacingShearData();
        public StandoffTypeData SelectedStandoffType = new StandoffTypeData();
        public ProfileTypeData P_TYPE = new ProfileTypeData();
        public HoleConditionData SelectedHoleCondition = new HoleConditionData();
        public BaseMaterialTypeData SelectedBaseMaterialType = new BaseMaterialTypeData();
        public StateData SelectedState = new StateData();
        public LoadStateData L_State = new LoadStateData();
        public SeismicConditionNData L_SeismicN = new SeismicConditionNData();
        public SeismicConditionVData L_SeismicV = new SeismicConditionVData(); 
        public LoadCombinationData L_Combination = new LoadCombinationData();
        public SpacingTensionData R_SpacingN = new SpacingTensionData();        
        public EdgeData SelectedEdge = new EdgeData();
        public TemperatureRangeData SelectedTemperatureRange = new TemperatureRangeData();        
        public BaseConditionData SelectedBaseCondition = new BaseConditionData();        
        public DirectionData SelectedDirection = new DirectionData();        
        public HnomData SelectedHnom = new HnomData();
        public InsertFamilyTypeData SelectedInsertFamilyType = new InsertFamilyTypeData();
        public InsertSizeData SelectedInsertSize = new InsertSizeData();
        public PatternTypeData SelectedPatternType = new PatternTypeData();
        public ProfileMemberData SelectedProfileMember = new ProfileMemberData();
        /// <summary>
        /// Arr_Ixy, AnchorLocations and A_Coordinates_R each get their own empty collection of the
        /// same element type, so adding a location to one does not add it to the others.
        /// </summary>
        public ObservableCollection<AnchorLocationData> Arr_Ixy = new ObservableCollection<AnchorLocationData>();
        public ObservableCollection<AnchorLocationData> AnchorLocations = new ObservableCollection<AnchorLocationData>();
        public ObservableCollection<AnchorLocationData> A_Coordinates_R = new ObservableCollection<AnchorLocationData>();
        /// <summary>
        /// Moments and Moments_R reuse the location record type rather than a separate moment type.
        /// </summary>
        public AnchorLocationData Moments = new AnchorLocationData();
        public AnchorLocationData Moments_R = new AnchorLocationData();
        /// <summary>
        /// Four separate plate-point collections, all empty at construction.
        /// </summary>
        public ObservableCollection<BasePlatePointData> BasePlatePoints = new ObservableCollection<BasePlatePointData>();
        public ObservableCollection<BasePlatePointData>  B_Coordinates_R = new ObservableCollection<BasePlatePointData>();
        public ObservableCollection<BasePlatePointData>  B_Coordinates_Rx = new ObservableCollection<BasePlatePointData>();
        public ObservableCollection<BasePlatePointData>  B_Coordinates_Ry = new ObservableCollection<BasePlatePointData>();
        /// <summary>
        /// Three independent breakout records, each created empty.
        /// </summary>
        public BreakoutData DCR_V_Breakout_1 = new BreakoutData();
        public BreakoutData DCR_V_Breakout_2 = new BreakoutData();
        public BreakoutData DCR_V_Breakout_F = new BreakoutData();
        public ObservableCollection<EdgeSpacingData> EdgeSpacings = new ObservableCollection<EdgeSpacingData>();
        public RectangularSlabBusinessObjectData RectangularSlabBusinessObject = new RectangularSlabBusinessObjectData();
        public OutputData OUTPUT = new OutputData();
        public DesignMethodData SelectedDesignMethod = new DesignMethodData();
        public MethodData SelectedMethod = new MethodData();
        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsData SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = new AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsData();
        public InsertSizeAdditionalPropertiesForCastInPlaceBoltData SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt = new InsertSizeAdditionalPropertiesForCastInPlaceBoltData();
        /// <summary>
        /// The only auto-property in the class, and it has no initializer, so it stays null until
        /// assigned, unlike the collections around it.
        /// </summary>
        public ObservableCollection<AnchorSpacingData> AnchorSpacings { get; set; }
        public ObservableCollection<WarningsData> ErrorsAndWarnings = new ObservableCollection<WarningsData>();
    }
}
