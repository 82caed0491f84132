/*
 * Plain property containers with no logic of their own. BMEValuesTo3D holds one snapshot of
 * selections and numeric inputs. Two small classes each pair a property name with a numeric value
 * and flags. The last class keeps two string settings. No member here calls another, so properties
 * can be set in any order, and each starts at its type default (null, 0 or false) until assigned.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessObject;
using System;
using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    using Edge = DALRONO.TORMEREX.BusinessLogic.Models.Edge;

	/// <summary>
	/// Only the first four properties have public setters; every later one uses an internal setter,
	/// so only code in the same assembly can assign them, while any code can read them.
	/// </summary>
	public class BMEValuesTo3D
    {
        #region Random for new implementation

        public BaseMaterialType SelectedBaseMaterialType { get; set; }
        public double BaseMaterialStrength { get; set; }
        public State SelectedState { get; set; }
        public SpacingTension SelectedSpacingTension { get; set; }
        /// <summary>
        /// From here on, the internal setter keeps outside assemblies from changing the values.
        /// </summary>
        public SpacingShear SelectedSpacingShear { get; internal set; }
        public Method SelectedMethod { get; internal set; }
        public Direction SelectedDirection { get; internal set; }
        public string SelectedLocation { get; internal set; }
        public Edge SelectedEdge { get; internal set; }
        public TemperatureRange SelectedTemperatureRange { get; internal set; }
        public HoleCondition SelectedHoleCondition { get; internal set; }
        public string ShortTerm { get; internal set; }
        public string LongTerm { get; internal set; }
        public double BuildingLength { get; internal set; }
        public double BuildingWidth { get; internal set; }
        public double MeanRoofHeight { get; internal set; }
        public double EquipmentElevation { get; internal set; }
        public bool IsAnchorTension { get; internal set; }
        public bool IsAnchorShear { get; internal set; }
        public bool IsCloslySpaced { get; internal set; }
        public bool Is_EQ_Location_Rooftop { get; internal set; }
        public bool IsHouseKeepingPadChecked { get; internal set; }
        public double PadStrength { get; internal set; }
        public double SlabStrength { get; internal set; }
        public AnchorTo SelectedAnchorTo { get; internal set; }

        #endregion Random for new implementation
        /// <summary>
        /// SelectedBaseMaterialFormType and SelectedType share the BaseMaterialForm type but are
        /// stored independently; nothing here keeps them equal.
        /// </summary>
        public BaseMaterialForm SelectedBaseMaterialFormType { get; internal set; }
        public double BaseMaterialThickness { get; internal set; }
        /// <summary>
        /// BasePlateStrength is an int, unlike the double strengths above, so a value such as 3.5
        /// must be converted explicitly, with its fraction dropped or rounded, before assignment.
        /// </summary>
        public int BasePlateStrength { get; internal set; }
        public BaseMaterialForm SelectedType { get; internal set; }
        /// <summary>
        /// These four edge values are strings, while the matching IsEdge flags at the end are
        /// separate bools. Nothing in this class links a flag to its string, so callers must update
        /// both together.
        /// </summary>
        public string EdgeCxMinus { get; internal set; }
        public string EdgeCxPlus { get; internal set; }
        public string EdgeCyMinus { get; internal set; }
        public string EdgeCyPlus { get; internal set; }
        public double BasePlateThickness { get; internal set; }
        public double EquipmentWeight { get; internal set; }
        public EquipmentShape SelectedEquipmentShape { get; internal set; }
        /// <summary>
        /// The custom shape and custom pattern type are separate from the selected ones, so a
        /// caller decides which pair applies.
        /// </summary>
        public EquipmentShape SelectedCustomEquipmentShape { get; internal set; }
        public double EquipmentHeight { get; internal set; }
        public double EquipmentLength { get; internal set; }
        public double EquipmentWidth { get; internal set; }
        public double EquipmentDiameter { get; internal set; }
        public double CGx { get; internal set; }
        public double CGy { get; internal set; }
        public double CGz { get; internal set; }
        /// <summary>
        /// Rotation is held as a whole number; fractional angles cannot be stored here.
        /// </summary>
        public int RotationValue { get; internal set; }
        public PatternType SelectedPatternType { get; internal set; }
        public PatternType SelectedCustomPatternType { get; internal set; }
        public int SelectedBPNumberOfSides { get; internal set; }
        public double SelectedCustomRadius { get; internal set; }
        public double SelectedCustomLength { get; internal set; }
        public double SelectedCustomWidth { get; internal set; }
        public double PadThickness { get; internal set; }
        public double SlabThickness { get; internal set; }
        public LoadCombination SelectedLoadcombination { get; internal set; }
        public double ForceZAxis { get; internal set; }
        public double ForceXAxis { get; internal set; }
        public double ForceYAxis { get; internal set; }
        public string CombinationSet { get; internal set; }
        public LoadState SelectedLoadState { get; internal set; }
        public SeismicConditionN SelectedSeismicConditionN { get; internal set; }
        public SeismicConditionV SelectedSeismicConditionV { get; internal set; }
        public double LoadReversalX { get; internal set; }
        public double LoadReversalY { get; internal set; }
        public bool IsTorquedAnchor { get; internal set; }
        public double CoverEdge { get; internal set; }
        public BaseCondition SelectedBaseCondition { get; internal set; }
        public double CoverBase { get; internal set; }
        public double MomentZAxis { get; internal set; }
        public double MomentXAxis { get; internal set; }
        public double MomentYAxis { get; internal set; }
        public PlateShape SelectedPlateShape { get; internal set; }
        public string CriticalLoading { get; internal set; }
        public double CriticalAngle { get; internal set; }
        public double SustainedLoadN { get; internal set; }
        public bool IsShorttermLoading { get; internal set; }
        public bool IsSupplemental { get; internal set; }
        public Hnom SelectedHnom { get; internal set; }
        public bool IsEdgeCxMinus { get; internal set; }
        public bool IsEdgeCxPlus { get; internal set; }
        public bool IsEdgeCyMinus { get; internal set; }
        public bool IsEdgeCyPlus { get; internal set; }
    }

    /// <summary>
    /// Carries one named numeric value. IsCallBackRequired is only stored; this class does not act
    /// on it.
    /// </summary>
    public class BMEValues3DToActionControl
    {

        public string PropertyName { get; set; }
        public double PropertyValue { get; set; }
        public bool IsCallBackRequired { get; set; }
    }

    /// <summary>
    /// Like the class above, but with an extra string value and a centroid flag. The numeric and
    /// string values are both kept, and no rule here says which one is meaningful.
    /// </summary>
    public class BMEValues3DToGeometricControl
    {
        public string PropertyName { get; set; }
        public double PropertyValue { get; set; }
        public bool IsCentroidInside { get; set; }
        public string StringPropertyValue { get; set; }
        public bool IsCallBackRequired { get; set; }
    }

    /// <summary>
    /// Each setter writes its backing field only when the new value differs, and no other side
    /// effect follows.
    /// </summary>
    public  class userControl3DBMEViewModel
    {
        private string _maxLengthDim;
        private string _dimPopupWidth;
        public string MaxLengthDim
        {
            get { return _maxLengthDim; }
            set
            {
                // String inequality compares contents, so assigning a different instance with the
                // same text, such as "120" over "120", leaves the field untouched.
                if (value != _maxLengthDim)
                {
                    _maxLengthDim = value;
                }
            }
        }
        /// <summary>
        /// Held as text with no parsing or validation, so any string, including null, is accepted.
        /// </summary>
        public string DimPopupWidth
        {
            get { return _dimPopupWidth; }
            set
            {
                if (value != _dimPopupWidth)
                {
                    _dimPopupWidth = value;
                }
            }
        }
    }
}
