/*
 * Holds the editable inputs of a rectangular slab anchor design as one XML-serializable object:
 * base material, edges, plate, profile, anchor pattern, loads, seismic settings and FEA settings.
 * Most property setters store the incoming value only when it differs. They then call
 * TriggerCalculation with the property name and the current value whether or not anything changed,
 * so rewriting the same value still reaches it. The remaining setters only store; they cover
 * things such as material constants, load reversal, displacements, cover, combination names and
 * anchor or insert selections. A few setters normalize input first, with unit-dependent rounding
 * for strength, modulus and report plate thickness, and mapping of two English combination names
 * to localized text. XmlSerializer rebuilds the object through its public parameterless
 * constructor and public setters, so loading a saved design also calls TriggerCalculation for each
 * triggering property as its element is read.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessObject;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Drawing.Printing;
using System.IO;
using System.Xml.Serialization;
using UnitsNet;
using InsertSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    [Serializable]
    public partial class RectangularSlabBusinessObject
    {
        /// <summary>
        /// Plain auto-property for the calculation outcome; unlike most input properties below,
        /// assigning it does not call TriggerCalculation.
        /// </summary>
        public Calculations.CalculationResult result { get; set; }
        public bool IsHnomSavedAfterSwitch { get; set; }
        /// <summary>
        /// CanCalculate and IsDataPopulationComplete are excluded from XML, so a deserialized
        /// object starts with both false regardless of their values when it was saved.
        /// </summary>
        [XmlIgnore]
        public bool CanCalculate { get; set; }
        [XmlIgnore]
        public bool IsDataPopulationComplete { get; set; }
        /// <summary>
        /// Defaults to the local time at construction; as a public settable property it is also
        /// written and read by XmlSerializer.
        /// </summary>
        public DateTime? DesignDateforReport { get; set; } = DateTime.Now;
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. It creates the object first,
        /// so the field initializers in this class run, and then assigns saved values through the
        /// setters, overwriting those initial values.
        /// </summary>
        public RectangularSlabBusinessObject()
        {
        }
        /// <summary>
        /// Starts true, unlike the other bool fields, which keep the language default of false.
        /// </summary>
        private bool _isTrilinearInteraction = true;
        public DataObjects.Design design { get; set; }
        public DataObjects.Force force { get; set; }
        /// <summary>
        /// Backing fields for the properties below. Getters return these directly. Setters that
        /// round (Strength, ElasticityModulus, BasePlateThicknessForReport) store the rounded value
        /// here, not the raw input.
        /// </summary>
        private BaseMaterialForm _selectedType;
        private double _baseMaterialThickness;
        [XmlIgnore]
        private ObservableCollection<PlateMaterial> _plateMaterials;
        private bool _isReducedTorque;
        private string _edgeCxMinus;
        private bool _isEdgeCxMinus;
        private string _edgeCxPlus;
        private bool _isEdgeCxPlus;
        private string _edgeCyMinus;
        private bool _isEdgeCyMinus;
        private string _edgeCyPlus;
        private bool _isEdgeCyPlus;
        private double _basePlateThickness;
        private double _basePlateThicknessForReport;
        private PlateShape _selectedPlateShape;
        private double _strength;
        private string _materialName;
        private StandoffType _selectedStandoffType;
        private double _standoffDistance = 0;
        private int _degofRestraint;
        private ProfileType _selectedProfileType;
        private ProfileMember _selectedProfileMember;
        private double _rotation;
        private double _locationX;
        private double _locationY;
        private PatternType _selectedPatternType;
        private PlateMaterial _selectedPlateMaterial;
        private int _count;
        private double _safetyFactor;
        private double _poissonsRatio;
        private double _elasticityModulus;
        private BaseMaterialType _selectedBaseMaterialType;
        private double _baseMaterialStrength;
        private State _selectedState;
        private bool _isSupplemental;
        private bool _isCENSupplemental;
        private Models.Edge _selectedEdge;
        private SpacingTension _selectedSpacingTension;
        private SpacingShear _selectedSpacingShear;
        private bool _isAnchorTension;
        private string _isAnchorTensionstr;
        private bool _isAnchorShear;
        private bool _isCornerReinforced;
        private string _isAnchorShearstr;
        private bool _isFirstLoad;
        private int _callCount;
        private TemperatureRange _selectedTemperatureRange;
        private string _shortTerm;
        private string _longTerm;
        private Method _selectedMethod;
        private Direction _selectedDirection;
        private string _selectedLocation;
        private HoleCondition _selectedHoleCondition;
        private bool _isCloslySpaced;
        private LoadCombination _selectedLoadcombination;
        private WorkingLife _selectedWorkingLife;
        private bool _isResultsinASD;
        private double _forceZAxis;
        private double _forceXAxis;
        private double _forceYAxis;
        private double _momentZAxis;
        private double _momentXAxis;
        private double _momentYAxis;
        private string _combinationSet;
        private string _combinationSetEng;
        private LoadState _selectedLoadState;
        private SeismicConditionN _selectedSeismicConditionN;
        private SeismicConditionV _selectedSeismicConditionV;
        private double _loadReversalX;
        private double _loadReversalY;
        private double _sustainedLoadN;
        private bool _isShorttermLoading;
        private bool _isTorquedAnchor;
        private BaseCondition _selectedBaseCondition;
        private double _coverBase;
        private double _coverEdge;
        private string _cLOmega;
        private double _displacementN;
        private double _displacementV;
        private bool _isFilledHoles;

        [XmlIgnore]
        public List<PointXY> OutLinePoints { get; set; } = new List<PointXY>();
        [XmlIgnore]
        public List<PointXY> InLinePoints { get; set; } = new List<PointXY>();
        /// <summary>
        /// Evaluated once, when the object is built, from Globals.Default.ToCurrentDesignUnit; a
        /// later change of design unit does not update it. If the unit is neither Metric nor
        /// Imperial, both flags are false. On load, the saved value replaces this initial one.
        /// </summary>
        public bool ShowMetricEquationOnReport { get; set; } = Globals.Default.ToCurrentDesignUnit == (int)WhichUnit.Metric;
        public bool ShowImperialEquationOnReport { get; set; } = Globals.Default.ToCurrentDesignUnit == (int)WhichUnit.Imperial;
        public BaseMaterialForm SelectedType
        {
            get { return _selectedType; }
            // The store-if-different pattern used by most setters here. The TriggerCalculation
            // call sits outside the if, so it runs on every assignment, including one that repeats
            // the current value, as happens when a binding or the serializer writes an unchanged
            // value.
            set
            {
                if (value != _selectedType)
                {
                    _selectedType = value;

                }
                TriggerCalculation(nameof(SelectedType), SelectedType);
            }
        }
        public double BaseMaterialThickness
        {
            get { return _baseMaterialThickness; }
            set
            {
                if (value != _baseMaterialThickness)
                {
                    _baseMaterialThickness = value;

                }
                TriggerCalculation(nameof(BaseMaterialThickness), BaseMaterialThickness);
            }
        }
        /// <summary>
        /// Replacing the collection calls no TriggerCalculation, and neither do changes made inside
        /// the collection through this property.
        /// </summary>
        public ObservableCollection<PlateMaterial> PlateMaterials
        {
            get { return _plateMaterials; }
            set
            {
                if (value != _plateMaterials)
                {
                    _plateMaterials = value;

                }
            }
        }
        /// <summary>
        /// Stores only; toggling reduced torque does not call TriggerCalculation, unlike
        /// IsTorquedAnchor further down.
        /// </summary>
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
        /// Each of the four edge distances is kept as a string next to its own bool flag. Each
        /// string or flag write calls TriggerCalculation separately, so setting a distance and then
        /// its flag gives two calls, and the first of them sees the new distance with the old flag.
        /// </summary>
        public string EdgeCxMinus
        {
            get { return _edgeCxMinus; }
            set
            {
                if (value != _edgeCxMinus)
                {
                    _edgeCxMinus = value;
                }
                TriggerCalculation(nameof(EdgeCxMinus), EdgeCxMinus);
            }
        }
        public bool IsEdgeCxMinus
        {
            get { return _isEdgeCxMinus; }
            set
            {
                if (value != _isEdgeCxMinus)
                {
                    _isEdgeCxMinus = value;
                }
                TriggerCalculation(nameof(IsEdgeCxMinus), IsEdgeCxMinus);
            }
        }
        public string EdgeCxPlus
        {
            get { return _edgeCxPlus; }
            set
            {
                if (value != _edgeCxPlus)
                {
                    _edgeCxPlus = value;
                }
                TriggerCalculation(nameof(EdgeCxPlus), EdgeCxPlus);
            }
        }
        public bool IsEdgeCxPlus
        {
            get { return _isEdgeCxPlus; }
            set
            {
                if (value != _isEdgeCxPlus)
                {
                    _isEdgeCxPlus = value;
                }
                TriggerCalculation(nameof(IsEdgeCxPlus), IsEdgeCxPlus);
            }
        }
        public string EdgeCyMinus
        {
            get { return _edgeCyMinus; }
            set
            {
                if (value != _edgeCyMinus)
                {
                    _edgeCyMinus = value;
                }
                TriggerCalculation(nameof(EdgeCyMinus), EdgeCyMinus);
            }
        }
        public bool IsEdgeCyMinus
        {
            get { return _isEdgeCyMinus; }
            set
            {
                if (value != _isEdgeCyMinus)
                {
                    _isEdgeCyMinus = value;

                }
                TriggerCalculation(nameof(IsEdgeCyMinus), IsEdgeCyMinus);
            }
        }
        public string EdgeCyPlus
        {
            get { return _edgeCyPlus; }
            set
            {
                if (value != _edgeCyPlus)
                {
                    _edgeCyPlus = value;
                }
                TriggerCalculation(nameof(EdgeCyPlus), EdgeCyPlus);
            }
        }
        public bool IsEdgeCyPlus
        {
            get { return _isEdgeCyPlus; }
            set
            {
                if (value != _isEdgeCyPlus)
                {
                    _isEdgeCyPlus = value;

                }
                TriggerCalculation(nameof(IsEdgeCyPlus), IsEdgeCyPlus);
            }
        }
        /// <summary>
        /// The chained assignment puts the unrounded input into _basePlateThickness, because a C#
        /// assignment expression yields the assigned value, not what the property setter kept. Only
        /// the report copy is rounded, by its own setter. For a metric 12.34: BasePlateThickness is
        /// 12.34 and BasePlateThicknessForReport is 12.3. The report copy is refreshed only when
        /// the thickness actually changes.
        /// </summary>
        public double BasePlateThickness
        {
            get { return _basePlateThickness; }
            set
            {
                if (value != _basePlateThickness)
                {
                    _basePlateThickness = BasePlateThicknessForReport = value;
                }
                TriggerCalculation(nameof(BasePlateThickness), BasePlateThickness);
            }
        }
        /// <summary>
        /// Rounds by the unit read from Globals.Default.ToCurrentDesignUnit at the time of the
        /// write: three decimals for Imperial (0.56789 becomes 0.568) and one decimal for any other
        /// unit. Math.Round with no mode argument rounds halves to even. This setter calls no
        /// TriggerCalculation, and setting it directly leaves BasePlateThickness untouched.
        /// </summary>
        public double BasePlateThicknessForReport
        {
            get { return _basePlateThicknessForReport; }
            set
            {
                if (value != _basePlateThicknessForReport)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)WhichUnit.Imperial)
                    {
                        _basePlateThicknessForReport = Math.Round(value, 3);
                    }
                    else
                    {
                        _basePlateThicknessForReport = Math.Round(value, 1);
                    }
                }
            }
        }
        public PlateShape SelectedPlateShape
        {
            get { return _selectedPlateShape; }
            set
            {
                if (value != _selectedPlateShape)
                {
                    _selectedPlateShape = value;

                }
                TriggerCalculation(nameof(SelectedPlateShape), SelectedPlateShape);
            }
        }
        /// <summary>
        /// The change test compares the raw input with the stored, already rounded value. Imperial
        /// input is rounded to a whole number (36.4 becomes 36); other units keep three decimals.
        /// TriggerCalculation then receives the rounded value through the getter, not the raw
        /// input.
        /// </summary>
        public double Strength
        {
            get { return _strength; }
            set
            {
                if (value != _strength)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)WhichUnit.Imperial)
                    {
                        _strength = Math.Round(value);
                    }
                    else
                    {
                        _strength = Math.Round(value, 3);
                    }
                }
                TriggerCalculation(nameof(Strength), Strength);
            }
        }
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
        public StandoffType SelectedStandoffType
        {
            get { return _selectedStandoffType; }
            set
            {
                if (value != _selectedStandoffType)
                {
                    _selectedStandoffType = value;

                }
                TriggerCalculation(nameof(SelectedStandoffType), SelectedStandoffType);
            }
        }
        public double StandoffDistance
        {
            get { return _standoffDistance; }
            set
            {
                if (value != _standoffDistance)
                {
                    _standoffDistance = value;

                }
                TriggerCalculation(nameof(StandoffDistance), StandoffDistance);
            }
        }
        public int DegofRestraint
        {
            get { return _degofRestraint; }
            set
            {
                if (value != _degofRestraint)
                {
                    _degofRestraint = value;

                }
                TriggerCalculation(nameof(DegofRestraint), DegofRestraint);
            }
        }
        /// <summary>
        /// Unlike SelectedProfileMember below, changing the profile type stores only and calls no
        /// TriggerCalculation.
        /// </summary>
        public ProfileType SelectedProfileType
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
        public ProfileMember SelectedProfileMember
        {
            get { return _selectedProfileMember; }
            set
            {
                if (value != _selectedProfileMember)
                {
                    _selectedProfileMember = value;
                }
                TriggerCalculation(nameof(SelectedProfileMember), SelectedProfileMember);
            }
        }
        /// <summary>
        /// Rotation and the two location coordinates each call TriggerCalculation on their own.
        /// Moving the profile in both X and Y therefore gives two calls, the first with only one
        /// coordinate updated.
        /// </summary>
        public double Rotation
        {
            get { return _rotation; }
            set
            {
                if (value != _rotation)
                {
                    _rotation = value;

                }
                TriggerCalculation(nameof(Rotation), Rotation);
            }
        }
        public double LocationX
        {
            get { return _locationX; }
            set
            {
                if (value != _locationX)
                {
                    _locationX = value;

                }
                TriggerCalculation(nameof(LocationX), LocationX);
            }
        }
        public double LocationY
        {
            get { return _locationY; }
            set
            {
                if (value != _locationY)
                {
                    _locationY = value;

                }
                TriggerCalculation(nameof(LocationY), LocationY);
            }
        }
        public PatternType SelectedPatternType
        {
            get { return _selectedPatternType; }
            set
            {
                if (value != _selectedPatternType)
                {
                    _selectedPatternType = value;

                }
                TriggerCalculation(nameof(SelectedPatternType), SelectedPatternType);
            }
        }
        /// <summary>
        /// Everything in this setter runs only when the FEAEnabled app setting equals the string
        /// "true" exactly (ordinal and case-sensitive). With any other value, or with the key
        /// missing, the assignment is dropped, and that includes values XmlSerializer tries to
        /// restore from a saved design.
        /// </summary>
        public PlateMaterial SelectedPlateMaterial
        {
            get { return _selectedPlateMaterial; }
            set
            {

                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {

                    if (value != _selectedPlateMaterial)
                    {
                        _selectedPlateMaterial = value;
                    }

                    // A non-null material overwrites four plate constants. Strength goes through
                    // its rounding setter and calls TriggerCalculation before modulus, Poisson's
                    // ratio and safety factor are copied, so the call at the end of this setter is
                    // the first one made with all four in place. A null material is stored but
                    // keeps the previous constants.
                    if (value != null)
                    {
                        this.Strength = value.YieldStrength;
                        this.ElasticityModulus = value.ElasticModulus;
                        this.PoissonsRatio = value.PoissonsRatio;
                        this.SafetyFactor = value.SafetyFactor;
                    }

                    TriggerCalculation(nameof(SelectedPlateMaterial), SelectedPlateMaterial);
                }

            }
        }
        /// <summary>
        /// Stores only; changing Count calls no TriggerCalculation.
        /// </summary>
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
        /// <summary>
        /// SafetyFactor and PoissonsRatio are stored exactly as given, with no rounding and no
        /// TriggerCalculation. SelectedPlateMaterial sets them together from the chosen material.
        /// </summary>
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
        /// Rounds like Strength: to a whole number for Imperial (29000.4 becomes 29000) and to
        /// three decimals otherwise. Unlike Strength, it does not call TriggerCalculation.
        /// </summary>
        public double ElasticityModulus
        {
            get { return _elasticityModulus; }
            set
            {
                if (value != _elasticityModulus)
                {
                    if (Globals.Default.ToCurrentDesignUnit == (int)WhichUnit.Imperial)
                    {
                        _elasticityModulus = Math.Round(value);
                    }
                    else
                    {
                        _elasticityModulus = Math.Round(value, 3);
                    }

                }
            }
        }

        public FEAOutputModel StressAnalyzerResult { get; set; }
        public BaseMaterialType SelectedBaseMaterialType
        {
            get { return _selectedBaseMaterialType; }
            set
            {
                if (value != _selectedBaseMaterialType)
                {
                    _selectedBaseMaterialType = value;

                }
                TriggerCalculation(nameof(SelectedBaseMaterialType), SelectedBaseMaterialType);
            }
        }
        /// <summary>
        /// Stored without rounding, unlike the plate Strength above, but still calls
        /// TriggerCalculation on every write.
        /// </summary>
        public double BaseMaterialStrength
        {
            get { return _baseMaterialStrength; }
            set
            {
                if (value != _baseMaterialStrength)
                {
                    _baseMaterialStrength = value;
                }
                TriggerCalculation(nameof(BaseMaterialStrength), BaseMaterialStrength);
            }
        }
        public State SelectedState
        {
            get { return _selectedState; }
            set
            {
                if (value != _selectedState)
                {
                    _selectedState = value;

                }
                TriggerCalculation(nameof(SelectedState), SelectedState);
            }
        }
        public bool IsSupplemental
        {
            get { return _isSupplemental; }
            set
            {
                if (value != _isSupplemental)
                {
                    _isSupplemental = value;

                }
                TriggerCalculation(nameof(IsSupplemental), IsSupplemental);
            }
        }
        public bool IsCENSupplemental
        {
            get { return _isCENSupplemental; }
            set
            {
                if (value != _isCENSupplemental)
                {
                    _isCENSupplemental = value;

                }
                TriggerCalculation(nameof(IsCENSupplemental), IsCENSupplemental);
            }
        }
        public Models.Edge SelectedEdge
        {
            get { return _selectedEdge; }
            set
            {
                if (value != _selectedEdge)
                {
                    _selectedEdge = value;

                }
                TriggerCalculation(nameof(SelectedEdge), SelectedEdge);
            }
        }
        public SpacingTension SelectedSpacingTension
        {
            get { return _selectedSpacingTension; }
            set
            {
                if (value != _selectedSpacingTension)
                {
                    _selectedSpacingTension = value;

                }
                TriggerCalculation(nameof(SelectedSpacingTension), SelectedSpacingTension);
            }
        }
        public SpacingShear SelectedSpacingShear
        {
            get { return _selectedSpacingShear; }
            set
            {
                if (value != _selectedSpacingShear)
                {
                    _selectedSpacingShear = value;

                }
                TriggerCalculation(nameof(SelectedSpacingShear), SelectedSpacingShear);
            }
        }
        /// <summary>
        /// IsAnchorTension and IsAnchorTensionstr are separate fields. Setting one leaves the other
        /// unchanged, and each calls TriggerCalculation on its own; the same holds for
        /// IsAnchorShear and IsAnchorShearstr.
        /// </summary>
        public bool IsAnchorTension
        {
            get { return _isAnchorTension; }
            set
            {
                if (value != _isAnchorTension)
                {
                    _isAnchorTension = value;

                }
                TriggerCalculation(nameof(IsAnchorTension), IsAnchorTension);
            }
        }
        public string IsAnchorTensionstr
        {
            get { return _isAnchorTensionstr; }
            set
            {
                if (value != _isAnchorTensionstr)
                {
                    _isAnchorTensionstr = value;

                }

                TriggerCalculation(nameof(IsAnchorTensionstr), IsAnchorTensionstr);
            }
        }
        public bool IsAnchorShear
        {
            get { return _isAnchorShear; }
            set
            {
                if (value != _isAnchorShear)
                {
                    _isAnchorShear = value;

                }
                TriggerCalculation(nameof(IsAnchorShear), IsAnchorShear);
            }
        }
        public bool IsCornerReinforced
        {
            get { return _isCornerReinforced; }
            set
            {
                if (value != _isCornerReinforced)
                {
                    _isCornerReinforced = value;
                }
                TriggerCalculation(nameof(IsCornerReinforced), IsCornerReinforced);
            }
        }
        public string IsAnchorShearstr
        {
            get { return _isAnchorShearstr; }
            set
            {
                if (value != _isAnchorShearstr)
                {
                    _isAnchorShearstr = value;

                }
                TriggerCalculation(nameof(IsAnchorShearstr), IsAnchorShearstr);
            }
        }
        /// <summary>
        /// IsFirstLoad and CallCount store only and call no TriggerCalculation, so callers can
        /// update them without starting anything.
        /// </summary>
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
        public TemperatureRange SelectedTemperatureRange
        {
            get { return _selectedTemperatureRange; }
            set
            {
                if (value != _selectedTemperatureRange)
                {
                    _selectedTemperatureRange = value;

                }
                TriggerCalculation(nameof(SelectedTemperatureRange), SelectedTemperatureRange);
            }
        }
        /// <summary>
        /// ShortTerm and LongTerm are strings, so the change test compares text. Assigning the same
        /// text calls TriggerCalculation anyway, like the other triggering setters.
        /// </summary>
        public string ShortTerm
        {
            get { return _shortTerm; }
            set
            {
                if (value != _shortTerm)
                {
                    _shortTerm = value;

                }
                TriggerCalculation(nameof(ShortTerm), ShortTerm);
            }
        }
        public string LongTerm
        {
            get { return _longTerm; }
            set
            {
                if (value != _longTerm)
                {
                    _longTerm = value;

                }
                TriggerCalculation(nameof(LongTerm), LongTerm);
            }
        }
        public Method SelectedMethod
        {
            get { return _selectedMethod; }
            set
            {
                if (value != _selectedMethod)
                {
                    _selectedMethod = value;
                }

                TriggerCalculation(nameof(SelectedMethod), SelectedMethod);
            }
        }
        public Direction SelectedDirection
        {
            get { return _selectedDirection; }
            set
            {
                if (value != _selectedDirection)
                {
                    _selectedDirection = value;

                }
                TriggerCalculation(nameof(SelectedDirection), SelectedDirection);
            }
        }
        public string SelectedLocation
        {
            get { return _selectedLocation; }
            set
            {
                if (value != _selectedLocation)
                {
                    _selectedLocation = value;
                }
                TriggerCalculation(nameof(SelectedLocation), SelectedLocation);
            }
        }
        public HoleCondition SelectedHoleCondition
        {
            get { return _selectedHoleCondition; }
            set
            {
                if (value != _selectedHoleCondition)
                {
                    _selectedHoleCondition = value;

                }
                TriggerCalculation(nameof(SelectedHoleCondition), SelectedHoleCondition);
            }
        }
        public bool IsCloslySpaced
        {
            get { return _isCloslySpaced; }
            set
            {
                if (value != _isCloslySpaced)
                {
                    _isCloslySpaced = value;

                }
                TriggerCalculation(nameof(IsCloslySpaced), IsCloslySpaced);
            }
        }
        public LoadCombination SelectedLoadcombination
        {
            get { return _selectedLoadcombination; }
            set
            {
                if (value != _selectedLoadcombination)
                {
                    _selectedLoadcombination = value;
                }
                TriggerCalculation(nameof(SelectedLoadcombination), SelectedLoadcombination);
            }
        }
        public WorkingLife SelectedWorkingLife
        {
            get { return _selectedWorkingLife; }
            set
            {
                if (value != _selectedWorkingLife)
                {
                    _selectedWorkingLife = value;

                }
                TriggerCalculation(nameof(SelectedWorkingLife), SelectedWorkingLife);
            }
        }
        public bool IsResultsinASD {
            get { return _isResultsinASD; }
            set
            {
                if (value != _isResultsinASD)
                {
                    _isResultsinASD = value;

                }
                TriggerCalculation(nameof(IsResultsinASD), IsResultsinASD);
            }
        }
        /// <summary>
        /// The six force and moment components each call TriggerCalculation. Entering a full load
        /// set produces six calls, and each of them sees the components not yet entered at their
        /// previous values.
        /// </summary>
        public double ForceZAxis
        {
            get { return _forceZAxis; }
            set
            {
                if (value != _forceZAxis)
                {
                    _forceZAxis = value;
                }
                TriggerCalculation(nameof(ForceZAxis), ForceZAxis);
            }
        }
        public double ForceXAxis
        {
            get { return _forceXAxis; }
            set
            {
                if (value != _forceXAxis)
                {
                    _forceXAxis = value;

                }
                TriggerCalculation(nameof(ForceXAxis), ForceXAxis);
            }
        }
        public double ForceYAxis
        {
            get { return _forceYAxis; }
            set
            {
                if (value != _forceYAxis)
                {
                    _forceYAxis = value;

                }
                TriggerCalculation(nameof(ForceYAxis), ForceYAxis);
            }
        }
        public double MomentZAxis
        {
            get { return _momentZAxis; }
            set
            {
                if (value != _momentZAxis)
                {
                    _momentZAxis = value;

                }
                TriggerCalculation(nameof(MomentZAxis), MomentZAxis);
            }
        }
        public double MomentXAxis
        {
            get { return _momentXAxis; }
            set
            {
                if (value != _momentXAxis)
                {
                    _momentXAxis = value;

                }
                TriggerCalculation(nameof(MomentXAxis), MomentXAxis);
            }
        }
        public double MomentYAxis
        {
            get { return _momentYAxis; }
            set
            {
                if (value != _momentYAxis)
                {
                    _momentYAxis = value;

                }
                TriggerCalculation(nameof(MomentYAxis), MomentYAxis);
            }
        }
        /// <summary>
        /// After storing, the field itself, not the incoming value, is checked against two exact
        /// English names and replaced with localized text. Assigning "User Defined Loads" leaves
        /// LocalizedText.UserDefinedLoad, and "User Defined" leaves LocalizedText.UserDefined. Any
        /// other string, including one that differs only in case, is kept as given. No
        /// TriggerCalculation is called.
        /// </summary>
        public string CombinationSet
        {
            get { return _combinationSet; }
            set
            {
                if (value != _combinationSet)
                {
                    _combinationSet = value;

                }
                if (_combinationSet == "User Defined Loads")
                {
                    _combinationSet = LocalizedText.UserDefinedLoad;
                }
                if (_combinationSet == "User Defined")
                {
                    _combinationSet = LocalizedText.UserDefined;
                }
            }
        }
        /// <summary>
        /// Stored exactly as given, with none of the localization mapping that CombinationSet
        /// applies.
        /// </summary>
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
        public LoadState SelectedLoadState
        {
            get { return _selectedLoadState; }
            set
            {
                if (value != _selectedLoadState)
                {
                    _selectedLoadState = value;

                }
                TriggerCalculation(nameof(SelectedLoadState), SelectedLoadState);
            }
        }
        /// <summary>
        /// Both seismic condition setters store only. Unlike SelectedLoadState just above, changing
        /// them calls no TriggerCalculation.
        /// </summary>
        public SeismicConditionN SelectedSeismicConditionN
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
        public SeismicConditionV SelectedSeismicConditionV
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
        /// <summary>
        /// LoadReversalX and LoadReversalY store only, with no TriggerCalculation.
        /// </summary>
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
        /// <summary>
        /// Stored without rounding; each write calls TriggerCalculation, including a repeat of the
        /// current value.
        /// </summary>
        public double SustainedLoadN
        {
            get { return _sustainedLoadN; }
            set
            {
                if (value != _sustainedLoadN)
                {
                    _sustainedLoadN = value;

                }
                TriggerCalculation(nameof(SustainedLoadN), SustainedLoadN);
            }
        }
        public bool IsShorttermLoading
        {
            get { return _isShorttermLoading; }
            set
            {
                if (value != _isShorttermLoading)
                {
                    _isShorttermLoading = value;

                }
                TriggerCalculation(nameof(IsShorttermLoading), IsShorttermLoading);
            }
        }
        public bool IsTorquedAnchor
        {
            get { return _isTorquedAnchor; }
            set
            {
                if (value != _isTorquedAnchor)
                {
                    _isTorquedAnchor = value;

                }
                TriggerCalculation(nameof(IsTorquedAnchor), IsTorquedAnchor);
            }
        }
        public BaseCondition SelectedBaseCondition
        {
            get { return _selectedBaseCondition; }
            set
            {
                if (value != _selectedBaseCondition)
                {
                    _selectedBaseCondition = value;

                }
                TriggerCalculation(nameof(SelectedBaseCondition), SelectedBaseCondition);
            }
        }
        /// <summary>
        /// CoverBase, CoverEdge, CLOmega, DisplacementN, DisplacementV and IsFilledHoles all store
        /// only. Assigning them never calls TriggerCalculation.
        /// </summary>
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
        /// Get-only properties returning fixed English text rather than LocalizedText;
        /// XmlSerializer neither writes nor reads them.
        /// </summary>
        public string YesLabel => "Yes";
        public string NoLabel => "No";
        private AnchorFamily _selectedAnchor;
        /// <summary>
        /// The only setter in this class that assigns without comparing first. It calls no
        /// TriggerCalculation, so changing the anchor family alone starts no calculation.
        /// </summary>
        public AnchorFamily SelectedAnchor
        {
            get { return _selectedAnchor; }
            set
            {
                _selectedAnchor = value;
            }
        }
        private InsertSize _selectedInsertSize;
        /// <summary>
        /// Neither this setter nor the anchor material, anchor size, insert family type and insert
        /// material type setters below call TriggerCalculation.
        /// </summary>
        public InsertSize SelectedInsertSize
        {
            get { return _selectedInsertSize; }
            set
            {
                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;

                }
            }
        }
        private AnchorMaterial _selectedAnchorMaterial;
        public AnchorMaterial SelectedAnchorMaterial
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
        private AnchorSize _selectedAnchorSize;
        public AnchorSize SelectedAnchorSize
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
        private InsertFamilyType _selectedInsertFamilyType;
        public InsertFamilyType SelectedInsertFamilyType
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
        private InsertMaterialType _selectedInsertMaterialType;
        public InsertMaterialType SelectedInsertMaterialType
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
        /// Nullable and null at start, so a value that has not been set stays distinct from a real
        /// zero.
        /// </summary>
        private double? a_Cmin = null;
        private double? a_Smin = null;
        private double _initialEmbedment;
        /// <summary>
        /// Public field set from Utilities.GetApplicationFolder() at construction. As a public
        /// field, XmlSerializer also writes it and, on load, replaces the constructed value with
        /// the saved one.
        /// </summary>
        public string path = Utilities.GetApplicationFolder();
        /// <summary>
        /// Starts false, as does _compareReportFEA below; both are written explicitly even though
        /// false is already the language default.
        /// </summary>
        private bool _isFEAStatusValid = false;
        private FEAStatus _FEAStatus;
        private object _FEAOutput;
        private bool _printdesignFEA;
        private bool _compareReportFEA = false;
        private DesignPresets _selectedDesignPreset;
        private double _maxYieldStress;
        private double _basePlateUtilizationValue;
        private FEAAnalytics _fEASelectionCount;
        private string _designNotes;
        private DesignMethod _selectedDesignMethod;
        private string _designDate;
        private Hnom _selectedHNOM;
        public _2DLayoutData PlateAndAnchorData;

        private string _projectName;
        private string _company;
        private string _projectEngineer;
        private string _address;
        private string _phone;
        private string _email;
        private string _projectAddress;
        private string _additionalComments;
        private string _approval;
        /// <summary>
        /// Each valid-from, valid-to and revision date is kept as both a DateTime and a string
        /// field. They are separate fields, and nothing in this class keeps them in step.
        /// </summary>
        private DateTime _validFromDate;
        private string _validFromDateString;
        private DateTime _validToDate;
        private string _validToDateString;
        private DateTime _validRevisionDate;
        private string _validRevisionDateString;
        private string _baseMaterialType;
        private double _groutStrength;
        private string _cipBoltSelectedAnchor;
        private string _anchorMaterialforReport;
        private string _anchorMaterialforReport1;
        private string _anchorDisplaysizeforReport;
        private string _customAnchorFileName;
        private bool _isBendingCheck;


        #region FileInfo
        /// <summary>
        /// Plain auto-properties with no TriggerCalculation call. They are serialized with the
        /// design, so a loaded file brings back its saved identifier and timestamps.
        /// </summary>
        public string FileUniqueID { get; set; }
        public DateTime FileCreatedDate { get; set; }
        public DateTime FileUpdatedDate { get; set; }
        #endregion
    }
}
