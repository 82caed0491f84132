/*
 * Holds the whole input and report state of one rectangular-slab anchor design: base material and
 * plate, profile and standoff, anchor and insert choice, loads and seismic options, FEA results,
 * project metadata, and a long run of read-only captions that report templates bind to. Most
 * properties are a backing field behind a setter that writes only when the value differs. A few
 * setters also derive or normalize values. BasePlateThickness feeds a rounded report copy,
 * Strength and ElasticityModulus round by the global design unit, SelectedPlateMaterial copies
 * material constants only when FEA is enabled in app settings, CombinationSet swaps two English
 * literals for localized text, and DesignDate re-renders any date it can parse. Several report
 * getters ignore their own backing field and compute from SelectedAnchor, SelectedInsertSize,
 * Globals.Default or the business object held by RectangularSlab.Instance, so those sources must
 * be filled before a report reads them.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text;
using static DALRONO.TORMEREX.BusinessLogic.DTO.CBP.RectangularSlabBusinessObjectDTO;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    /// <summary>
    /// The class has no constructor logic beyond field initializers, so every reference-typed
    /// property starts null and every number starts at zero. The exceptions are the point lists,
    /// IsTrilinearInteraction, the report-date default, the two unit flags and path, which are set
    /// when the object is created. No setter raises a change notification, so anything bound to
    /// these properties sees a new value only when it reads again.
    /// </summary>
    public class RectangularSlabBusinessObjectDTO
    {
        /// <summary>
        /// This is the pattern most setters in the class follow: compare the incoming value with
        /// the backing field and assign only when they differ. These setters do nothing else, so
        /// skipping a same-value write has no visible effect. The guard is kept for consistency. A
        /// maintainer who adds notification or side effects here must keep it, or same-value writes
        /// would start firing them.
        /// </summary>
        private BaseMaterialFormDTO _selectedType;
        public BaseMaterialFormDTO SelectedType
        {
            get { return _selectedType; }
            set
            {
                if (value != _selectedType)
                {
                    _selectedType = value;
                }
            }
        }

        /// <summary>
        /// Stored exactly as given. Unlike BasePlateThickness, no report copy and no unit-based
        /// rounding are derived from it.
        /// </summary>
        private double _baseMaterialThickness;
        public double BaseMaterialThickness
        {
            get { return _baseMaterialThickness; }
            set
            {
                if (value != _baseMaterialThickness)
                {
                    _baseMaterialThickness = value;
                }
            }
        }

        private bool _isReducedTorque;
        public bool IsReducedTorque
        {
            get { return _isReducedTorque; }
            set
            {
                if (value != _isReducedTorque)
                {
                    _isReducedTorque = value;
                }
            }
        }

        /// <summary>
        /// The four edges (Cx-, Cx+, Cy-, Cy+) each have a text value and a separate boolean flag.
        /// No setter links the two halves of a pair: setting a flag does not clear or parse the
        /// text, and changing the text does not flip the flag. Callers that change one must keep
        /// the other consistent themselves.
        /// </summary>
        private string _edgeCxMinus;
        public string EdgeCxMinus
        {
            get { return _edgeCxMinus; }
            set
            {
                if (value != _edgeCxMinus)
                {
                    _edgeCxMinus = value;
                }
            }
        }

        private bool _isEdgeCxMinus;
        public bool IsEdgeCxMinus
        {
            get { return _isEdgeCxMinus; }
            set
            {
                if (value != _isEdgeCxMinus)
                {
                    _isEdgeCxMinus = value;
                }
            }
        }

        private string _edgeCxPlus;
        public string EdgeCxPlus
        {
            get { return _edgeCxPlus; }
            set
            {
                if (value != _edgeCxPlus)
                {
                    _edgeCxPlus = value;
                }
            }
        }


        private bool _isEdgeCxPlus;
        public bool IsEdgeCxPlus
        {
            get { return _isEdgeCxPlus; }
            set
            {
                if (value != _isEdgeCxPlus)
                {
                    _isEdgeCxPlus = value;
                }
            }
        }

        private string _edgeCyMinus;
        public string EdgeCyMinus
        {
            get { return _edgeCyMinus; }
            set
            {
                if (value != _edgeCyMinus)
                {
                    _edgeCyMinus = value;
                }
            }
        }

        private bool _isEdgeCyMinus;
        public bool IsEdgeCyMinus
        {
            get { return _isEdgeCyMinus; }
            set
            {
                if (value != _isEdgeCyMinus)
                {
                    _isEdgeCyMinus = value;
                }
            }
        }

        private string _edgeCyPlus;
        public string EdgeCyPlus
        {
            get { return _edgeCyPlus; }
            set
            {
                if (value != _edgeCyPlus)
                {
                    _edgeCyPlus = value;
                }
            }
        }

        private bool _isEdgeCyPlus;
        public bool IsEdgeCyPlus
        {
            get { return _isEdgeCyPlus; }
            set
            {
                if (value != _isEdgeCyPlus)
                {
                    _isEdgeCyPlus = value;
                }
            }
        }

        /// <summary>
        /// Raw plate thickness as entered or computed. Its setter also writes the rounded report
        /// copy below, so the two stay in step as long as callers set this property rather than the
        /// report one.
        /// </summary>
        private double _basePlateThickness;
        public double BasePlateThickness
        {
            get { return _basePlateThickness; }
            set
            {
                // The report copy is refreshed only when the raw value actually changes. If
                // BasePlateThicknessForReport was overwritten directly, setting the same raw
                // thickness again does not restore it.
                if (value != _basePlateThickness)
                {
                    // The chained assignment stores the unrounded value in _basePlateThickness,
                    // because a C# assignment expression yields the value that was assigned, not
                    // what the report getter later returns. Example in US units: a value of
                    // 0.37564 stays 0.37564 here, while BasePlateThicknessForReport becomes 0.376.
                    _basePlateThickness = BasePlateThicknessForReport = value;

                }
            }
        }

        /// <summary>
        /// Display copy of the plate thickness, rounded according to
        /// Globals.Default.ToCurrentDesignUnit at the moment it is set. If the unit setting changes
        /// afterwards, the stored rounding is not redone until a new value arrives.
        /// </summary>
        private double _basePlateThicknessForReport;
        public double BasePlateThicknessForReport
        {
            get { return _basePlateThicknessForReport; }
            set
            {
                if (value != _basePlateThicknessForReport)
                {
                    // US units keep three decimals (0.37564 becomes 0.376); every other unit
                    // setting keeps one (12.34 becomes 12.3). The inequality test compares the
                    // unrounded incoming value with the rounded stored one. A new 0.37564 against
                    // a stored 0.376 still writes, and simply lands on the same 0.376.
                    if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.US)
                        _basePlateThicknessForReport = Math.Round(value, 3);
                    else
                        _basePlateThicknessForReport = Math.Round(value, 1);

                }
            }
        }
        private PlateShapeDTO _selectedPlateShape;
        public PlateShapeDTO SelectedPlateShape
        {
            get { return _selectedPlateShape; }
            set
            {
                if (value != _selectedPlateShape)
                {
                    _selectedPlateShape = value;
                }
            }
        }

        /// <summary>
        /// Plate material strength. It can be set directly or copied from
        /// SelectedPlateMaterial.YieldStrength, and both paths pass through the same rounding.
        /// </summary>
        private double _strength;
        public double Strength
        {
            get { return _strength; }
            set
            {

                if (value != _strength)
                {
                    // US units round to a whole number with Math.Round's default midpoint-to-even
                    // rule: 36000.4 becomes 36000, 36000.5 becomes 36000 and 36001.5 becomes
                    // 36002. Any other unit setting keeps three decimals, so 248.21179 becomes
                    // 248.212. As with the thickness, the inequality test uses the unrounded
                    // input.
                    if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.US)
                        _strength = Math.Round(value);
                    else
                        _strength = Math.Round(value, 3);
                }
            }
        }

        private string _materialName;
        public string MaterialName
        {
            get { return _materialName; }
            set
            {
                if (value != _materialName)
                {
                    _materialName = value;
                }
            }
        }

        private StandoffTypeDTO _selectedStandoffType;
        public StandoffTypeDTO SelectedStandoffType
        {
            get { return _selectedStandoffType; }
            set
            {
                if (value != _selectedStandoffType)
                {
                    _selectedStandoffType = value;
                }
            }
        }

        /// <summary>
        /// Stored as given with no unit rounding, unlike Strength and ElasticityModulus.
        /// </summary>
        private double _standoffDistance;
        public double StandoffDistance
        {
            get { return _standoffDistance; }
            set
            {
                if (value != _standoffDistance)
                {
                    _standoffDistance = value;

                }
            }
        }

        private int _degofRestraint;
        public int DegofRestraint
        {
            get { return _degofRestraint; }
            set
            {
                if (value != _degofRestraint)
                {
                    _degofRestraint = value;
                }
            }
        }

        private ProfileTypeDTO _selectedProfileType;
        public ProfileTypeDTO SelectedProfileType
        {
            get { return _selectedProfileType; }
            set
            {
                if (value != _selectedProfileType)
                {
                    _selectedProfileType = value;
                }
            }
        }

        private ProfileMemberDTO _selectedProfileMember;
        public ProfileMemberDTO SelectedProfileMember
        {
            get { return _selectedProfileMember; }
            set
            {
                if (value != _selectedProfileMember)
                {
                    _selectedProfileMember = value;
                }
            }
        }

        /// <summary>
        /// Rotation and the two location values below are stored raw. Nothing in this class
        /// normalizes an angle into a range or checks a location against the plate outline.
        /// </summary>
        private double _rotation;
        public double Rotation
        {
            get { return _rotation; }
            set
            {
                if (value != _rotation)
                {
                    _rotation = value;
                }
            }
        }

        private double _locationX;
        public double LocationX
        {
            get { return _locationX; }
            set
            {
                if (value != _locationX)
                {
                    _locationX = value;
                }
            }
        }

        private double _locationY;
        public double LocationY
        {
            get { return _locationY; }
            set
            {
                if (value != _locationY)
                {
                    _locationY = value;
                }
            }
        }

        private PatternTypeDTO _selectedPatternType;
        public PatternTypeDTO SelectedPatternType
        {
            get { return _selectedPatternType; }
            set
            {
                if (value != _selectedPatternType)
                {
                    _selectedPatternType = value;
                }
            }
        }

        /// <summary>
        /// Selecting a plate material is also how the FEA material constants get filled. When the
        /// feature is switched off, this setter does nothing at all, so both the selection and the
        /// constants keep their earlier values.
        /// </summary>
        private PlateMaterialDTO _selectedPlateMaterial;
        public PlateMaterialDTO SelectedPlateMaterial
        {
            get { return _selectedPlateMaterial; }
            set
            {
                // The FEAEnabled app setting is read on every set, and only the exact,
                // case-sensitive string "true" passes. A missing key (null), "True" or "1" all
                // turn the setter into a no-op.
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    if (value != _selectedPlateMaterial)
                    {
                        _selectedPlateMaterial = value;
                    }

                    // The constants are copied even when value equals the stored material.
                    // Reassigning the same material therefore re-applies its yield strength,
                    // modulus, Poisson's ratio and safety factor over any values set directly on
                    // this object in between. A null value clears the selection but leaves the
                    // four constants as they were.
                    if (value != null)
                    {
                        // These assignments go through the Strength and ElasticityModulus setters,
                        // so the copied values are rounded by the current design unit.
                        // PoissonsRatio and SafetyFactor are copied without rounding.
                        Strength = value.YieldStrength;
                        ElasticityModulus = value.ElasticModulus;
                        PoissonsRatio = value.PoissonsRatio;
                        SafetyFactor = value.SafetyFactor;
                    }
                }
            }
        }

        private int _count;
        public int Count
        {
            get { return _count; }
            set
            {
                if (value != _count)
                {
                    _count = value;
                }
            }
        }

        private double _safetyFactor;
        public double SafetyFactor
        {
            get { return _safetyFactor; }
            set
            {
                if (value != _safetyFactor)
                {
                    _safetyFactor = value;
                }
            }
        }

        private double _poissonsRatio;
        public double PoissonsRatio
        {
            get { return _poissonsRatio; }
            set
            {
                if (value != _poissonsRatio)
                {
                    _poissonsRatio = value;
                }
            }
        }

        /// <summary>
        /// Set directly or copied from the selected plate material's ElasticModulus, and rounded on
        /// the way in.
        /// </summary>
        private double _elasticityModulus;
        public double ElasticityModulus
        {
            get { return _elasticityModulus; }
            set
            {
                if (value != _elasticityModulus)
                {
                    // Same rule as Strength. US units round to whole numbers, so 29000000.4
                    // becomes 29000000; any other unit setting keeps three decimals, so 200.12345
                    // becomes 200.123. The stored value is already rounded, so reports and FEA
                    // input read the rounded figure.
                    if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.US)
                        _elasticityModulus = Math.Round(value);
                    else
                        _elasticityModulus = Math.Round(value, 3);
                }
            }
        }

        public FEAOutputModelDTO StressAnalyzerResult { get; set; }

        private BaseMaterialTypeDTO _selectedBaseMaterialType;
        public BaseMaterialTypeDTO SelectedBaseMaterialType
        {
            get { return _selectedBaseMaterialType; }
            set
            {
                if (value != _selectedBaseMaterialType)
                {
                    _selectedBaseMaterialType = value;
                }
            }
        }

        /// <summary>
        /// Stored unrounded, unlike the plate Strength property above, even though both are
        /// strengths.
        /// </summary>
        private double _baseMaterialStrength;
        public double BaseMaterialStrength
        {
            get { return _baseMaterialStrength; }
            set
            {
                if (value != _baseMaterialStrength)
                {
                    _baseMaterialStrength = value;
                }
            }
        }


        private StateDTO _selectedState;
        public StateDTO SelectedState
        {
            get { return _selectedState; }
            set
            {
                if (value != _selectedState)
                {
                    _selectedState = value;
                }
            }
        }


        /// <summary>
        /// IsSupplemental and IsCENSupplemental are independent flags. Neither setter clears the
        /// other, so both can be true at once unless callers prevent it.
        /// </summary>
        private bool _isSupplemental;
        public bool IsSupplemental
        {
            get { return _isSupplemental; }
            set
            {
                if (value != _isSupplemental)
                {
                    _isSupplemental = value;
                }
            }
        }

        private bool _isCENSupplemental;
        public bool IsCENSupplemental
        {
            get { return _isCENSupplemental; }
            set
            {
                if (value != _isCENSupplemental)
                {
                    _isCENSupplemental = value;
                }
            }
        }

        private EdgeDTO _selectedEdge;
        public EdgeDTO SelectedEdge
        {
            get { return _selectedEdge; }
            set
            {
                if (value != _selectedEdge)
                {
                    _selectedEdge = value;
                }
            }
        }

        private SpacingTensionDTO _selectedSpacingTension;
        public SpacingTensionDTO SelectedSpacingTension
        {
            get { return _selectedSpacingTension; }
            set
            {
                if (value != _selectedSpacingTension)
                {
                    _selectedSpacingTension = value;
                }
            }
        }

        private SpacingShearDTO _selectedSpacingShear;
        public SpacingShearDTO SelectedSpacingShear
        {
            get { return _selectedSpacingShear; }
            set
            {
                if (value != _selectedSpacingShear)
                {
                    _selectedSpacingShear = value;
                }
            }
        }


        /// <summary>
        /// IsAnchorTension and IsAnchorTensionstr (and likewise the shear pair further down) are
        /// separate fields with no setter linking them. The string is not derived from the bool, so
        /// each must be set for whatever reads it.
        /// </summary>
        private bool _isAnchorTension;
        public bool IsAnchorTension
        {
            get { return _isAnchorTension; }
            set
            {
                if (value != _isAnchorTension)
                {
                    _isAnchorTension = value;
                }
            }
        }

        private string _isAnchorTensionstr;
        public string IsAnchorTensionstr
        {
            get { return _isAnchorTensionstr; }
            set
            {
                if (value != _isAnchorTensionstr)
                {
                    _isAnchorTensionstr = value;
                }
            }
        }

        private bool _isAnchorShear;
        public bool IsAnchorShear
        {
            get { return _isAnchorShear; }
            set
            {
                if (value != _isAnchorShear)
                {
                    _isAnchorShear = value;
                }
            }
        }

        private bool _isCornerReinforced;
        public bool IsCornerReinforced
        {
            get { return _isCornerReinforced; }
            set
            {
                if (value != _isCornerReinforced)
                {
                    _isCornerReinforced = value;
                }
            }
        }

        private string _isAnchorShearstr;
        public string IsAnchorShearstr
        {
            get { return _isAnchorShearstr; }
            set
            {
                if (value != _isAnchorShearstr)
                {
                    _isAnchorShearstr = value;
                }
            }
        }

        private bool _isFirstLoad;
        public bool IsFirstLoad
        {
            get { return _isFirstLoad; }
            set
            {
                if (value != _isFirstLoad)
                {
                    _isFirstLoad = value;
                }
            }
        }

        private int _callCount;
        public int CallCount
        {
            get { return _callCount; }
            set
            {
                if (value != _callCount)
                {
                    _callCount = value;
                }
            }
        }

        private TemperatureRangeDTO _selectedTemperatureRange;
        public TemperatureRangeDTO SelectedTemperatureRange
        {
            get { return _selectedTemperatureRange; }
            set
            {
                if (value != _selectedTemperatureRange)
                {
                    _selectedTemperatureRange = value;
                }
            }
        }


        private string _shortTerm;
        public string ShortTerm
        {
            get { return _shortTerm; }
            set
            {

                if (value != _shortTerm)
                {
                    _shortTerm = value;
                }
            }
        }

        private string _longTerm;
        public string LongTerm
        {
            get { return _longTerm; }
            set
            {
                if (value != _longTerm)
                {
                    _longTerm = value;
                }
            }
        }

        private MethodDTO _selectedMethod;
        public MethodDTO SelectedMethod
        {
            get { return _selectedMethod; }
            set
            {
                if (value != _selectedMethod)
                {
                    _selectedMethod = value;
                }
            }
        }

        private DirectionDTO _selectedDirection;
        public DirectionDTO SelectedDirection
        {
            get { return _selectedDirection; }
            set
            {
                if (value != _selectedDirection)
                {
                    _selectedDirection = value;
                }
            }
        }

        private string _selectedLocation;
        public string SelectedLocation
        {
            get { return _selectedLocation; }
            set
            {
                if (value != _selectedLocation)
                {
                    _selectedLocation = value;
                }
            }
        }

        private HoleConditionDTO _selectedHoleCondition;
        public HoleConditionDTO SelectedHoleCondition
        {
            get { return _selectedHoleCondition; }
            set
            {
                if (value != _selectedHoleCondition)
                {
                    _selectedHoleCondition = value;
                }
            }
        }

        private bool _isCloslySpaced;
        public bool IsCloslySpaced
        {
            get { return _isCloslySpaced; }
            set
            {
                if (value != _isCloslySpaced)
                {
                    _isCloslySpaced = value;
                }
            }
        }

        private LoadCombinationDTO _selectedLoadcombination;
        public LoadCombinationDTO SelectedLoadcombination
        {
            get { return _selectedLoadcombination; }
            set
            {
                if (value != _selectedLoadcombination)
                {
                    _selectedLoadcombination = value;
                }
            }
        }

        private WorkingLifeDTO _selectedWorkingLife;
        public WorkingLifeDTO SelectedWorkingLife
        {
            get { return _selectedWorkingLife; }
            set
            {
                if (value != _selectedWorkingLife)
                {
                    _selectedWorkingLife = value;
                }
            }
        }

        private bool _isResultsinASD;
        public bool IsResultsinASD
        {
            get { return _isResultsinASD; }
            set
            {
                if (value != _isResultsinASD)
                {
                    _isResultsinASD = value;
                }
            }
        }

        private double _forceZAxis;
        public double ForceZAxis
        {
            get { return _forceZAxis; }
            set
            {
                if (value != _forceZAxis)
                {
                    _forceZAxis = value;
                }
            }
        }

        private double _forceXAxis;
        public double ForceXAxis
        {
            get { return _forceXAxis; }
            set
            {
                if (value != _forceXAxis)
                {
                    _forceXAxis = value;
                }
            }
        }

        private double _forceYAxis;
        public double ForceYAxis
        {
            get { return _forceYAxis; }
            set
            {
                if (value != _forceYAxis)
                {
                    _forceYAxis = value;
                }
            }
        }

        private double _momentZAxis;
        public double MomentZAxis
        {
            get { return _momentZAxis; }
            set
            {
                if (value != _momentZAxis)
                {
                    _momentZAxis = value;
                }
            }
        }

        private double _momentXAxis;
        public double MomentXAxis
        {
            get { return _momentXAxis; }
            set
            {
                if (value != _momentXAxis)
                {
                    _momentXAxis = value;
                }
            }
        }

        private double _momentYAxis;
        public double MomentYAxis
        {
            get { return _momentYAxis; }
            set
            {
                if (value != _momentYAxis)
                {
                    _momentYAxis = value;
                }
            }
        }

        /// <summary>
        /// Holds the load-combination name shown to the user. Two English literals are translated
        /// in the setter, so the stored text can differ from what was assigned.
        /// </summary>
        private string _combinationSet;
        public string CombinationSet
        {
            get { return _combinationSet; }
            set
            {
                if (value != _combinationSet)
                {
                    _combinationSet = value;

                }
                // This translation runs after the store and also when the incoming value equals
                // the stored one. Setting "User Defined Loads" stores
                // LocalizedText.UserDefinedLoad, and reading the property back returns that
                // localized string, not the English one. The match is exact and case-sensitive, so
                // "user defined loads" is kept unchanged.
                if (_combinationSet == "User Defined Loads")
                {
                    _combinationSet = LocalizedText.UserDefinedLoad;
                }

                // Checked after the longer literal has already been replaced. A single input
                // triggers both replacements only if the localized UserDefinedLoad text itself
                // equals "User Defined". Any other value, including null, passes through
                // unchanged.
                if (_combinationSet == "User Defined")
                {
                    _combinationSet = LocalizedText.UserDefined;
                }
            }
        }

        /// <summary>
        /// Stored exactly as given with no localization step. It can therefore keep the English
        /// combination name next to the localized CombinationSet.
        /// </summary>
        private string _combinationSetEng;
        public string CombinationSetEng
        {
            get { return _combinationSetEng; }
            set
            {
                if (value != _combinationSetEng)
                {
                    _combinationSetEng = value;

                }

            }
        }

        private LoadStateDTO _selectedLoadState;
        public LoadStateDTO SelectedLoadState
        {
            get { return _selectedLoadState; }
            set
            {
                if (value != _selectedLoadState)
                {
                    _selectedLoadState = value;
                }
            }
        }

        private SeismicConditionNDTO _selectedSeismicConditionN;
        public SeismicConditionNDTO SelectedSeismicConditionN
        {
            get { return _selectedSeismicConditionN; }
            set
            {
                if (value != _selectedSeismicConditionN)
                {
                    _selectedSeismicConditionN = value;
                }
            }
        }

        private SeismicConditionVDTO _selectedSeismicConditionV;
        public SeismicConditionVDTO SelectedSeismicConditionV
        {
            get { return _selectedSeismicConditionV; }
            set
            {
                if (value != _selectedSeismicConditionV)
                {
                    _selectedSeismicConditionV = value;
                }
            }
        }

        private double _loadReversalX;
        public double LoadReversalX
        {
            get { return _loadReversalX; }
            set
            {
                if (value != _loadReversalX)
                {
                    _loadReversalX = value;
                }
            }
        }

        private double _loadReversalY;
        public double LoadReversalY
        {
            get { return _loadReversalY; }
            set
            {
                if (value != _loadReversalY)
                {
                    _loadReversalY = value;
                }
            }
        }

        private double _sustainedLoadN;
        public double SustainedLoadN
        {
            get { return _sustainedLoadN; }
            set
            {
                if (value != _sustainedLoadN)
                {
                    _sustainedLoadN = value;
                }
            }
        }

        private bool _isShorttermLoading;
        public bool IsShorttermLoading
        {
            get { return _isShorttermLoading; }
            set
            {
                if (value != _isShorttermLoading)
                {
                    _isShorttermLoading = value;
                }
            }
        }

        private bool _isTorquedAnchor;
        public bool IsTorquedAnchor
        {
            get { return _isTorquedAnchor; }
            set
            {
                if (value != _isTorquedAnchor)
                {
                    _isTorquedAnchor = value;
                }
            }
        }

        private BaseConditionDTO _selectedBaseCondition;
        public BaseConditionDTO SelectedBaseCondition
        {
            get { return _selectedBaseCondition; }
            set
            {
                if (value != _selectedBaseCondition)
                {
                    _selectedBaseCondition = value;
                }
            }
        }

        /// <summary>
        /// CoverBase and CoverEdge are stored raw. No minimum or unit conversion is applied here.
        /// </summary>
        private double _coverBase;
        public double CoverBase
        {
            get { return _coverBase; }
            set
            {
                if (value != _coverBase)
                {
                    _coverBase = value;
                }
            }
        }

        private double _coverEdge;
        public double CoverEdge
        {
            get { return _coverEdge; }
            set
            {
                if (value != _coverEdge)
                {
                    _coverEdge = value;
                }
            }
        }

        private string _cLOmega;
        public string CLOmega
        {
            get { return _cLOmega; }
            set
            {
                if (value != _cLOmega)
                {
                    _cLOmega = value;
                }
            }
        }

        private double _displacementN;
        public double DisplacementN
        {
            get { return _displacementN; }
            set
            {
                if (value != _displacementN)
                {
                    _displacementN = value;
                }
            }
        }

        private double _displacementV;
        public double DisplacementV
        {
            get { return _displacementV; }
            set
            {
                if (value != _displacementV)
                {
                    _displacementV = value;
                }
            }
        }

        private bool _isFilledHoles;
        public bool IsFilledHoles
        {
            get { return _isFilledHoles; }
            set
            {
                if (value != _isFilledHoles)
                {
                    _isFilledHoles = value;
                }
            }
        }

        /// <summary>
        /// YesLabel and NoLabel return fixed English literals. Unlike the caption properties
        /// further down, they do not change with the localized text.
        /// </summary>
        public string YesLabel { get { return "Yes"; } }
        public string NoLabel { get { return "No"; } }

        //Selected anchor section 
        private AnchorFamilyDTO _selectedAnchor;

        /// <summary>
        /// This setter assigns without an equality guard. Approval, ValidFromDate, ValidToDate,
        /// ValidRevisionDate, CIPBoltSelectedAnchor and the report strings built from them all read
        /// this property at get time. Changing it changes their output immediately, and null makes
        /// them fall back to empty text, "-" or DateTime.MinValue.
        /// </summary>
        public AnchorFamilyDTO SelectedAnchor
        {
            get { return _selectedAnchor; }
            set
            {
                _selectedAnchor = value;
            }
        }

        private InsertSizeDTO _selectedInsertSize;
        public InsertSizeDTO SelectedInsertSize
        {
            get { return _selectedInsertSize; }
            set
            {
                // The guard is written with the operands in the other order, but it has the same
                // effect as the other setters: assign only on difference.
                // AnchorDisplaysizeforReport and CIPBoltSelectedAnchor both check this property
                // first.
                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;
                }
            }
        }

        private AnchorMaterialDTO _selectedAnchorMaterial;
        public AnchorMaterialDTO SelectedAnchorMaterial
        {
            get { return _selectedAnchorMaterial; }
            set
            {
                if (value != _selectedAnchorMaterial)
                {
                    _selectedAnchorMaterial = value;
                }
            }
        }

        private AnchorSizeDTO _selectedAnchorSize;
        public AnchorSizeDTO SelectedAnchorSize
        {
            get { return _selectedAnchorSize; }
            set
            {
                if (value != _selectedAnchorSize)
                {
                    _selectedAnchorSize = value;
                }
            }
        }
        private InsertFamilyTypeDTO _selectedInsertFamilyType;
        public InsertFamilyTypeDTO SelectedInsertFamilyType
        {
            get { return _selectedInsertFamilyType; }
            set
            {
                if (value != _selectedInsertFamilyType)
                {
                    _selectedInsertFamilyType = value;
                }
            }
        }

        private InsertMaterialTypeDTO _selectedInsertMaterialType;
        public InsertMaterialTypeDTO SelectedInsertMaterialType
        {
            get { return _selectedInsertMaterialType; }
            set
            {
                if (value != _selectedInsertMaterialType)
                {
                    _selectedInsertMaterialType = value;
                }
            }
        }

        /// <summary>
        /// Nullable so that "not set" (null) can be told apart from zero. Lifted comparison treats
        /// null against null as equal, so assigning null to an unset value writes nothing. A number
        /// against null counts as different and is stored.
        /// </summary>
        private double? a_Cmin = null;
        public double? A_Cmin
        {
            get { return a_Cmin; }
            set
            {
                if (value != a_Cmin)
                {
                    a_Cmin = value;
                }
            }
        }

        private double? a_Smin = null;
        public double? A_Smin
        {
            get { return a_Smin; }
            set
            {
                if (value != a_Smin)
                {
                    a_Smin = value;
                }
            }
        }

        private double _initialEmbedment;
        public double InitialEmbedment
        {
            get { return _initialEmbedment; }
            set
            {
                if (value != _initialEmbedment)
                {
                    _initialEmbedment = value;
                }
            }
        }

        private bool _isFEAStatusValid;
        public bool IsFEAStatusValid
        {
            get { return _isFEAStatusValid; }
            set
            {
                if (value != _isFEAStatusValid)
                {
                    _isFEAStatusValid = value;
                }
            }
        }

        /// <summary>
        /// Holds the analysis status value, separate from the IsFEAStatusValid flag above. The
        /// setters do not derive one from the other.
        /// </summary>
        private FEAStatus _FEAStatus;
        public FEAStatus FEAStatus
        {
            get { return _FEAStatus; }
            set
            {
                if (value != _FEAStatus)
                {
                    _FEAStatus = value;
                }
            }
        }

        /// <summary>
        /// Typed dynamic, so the inequality test in the setter is bound at run time on the actual
        /// types of the stored and incoming objects. Whether it compares by reference or by value
        /// depends on what is stored.
        /// </summary>
        private dynamic _FEAOutput;
        public dynamic FEAOutput
        {
            get { return _FEAOutput; }
            set
            {
                if (value != _FEAOutput)
                {
                    _FEAOutput = value;
                }
            }
        }

        private bool _printdesignFEA;
        public bool PrintDesignFEA
        {
            get { return _printdesignFEA; }
            set
            {
                if (value != _printdesignFEA)
                {
                    _printdesignFEA = value;
                }
            }
        }

        private bool _compareReportFEA;
        public bool CompareReportFEA
        {
            get { return _compareReportFEA; }
            set
            {
                if (value != _compareReportFEA)
                {
                    _compareReportFEA = value;
                }
            }
        }

        private DesignPresets _selectedDesignPreset;
        public DesignPresets SelectedDesignPreset
        {
            get { return _selectedDesignPreset; }
            set
            {
                if (value != _selectedDesignPreset)
                {
                    _selectedDesignPreset = value;
                }
            }
        }

        /// <summary>
        /// MaxYieldStress and BasePlateUtilizationValue are stored raw. Unlike Strength, they get
        /// no unit rounding.
        /// </summary>
        private double _maxYieldStress;
        public double MaxYieldStress
        {
            get { return _maxYieldStress; }
            set
            {
                if (value != _maxYieldStress)
                {
                    _maxYieldStress = value;
                }
            }
        }

        private double _basePlateUtilizationValue;

        public double BasePlateUtilizationValue
        {
            get { return _basePlateUtilizationValue; }
            set
            {
                if (value != _basePlateUtilizationValue)
                {
                    _basePlateUtilizationValue = value;
                }
            }
        }

        private FEAAnalyticsDTO _fEASelectionCount;

        public FEAAnalyticsDTO FEASelectionCount
        {
            get { return _fEASelectionCount; }
            set
            {
                if (value != _fEASelectionCount)
                {
                    _fEASelectionCount = value;
                }
            }
        }

        /// <summary>
        /// Returns the enum member name of SelectedDesignPreset. For example,
        /// DesignPresets.RectangularSlab gives "RectangularSlab", and a value with no named member
        /// gives its number as text.
        /// </summary>
        public string SelectedDesignPresets
        {
            get
            {
                return SelectedDesignPreset.ToString();
            }
        }

        private string _designNotes;

        public string DesignNotes
        {
            get { return _designNotes; }
            set
            {
                if (value != _designNotes)
                {
                    _designNotes = value;
                }
            }
        }


        public bool IsHnomSavedAfterSwitch { get; set; }

        public bool CanCalculate { get; set; }

        public bool IsDataPopulationComplete { get; set; }

        private DesignMethodDTO _selectedDesignMethod;
        public DesignMethodDTO SelectedDesignMethod
        {
            get { return _selectedDesignMethod; }
            set
            {
                if (value != _selectedDesignMethod)
                {
                    _selectedDesignMethod = value;
                }
            }
        }

        public string DesignName { get; set; }

        private string _designDate;
        /// <summary>
        /// The stored text is in the current culture's short date form as it was at the time of the
        /// set. If the UI culture changes later, the stored text is not re-rendered. It stays null
        /// until the first value that some culture can parse.
        /// </summary>
        public string DesignDate
        {
            get { return _designDate; }
            set
            {
                // Tries the current culture, then every known culture in turn. If no culture can
                // parse the value, the setter returns without assigning, so the previous date is
                // kept rather than cleared. A null or unparseable value is therefore ignored.
                foreach (CultureInfo ci in CultureInfo.GetCultures(
                        CultureTypes.AllCultures).Prepend(CultureInfo.CurrentCulture))
                {
                    if (DateTime.TryParse(value, ci, DateTimeStyles.None, out DateTime parsedDateTime))
                    {
                        // The first culture that parses the value wins, so an ambiguous day/month
                        // string is read as the current culture writes it. The result is
                        // re-rendered in the current culture's short date pattern ("d").
                        _designDate = parsedDateTime.ToString("d", CultureInfo.CurrentCulture);
                        // Returning here ends the search, so no later culture can overwrite a
                        // successful parse. An unparseable value instead runs one TryParse for
                        // every culture the runtime knows before it is dropped, so frequent bad
                        // input makes this setter slow.
                        return;
                    }
                    else
                        continue;
                }
            }
        }

        public string DesignType { get; set; }

        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Plain value with no rounding. Embedment formats it with the current culture when the
        /// report reads it.
        /// </summary>
        public double Hef { get; set; }
        private HnomDTO _selectedHNOM;
        /// <summary>
        /// Assigned without an equality guard. Embedment reads its Name, so a non-null Hnom with a
        /// null Name would fail there when the report text is built.
        /// </summary>
        public HnomDTO SelectedHnom
        {
            get { return _selectedHNOM; }
            set
            {
                _selectedHNOM = value;
            }
        }

        public double Hmin { get; set; }

        /// <summary>
        /// Derives a four-part version from Globals.Default.ApplicationVersion on every read.
        /// Nothing is cached, so a later change to the global shows up at the next read.
        /// </summary>
        public string ProductVersion
        {
            get
            {
                // This fallback is returned only when the global version is null, empty or
                // whitespace.
                StringBuilder productVersion = new StringBuilder("1.0.0.0");
                if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
                {
                    string[] version = Globals.Default.ApplicationVersion.Split('.');
                    // The builder is cleared before appending, so the fallback text never stays in
                    // front of the rebuilt version.
                    productVersion.Clear();
                    productVersion.Append(version[0]);
                    productVersion.Append('.');

                    productVersion.Append(version[1]);
                    productVersion.Append('.');

                    productVersion.Append(version[2]);
                    productVersion.Append('.');

                    productVersion.Append(version[3]);
                }
                return productVersion.ToString();
            }
        }

        private string _projectName;
        public string ProjectName
        {
            get { return _projectName; }
            set
            {
                if (value != _projectName)
                {
                    _projectName = value;
                }
            }
        }

        private string _company;
        public string Company
        {
            get { return _company; }
            set
            {
                if (value != _company)
                {
                    _company = value;
                }
            }
        }

        private string _projectEngineer;
        public string ProjectEngineer
        {
            get { return _projectEngineer; }
            set
            {
                if (value != _projectEngineer)
                {
                    _projectEngineer = value;
                }
            }
        }

        private string _address;
        public string Address
        {
            get { return _address; }
            set
            {
                if (value != _address)
                {
                    _address = value;
                }
            }
        }

        private string _phone;
        public string Phone
        {
            get { return _phone; }
            set
            {
                if (value != _phone)
                {
                    _phone = value;
                }
            }
        }

        private string _email;
        public string Email
        {
            get { return _email; }
            set
            {
                if (value != _email)
                {
                    _email = value;
                }
            }
        }

        private string _projectAddress;
        public string ProjectAddress
        {
            get { return _projectAddress; }
            set
            {
                if (value != _projectAddress)
                {
                    _projectAddress = value;
                }
            }
        }

        private string _additionalComments;

        /// <summary>
        /// Falls back to the design notes of the business object held by RectangularSlab.Instance
        /// when no comment text of its own is stored. This lets the report show notes without
        /// copying them into this object.
        /// </summary>
        public string AdditionalComments
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_additionalComments))
                {
                    // The choice depends on the global preset in Globals.Default, not on this
                    // object's SelectedDesignPreset. For any preset other than the two
                    // rectangular-slab ones, the blank stored value (null, empty or whitespace) is
                    // returned unchanged.
                    switch (Globals.Default.SelectedDesignPreset)
                    {
                        case DesignPresets.RectangularSlab:
                        case DesignPresets.RectangularSlabBeta:
                            // The null-conditional operator returns null when
                            // RectangularSlab.Instance has no business object yet. A stored
                            // comment that is only whitespace also counts as missing and is
                            // replaced by these notes.
                            return RectangularSlab.Instance._rectangularSlabBusinessObject?.DesignNotes;
                        default:
                            return _additionalComments;
                    }
                }
                else return _additionalComments;
            }

            set
            {
                if (value != _additionalComments)
                {
                    _additionalComments = value;
                }
            }
        }
        /// <summary>
        /// Builds one report line from Hef and the selected Hnom's name, computed on every read.
        /// Example: Hef 3.5 and an Hnom named "4" give "hef= 3.5 inch / hnom= 4 inch". With no Hnom
        /// selected, the second value is empty and reads "hnom=  inch".
        /// </summary>
        public string Embedment
        {
            get
            {
                // ToString uses the current culture, so in a culture with a comma decimal
                // separator 3.5 is written "3,5". The unit text "inch" is a fixed literal whatever
                // the design unit is.
                string hefValue = Hef.ToString();
                string hnomValue = SelectedHnom == null ? string.Empty : SelectedHnom.Name.ToString();

                return "hef= " + hefValue + " inch / hnom= " + hnomValue + " inch";

            }
        }
        private string _approval;

        /// <summary>
        /// The getter ignores _approval and always builds the text from SelectedAnchor. Values
        /// written through the setter are stored but never read back here. Without an anchor, the
        /// result is an empty string.
        /// </summary>
        public string Approval
        {
            get
            {
                if (SelectedAnchor != null)
                {
                    // For these two design-method values only the approval report number is shown.
                    // Every other value prefixes it with the issuing organization's abbreviation.
                    // The global method object is dereferenced directly, so it must be set before
                    // this getter runs.
                    if (Globals.Default.SelectedDesignMethod.Value == 3
                        || Globals.Default.SelectedDesignMethod.Value == 38)
                    {
                        return SelectedAnchor.ApprovalReportNumber;
                    }
                    else
                    {
                        if (SelectedAnchor.OrganizationAbbreviation != null)
                        {

                            // Tab characters are removed from the abbreviation before it is joined
                            // to the number with a single space. Example: an abbreviation "ABC\t"
                            // and number "123" give "ABC 123".
                            return SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + SelectedAnchor.ApprovalReportNumber;
                        }
                        else
                        {
                            // Reached only when the abbreviation is null. Concatenating null
                            // yields an empty string, so the result is a single space followed by
                            // the report number, for example " 123".
                            return SelectedAnchor.OrganizationAbbreviation + " " + SelectedAnchor.ApprovalReportNumber;
                        }
                    }
                }
                return string.Empty;
            }
            set
            {
                if (value != _approval)
                {
                    _approval = value;
                }
            }

        }
        private DateTime _validFromDate;
        /// <summary>
        /// The getter reads ApprovalStartDate from the selected anchor at get time and returns
        /// DateTime.MinValue when no anchor is selected. That MinValue is the marker
        /// ValidFromDateString turns into "-".
        /// </summary>
        public DateTime ValidFromDate
        {
            get { if (SelectedAnchor != null) { return SelectedAnchor.ApprovalStartDate; } else { return DateTime.MinValue; } }
            set
            {
                if (value != _validFromDate)
                {
                    _validFromDate = value;
                }
            }
        }

        private string _validFromDateString;
        public string ValidFromDateString
        {
            // Prints "-" for the MinValue marker. Otherwise the format is abbreviated month name,
            // a comma with no space, then the four-digit year, with the month name taken from the
            // current culture.
            get { if (ValidFromDate == DateTime.MinValue) { return "-"; } else return ValidFromDate.ToString("MMM,yyyy"); }
            set
            {
                if (value != _validFromDateString)
                {
                    _validFromDateString = value;
                }
            }
        }

        private DateTime _validToDate;
        public DateTime ValidToDate
        {
            // Same scheme as ValidFromDate, but reading the anchor's ApprovalEndDate.
            // DateTime.MinValue again means no anchor is selected.
            get { if (SelectedAnchor != null) { return SelectedAnchor.ApprovalEndDate; } else { return DateTime.MinValue; } }
            set
            {
                if (value != _validToDate)
                {
                    _validToDate = value;
                }
            }
        }
        private string _validToDateString;
        public string ValidToDateString
        {
            // Uses the same "-" marker and month-comma-year format as ValidFromDateString, applied
            // to ValidToDate.
            get { if (ValidToDate == DateTime.MinValue) { return "-"; } else return ValidToDate.ToString("MMM,yyyy"); }
            set
            {
                if (value != _validFromDateString)
                {
                    _validFromDateString = value;
                }
            }
        }

        private DateTime _validRevisionDate;
        public DateTime ValidRevisionDate
        {
            // Reads ApprovalDateRevision from the selected anchor. Its string form below uses the
            // same "-" marker and format as the other two approval dates.
            get { if (SelectedAnchor != null) { return SelectedAnchor.ApprovalDateRevision; } else { return DateTime.MinValue; } }
            set
            {
                if (value != _validRevisionDate)
                {
                    _validRevisionDate = value;
                }
            }
        }
        private string _validRevisionDateString;
        public string ValidRevisionDateString
        {
            get { if (ValidRevisionDate == DateTime.MinValue) { return "-"; } else return ValidRevisionDate.ToString("MMM,yyyy"); }
            set
            {
                if (value != _validRevisionDateString)
                {
                    _validRevisionDateString = value;
                }
            }
        }

        /// <summary>
        /// Returns the same localized text as PsiMetric further down. Both exist so that different
        /// report templates can bind by their own names.
        /// </summary>
        public string LabelPSI
        {
            get { return LocalizedText.PSI; }
        }
        public string LabelInch
        {
            get { return LocalizedText.InchMeasurement; }
        }
        public string PostInstalledConnectionType
        {
            get
            {
                if (RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedDesignPreset.ToString() == DesignPresets.RectangularSlab.ToString())
                {
                    return "Rectangular Slab";
                }
                else
                {
                    return "Rectangular Slab";
                }
            }

        }

        private string _baseMaterialType;
        /// <summary>
        /// The getter uses the stored string only when RectangularSlab.Instance has no business
        /// object, or that object has no base material type. Otherwise it maps that object's type,
        /// not a value set on this instance, to localized text.
        /// </summary>
        public string BaseMaterialType
        {
            get
            {
                if (RectangularSlab.Instance._rectangularSlabBusinessObject?.SelectedBaseMaterialType != null)
                {
                    // The enum cases are compared as integers, because the business object's
                    // selection exposes its value as a number. Each known value maps to one of the
                    // three concrete texts.
                    switch (RectangularSlab.Instance._rectangularSlabBusinessObject.SelectedBaseMaterialType.Value)
                    {
                        case (int)SharedEnumBll.BaseMaterialType.Normalweight:
                            return LocalizedText.NormalWeightConcrete;
                        case (int)SharedEnumBll.BaseMaterialType.Sandlightweight:
                            return LocalizedText.SandLightWeightConcrete;
                        case (int)SharedEnumBll.BaseMaterialType.Alllightweight:
                            return LocalizedText.AllLightWeightConcrete;
                        // An integer that matches none of the three cases falls back to the
                        // normal-weight text rather than an empty string.
                        default:
                            return LocalizedText.NormalWeightConcrete;
                    }
                }
                return _baseMaterialType;
            }
            set
            {
                if (value != _baseMaterialType)
                {
                    _baseMaterialType = value;
                }
            }
        }




        public byte[] VisualImage { get; set; }

        public byte[] VisualFEAImage { get; set; }

        public byte[] SelectedAnchorImage { get; set; }
        public DateTime FileCreatedDate { get; set; }
        public DateTime FileUpdatedDate { get; set; }
        public string FileUniqueID { get; set; }

        /// <summary>
        /// Defaults to the local time at which this object was created. Reports that read it
        /// without any other assignment show the creation moment, and it is unrelated to the
        /// DesignDate string.
        /// </summary>
        public DateTime? DesignDateforReport { get; set; } = DateTime.Now;

        public string DesignLanguage { get; set; }
        /// <summary>
        /// Picks one of two fixed captions from the global profile. A licensed profile gets the
        /// product caption and any other gets the trial caption.
        /// </summary>
        public string Watermark
        {
            get
            {

                // IsNullOrEmpty means a whitespace-only key still counts as licensed. If
                // Globals.Default.ProfileInformation itself is null, reading LicenseKey throws
                // NullReferenceException before the check.
                if (!string.IsNullOrEmpty(Globals.Default.ProfileInformation.LicenseKey))
                {
                    return "BRATERIO Design Assist";
                }
                else
                {
                    return "Trail Version";
                }
            }
        }

        public string SpecText { get; set; }

        private double _groutStrength;

        public double GroutStrength
        {
            get { return _groutStrength; }
            set
            {
                if (value != _groutStrength)
                {
                    _groutStrength = value;
                }
            }
        }

        private string _cipBoltSelectedAnchor;

        /// <summary>
        /// Builds the anchor name for cast-in-place bolts from whatever selections exist, most
        /// complete first. The getter never reads _cipBoltSelectedAnchor.
        /// </summary>
        public string CIPBoltSelectedAnchor
        {
            get
            {
                // With all three set, the parts are joined by single spaces. Example: family "A",
                // display diameter "1/2" and insert family "B" give "A 1/2 B".
                if (SelectedAnchor != null && SelectedInsertSize != null && SelectedInsertFamilyType != null)
                {
                    return SelectedAnchor.AnchorFamilyName + " " + SelectedInsertSize.DisplayNominalDiameter + " " + SelectedInsertFamilyType.InsertFamilyName;
                }
                else if (SelectedAnchor != null && SelectedInsertSize != null)
                {
                    return SelectedAnchor.AnchorFamilyName + " " + SelectedInsertSize.DisplayNominalDiameter;
                }
                else if (SelectedAnchor != null)
                {
                    return SelectedAnchor.AnchorFamilyName;
                }
                // An empty string, not null, is returned when no anchor is selected, so templates
                // can concatenate the result without a null check.
                return string.Empty;

            }

            set
            {
                if (value != _cipBoltSelectedAnchor) _cipBoltSelectedAnchor = value;
            }
        }

        private string _anchorMaterialforReport;
        public string AnchorMaterialforReport
        {
            get
            {
                return _anchorMaterialforReport;
            }

            set
            {
                if (value != _anchorMaterialforReport)
                {
                    _anchorMaterialforReport = value;
                }
            }
        }
        private string _anchorMaterialforReport1;
        public string AnchorMaterialforReport1
        {
            get
            {
                return _anchorMaterialforReport1;
            }

            set
            {
                if (value != _anchorMaterialforReport1)
                {
                    _anchorMaterialforReport1 = value;
                }
            }
        }

        private string _anchorDisplaysizeforReport;
        /// <summary>
        /// An insert size takes precedence over an anchor size. The getter never reads
        /// _anchorDisplaysizeforReport, so values set through the setter do not appear in reports.
        /// </summary>
        public string AnchorDisplaysizeforReport
        {
            get
            {
                if (SelectedInsertSize != null)
                {
                    // The numeric nominal diameter is converted with ToString in the current
                    // culture, so 0.5 prints as "0,5" where a comma is the decimal separator.
                    return SelectedInsertSize.NominalDiameter.ToString();
                }
                else if (SelectedAnchorSize != null)
                {
                    // Double-quote (inch) marks are removed from the display size, so 1/2 followed
                    // by an inch mark becomes "1/2". A null display size gives null, not an empty
                    // string.
                    return SelectedAnchorSize.AnchorDisplaySize?.Replace("\"", string.Empty);
                }
                return string.Empty;
            }
            set
            {
                if (value != _anchorDisplaysizeforReport)
                {
                    _anchorDisplaysizeforReport = value;
                }
            }
        }


        /// <summary>
        /// These two collections have no initializer. They are null until a caller assigns them, so
        /// report code must assign them or check for null before enumerating.
        /// </summary>
        public ObservableCollection<WarningsforReportDTO> WarningsandRemarksforReport { get; set; }
        public ObservableCollection<LoadWizardDataCollectionDTO> ListLoadwizardDataCollectionfromBO { get; set; }
        public bool IsCustomAnchor { get; set; }

        private string _customAnchorFileName;
        public string CustomAnchorFileName
        {
            get { return _customAnchorFileName; }
            set
            {
                if (value != _customAnchorFileName)
                {
                    _customAnchorFileName = value;
                }
            }

        }

        /// <summary>
        /// Starts as true, unlike the other boolean flags in this class, which start false. A
        /// freshly created design therefore uses the trilinear setting until a caller turns it off.
        /// </summary>
        private bool _isTrilinearInteraction = true;
        public bool IsTrilinearInteraction
        {
            get
            {
                return _isTrilinearInteraction;
            }
            set
            {
                if (value != _isTrilinearInteraction)
                {
                    _isTrilinearInteraction = value;
                }
            }
        }

        /// <summary>
        /// This and the following caption properties read LocalizedText on every get, and nothing
        /// is cached here. A report built after a language switch shows the text that LocalizedText
        /// returns at that moment.
        /// </summary>
        public string InchMetric
        {
            get
            {
                return LocalizedText.ShortInchMeasurement;
            }
        }
        public string InchMetricInBrace
        {
            get
            {
                return LocalizedText.ShortInchMeasurementinBrace;
            }
        }
        public string InchSquareMetric
        {
            get
            {
                return LocalizedText.InchSquareMesurement;
            }
        }
        public string InchSquareMetricInBrace
        {
            get
            {
                return LocalizedText.InchSquareMesurementInBrace;
            }
        }


        public string InchCubeMeasurementInBrace
        {
            get
            {
                return LocalizedText.InchCubeMesurementInBrace;
            }
        }
        /// <summary>
        /// PsiMetric and LabelPSI return the same localized text, while PsiNMetric uses a different
        /// resource entry. The InBrace variants come from their own resource entries rather than
        /// adding brackets here.
        /// </summary>
        public string PsiMetric
        {
            get
            {
                return LocalizedText.PSI;
            }
        }

        public string PsiMetricInBrace
        {
            get
            {
                return LocalizedText.PSIInBrace;
            }
        }

        public string PsiNMetric
        {
            get
            {
                return LocalizedText.UnitPSI;
            }
        }

        public string PsiNMetricInBrace
        {
            get
            {
                return LocalizedText.UnitPSIInBrace;
            }
        }

        public string LbMetric
        {
            get
            {
                return LocalizedText.Unitlb;
            }
        }

        public string LbMetricInBrace
        {
            get
            {
                return LocalizedText.UnitlbInBrace;
            }
        }

        /// <summary>
        /// Despite the property name, this returns the Unitftlb resource, and the InBrace variant
        /// below returns UnitftlbInBrace. Templates bound to these names get that text.
        /// </summary>
        public string InlbMetric
        {
            get
            {
                return LocalizedText.Unitftlb;
            }
        }

        public string InlbMetricInBrace
        {
            get
            {
                return LocalizedText.UnitftlbInBrace;
            }
        }
        public string Farenheit
        {
            get
            {
                return LocalizedText.Farenheit;
            }
        }


        /// <summary>
        /// A fixed literal, not localized, so it stays the same in every language. Changing the
        /// markup inside it changes how every template that binds to it renders the unit.
        /// </summary>
        public string mm3Label
        {
            get
            {
                return "(mm^{3})";
            }
        }


        /// <summary>
        /// True for exactly these two design-method values and false for all others. It reads the
        /// global method on every access, so it follows a method change without being reset.
        /// </summary>
        public bool IsCSADesignMethod
        {
            get
            {
                if (Globals.Default.SelectedDesignMethod.Value == 4 ||
                    Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return true;
                }
                return false;
            }
        }

        public string BraterioDesignAssist
        {
            get
            {
                return LocalizedText.BraterioDesignAssist;
            }
        }

        public string ProjectNumberReport
        {
            get
            {
                return LocalizedText.ProjectNumberReport;
            }
        }

        public string Message1Reports
        {
            get
            {
                return LocalizedText.Message1Reports;
            }
        }

        public string MessageReports
        {
            get
            {
                return LocalizedText.MessageReports;
            }
        }

        public string PostInstalledReinforcementBar
        {
            get
            {
                return LocalizedText.PostInstalledReinforcementBar;
            }
        }

        /// <summary>
        /// Many caption properties append a colon with no space to the localized text. The resource
        /// text must not end in a colon itself, or it would show twice.
        /// </summary>
        public string PEngineerLabel
        {
            get
            {
                return LocalizedText.PEngineer + ":";
            }
        }

        public string DesignerAddressLabel
        {
            get
            {
                return LocalizedText.DesignerAddress + ":";
            }
        }

        public string DesignerPhoneLabel
        {
            get
            {
                return LocalizedText.DesignerPhone + ":";
            }
        }

        public string DesignerEmailLabel
        {
            get
            {
                return LocalizedText.DesignerEmail + ":";
            }
        }

        public string ProjectNameLabel
        {
            get
            {
                return LocalizedText.ProjectName + ":";
            }
        }

        public string ProjectAddressReportLabel
        {
            get
            {
                return LocalizedText.ProjectAddressReport + ":";
            }
        }

        public string ProjectAddressLabel
        {
            get
            {
                return LocalizedText.ProjectAddress + ":";
            }
        }

        public string CoverProjectCompanyLabel
        {
            get
            {
                return LocalizedText.CompanyCoverReport + ":";
            }
        }

        public string ProjectCommentsLabel
        {
            get
            {
                return LocalizedText.ProjectComments + ":";
            }
        }

        /// <summary>
        /// CoverProjectAddressLabel, CoverProjectPhoneLabel and CoverProjectEmailLabel return the
        /// same texts as DesignerAddressLabel, DesignerPhoneLabel and DesignerEmailLabel. Changing
        /// the resource changes both sets of captions.
        /// </summary>
        public string CoverProjectAddressLabel
        {
            get
            {
                return LocalizedText.DesignerAddress + ":";
            }
        }

        public string CoverProjectPhoneLabel
        {
            get
            {
                return LocalizedText.DesignerPhone + ":";
            }
        }

        public string CoverProjectNameLabel
        {
            get
            {
                return LocalizedText.DesignerName + ":";
            }
        }

        public string CoverProjectEmailLabel
        {
            get
            {
                return LocalizedText.DesignerEmail + ":";
            }
        }

        public string CoverProjectRefLabel
        {
            get
            {
                return LocalizedText.DesignerRefNumber + ":";
            }
        }

        public string LocationAddress
        {
            get
            {
                return LocalizedText.LocationAddressReport + ":";
            }
        }

        public string AdditionalNotesLabel
        {
            get
            {
                return LocalizedText.AdditionalNotes + ":";
            }
        }

        public string SelectedAnchorReportsLabel
        {
            get
            {
                return LocalizedText.SelectedAnchorReports + ":";
            }
        }

        public string BrandHeaderLabel
        {
            get
            {
                return LocalizedText.BrandHeader + ":";
            }
        }

        public string MaterialLabel
        {
            get
            {

                return LocalizedText.Material + ":";
            }
        }

        /// <summary>
        /// Same resource as MaterialLabel but without the colon. It is used where a template
        /// supplies its own separator.
        /// </summary>
        public string MaterialNameLabel
        {
            get
            {

                return LocalizedText.Material;
            }
        }

        public string EmbedmentHeaderLabel
        {
            get
            {
                return LocalizedText.EmbedmentHeader + ":";
            }
        }

        public string ApprovalLabel
        {
            get
            {
                return LocalizedText.Approval + ":";
            }
        }

        public string IssuedRevisionLabel
        {
            get
            {
                return LocalizedText.IssuedRevision + ":";
            }
        }

        public string DrillMethodReportsLabel
        {
            get
            {
                return LocalizedText.DrillMethodReports + ":";
            }
        }

        public string DesignMethodReportsLabel
        {
            get
            {
                return LocalizedText.DesignMethodReports + ":";
            }
        }

        public string LoadCombinationsReportsLabel
        {
            get
            {
                return LocalizedText.LoadCombinationsReports + ":";
            }
        }

        /// <summary>
        /// The colon form of ShearLabel. The plain form is a separate property further down that
        /// reads the same resource entry.
        /// </summary>
        public string ShearLabelLabel
        {
            get
            {
                return LocalizedText.ShearLabel + ":";
            }
        }

        public string TensionLabelLabel
        {
            get
            {
                return LocalizedText.TensionLabel + ":";
            }
        }

        public string SeismicLoadingReportsLabel
        {
            get
            {
                return LocalizedText.SeismicLoadingReports + ":";
            }
        }

        public string EdgeReinforcementReports
        {
            get
            {
                return LocalizedText.EdgeReinforcementReports;
            }
        }

        public string Edge
        {
            get
            {
                return LocalizedText.Edge;
            }
        }

        public string ReinforcementReportsLabel
        {
            get
            {
                return LocalizedText.ReinforcementReports + ":";
            }
        }

        public string StressCheck
        {
            get
            {
                return LocalizedText.StressCheck;
            }
        }

        public string YieldStress
        {
            get
            {
                return LocalizedText.YieldStress;
            }
        }

        public string ElasticModulus
        {
            get
            {
                return LocalizedText.ElasticModulus;
            }
        }

        public string PoissonsRatioLabel
        {
            get
            {
                return LocalizedText.PoissonsRatio;
            }
        }

        public string ProfileTypeLabel
        {
            get
            {
                return LocalizedText.ProfileType;
            }
        }

        public string SafetyFactorLabel
        {
            get
            {
                return LocalizedText.SafetyFactor;
            }
        }

        public string MaxStress
        {
            get
            {
                return LocalizedText.MaxStress;
            }
        }
        public string BasePlateThicknessLabel
        {
            get
            {
                return LocalizedText.BasePlateThickness;
            }
        }

        public string BasePlateUtilization
        {
            get
            {
                return LocalizedText.BasePlateUtilization;
            }
        }

        /// <summary>
        /// Section headings prefix a fixed number and a period directly to the localized title,
        /// with no space. This one and EquipmentLoadingReports both carry "10.".
        /// </summary>
        public string BasePlateAnalysis
        {
            get
            {
                return "10." + LocalizedText.BasePlateAnalysis;
            }
        }

        public string StressDistribution
        {
            get
            {
                return LocalizedText.StressDistribution;
            }
        }

        public string TypeLabel
        {
            get
            {
                return LocalizedText.Type + ":";
            }
        }

        public string Spacing
        {
            get
            {
                return LocalizedText.Spacing;
            }
        }


        public string ShearLabel
        {
            get
            {
                return LocalizedText.ShearLabel;
            }
        }

        public string TensionLabel
        {
            get
            {
                return LocalizedText.TensionLabel;
            }
        }

        public string ConcreteCoversReports
        {
            get
            {
                return LocalizedText.ConcreteCoversReports + ":";
            }
        }

        public string ControlsBreakoutReports
        {
            get
            {
                return LocalizedText.ControlsBreakoutReports;
            }
        }

        public string BasePlateReportsLabel
        {
            get
            {
                return LocalizedText.BasePlateReports + ":";
            }
        }

        public string SizingReports
        {
            get
            {
                return LocalizedText.SizingReports;
            }
        }

        public string Thickness
        {
            get
            {
                return LocalizedText.Thickness;
            }
        }

        public string Length
        {
            get
            {
                return LocalizedText.Length;
            }
        }

        public string Width
        {
            get
            {
                return LocalizedText.Width;
            }
        }
        public string StandoffReports
        {
            get
            {
                return LocalizedText.StandoffReports;
            }
        }

        public string Height
        {
            get
            {
                return LocalizedText.Height;
            }
        }

        public string StrengthL
        {
            get
            {
                return LocalizedText.Strength;
            }
        }

        public string ProfileReportsLabel
        {
            get
            {
                return LocalizedText.ProfileReports + ":";
            }
        }
        public string StrengthLabel
        {
            get
            {
                return LocalizedText.Strength + ":";
            }
        }

        public string ConcreteReportsLabel
        {
            get
            {
                return LocalizedText.ConcreteReports + ":";
            }
        }

        public string TorquedAnchorBoltReportsLabel
        {
            get
            {
                return LocalizedText.TorquedAnchorBoltReports + ":";
            }
        }

        public string EndCoverReportsLabel
        {
            get
            {
                return LocalizedText.EndCoverReports + ":";
            }
        }

        public string BaseCoverReportsLabel
        {
            get
            {
                return LocalizedText.BaseCoverReports + ":";
            }
        }


        public string HoleConditionLabel
        {
            get
            {
                return LocalizedText.HoleCondition + ":";
            }
        }

        public string MaxServiceTemperatureReportsLabel
        {
            get
            {
                return LocalizedText.MaxServiceTemperatureReports + ":";
            }
        }

        public string LongTermLabel
        {
            get
            {
                return LocalizedText.LongTerm + ":";
            }
        }

        public string ShortTermLabel
        {
            get
            {
                return LocalizedText.ShortTerm + ":";
            }
        }

        public string Supplemental
        {
            get
            {
                return LocalizedText.Supplemental;
            }
        }

        public string ControlsReports
        {
            get
            {
                return LocalizedText.ControlsReports;
            }
        }

        public string NotokReports
        {
            get
            {
                return LocalizedText.NotokReports;
            }
        }

        public string TensionLoadingReports
        {
            get
            {
                return LocalizedText.TensionLoadingReports;
            }
        }

        public string DesignProof
        {
            get
            {
                return LocalizedText.DesignProof;
            }
        }

        /// <summary>
        /// The localized units text is appended directly with no separator, so any spacing must be
        /// part of the resource texts. Capacity below follows the same rule.
        /// </summary>
        public string Demand
        {
            get
            {
                return LocalizedText.Demand + LocalizedText.UnitsCBP;
            }
        }

        public string Capacity
        {
            get
            {
                return LocalizedText.Capacity + LocalizedText.UnitsCBP;
            }
        }

        /// <summary>
        /// Appends " (%)" to the localized word. The plain Utilization property below returns the
        /// word alone.
        /// </summary>
        public string UtilizationReport
        {
            get
            {
                return LocalizedText.Utilization + " (%)";
            }
        }


        public string Utilization
        {
            get
            {
                return LocalizedText.Utilization;
            }
        }

        public string StatusReports
        {
            get
            {
                return LocalizedText.StatusReports;
            }
        }


        public string CriticalReports
        {
            get
            {
                return LocalizedText.CriticalReports;
            }
        }

        public string WorkingLife
        {
            get
            {
                return LocalizedText.WorkingLife + ":";
            }
        }

        public string BtnOk
        {
            get
            {
                return LocalizedText.BtnOk;
            }
        }

        public string SteelStrength
        {
            get
            {
                return LocalizedText.SteelStrength;
            }
        }
        public string SteelVerification
        {
            get
            {
                return LocalizedText.SteelVerification;
            }
        }
        public string VerificationOfModes
        {
            get
            {
                return LocalizedText.VerificationOfModes;
            }
        }

        public string ConcreteBreakoutStrength
        {
            get
            {
                return LocalizedText.ConcreteBreakoutStrength;
            }
        }
        public string SteelDuctilityRequirementReports
        {
            get
            {
                return LocalizedText.SteelDuctilityRequirementReports;
            }
        }
        public string PulloutStrength
        {
            get
            {
                return LocalizedText.PulloutStrength;
            }
        }
        public string ShearLoadingReports
        {
            get
            {
                return LocalizedText.ShearLoadingReports;
            }
        }
        public string SteelStrengthLeverReports
        {
            get
            {
                return LocalizedText.SteelStrengthLeverReports;
            }
        }
        public string PryoutStrength
        {
            get
            {
                return LocalizedText.PryoutStrength;
            }
        }
        public string ShearLoadReports
        {
            get
            {
                return LocalizedText.ShearLoadReports;
            }
        }

        public string Y
        {
            get
            {
                return LocalizedText.Y;
            }
        }
        public string ShearYReports
        {
            get
            {
                return LocalizedText.ShearYReports;
            }
        }
        public string ShearXReports
        {
            get
            {
                return LocalizedText.ShearXReports;
            }
        }
        public string ResultingAnchorReports
        {
            get
            {
                return LocalizedText.ResultingAnchorReports;
            }
        }

        public string AnchorCoordinates
        {
            get
            {
                return LocalizedText.AnchorCoordinates;
            }
        }

        public string ComponentShearReports
        {
            get
            {
                return LocalizedText.ComponentShearReports;
            }
        }

        public string TensionLoadReports
        {
            get
            {
                return LocalizedText.TensionLoadReports;
            }
        }

        public string X
        {
            get
            {
                return LocalizedText.X;
            }
        }
        public string AnchorDuctilityRequirementsReports
        {
            get
            {
                return LocalizedText.AnchorDuctilityRequirementsReports + ":";
            }
        }
        public string DuctilityCheckSatisfiedReports
        {
            get
            {
                return LocalizedText.DuctilityCheckSatisfiedReports;
            }
        }
        public string DuctilityCheckNotSatisfiedReports
        {
            get
            {
                return LocalizedText.DuctilityCheckNotSatisfiedReports;
            }
        }
        public string AnchorReports
        {
            get
            {
                return LocalizedText.AnchorReports;
            }
        }

        public string ResultsReport
        {
            get
            {
                return LocalizedText.ResultsReport;
            }
        }

        public string EquationsReports
        {
            get
            {
                return LocalizedText.EquationsReports;
            }
        }

        public string R
        {
            get
            {
                return LocalizedText.R;
            }
        }

        public string CombinedPullOutConcreteStrengthReports
        {
            get
            {
                return LocalizedText.CombinedPullOutConcreteStrengthReports;
            }
        }

        public string SplittingReports
        {
            get
            {
                return LocalizedText.SplittingReports;
            }
        }

        public string SustainedLoadingReportsLabel
        {
            get
            {
                return LocalizedText.SustainedLoadingReports + ":";
            }
        }

        public string SeismicDesignCategoryReportsLabel
        {
            get
            {
                return LocalizedText.SeismicDesignCategoryReports + ":";
            }
        }

        public string SeismicDesignTypeReportsLabel
        {
            get
            {
                return LocalizedText.SeismicDesignTypeReports + ":";
            }
        }


        public string VariablesReports
        {
            get
            {
                return LocalizedText.VariablesReports;
            }
        }

        public string SteelStrengthLabel
        {
            get
            {
                return LocalizedText.SteelStrength + ":";
            }
        }

        public string PulloutStrengthLabel
        {
            get
            {
                return LocalizedText.PulloutStrength + ":";
            }
        }

        public string BondStrengthLabel
        {
            get
            {
                return LocalizedText.BondStrength + ":";
            }
        }
        public string BondStrength
        {
            get
            {
                return LocalizedText.BondStrength;
            }
        }
        public string SustainedLoadBondStrengthReports
        {
            get
            {
                return LocalizedText.SustainedLoadBondStrengthReports;
            }
        }
        public string SustainedTensionLoadReportsLabel
        {
            get
            {
                return LocalizedText.SustainedTensionLoadReports + ":";
            }
        }

        public string DReports
        {
            get
            {
                return LocalizedText.DReports;
            }
        }

        public string NuReports
        {
            get
            {
                return LocalizedText.NuReports;
            }
        }

        public string ExReports
        {
            get
            {
                return LocalizedText.ExReports;
            }
        }

        public string EyReports
        {
            get
            {
                return LocalizedText.EyReports;
            }
        }
        public string SideFaceBlowoutReports
        {
            get
            {
                return LocalizedText.SideFaceBlowoutReports;
            }
        }
        public string WelReports
        {
            get
            {
                return LocalizedText.WelReports;
            }
        }
        public string SteelStrengthLeverArmReports
        {
            get
            {
                return LocalizedText.SteelStrengthLeverArmReports;
            }
        }

        public string ConcreteBreakoutStrengthLabel
        {
            get
            {
                return LocalizedText.ConcreteBreakoutStrength + ":";
            }
        }

        public string SplitCEN
        {
            get
            {
                return LocalizedText.SplitCEN;
            }
        }

        public string Direction
        {
            get
            {
                return LocalizedText.Direction;
            }
        }

        public string PryoutStrengthLabel
        {
            get
            {
                return LocalizedText.PryoutStrength + ":";
            }
        }

        public string DimensionsLabel
        {
            get
            {
                return LocalizedText.Dimensions + ":";
            }
        }

        public string SurfaceLabel
        {
            get
            {
                return LocalizedText.Surface + ":";
            }
        }

        public string CenterofGravityLabel
        {
            get
            {
                return LocalizedText.CenterofGravity + ":";
            }
        }
        public string NotRecommendedReports
        {
            get
            {
                return LocalizedText.NotRecommendedReports;
            }
        }

        public string XxReports
        {
            get
            {
                return LocalizedText.XxReports;
            }
        }

        public string AnchorDesignCriteriaReports
        {
            get
            {
                return LocalizedText.AnchorDesignCriteriaReports;
            }
        }

        public string AnchorDesignReports
        {
            get
            {
                return LocalizedText.AnchorDesignReports;
            }
        }
        public string OnlyShortTermReportsLabel
        {
            get
            {
                return LocalizedText.OnlyShortTermReports + ":";
            }
        }
        /// <summary>
        /// Uses the same "5." prefix as GeometricConditionsReports, so two headings can carry the
        /// same number.
        /// </summary>
        public string EquipmentInformation
        {
            get
            {
                return "5." + LocalizedText.EquipmentInformation;
            }
        }

        public string ShortInchMeasurementImp
        {
            get
            {
                return LocalizedText.ShortInchMeasurementImp;
            }
        }

        public string SelectedAnchorApprovalLabel
        {
            get
            {
                return LocalizedText.SelectedAnchorApproval + ":";
            }
        }

        public string ApprovalReportLabel
        {
            get
            {
                return LocalizedText.ApprovalReport + ":";
            }
        }

        public string OnlyFrontRowReports
        {
            get
            {
                return LocalizedText.OnlyFrontRowReports;
            }
        }

        public string Yreports
        {
            get
            {
                return LocalizedText.Yreports;
            }
        }
        public string XDirectionReports
        {
            get
            {
                return LocalizedText.XDirectionReports;
            }
        }

        public string ConsiderLoadReversalReports
        {
            get
            {
                return LocalizedText.ConsiderLoadReversalReports;
            }
        }

        public string MsReports
        {
            get
            {
                return LocalizedText.MsReports;
            }
        }
        public string DesignLoadsReports
        {
            get
            {
                return LocalizedText.DesignLoadsReports;
            }
        }

        public string LoadReversal
        {
            get
            {
                return LocalizedText.LoadReversal;
            }
        }

        public string ControllingReports
        {
            get
            {
                return LocalizedText.ControllingReports;
            }
        }

        public string ConsiderSustainedLoadingReports
        {
            get
            {
                return LocalizedText.ConsiderSustainedLoadingReports;
            }
        }

        public string MaxconcretestressReportsLabel
        {
            get
            {
                return LocalizedText.MaxconcretestressReports + ":";
            }
        }

        public string AnchorEccentricityReports
        {
            get
            {
                return LocalizedText.AnchorEccentricityReports;
            }
        }

        public string SeismicForceParameters
        {
            get
            {
                return LocalizedText.SeismicForceParameters;
            }
        }

        public string ResponseModificationFactor
        {
            get
            {
                return LocalizedText.ResponseModificationFactor;
            }
        }

        public string ComponentAmplificationFactor
        {
            get
            {
                return LocalizedText.ComponentAmplificationFactor;
            }
        }

        public string NormalizedComponentHeight
        {
            get
            {
                return LocalizedText.NormalizedComponentHeight;
            }
        }

        public string OverstrengthFactorReports
        {
            get
            {
                return LocalizedText.OverstrengthFactorReports;
            }
        }

        public string HorizontalSeismicDesignForce
        {
            get
            {
                return LocalizedText.HorizontalSeismicDesignForce;
            }
        }

        public string HorizontalSeismicDesignAcceleration
        {
            get
            {
                return LocalizedText.HorizontalSeismicDesignAcceleration;
            }
        }

        public string VerticalSeismicDesignForce
        {
            get
            {
                return LocalizedText.VerticalSeismicDesignForce;
            }
        }

        public string VerticalSeismicDesignAcceleration
        {
            get
            {
                return LocalizedText.VerticalSeismicDesignAcceleration;
            }
        }

        public string WindForceParameters
        {
            get
            {
                return LocalizedText.WindForceParameters;
            }
        }

        public string Exposure
        {
            get
            {
                return LocalizedText.Exposure;
            }
        }

        public string g
        {
            get
            {
                return LocalizedText.G;
            }
        }

        public string BasisWindSpeed
        {
            get
            {
                return LocalizedText.BasisWindSpeed;
            }
        }
        public string HeightofTopographical
        {
            get
            {
                return LocalizedText.HeightofTopographical;
            }
        }
        public string VelocityPressureExposure
        {
            get
            {
                return LocalizedText.VelocityPressureExposure;
            }
        }

        public string VelocityPressure
        {
            get
            {
                return LocalizedText.VelocityPressure;
            }
        }

        public string NetForceCoefficient
        {
            get
            {
                return LocalizedText.NetForceCoefficient;
            }
        }

        public string HorizontalWindDesignForce
        {
            get
            {
                return LocalizedText.HorizontalWindDesignForce;
            }
        }

        public string HorizontalWindDesignPressure
        {
            get
            {
                return LocalizedText.HorizontalWindDesignPressure;
            }
        }

        public string VerticalWindDesignForce
        {
            get
            {
                return LocalizedText.VerticalWindDesignForce;
            }
        }

        public string VerticalWindDesignPressure
        {
            get
            {
                return LocalizedText.VerticalWindDesignPressure;
            }
        }

        public string WindDirectionalityFactor
        {
            get
            {
                return LocalizedText.WindDirectionalityFactor;
            }
        }

        public string ComponentImportanceFactor
        {
            get
            {
                return LocalizedText.ComponentImportanceFactor;
            }
        }

        public string SpectralAccelerationReports
        {
            get
            {
                return LocalizedText.SpectralAccelerationReports;
            }
        }

        public string MaxConcreteReportsLabel
        {
            get
            {
                return LocalizedText.MaxConcreteReports + ":";
            }
        }

        public string ResultingTensionReports
        {
            get
            {
                return LocalizedText.ResultingTensionReports + ":";
            }
        }

        public string ProfileEccentricityReports
        {
            get
            {
                return LocalizedText.ProfileEccentricityReports;
            }
        }

        public string ResultingCompressionReportsLabel
        {
            get
            {
                return LocalizedText.ResultingCompressionReports + ":";
            }
        }

        /// <summary>
        /// The numbered headings run from ProjectInformationReport "1." up to
        /// LoadDistributionReports "9.". EquipmentLoadingReports and BasePlateAnalysis both use
        /// "10.", and EquipmentInformation and GeometricConditionsReports both use "5.".
        /// Renumbering a section means editing each literal by hand.
        /// </summary>
        public string LoadDistributionReports
        {
            get
            {
                return "9." + LocalizedText.LoadDistributionReports;
            }
        }

        public string EquipmentLoadingReports
        {
            get
            {
                return "10." + LocalizedText.EquipmentLoadingReports;
            }
        }

        public string LoadCondition
        {
            get
            {
                return "8." + LocalizedText.LoadCondition;
            }
        }

        public string WarningsandRemarksReports
        {
            get
            {
                return "7." + LocalizedText.WarningsandRemarksReports;
            }
        }

        public string SummaryResultsReports
        {
            get
            {
                return "6." + LocalizedText.SummaryResultsReports;
            }
        }

        public string GeometricConditionsReports
        {
            get
            {
                return "5." + LocalizedText.GeometricConditionsReports;
            }
        }

        public string BaseMaterialInfoReports
        {
            get
            {
                return "4." + LocalizedText.BaseMaterialInfoReports;
            }
        }

        public string DesignPrinciplesReports
        {
            get
            {
                return "3." + LocalizedText.DesignPrinciplesReports;
            }
        }

        public string SelectedAnchorInformation
        {
            get
            {
                return "2." + LocalizedText.SelectedAnchorInformation;
            }
        }

        public string ProjectInformationReport
        {
            get
            {
                return "1." + LocalizedText.ProjectInformationReport;
            }
        }
        public string DCompanyLabel
        {
            get
            {
                return LocalizedText.DCompany + ":";
            }
        }

        public string CompanyLabel
        {
            get
            {
                return LocalizedText.Company + ":";
            }
        }

        public string ShearBreakoutCase3Control
        {
            get
            {
                return LocalizedText.ShearBreakoutCase3;
            }
        }

        public string ShearBreakoutCase2Control
        {
            get
            {
                return LocalizedText.ShearBreakoutCase2;
            }
        }

        public string ShearBreakoutCase1Control
        {
            get
            {
                return LocalizedText.ShearBreakoutCase1;
            }
        }

        /// <summary>
        /// Stored as an int, with no link to Globals.Default.ToCurrentDesignUnit. Nothing in this
        /// class compares the two.
        /// </summary>
        public int SavedDesignUnitValue { get; set; }


        /// <summary>
        /// A public field rather than a property. It starts null and is never initialized here, so
        /// readers must check it before use.
        /// </summary>
        public _2DLayoutDataDTO PlateAndAnchorData;

        /// <summary>
        /// Both point lists start empty rather than null, so callers can Add points straight away.
        /// Assigning a new list through the setter replaces the old one entirely.
        /// </summary>
        public List<PointXYDTO> OutLinePoints { get; set; } = new List<PointXYDTO>();
        public List<PointXYDTO> InLinePoints { get; set; } = new List<PointXYDTO>();

        /// <summary>
        /// Evaluated once, when this object is created, from the global design unit at that moment.
        /// A later unit switch does not update either flag. If the global unit is neither Metric
        /// nor US, both flags stay false.
        /// </summary>
        public bool ShowMetricEquationOnReport { get; set; } = (Globals.Default.ToCurrentDesignUnit == (int)SharedEnumBll.UnitType.Metric);
        public bool ShowImperialEquationOnReport { get; set; } = (Globals.Default.ToCurrentDesignUnit == (int)SharedEnumBll.UnitType.US);

        /// <summary>
        /// A public field set when the object is created. Every instance captures the application
        /// folder as Utilities.GetApplicationFolder reports it at that moment.
        /// </summary>
        public string path = Utilities.GetApplicationFolder();

        private bool _isBendingCheck;

        public bool IsBendingCheck
        {
            get { return _isBendingCheck; }
            set
            {
                if (value != _isBendingCheck)
                {
                    _isBendingCheck = value;
                }
            }
        }

    }
}
