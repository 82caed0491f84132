/*
 * Holds one base-mounted equipment design as a serializable property bag: equipment geometry and
 * centre of gravity, base material and pad, anchor and insert choices, loads and moments, edge
 * settings, project contact fields and report data. It also carries the Design, Force and
 * CalculationResult objects of the last calculation. The class has no behaviour of its own. Its
 * only computed members are the report labels, which rebuild their text from LocalizedText on
 * every read. Get-only properties and the two XmlIgnore flags are left out when XmlSerializer
 * writes the object.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessObject;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using InsertSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects
{
    /// <summary>
    ///     Base-mounted equipment design data: the inputs BaseMountedBusinessObjectDTO carries
    ///     (a saved design is read into the DTO and mapped onto this object) and the design,
    ///     forces and results of the last calculation.
    /// </summary>
    [Serializable]
    public class BaseMountedBusinessObject
    {
        /// <summary>
        /// Holds settings used for a calculation
        /// </summary>
        public Design design { get; set; }

        /// <summary>
        /// Holds the resultant forces after applying actions based on anchor location
        /// </summary>
        public Force force { get; set; }

        /// <summary>
        /// Holds the calculation results
        /// </summary>
        public CalculationResult result { get; set; }

        /// <summary>
        /// Initialized inline, so a newly constructed object already has a wizard instance. A
        /// setter or deserialization can still replace it, including with null.
        /// </summary>
        public global::BusinessObjects.BusinessObjects.BMELoadWizard BMELoadWizard { get; set; } = new global::BusinessObjects.BusinessObjects.BMELoadWizard();
        public AnchorFamily SelectedAnchor { get; set; }
        public AnchorSize SelectedAnchorSize { get; set; }
        public InsertSize SelectedInsertSize { get; set; }
        /// <summary>
        /// Unlike BMELoadWizard, this and the other reference-type properties start as null until
        /// something assigns them.
        /// </summary>
        public _2DLayoutData PlateAndAnchorData { get; set; }
        /// <summary>
        /// XmlIgnore keeps this out of saved XML, so a design read back with XmlSerializer has
        /// CanCalculate false until code sets it again.
        /// </summary>
        [XmlIgnore]
        public bool CanCalculate { get; set; }
        public Method SelectedMethod { get; set; }
        public Hnom SelectedHnom { get; set; }
        public double EquipmentDiameter { get; set; }
        public PatternType SelectedPatternType { get; set; }
        public InsertMaterialType SelectedInsertMaterialType { get; set; }
        public HoleCondition SelectedHoleCondition { get; set; }
        public AnchorTo SelectedAnchorTo { get; set; }
        public State SelectedState { get; set; }
        public InsertFamilyType SelectedInsertFamilyType { get; set; }
        public string DesignName { get; set; }
        public string SpecText { get; set; }
        public bool IsHouseKeepingPadChecked { get; set; }
        public double BaseMaterialStrength { get; set; }
        public double EquipmentWidth { get; set; }
        public double EquipmentLength { get; set; }
        public string Email { get; set; }
        public AnchorMaterial SelectedAnchorMaterial { get; set; }
        public EquipmentShape SelectedEquipmentShape { get; set; }
        /// <summary>
        /// XmlSerializer writes byte arrays as base64 text, so the saved file grows with the image
        /// size. SelectedAnchorImage is stored the same way.
        /// </summary>
        public byte[] VisualImage { get; set; }
        public string DesignDate { get; set; }
        public double CoverBase { get; set; }
        public double BaseMaterialThickness { get; set; }
        public double CoverEdge { get; set; }
        public double EquipmentHeight { get; set; }
        public int SavedDesignUnitValue { get; set; }
        public BaseMaterialType SelectedBaseMaterialType { get; set; }
        public string DesignNotes { get; set; }
        public bool IsReducedTorque { get; set; }
        public double Hmin { get; set; }
        // The report copy of a compared anchor (calculate-all) carries these, as the slab's does.
        public double InitialEmbedment { get; set; }
        public string Approval { get; set; }
        /// <summary>
        /// A DateTime that is never set holds DateTime.MinValue, and that is the value saved for an
        /// unset validity range.
        /// </summary>
        public DateTime ValidFromDate { get; set; }
        public DateTime ValidToDate { get; set; }
        public string AnchorMaterialforReport1 { get; set; }
        public string ProjectAddress { get; set; }
        public string ProjectName { get; set; }
        public DesignMethod SelectedDesignMethod { get; set; }
        public LoadState SelectedLoadState { get; set; }
        public string FileUniqueID { get; set; }
        public bool IsTorquedAnchor { get; set; }
        public double EquipmentElevation { get; set; }
        public double MeanRoofHeight { get; set; }
        public double BuildingWidth { get; set; }
        public double BuildingLength { get; set; }
        public string LongTerm { get; set; }
        public string ShortTerm { get; set; }
        public double PadThickness { get; set; }
        public PlateShape SelectedPlateShape { get; set; }
        [XmlIgnore]
        public bool IsDataPopulationComplete { get; set; }
        public string Phone { get; set; }
        public string Company { get; set; }
        public string ProjectEngineer { get; set; }
        public string Address { get; set; }
        public Direction SelectedDirection { get; set; }
        public SpacingShear SelectedSpacingShear { get; set; }
        public SpacingTension SelectedSpacingTension { get; set; }
        public Models.Edge SelectedEdge { get; set; }
        public double CGz { get; set; }
        /// <summary>
        /// Strength is an int and cannot hold a fractional value, unlike the double
        /// BaseMaterialStrength and PadStrength. GroutStrength is an int as well.
        /// </summary>
        public int Strength { get; set; }
        public BaseMaterialForm SelectedType { get; set; }
        public int SelectedBPNumberOfSides { get; set; }
        public byte[] SelectedAnchorImage { get; set; }
        public DateTime FileCreatedDate { get; set; }
        public DesignPresets SelectedDesignPreset { get; set; }
        public SeismicConditionV SelectedSeismicConditionV { get; set; }
        public bool Is_EQ_Location_Rooftop { get; set; }
        public bool IsCloslySpaced { get; set; }
        public string SelectedLocation { get; set; }
        public bool IsAnchorShear { get; set; }
        public bool IsAnchorTension { get; set; }
        public double PadStrength { get; set; }
        public TemperatureRange SelectedTemperatureRange { get; set; }
        public BaseCondition SelectedBaseCondition { get; set; }
        public double CGy { get; set; }
        public double CGx { get; set; }
        public double EquipmentWeight { get; set; }
        public double BasePlateThickness { get; set; }
        /// <summary>
        /// Each edge (Cx+, Cx−, Cy+, Cy−) is described by a string here, by the IsEdge…, IsEdge…Txt
        /// and IsEdge…Chk flags, and by a SlabEdge… string. Nothing in this class keeps these in
        /// step, so code that changes one must update the related ones itself.
        /// </summary>
        public string EdgeCyPlus { get; set; }
        public string EdgeCyMinus { get; set; }
        public string EdgeCxPlus { get; set; }
        public string EdgeCxMinus { get; set; }
        public DateTime FileUpdatedDate { get; set; }
        public bool IsShorttermLoading { get; set; }
        public double SustainedLoadN { get; set; }
        public double LoadReversalY { get; set; }
        public double LoadReversalX { get; set; }
        public double CriticalAngle { get; set; }
        public string CriticalLoading { get; set; }
        public double MomentYAxis { get; set; }
        public double MomentXAxis { get; set; }
        public double MomentZAxis { get; set; }
        public double ForceYAxis { get; set; }
        public double ForceXAxis { get; set; }
        public double ForceZAxis { get; set; }
        public SeismicConditionN SelectedSeismicConditionN { get; set; }
        public LoadCombination SelectedLoadcombination { get; set; }
        public bool IsSupplemental { get; set; }
        public bool IsCGyInsideEquipment { get; set; }
        public bool IsCGxInsideEquipment { get; set; }
        public int Count { get; set; }
        public bool IsEdgeCyPlus { get; set; }
        public bool IsEdgeCyMinus { get; set; }
        public bool IsEdgeCxPlus { get; set; }
        public bool IsEdgeCxMinus { get; set; }
        public double Hef { get; set; }
        public bool IsResultsinASD { get; set; }
        public bool IsTrilinearInteraction { get; set; }
        public string DesignType { get; set; }
        public string AdditionalComments { get; set; }
        public string DesignLanguage { get; set; }
        public bool IsEdgeCyPlusTxt { get; set; }
        public bool IsEdgeCyMinusTxt { get; set; }
        public bool IsEdgeCxPlusTxt { get; set; }
        public bool IsEdgeCxMinusTxt { get; set; }
        public bool IsEdgeCyPlusChk { get; set; }
        public bool IsEdgeCyMinusChk { get; set; }
        public bool IsEdgeCxPlusChk { get; set; }
        public bool IsEdgeCxMinusChk { get; set; }
        public int GroutStrength { get; set; }
        public string SlabEdgeCyPlus { get; set; }
        public string SlabEdgeCyMinus { get; set; }
        public string SlabEdgeCxPlus { get; set; }
        public string SlabEdgeCxMinus { get; set; }
        public StandoffType SelectedStandoffType { get; set; }
        /// <summary>
        /// These labels append a colon to the current LocalizedText value on each read, so they
        /// follow a language change at once. Because they are get-only, XmlSerializer skips them
        /// and they are never stored.
        /// </summary>
        public string CoverProjectEmailLabel => $"{LocalizedText.DesignerEmail}:";
        public string CoverProjectRefLabel => $"{LocalizedText.DesignerRefNumber}:";
        public string CoverProjectNameLabel => $"{LocalizedText.DesignerName}:";
        public string CoverProjectPhoneLabel => $"{LocalizedText.DesignerPhone}:";
        public string CoverProjectAddressLabel => $"{LocalizedText.DesignerAddress}:";
        public string ProjectCommentsLabel => $"{LocalizedText.ProjectComments}:";
        public string LocationAddress => $"{LocalizedText.LocationAddressReport}:";
        /// <summary>
        /// Nullable, so a value that was never set reads as null rather than 0. Readers must test
        /// HasValue before using it.
        /// </summary>
        public double? A_Smin { get; set; }
        public double? A_Cmin { get; set; }
        /// <summary>
        /// This has no initializer, so it stays null until assigned and readers must check for null
        /// before iterating.
        /// </summary>
        public List<WarningsforReport> WarningsandRemarksforReport { get; set; }
        public string CombinationSet { get; set; }
        public string ApplicationVersion { get; set; }
    }
}
