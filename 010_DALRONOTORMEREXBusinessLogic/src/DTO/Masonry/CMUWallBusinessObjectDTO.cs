/*
 * Holds every input of a masonry-wall anchor design as flat, settable state: the wall and unit
 * choices, the fixture and plate, the base material, the edges, the loads, the anchor selections
 * and the report details. Most setters only store the new value. A subset also calls
 * TriggerCalculation with the property name and the stored value, and does so on every assignment,
 * even an unchanged one. A few setters reshape what they store: plate thickness, strength and
 * elasticity are rounded by the design unit read at the moment of assignment, plate material
 * selection copies material values into other properties, and two fixed combination-set names are
 * replaced with localized text. Rounding happens on set, so values assigned before a unit switch
 * keep the precision of the earlier unit.
 */
using MoreLinq;
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.DataAccess.Helper;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Unit = DALRONO.TORMEREX.BusinessLogic.Unit;
using devDept.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public partial class CMUWallBusinessObjectDTO
    {
        public CMUWallBusinessObjectDTO()
        { }

        /// <summary>
        /// Latest calculation outcome for this design. No setter here writes it, so it holds
        /// whatever a caller last assigned, or null on a new instance.
        /// </summary>
        public CalculationResult result
        {
            get; set;
        }

        /// <summary>
        /// Starts false on every new instance. Nothing in this class sets it, so only callers
        /// change it.
        /// </summary>
        public bool IsHnomSavedAfterSwitch
        {
            get; set;
        } = false;

        public bool CanCalculate
        {
            get;
            set;
        }

        /// <summary>
        /// Starts false. Nothing in this class reads or sets it after construction.
        /// </summary>
        public bool IsDataPopulationComplete { get; set; } = false;

        /// <summary>
        /// Each instance gets its own Point3D from the devDept geometry library, so moving one
        /// design's origin never moves another's.
        /// </summary>
        public devDept.Geometry.Point3D RectangularFixtureOrigin
        {
            get; set;
        } = new devDept.Geometry.Point3D();
        /// <summary>
        /// Nullable and stamped with the local time when the object is built, not when a report is
        /// produced. A caller must overwrite it to show any other date, and may set it to null.
        /// </summary>
        public DateTime? DesignDateforReport { get; set; } = DateTime.Now;

        #region Global
        // Declarations
        public BusinessObjects.Masonry.DataObjects.Design design { get; set; }

        public BusinessObjects.Masonry.DataObjects.Force force { get; set; }

        public string FileUniqueID { get; set; }
        /// <summary>
        /// A plain DateTime with no initializer, so it reads as DateTime.MinValue until assigned;
        /// the same holds for FileUpdatedDate.
        /// </summary>
        public DateTime FileCreatedDate { get; set; }
        public DateTime FileUpdatedDate { get; set; }
        /// <summary>
        /// Backing field for the structure selection. The setter below stores the value and always
        /// hands the result to TriggerCalculation.
        /// </summary>
        private MasonryStructureDTO _selectedMasonryStructure;
        public MasonryStructureDTO SelectedMasonryStructure
        {
            get { return _selectedMasonryStructure; }
            set
            {
                // The inequality guard only decides whether to assign; assigning an equal value
                // would leave the field the same, so the check has no effect on what is stored.
                if (value != _selectedMasonryStructure)
                {
                    _selectedMasonryStructure = value;
                }
                // Sits outside the guard, so TriggerCalculation runs even when the same structure
                // is assigned again. It receives the stored value, which here always equals the
                // value just assigned.
                TriggerCalculation(nameof(SelectedMasonryStructure), SelectedMasonryStructure);
            }
        }

        private MasonryUnitSizeDTO _selectedMasonryUnitSize;
        /// <summary>
        /// Unlike SelectedMasonryStructure, changing the unit size or unit strength below does not
        /// call TriggerCalculation. Anything that depends on them only sees the new value when some
        /// triggering property is set or a calculation is started in another way.
        /// </summary>
        public MasonryUnitSizeDTO SelectedMasonryUnitSize
        {
            get { return _selectedMasonryUnitSize; }
            set
            {
                if (value != _selectedMasonryUnitSize)
                {
                    _selectedMasonryUnitSize = value;
                }
            }
        }

        private MasonryStrengthDTO _selectedMasonryUnitStrength;
        public MasonryStrengthDTO SelectedMasonryUnitStrength
        {
            get { return _selectedMasonryUnitStrength; }
            set
            {
                if (value != _selectedMasonryUnitStrength)
                {
                    _selectedMasonryUnitStrength = value;
                }
            }
        }

        /// <summary>
        /// Plain integer that starts at 0. Nothing here increments it when RectangularFixtureOrigin
        /// changes.
        /// </summary>
        public int RectangularFixtureOriginVersion { get; set; }
        // Fixture
        private FixtureTypeDTO _selectedFixtureType;
        /// <summary>
        /// The fixture, ledger, material, layout and moisture selections that follow all use the
        /// same store-only pattern and never call TriggerCalculation.
        /// </summary>
        public FixtureTypeDTO SelectedFixtureType
        {
            get { return _selectedFixtureType; }
            set
            {
                if (value != _selectedFixtureType)
                {
                    _selectedFixtureType = value;
                }
            }
        }

        private double _fixtureThickness;
        public double FixtureThickness
        {
            get { return _fixtureThickness; }
            set
            {
                if (value != _fixtureThickness)
                {
                    _fixtureThickness = value;
                }
            }
        }

        private double _fixtureHeight;
        public double FixtureHeight
        {
            get { return _fixtureHeight; }
            set
            {
                if (value != _fixtureHeight)
                {
                    _fixtureHeight = value;
                }
            }
        }

        private double _fixtureWidth;
        public double FixtureWidth
        {
            get { return _fixtureWidth; }
            set
            {
                if (value != _fixtureWidth)
                {
                    _fixtureWidth = value;
                }
            }
        }

        private FixtureLocationDTO _selectedFixtureLocation;
        public FixtureLocationDTO SelectedFixtureLocation
        {
            get { return _selectedFixtureLocation; }
            set
            {
                if (value != _selectedFixtureLocation)
                {
                    _selectedFixtureLocation = value;
                }
            }
        }

        private FixtureLocationDTO _selectedLedgerSize;
        /// <summary>
        /// Ledger size, ledger orientation, steel material, attachment material, installation
        /// layout and borehole moisture level are all typed as FixtureLocationDTO, like
        /// SelectedFixtureLocation. The type alone does not separate them, so assign each one to
        /// the right property.
        /// </summary>
        public FixtureLocationDTO SelectedLedgerSize
        {
            get { return _selectedLedgerSize; }
            set
            {
                if (value != _selectedLedgerSize)
                {
                    _selectedLedgerSize = value;
                }
            }
        }

        private FixtureLocationDTO _selectedLedgerOrientation;
        public FixtureLocationDTO SelectedLedgerOrientation
        {
            get { return _selectedLedgerOrientation; }
            set
            {
                if (value != _selectedLedgerOrientation)
                {
                    _selectedLedgerOrientation = value;
                }
            }
        }

        private FixtureLocationDTO _selectedSteelMaterial;
        public FixtureLocationDTO SelectedSteelMaterial
        {
            get { return _selectedSteelMaterial; }
            set
            {
                if (value != _selectedSteelMaterial)
                {
                    _selectedSteelMaterial = value;
                }
            }
        }

        private FixtureLocationDTO _selectedAttachmentMaterial;
        public FixtureLocationDTO SelectedAttachmentMaterial
        {
            get { return _selectedAttachmentMaterial; }
            set
            {
                if (value != _selectedAttachmentMaterial)
                {
                    _selectedAttachmentMaterial = value;
                }
            }
        }

        private FixtureLocationDTO _selectedInstallationLayout;
        public FixtureLocationDTO SelectedInstallationLayout
        {
            get { return _selectedInstallationLayout; }
            set
            {
                if (value != _selectedInstallationLayout)
                {
                    _selectedInstallationLayout = value;
                }
            }
        }

        private FixtureLocationDTO _selectedBoreholeMoistureLevel;
        public FixtureLocationDTO SelectedBoreholeMoistureLevel
        {
            get { return _selectedBoreholeMoistureLevel; }
            set
            {
                if (value != _selectedBoreholeMoistureLevel)
                {
                    _selectedBoreholeMoistureLevel = value;
                }
            }
        }

        private ProfileTypeDTO _selectedAttachmentType;
        public ProfileTypeDTO SelectedAttachmentType
        {
            get { return _selectedAttachmentType; }
            set
            {
                if (value != _selectedAttachmentType)
                {
                    _selectedAttachmentType = value;
                }
            }
        }

        private ProfileMemberDTO _selectedAttachmentSize;
        public ProfileMemberDTO SelectedAttachmentSize
        {
            get { return _selectedAttachmentSize; }
            set
            {
                if (value != _selectedAttachmentSize)
                {
                    _selectedAttachmentSize = value;
                }
            }
        }

        // Attachment
        private ObservableCollection<PlateMaterial> _plateMaterials;
        /// <summary>
        /// Only replacing the whole collection goes through this setter. Adding or removing items
        /// in the current collection changes it in place and bypasses the setter.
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

        private bool _isReducedTorque;
        public bool IsReducedTorque
        {
            get
            { return _isReducedTorque; }
            set
            {
                if (value != _isReducedTorque)
                {
                    _isReducedTorque = value;
                }
            }
        }

        private string _fixtureEdgeXM;
        /// <summary>
        /// Edge distance is kept as text, with a separate bool flag for each side (XM, XP, YM, YP).
        /// Nothing here parses the text or keeps it in step with its flag.
        /// </summary>
        public string FixtureEdgeXM
        {
            get
            { return _fixtureEdgeXM; }
            set
            {
                if (value != _fixtureEdgeXM)
                {
                    _fixtureEdgeXM = value;
                }
            }
        }

        private bool _isFixtureEdgeXM;
        public bool IsFixtureEdgeXM
        {
            get
            { return _isFixtureEdgeXM; }
            set
            {
                if (value != _isFixtureEdgeXM)
                {
                    _isFixtureEdgeXM = value;
                }
            }
        }

        private string _fixtureEdgeXP;
        public string FixtureEdgeXP
        {
            get
            { return _fixtureEdgeXP; }
            set
            {
                if (value != _fixtureEdgeXP)
                {
                    _fixtureEdgeXP = value;
                }
            }
        }

        private bool _isFixtureEdgeXP;
        public bool IsFixtureEdgeXP
        {
            get
            { return _isFixtureEdgeXP; }
            set
            {
                if (value != _isFixtureEdgeXP)
                {
                    _isFixtureEdgeXP = value;
                }
            }
        }

        private string _fixtureEdgeYM;
        public string FixtureEdgeYM
        {
            get
            { return _fixtureEdgeYM; }
            set
            {
                if (value != _fixtureEdgeYM)
                {
                    _fixtureEdgeYM = value;
                }
            }
        }

        private bool _isFixtureEdgeYM;
        public bool IsFixtureEdgeYM
        {
            get
            { return _isFixtureEdgeYM; }
            set
            {
                if (value != _isFixtureEdgeYM)
                {
                    _isFixtureEdgeYM = value;
                }
            }
        }

        private string _fixtureEdgeYP;
        public string FixtureEdgeYP
        {
            get
            { return _fixtureEdgeYP; }
            set
            {
                if (value != _fixtureEdgeYP)
                {
                    _fixtureEdgeYP = value;
                }
            }
        }

        private bool _isFixtureEdgeYP;
        public bool IsFixtureEdgeYP
        {
            get
            { return _isFixtureEdgeYP; }
            set
            {
                if (value != _isFixtureEdgeYP)
                {
                    _isFixtureEdgeYP = value;
                }
            }
        }

        private double _basePlateThickness;
        public double BasePlateThickness
        {
            get
            { return _basePlateThickness; }
            set
            {
                if (value != _basePlateThickness)
                {
                    // The chained assignment writes the raw value to _basePlateThickness first and
                    // then passes the same value to BasePlateThicknessForReport. The report copy
                    // is therefore always a rounded form of the working thickness, while the
                    // working thickness keeps full precision.
                    BasePlateThicknessForReport = _basePlateThickness = value;
                }
            }
        }

        private double _basePlateThicknessForReport;
        /// <summary>
        /// Rounded copy of the plate thickness for reports. It can also be assigned directly, and
        /// then it may differ from BasePlateThickness until that property next changes.
        /// </summary>
        public double BasePlateThicknessForReport
        {
            get
            { return _basePlateThicknessForReport; }
            set
            {
                // Compares the unrounded input with the stored rounded value. Assigning 0.6254
                // twice in Imperial passes the guard both times, because 0.6254 differs from the
                // stored 0.625, and both times stores 0.625.
                if (value != _basePlateThicknessForReport)
                {
                    // Reads the global design unit on every assignment. A value set while in
                    // Imperial keeps three decimals even after a later switch to Metric.
                    if (Shared.Globals.Default.ToCurrentDesignUnit == (int)Unit.Imperial)
                    {
                        // Imperial keeps three decimals: 0.6254 becomes 0.625. Math.Round uses
                        // round-half-to-even by default, so exact midpoints go to the even digit.
                        _basePlateThicknessForReport = Math.Round(value, 3);
                    }
                    else
                    {
                        // Any unit other than Imperial keeps one decimal: 12.74 becomes 12.7.
                        _basePlateThicknessForReport = Math.Round(value, 1);
                    }
                }
            }
        }

        private PlateShape _selectedPlateShape;
        public PlateShape SelectedPlateShape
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

        private double _strength;
        /// <summary>
        /// Strength is rounded when it is stored, including when SelectedPlateMaterial copies in a
        /// yield strength. The unit in force at assignment decides the precision.
        /// </summary>
        public double Strength
        {
            get { return _strength; }
            set
            {
                if (value != _strength)
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == (int)Unit.Imperial)
                    {
                        // Imperial rounds to a whole number: 36259.8 becomes 36260.
                        _strength = Math.Round(value);
                    }
                    else
                    {
                        // Non-Imperial keeps three decimals: 248.2113 becomes 248.211.
                        _strength = Math.Round(value, 3);
                    }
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

        private StandoffType _selectedStandoffType;
        public StandoffType SelectedStandoffType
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

        private ProfileType _selectedProfileType;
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

        private ProfileMember _selectedProfileMember;
        public ProfileMember SelectedProfileMember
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


        private double _rotation;
        /// <summary>
        /// Rotation and AnchorRotation are separate stored angles. Setting one never changes the
        /// other, and neither triggers a calculation.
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
            }
        }


        private double _anchorRotation;
        public double AnchorRotation
        {
            get
            {
                return _anchorRotation;
            }
            set
            {
                if (value != _anchorRotation)
                {
                    _anchorRotation = value;
                }
            }
        }

        private double _locationX;
        /// <summary>
        /// LocationX and LocationY are stored exactly as given, with no rounding or range check.
        /// </summary>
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

        private PatternType _selectedPatternType;
        public PatternType SelectedPatternType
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

        private PlateMaterial _selectedPlateMaterial;
        /// <summary>
        /// Setting this property has any effect only when the FEAEnabled app setting equals the
        /// exact, case-sensitive string "true". Otherwise the assignment is dropped and the getter
        /// keeps returning the previous material.
        /// </summary>
        public PlateMaterial SelectedPlateMaterial
        {
            get { return _selectedPlateMaterial; }
            set
            {
                // ConfigurationManager.AppSettings returns null for a missing key, and null never
                // equals "true", so a missing setting behaves the same as a disabled one.
                if (ConfigurationManager.AppSettings["FEAEnabled"] == "true")
                {
                    if (value != _selectedPlateMaterial)
                    {
                        _selectedPlateMaterial = value;
                    }

                    // A null assignment clears the selection but keeps the Strength, modulus,
                    // Poisson's ratio and safety factor copied from the last material.
                    if (value != null)
                    {
                        // Goes through the Strength setter, so the yield strength is rounded for
                        // the current unit: in Imperial, 50000.4 is stored as 50000.
                        Strength = value.YieldStrength;
                        // The modulus also passes through a rounding setter. PoissonsRatio and
                        // SafetyFactor have none, so they are copied without change.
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
        /// <summary>
        /// Stored without rounding, unlike Strength and ElasticityModulus.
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

        private double _elasticityModulus;
        public double ElasticityModulus
        {
            get { return _elasticityModulus; }
            set
            {
                // The guard compares the raw input with the rounded stored value, so repeating the
                // same unrounded input re-rounds it to the same result.
                if (value != _elasticityModulus)
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == (int)Unit.Imperial)
                    {
                        // Imperial modulus is kept as a whole number: 29000000.6 becomes 29000001.
                        _elasticityModulus = Math.Round(value);
                    }
                    else
                    {
                        // Non-Imperial modulus keeps three decimals: 200000.12345 becomes
                        // 200000.123.
                        _elasticityModulus = Math.Round(value, 3);
                    }
                }
            }
        }



        // base material
        private BaseMaterialFormDTO _selectedType;
        /// <summary>
        /// The base-material form and thickness are stored without triggering a calculation, unlike
        /// the base-material type and strength further down.
        /// </summary>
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

        private double _baseMaterialThickness;
        public double BaseMaterialThickness
        {
            get
            { return _baseMaterialThickness; }
            set
            {
                if (value != _baseMaterialThickness)
                {
                    _baseMaterialThickness = value;
                }
            }
        }

        private string _edgeCxMinus;
        /// <summary>
        /// Base-material edge distances follow the same text-plus-flag pattern as the fixture
        /// edges, one pair for each of Cx-, Cx+, Cy- and Cy+.
        /// </summary>
        public string EdgeCxMinus
        {
            get
            { return _edgeCxMinus; }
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
            get
            { return _isEdgeCxMinus; }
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
            get
            { return _edgeCxPlus; }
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
            get
            { return _isEdgeCxPlus; }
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
            get
            { return _edgeCyMinus; }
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
            get
            { return _isEdgeCyMinus; }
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
            get
            { return _edgeCyPlus; }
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
            get
            { return _isEdgeCyPlus; }
            set
            {
                if (value != _isEdgeCyPlus)
                {
                    _isEdgeCyPlus = value;
                }
            }
        }

        private BaseMaterialTypeDTO _selectedBaseMaterialType;
        /// <summary>
        /// From here on, most setters store the value and then call TriggerCalculation with the
        /// property name and the stored value on every assignment. The exceptions are the flags
        /// IsFirstLoad and CallCount, the combination-set names, the seismic conditions and
        /// LoadReversalX.
        /// </summary>
        public BaseMaterialTypeDTO SelectedBaseMaterialType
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

        private double _baseMaterialStrength;
        /// <summary>
        /// Stored exactly as given with no unit rounding, even though it also describes a strength;
        /// the rounding in Strength does not apply here.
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

        //location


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
                TriggerCalculation(nameof(SelectedState), SelectedState);
            }
        }

        private bool _isSupplemental;
        /// <summary>
        /// IsSupplemental and IsCENSupplemental are independent flags. Setting one does not clear
        /// the other, and each triggers a calculation on its own.
        /// </summary>
        public bool IsSupplemental
        {
            get
            { return _isSupplemental; }
            set
            {
                if (value != _isSupplemental)
                {
                    _isSupplemental = value;
                }
                TriggerCalculation(nameof(IsSupplemental), IsSupplemental);
            }
        }

        private bool _isCENSupplemental;
        public bool IsCENSupplemental
        {
            get
            { return _isCENSupplemental; }
            set
            {
                if (value != _isCENSupplemental)
                {
                    _isCENSupplemental = value;
                }
                TriggerCalculation(nameof(IsCENSupplemental), IsCENSupplemental);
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
                TriggerCalculation(nameof(SelectedEdge), SelectedEdge);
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
                TriggerCalculation(nameof(SelectedSpacingTension), SelectedSpacingTension);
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
                TriggerCalculation(nameof(SelectedSpacingShear), SelectedSpacingShear);
            }
        }

        private bool _isAnchorTension;
        /// <summary>
        /// The bool and the string form of the tension choice are separate fields with separate
        /// triggers. Setting one leaves the other unchanged, so callers that use both must set
        /// both.
        /// </summary>
        public bool IsAnchorTension
        {
            get
            { return _isAnchorTension; }
            set
            {
                if (value != _isAnchorTension)
                {
                    _isAnchorTension = value;
                }
                TriggerCalculation(nameof(IsAnchorTension), IsAnchorTension);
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
                TriggerCalculation(nameof(IsAnchorTensionstr), IsAnchorTensionstr);
            }
        }

        private bool _isAnchorShear;
        /// <summary>
        /// Same pairing as for tension: IsAnchorShear and IsAnchorShearstr are stored and trigger
        /// independently.
        /// </summary>
        public bool IsAnchorShear
        {
            get
            { return _isAnchorShear; }
            set
            {
                if (value != _isAnchorShear)
                {
                    _isAnchorShear = value;
                }
                TriggerCalculation(nameof(IsAnchorShear), IsAnchorShear);
            }
        }

        private bool _isCornerReinforced;
        /// <summary>
        /// Triggers a calculation on every assignment like the neighbouring anchor flags.
        /// </summary>
        public bool IsCornerReinforced
        {
            get
            { return _isCornerReinforced; }
            set
            {
                if (value != _isCornerReinforced)
                {
                    _isCornerReinforced = value;
                }
                TriggerCalculation(nameof(IsCornerReinforced), IsCornerReinforced);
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
                TriggerCalculation(nameof(IsAnchorShearstr), IsAnchorShearstr);
            }
        }

        private bool _isFirstLoad;
        /// <summary>
        /// IsFirstLoad and CallCount only store values. Nothing here increments CallCount or resets
        /// IsFirstLoad.
        /// </summary>
        public bool IsFirstLoad
        {
            get
            { return _isFirstLoad; }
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
            get
            { return _callCount; }
            set
            {
                if (value != _callCount)
                {
                    _callCount = value;
                }
            }
        }

        //temperaturerange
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
                TriggerCalculation(nameof(SelectedTemperatureRange), SelectedTemperatureRange);
            }
        }

        private string _shortTerm;
        /// <summary>
        /// The short-term and long-term temperature values are kept as text. Each assignment
        /// triggers a calculation, even if the text is empty or unchanged.
        /// </summary>
        public string ShortTerm
        {
            get
            { return _shortTerm; }
            set
            {
                if (value != _shortTerm)
                {
                    _shortTerm = value;
                }
                TriggerCalculation(nameof(ShortTerm), ShortTerm);
            }
        }

        private string _longTerm;
        public string LongTerm
        {
            get
            { return _longTerm; }
            set
            {
                if (value != _longTerm)
                {
                    _longTerm = value;
                }
                TriggerCalculation(nameof(LongTerm), LongTerm);
            }
        }

        //1- method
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
                TriggerCalculation(nameof(SelectedMethod), SelectedMethod);
            }
        }

        //2- direction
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
                TriggerCalculation(nameof(SelectedDirection), SelectedDirection);
            }
        }

        private string _selectedLocation;
        /// <summary>
        /// Held as a plain string, unlike the neighbouring DTO-typed selections, so any text is
        /// accepted and passed to TriggerCalculation.
        /// </summary>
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

        //4- hole condition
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
                TriggerCalculation(nameof(SelectedHoleCondition), SelectedHoleCondition);
            }
        }

        private bool _isCloslySpaced;
        /// <summary>
        /// Triggers a calculation on every assignment, whether or not the flag actually changes.
        /// </summary>
        public bool IsCloslySpaced
        {
            get
            { return _isCloslySpaced; }
            set
            {
                if (value != _isCloslySpaced)
                {
                    _isCloslySpaced = value;
                }
                TriggerCalculation(nameof(IsCloslySpaced), IsCloslySpaced);
            }
        }

        //load combination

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
                TriggerCalculation(nameof(SelectedLoadcombination), SelectedLoadcombination);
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
                TriggerCalculation(nameof(SelectedWorkingLife), SelectedWorkingLife);
            }
        }

        private bool _isResultsinASD;
        /// <summary>
        /// Stores the result-format flag and triggers a calculation, so switching it causes a new
        /// run just as a load change does.
        /// </summary>
        public bool IsResultsinASD
        {
            get
            { return _isResultsinASD; }
            set
            {
                if (value != _isResultsinASD)
                {
                    _isResultsinASD = value;
                }
                TriggerCalculation(nameof(IsResultsinASD), IsResultsinASD);
            }
        }

        //loading
        private double _forceZAxis;
        /// <summary>
        /// The three force and three moment components below each trigger a calculation on their
        /// own. Setting all six in a row calls TriggerCalculation six times, each time with only
        /// one component updated.
        /// </summary>
        public double ForceZAxis
        {
            get
            { return _forceZAxis; }
            set
            {
                if (value != _forceZAxis)
                {
                    _forceZAxis = value;
                }
                TriggerCalculation(nameof(ForceZAxis), ForceZAxis);
            }
        }

        private double _forceXAxis;
        public double ForceXAxis
        {
            get
            { return _forceXAxis; }
            set
            {
                if (value != _forceXAxis)
                {
                    _forceXAxis = value;
                }
                TriggerCalculation(nameof(ForceXAxis), ForceXAxis);
            }
        }
        private double _forceYAxis;
        public double ForceYAxis
        {
            get
            { return _forceYAxis; }
            set
            {
                if (value != _forceYAxis)
                {
                    _forceYAxis = value;
                }
                TriggerCalculation(nameof(ForceYAxis), ForceYAxis);
            }
        }

        private double _momentZAxis;
        public double MomentZAxis
        {
            get
            { return _momentZAxis; }
            set
            {
                if (value != _momentZAxis)
                {
                    _momentZAxis = value;
                }
                TriggerCalculation(nameof(MomentZAxis), MomentZAxis);
            }
        }

        private double _momentXAxis;
        public double MomentXAxis
        {
            get
            { return _momentXAxis; }
            set
            {
                if (value != _momentXAxis)
                {
                    _momentXAxis = value;
                }
                TriggerCalculation(nameof(MomentXAxis), MomentXAxis);
            }
        }

        private double _momentYAxis;
        public double MomentYAxis
        {
            get
            { return _momentYAxis; }
            set
            {
                if (value != _momentYAxis)
                {
                    _momentYAxis = value;
                }
                TriggerCalculation(nameof(MomentYAxis), MomentYAxis);
            }
        }

        private string _combinationSet;
        /// <summary>
        /// Holds the chosen load combination set name. It does not trigger a calculation itself.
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

                // Runs after storing and outside the guard, so it applies on every assignment. The
                // exact English strings "User Defined Loads" and "User Defined" are replaced by
                // their localized forms. Any other text, including other casings, is kept as
                // given.
                if (_combinationSet == "User Defined Loads")
                {
                    // After this replacement the field holds the localized text. Reading it back
                    // and assigning it again does not map it a second time unless the localized
                    // text is itself one of the two English literals.
                    _combinationSet = LocalizedText.UserDefinedLoad;
                }

                if (_combinationSet == "User Defined")
                {
                    _combinationSet = LocalizedText.UserDefined;
                }
            }
        }

        private string _combinationSetEng;
        /// <summary>
        /// Has no mapping, so it keeps exactly what is assigned. Because CombinationSet may swap in
        /// localized text, the two properties can hold different strings for the same choice.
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

        private LoadStateDTO _selectedLoadState;
        /// <summary>
        /// Triggers a calculation like the other load settings. The seismic conditions and
        /// LoadReversalX right after it only store their values.
        /// </summary>
        public LoadStateDTO SelectedLoadState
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
            get
            { return _loadReversalX; }
            set
            {
                if (value != _loadReversalX)
                {
                    _loadReversalX = value;
                }
            }
        }

        private double _loadFz;
        /// <summary>
        /// LoadFz and LoadFx are separate stored values from ForceZAxis and ForceXAxis. Setting one
        /// does not update the other, though both trigger a calculation.
        /// </summary>
        public double LoadFz
        {
            get
            { return _loadFz; }
            set
            {
                if (value != _loadFz)
                {
                    _loadFz = value;
                }
                TriggerCalculation(nameof(LoadFz), LoadFz);
            }
        }

        private double _loadFx;
        public double LoadFx
        {
            get
            { return _loadFx; }
            set
            {
                if (value != _loadFx)
                {
                    _loadFx = value;
                }
                TriggerCalculation(nameof(LoadFx), LoadFx);
            }
        }
        /// <summary>
        /// Backing fields for the Fy load and the three moments, typed like _loadFz and _loadFx.
        /// Nothing in this class reads or writes them beyond their default of 0.
        /// </summary>
        private double _loadFy;

        private double _loadMz;

        private double _loadMx;

        private double _loadMy;

        /// <summary>
        /// Further load values, a load-reversal component for Y and a sustained value; each
        /// defaults to 0.
        /// </summary>
        private double _loadFyLinear;

        private double _loadReversalY;

        private double _sustainedLoadN;

        /// <summary>
        /// Loading and anchor flags. Like every bool field here without an initializer, they start
        /// false.
        /// </summary>
        private bool _isShorttermLoading;

        private bool _isTorquedAnchor;

        /// <summary>
        /// Base-condition selection and two cover dimensions. The selection is null until assigned
        /// and both covers start at 0.
        /// </summary>
        private BaseConditionDTO _selectedBaseCondition;

        private double _coverBase;

        private double _coverEdge;

        /// <summary>
        /// Kept as text rather than a number; it is null until assigned.
        /// </summary>
        private string _cLOmega;

        /// <summary>
        /// Displacement values for N and V, both starting at 0.
        /// </summary>
        private double _displacementN;

        private double _displacementV;

        private bool _isFilledHoles;

        /// <summary>
        /// Anchor and insert selections. Each is a reference that stays null until assigned, so
        /// code reading them must allow for null.
        /// </summary>
        private AnchorFamilyDTO _selectedAnchor;

        private InsertSizeDTO _selectedInsertSize;

        private AnchorMaterialDTO _selectedAnchorMaterial;

        private AnchorSizeDTO _selectedAnchorSize;

        private InsertFamilyTypeDTO _selectedInsertFamilyType;

        private InsertMaterialTypeDTO _selectedInsertMaterialType;

        /// <summary>
        /// a_Cmin and a_Smin are nullable, so "not set" stays null and can be told apart from a
        /// real value of 0.
        /// </summary>
        private double? a_Cmin;

        private double? a_Smin;

        /// <summary>
        /// Starts at 0 until an embedment is assigned.
        /// </summary>
        private double _initialEmbedment;

        private DesignPresets _selectedDesignPreset;

        /// <summary>
        /// Auto-property for the stress-analysis output. It is null until something assigns it.
        /// </summary>
        public FEAOutputModel StressAnalyzerResult { get; set; }

        /// <summary>
        /// Stress and utilization results as plain doubles. They start at 0, so 0 can mean either
        /// not yet computed or a computed zero.
        /// </summary>
        private double _maxYieldStress;

        private double _basePlateUtilizationValue;

        /// <summary>
        /// Holds an FEAAnalyticsDTO reference despite the count-like name; null until assigned.
        /// </summary>
        private FEAAnalyticsDTO _fEASelectionCount;

        private string _designNotes;

        private DesignMethodDTO _selectedDesignMethod;

        /// <summary>
        /// The design date is kept as text, separate from the DateTime-typed DesignDateforReport
        /// above. Nothing here keeps the two in step.
        /// </summary>
        private string _designDate;

        private HnomDTO _selectedHNOM;

        /// <summary>
        /// Project and contact details for reports. All are strings that stay null until set.
        /// </summary>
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
        /// Each validity date has a DateTime field and a string field. The DateTime starts at
        /// DateTime.MinValue and the string at null, and no code here derives one from the other.
        /// </summary>
        private DateTime _validFromDate;

        private string _validFromDateString;

        private DateTime _validToDate;

        private string _validToDateString;

        private DateTime _validRevisionDate;

        private string _validRevisionDateString;

        //add CIP Support

        private double _groutStrength;

        /// <summary>
        /// Anchor names and sizes kept as text for reports and custom anchors. The two material
        /// fields are separate and share no value.
        /// </summary>
        private string _cipBoltSelectedAnchor;

        private string _anchorMaterialforReport;

        private string _anchorMaterialforReport1;

        private string _anchorDisplaysizeforReport;

        private string _customAnchorFileName;
        #endregion Global

        /// <summary>
        /// Both report flags are evaluated once, when the object is constructed, from the global
        /// design unit. A later unit switch does not update them, and if the unit is neither Metric
        /// nor Imperial both stay false.
        /// </summary>
        public bool ShowMetricEquationOnReport { get; set; } = Shared.Globals.Default.ToCurrentDesignUnit == (int)Unit.Metric;
        public bool ShowImperialEquationOnReport { get; set; } = Shared.Globals.Default.ToCurrentDesignUnit == (int)Unit.Imperial;
        /// <summary>
        /// Public field filled with the application folder when the object is constructed.
        /// </summary>
        public string path = Shared.Utilities.GetApplicationFolder();

        private bool _isBendingCheck;

        /// <summary>
        /// The only bool field here that starts true; every other flag starts false.
        /// </summary>
        private bool _isTrilinearInteraction = true;

        /// <summary>
        /// Both point lists start empty rather than null, so callers can enumerate or add to them
        /// at once. Assigning null replaces that.
        /// </summary>
        public List<PointXY> OutLinePoints { get; set; } = new List<PointXY>();
        public List<PointXY> InLinePoints { get; set; } = new List<PointXY>();
    }
}
