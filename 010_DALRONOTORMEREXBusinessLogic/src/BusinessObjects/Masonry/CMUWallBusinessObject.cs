/*
 * Holds the full input state of one CMU wall anchor design and feeds it to the calculation, the
 * saved file and the printed report. Most inputs are plain fields behind properties. The setters
 * of inputs that affect results end by calling TriggerCalculation, which runs the shared
 * MasonryCMUWall calculation only while the global flags allow it, and several of those setters
 * raise the global IsCalcallSetActive flag around that call. The remaining members are read-only
 * report text: labels, numbered section headings, and equation strings and images chosen by the
 * global design method and unit. Both XmlSerializer and binary serialization write this object, so
 * its attributes decide what each one keeps.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Calculations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using UnitsNet;
using System.Drawing;
using InsertSize = DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSize;
using Force = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Force;
using devDept.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
    /// <summary>
    /// [Serializable] allows binary copies of the whole object. XmlSerializer handles only public
    /// read/write members and skips those marked [XmlIgnore]. A binary copy takes every field
    /// except those marked [NonSerialized], and field initializers do not run for such a copy. That
    /// is why PropertyChanged and Result get special handling at the end of the class.
    /// </summary>
    [Serializable]
    public class CMUWallBusinessObject
    {
        #region Serialize only properties usd in CSV

        /// <summary>
        /// This constant sets the 'current' version the serialization of the RectangularFixtureOrigin,
        /// and Origin2DPoint properties of this BO.  Version 1 is referring
        /// to actual surface info on the connection object.  Version 0 is
        /// older files that never were serialized with the above points.
        /// </summary>
        public const int RectangularFixtureOriginCurrentVersion = 1;
        /// <summary>
        /// Plain backing field for IsHnomSavedAfterSwitch. Its public property has a setter, so
        /// XmlSerializer saves the value with the design file, unlike the [XmlIgnore] flags that
        /// follow.
        /// </summary>
        private bool _isHnomSavedAfterSwitch;
        public bool IsHnomSavedAfterSwitch { get { return _isHnomSavedAfterSwitch; } set { _isHnomSavedAfterSwitch = value; } }
        /// <summary>
        /// TriggerCalculation tests this flag first. Because the property is [XmlIgnore], a freshly
        /// constructed or freshly loaded object has it false. The many setters that XmlSerializer
        /// calls while reading a file therefore never start a calculation, and edits do not
        /// recalculate until something sets it to true.
        /// </summary>
        private bool _canCalculate;
        [XmlIgnore]
        public bool CanCalculate { get { return _canCalculate; } set { _canCalculate = value; } }

        /// <summary>
        /// Not written to the file, so it reads false on every new or loaded object until code sets
        /// it. Nothing in this class reads it.
        /// </summary>
        [XmlIgnore]
        public bool IsDataPopulationComplete { get; set; }
        /// <summary>
        /// Public read/write, so XmlSerializer writes the nested Design object along with the other
        /// inputs.
        /// </summary>
        public Design design { get; set; }
        /// <summary>
        /// Whether force is null decides how the report sections are numbered. The tension, shear
        /// and interaction headings near the end of the class print 10, 11 and 12 when a Force
        /// object is present, and 8, 9 and 10 when it is null.
        /// </summary>
        public Force force { get; set; }
        public bool IsCompareAnchorClicked { get; set; }
        public string FileUniqueID { get; set; }
        [XmlIgnore]
        public bool CanContinueCalculations { get; set; }
        public bool isLoadWizard { get; set; }
        // bool to control the selection of new Hnom based radiobutton
        [XmlIgnore]
        public bool SelectNewHnom { get; set; }

        /// <summary>
        /// Neither of these two change markers is saved, and no setter in this class sets either of
        /// them. Both start false.
        /// </summary>
        [XmlIgnore]
        public bool IsLongTermValueChanged { get; set; }

        [XmlIgnore]
        public bool IsShortTermValueChanged { get; set; }

        /// <summary>
        /// Not saved, so a loaded design reads 0 here until code assigns it.
        /// </summary>
        [XmlIgnore]
        public int SelectedPrevFamilyTypeId { get; set; }

        /// <summary>
        /// This will Save the File Created Date
        /// </summary>
        public DateTime FileCreatedDate { get; set; }

        /// <summary>
        /// To Get Hnom Value
        /// </summary>
        public Hnom _previousSelectedHnomTop { get; set; }

        /// <summary>
        /// This will Save the File Updated Date
        /// </summary>
        public DateTime FileUpdatedDate { get; set; }

        public bool IsDesignValid { get; set; }
        #endregion

        /// <summary>
        /// This collection has no initializer, so it is null on a new object. Code that adds
        /// warnings has to create it first. As a public read/write member it is written to XML with
        /// the design.
        /// </summary>
        public ObservableCollection<Warnings> ErrorsAndWarnings { get; set; }

        /// <summary>
        /// Plain count stored with the design. No setter here keeps it in step with Coordinates.
        /// </summary>
        public int MasonryAnchorCount { get; set; }

        /// <summary>
        /// Most inputs in this class follow this pattern. The != guard only skips writing an equal
        /// value, and the setter raises no change notification. This property also starts no
        /// calculation.
        /// </summary>
        private MasonryStructure _selectedMasonryStructure;
        public MasonryStructure SelectedMasonryStructure
        {
            get
            {
                return _selectedMasonryStructure;
            }
            set
            {
                if (value != _selectedMasonryStructure)
                {
                    _selectedMasonryStructure = value;
                }
            }
        }
        private Models.MasonryUnitForm _selectedMasonryUnitForm;
        public Models.MasonryUnitForm SelectedMasonryUnitForm
        {
            get
            {
                return _selectedMasonryUnitForm;
            }
            set
            {
                if (value != _selectedMasonryUnitForm)
                {
                    _selectedMasonryUnitForm = value;
                }
            }
        }

        private MasonryUnitSize _selectedMasonryUnitSize;
        public MasonryUnitSize SelectedMasonryUnitSize
        {
            get
            {
                return _selectedMasonryUnitSize;
            }
            set
            {
                if (value != _selectedMasonryUnitSize)
                {
                    _selectedMasonryUnitSize = value;
                }
            }
        }

        private MasonryStrength _selectedMasonryUnitStrength;
        public MasonryStrength SelectedMasonryUnitStrength
        {
            get
            {
                return _selectedMasonryUnitStrength;
            }
            set
            {
                if (value != _selectedMasonryUnitStrength)
                {
                    _selectedMasonryUnitStrength = value;
                }
                // The calculation steps run on every assignment, even one that repeats the stored
                // value, because they sit outside the guard. The global IsCalcallSetActive flag is
                // true only while TriggerCalculation runs and is cleared afterward. The name
                // passed here is not the property's name, but TriggerCalculation reads neither of
                // its arguments.
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation("SelectedMasonryStrength", SelectedMasonryUnitStrength);
                Shared.Globals.Default.IsCalcallSetActive = false;
            }
        }

        private FixtureType _selectedFixtureType;
        public FixtureType SelectedFixtureType
        {
            get
            {
                return _selectedFixtureType;
            }
            set
            {
                if (value != _selectedFixtureType)
                {
                    _selectedFixtureType = value;
                }
            }
        }

        /// <summary>
        /// Fixture dimensions are plain doubles with an exact != comparison. None of them starts a
        /// calculation when it changes.
        /// </summary>
        private double _fixtureThickness;
        public double FixtureThickness
        {
            get
            {
                return _fixtureThickness;
            }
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
            get
            {
                return _fixtureHeight;
            }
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
            get
            {
                return _fixtureWidth;
            }
            set
            {
                if (value != _fixtureWidth)
                {
                    _fixtureWidth = value;
                }
            }
        }

        private FixtureLocation _selectedFixtureLocation;
        public FixtureLocation SelectedFixtureLocation
        {
            get
            {
                return _selectedFixtureLocation;
            }
            set
            {
                if (value != _selectedFixtureLocation)
                {
                    _selectedFixtureLocation = value;
                }
            }
        }

        /// <summary>
        /// Typed as FixtureLocation, the same type used by the other selection fields around it. It
        /// stores the selection only and starts no calculation.
        /// </summary>
        private FixtureLocation _selectedLedgerSize;
        public FixtureLocation SelectedLedgerSize
        {
            get
            {
                return _selectedLedgerSize;
            }
            set
            {
                if (value != _selectedLedgerSize)
                {
                    _selectedLedgerSize = value;
                }
            }
        }

        private FixtureLocation _selectedLedgerOrientation;
        public FixtureLocation SelectedLedgerOrientation
        {
            get
            {
                return _selectedLedgerOrientation;
            }
            set
            {
                if (value != _selectedLedgerOrientation)
                {
                    _selectedLedgerOrientation = value;
                }
                // This is a flag-wrapped call like the one in SelectedMasonryUnitStrength.
                // Assigning the same orientation again still runs the calculation path.
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(SelectedLedgerOrientation), SelectedLedgerOrientation);
                Shared.Globals.Default.IsCalcallSetActive = false;
            }
        }

        #region Edge Reinforcement
        /// <summary>
        /// Edge values are kept as text, not as numbers like the fixture dimensions. Nothing in
        /// this class parses them, and setting one starts no calculation.
        /// </summary>
        private string _fixtureEdgeXM;
        public string FixtureEdgeXM
        {
            get
            {
                return _fixtureEdgeXM;
            }
            set
            {
                if (value != _fixtureEdgeXM)
                {
                    _fixtureEdgeXM = value;
                }
            }
        }
        /// <summary>
        /// Each edge has a text value plus a bool switch. The four switches start explicitly false
        /// and are stored independently of the matching text.
        /// </summary>
        private bool _isFixtureEdgeXM = false;

        public bool IsFixtureEdgeXM
        {
            get
            {
                return _isFixtureEdgeXM;
            }
            set
            {
                if (value != this._isFixtureEdgeXM)
                {
                    this._isFixtureEdgeXM = value;
                }
            }
        }

        private string _fixtureEdgeXP;
        public string FixtureEdgeXP
        {
            get
            {
                return _fixtureEdgeXP;
            }
            set
            {
                if (value != _fixtureEdgeXP)
                {
                    _fixtureEdgeXP = value;
                }
            }
        }
        private bool _isFixtureEdgeXP = false;

        public bool IsFixtureEdgeXP
        {
            get
            {
                return _isFixtureEdgeXP;
            }
            set
            {
                if (value != this._isFixtureEdgeXP)
                {
                    this._isFixtureEdgeXP = value;
                }
            }
        }

        private string _fixtureEdgeYM;
        public string FixtureEdgeYM
        {
            get
            {
                return _fixtureEdgeYM;
            }
            set
            {
                if (value != _fixtureEdgeYM)
                {
                    _fixtureEdgeYM = value;
                }
            }
        }
        private bool _isFixtureEdgeYM  = false;
        public bool IsFixtureEdgeYM
        {
            get
            {
                return _isFixtureEdgeYM;
            }
            set
            {
                if (value != this._isFixtureEdgeYM)
                {
                    this._isFixtureEdgeYM = value;
                }
            }
        }

        private string _fixtureEdgeYP;
        public string FixtureEdgeYP
        {
            get
            {
                return _fixtureEdgeYP;
            }
            set
            {
                if (value != _fixtureEdgeYP)
                {
                    _fixtureEdgeYP = value;
                }
            }
        }
        private bool _isFixtureEdgeYP = false;
        public bool IsFixtureEdgeYP
        {
            get
            {
                return _isFixtureEdgeYP;
            }
            set
            {
                if (value != this._isFixtureEdgeYP)
                {
                    this._isFixtureEdgeYP = value;
                }
            }
        }
        #endregion

        #region Edge Reinforcement Eccentricity

        /// <summary>
        /// The eccentricity of each reinforced edge is also text. These setters store the value
        /// only and trigger nothing.
        /// </summary>
        private string _fixtureEdgeXMEccentricity;
        public string FixtureEdgeXMEccentricity
        {
            get
            {
                return _fixtureEdgeXMEccentricity;
            }
            set
            {
                if (value != _fixtureEdgeXMEccentricity)
                {
                    _fixtureEdgeXMEccentricity = value;
                }
            }
        }

        private string _fixtureEdgeXPEccentricity;
        public string FixtureEdgeXPEccentricity
        {
            get
            {
                return _fixtureEdgeXPEccentricity;
            }
            set
            {
                if (value != _fixtureEdgeXPEccentricity)
                {
                    _fixtureEdgeXPEccentricity = value;
                }
            }
        }

        private string _fixtureEdgeYMEccentricity;
        public string FixtureEdgeYMEccentricity
        {
            get
            {
                return _fixtureEdgeYMEccentricity;
            }
            set
            {
                if (value != _fixtureEdgeYMEccentricity)
                {
                    _fixtureEdgeYMEccentricity = value;
                }
            }
        }

        private string _fixtureEdgeYPEccentricity;
        public string FixtureEdgeYPEccentricity
        {
            get
            {
                return _fixtureEdgeYPEccentricity;
            }
            set
            {
                if (value != _fixtureEdgeYPEccentricity)
                {
                    _fixtureEdgeYPEccentricity = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// The setter below calls TriggerCalculation without touching IsCalcallSetActive, unlike
        /// the flag-wrapped setters. The global flag keeps whatever value it already had during
        /// this calculation.
        /// </summary>
        private FixtureLocation _selectedSteelMaterial;
        public FixtureLocation SelectedSteelMaterial
        {
            get
            {
                return _selectedSteelMaterial;
            }
            set
            {
                if (value != _selectedSteelMaterial)
                {
                    _selectedSteelMaterial = value;
                }
                // This call sits outside the guard, so reassigning the same material still runs
                // the calculation when TriggerCalculation's conditions hold.
                TriggerCalculation(nameof(SelectedSteelMaterial), SelectedSteelMaterial);
            }
        }

        private FixtureLocation _selectedAttachmentMaterial;
        public FixtureLocation SelectedAttachmentMaterial
        {
            get
            {
                return _selectedAttachmentMaterial;
            }
            set
            {
                if (value != _selectedAttachmentMaterial)
                {
                    _selectedAttachmentMaterial = value;
                }
                TriggerCalculation(nameof(SelectedAttachmentMaterial), SelectedAttachmentMaterial);
            }
        }

        /// <summary>
        /// The layout pattern selection only stores its value. Recalculation on pattern changes
        /// goes through SelectedPatternType instead.
        /// </summary>
        private FixtureLocation _selectedLayoutPattern;
        public FixtureLocation SelectedLayoutPattern
        {
            get
            {
                return _selectedLayoutPattern;
            }
            set
            {
                if (value != _selectedLayoutPattern)
                {
                    _selectedLayoutPattern = value;
                }
            }
        }

        private FixtureLocation _selectedBoreholeMoistureLevel;
        public FixtureLocation SelectedBoreholeMoistureLevel
        {
            get
            {
                return _selectedBoreholeMoistureLevel;
            }
            set
            {
                if (value != _selectedBoreholeMoistureLevel)
                {
                    _selectedBoreholeMoistureLevel = value;
                }
                // The flag is set to true just before the call and cleared just after it, so no
                // other code sees IsCalcallSetActive as true once this setter returns normally.
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(SelectedBoreholeMoistureLevel), SelectedBoreholeMoistureLevel);
                Shared.Globals.Default.IsCalcallSetActive = false;
            }
        }

        /// <summary>
        /// Attachment type and size only store their values. Attachment material, further down, is
        /// the attachment input that recalculates.
        /// </summary>
        private ProfileType _selectedAttachmentType;
        public ProfileType SelectedAttachmentType
        {
            get
            {
                return _selectedAttachmentType;
            }
            set
            {
                if (value != _selectedAttachmentType)
                {
                    _selectedAttachmentType = value;
                }
            }
        }

        private ProfileMember _selectedAttachmentSize;
        public ProfileMember SelectedAttachmentSize
        {
            get
            {
                return _selectedAttachmentSize;
            }
            set
            {
                if (value != _selectedAttachmentSize)
                {
                    _selectedAttachmentSize = value;
                }
            }
        }

        /// <summary>
        /// Grouting starts no calculation here, while IsMasonryCracking below does.
        /// </summary>
        private bool _isMasonryGrouting;
        public bool IsMasonryGrouting
        {
            get
            {
                return _isMasonryGrouting;
            }
            set
            {
                if (value != _isMasonryGrouting)
                {
                    _isMasonryGrouting = value;
                }
            }
        }

        private bool _isMasonryCracking;
        public bool IsMasonryCracking
        {
            get
            {
                return _isMasonryCracking;
            }
            set
            {
                if (value != _isMasonryCracking)
                {
                    _isMasonryCracking = value;
                }
                // The cracking toggle recalculates with the global flag raised, so any change in
                // its state, or a repeat of it, runs the calculation path.
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(IsMasonryCracking), IsMasonryCracking);
                Shared.Globals.Default.IsCalcallSetActive = false;
            }
        }

        private bool _isSesimicReversal;
        public bool IsSesimicReversal
        {
            get
            {
                return _isSesimicReversal;
            }
            set
            {
                if (value != _isSesimicReversal)
                {
                    _isSesimicReversal = value;
                }
                // The seismic and sustained-loading toggles call TriggerCalculation directly
                // without the global flag.
                TriggerCalculation(nameof(IsSesimicReversal), IsSesimicReversal);
            }
        }

        private bool _isSustainedLoading;
        public bool IsSustainedLoading
        {
            get
            {
                return _isSustainedLoading;
            }
            set
            {
                if (value != _isSustainedLoading)
                {
                    _isSustainedLoading = value;
                }
                TriggerCalculation(nameof(IsSustainedLoading), IsSustainedLoading);
            }
        }

        private PlateShape _selectedPlateShape;
        public PlateShape SelectedPlateShape
		{
			get
			{
				return _selectedPlateShape;
			}
			set
			{
				if (value != _selectedPlateShape)
				{
					_selectedPlateShape = value;
				}
                // Plate shape changes recalculate on every assignment. The shape value itself is
                // not checked here.
                TriggerCalculation(nameof(SelectedPlateShape), SelectedPlateShape);
            }
        }

        /// <summary>
        /// Free-text material name. It is stored only.
        /// </summary>
        private string _materialName;
        public string MaterialName
		{
			get
			{
				return _materialName;
			}
			set
			{
                if (value != _materialName)
                {
                    _materialName = value;
                }
            }
        }

        private ProfileType _selectedProfileType;
        public ProfileType SelectedProfileType
        {
            get
            {
                return _selectedProfileType;
            }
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
            get
            {
                return _selectedProfileMember;
            }
            set
            {
                if (value != _selectedProfileMember)
                {
                    _selectedProfileMember = value;
                }
                // Profile type only stores its value, while a change of profile member starts the
                // calculation path.
                TriggerCalculation(nameof(SelectedProfileMember), SelectedProfileMember);
            }
        }

        private double _rotation;
        public double Rotation
        {
            get
            {
                return _rotation;
            }
            set
            {
                if (value != _rotation)
                {
                    _rotation = value;
                }
                // Rotation and AnchorRotation both recalculate on every assignment, including when
                // the value is unchanged.
                TriggerCalculation(nameof(Rotation), Rotation);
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
                TriggerCalculation(nameof(AnchorRotation), AnchorRotation);
            }
        }

        /// <summary>
        /// LocationX starts no calculation, while LocationY below does so with the global flag
        /// raised.
        /// </summary>
        private double _locationX;
        public double LocationX
        {
            get
            {
                return _locationX;
            }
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
            get
            {
                return _locationY;
            }
            set
            {
                if (value != _locationY)
                {
                    _locationY = value;
                }
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(LocationY), LocationY);
                Shared.Globals.Default.IsCalcallSetActive = false;
            }
        }

        private double _eccentricInX;
        public double EccentricInX
        {
            get
            {
                return _eccentricInX;
            }
            set
            {
                if (value != _eccentricInX)
                {
                    _eccentricInX = value;
                }
                // Both eccentricity inputs use the flag-wrapped call, like EccentricityX and
                // EccentricityY near the end of the class.
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(EccentricInX), EccentricInX);
                Shared.Globals.Default.IsCalcallSetActive = false;
            }
        }

        private double _eccentricInY;
        public double EccentricInY
        {
            get
            {
                return _eccentricInY;
            }
            set
            {
                if (value != _eccentricInY)
                {
                    _eccentricInY = value;
                }
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(EccentricInY), EccentricInY);
                Shared.Globals.Default.IsCalcallSetActive = false;
            }
        }

        private PatternType _selectedPatternType;
        public PatternType SelectedPatternType
        {
            get
            {
                return _selectedPatternType;
            }
            set
            {
                if (value != _selectedPatternType)
                {
                    _selectedPatternType = value;
                }
                // The pattern type recalculates on every set. Count, the row and column counts and
                // the spacings below only store their values.
                TriggerCalculation(nameof(SelectedPatternType), SelectedPatternType);
            }
        }

        /// <summary>
        /// Plain anchor count stored with the design. Nothing here derives it from the rows and
        /// columns.
        /// </summary>
        private int _count;
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                if(value != _count)
                {
                    _count = value;
                }
            }
        }

        /// <summary>
        /// IsFirstLoad and CallCount are kept as state and saved to the file. No code in this class
        /// reads or changes them.
        /// </summary>
        private bool _isFirstLoad;
        public bool IsFirstLoad
        {
            get
            {
                return _isFirstLoad;
            }
            set
            {
                if(value != _isFirstLoad)
                {
                    _isFirstLoad = value;
                }
            }
        }

        private int _callCount;
        public int CallCount
        {
            get
            {
                return _callCount;
            }
            set
            {
                if (value != _callCount)
                {
                    _callCount = value;
                }
            }
        }

        private TemperatureRange _selectedTemperatureRange;
        public TemperatureRange SelectedTemperatureRange
        {
            get
            {
                return _selectedTemperatureRange;
            }
            set
            {
                if (value != _selectedTemperatureRange)
                {
                    _selectedTemperatureRange = value;
                }
                // The temperature range recalculates on every assignment. The ShortTerm and
                // LongTerm text below recalculate with the global flag raised.
                TriggerCalculation(nameof(SelectedTemperatureRange), SelectedTemperatureRange);
            }
        }

        /// <summary>
        /// ShortTerm stores its text exactly as given. Unlike LongTerm, it strips no degree or unit
        /// characters.
        /// </summary>
        private string _shortTerm;
        public string ShortTerm
        {
            get
            {
                return _shortTerm;
            }
            set
            {
                if (value != _shortTerm)
                {
                    _shortTerm = value;
                }
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(ShortTerm), ShortTerm);
                Shared.Globals.Default.IsCalcallSetActive = false;
            }
        }

        private string _longTerm;
        public string LongTerm
        {
            // On read, any run of trailing '°' and 'F' characters is removed. For example, "180°F"
            // reads as "180", and a null value stays null.
            get { return _longTerm?.TrimEnd('°', 'F'); }
            set
            {
                // The comparison uses the untrimmed input. If the stored value is "120" and
                // "120°F" is assigned, the two differ, and the trimmed "120" is stored again.
                if(value != _longTerm)
                {
                    value = value?.TrimEnd('°','F'); 
                    _longTerm = value;
                }
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(LongTerm), LongTerm);
                Shared.Globals.Default.IsCalcallSetActive = false;
            }
        }

        private Method _selectedMethod;
        public Method SelectedMethod
        {
            get
            {
                return _selectedMethod;
            }
            set
            {
                if(value != _selectedMethod)
                {
                    _selectedMethod = value;
                }
                // Method, direction, location and hole condition each call TriggerCalculation
                // after the guard, so every set goes to the calculation path.
                TriggerCalculation(nameof(SelectedMethod), SelectedMethod);
            }
        }

        private Direction _selectedDirection;
        public Direction SelectedDirection
        {
            get
            {
                return _selectedDirection;
            }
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
        public string SelectedLocation
        {
            get
            {
                return _selectedLocation;
            }
            set
            {
                if (value != _selectedLocation)
                {
                    _selectedLocation = value;
                }
                TriggerCalculation(nameof(SelectedLocation), SelectedLocation);
            }
        }

        private HoleCondition _selectedHoleCondition;
        public HoleCondition SelectedHoleCondition
        {
            get
            {
                return _selectedHoleCondition;
            }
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
        public bool IsCloslySpaced
        {
            get
            {
                return _isCloslySpaced;
            }
            set
            {
                if (value != _isCloslySpaced)
                {
                    _isCloslySpaced = value;
                }
                // The close-spacing toggle recalculates on every assignment. The grid fields that
                // follow do not.
                TriggerCalculation(nameof(IsCloslySpaced), IsCloslySpaced);
            }
        }

        /// <summary>
        /// Grid values for the anchor layout: columns, rows and the spacings along each axis. None
        /// of them recalculates, and nothing here checks them against Count or Coordinates.
        /// </summary>
        private int _nNumOfCols;
        public int nNumOfCols
        {
            get
            {
                return _nNumOfCols;
            }
            set
            {
                if (value != _nNumOfCols)
                {
                    _nNumOfCols = value;
                }
            }
        }

        private int _nNumOfRows;
        public int nNumOfRows
        {
            get
            {
                return _nNumOfRows;
            }
            set
            {
                if (value != _nNumOfRows)
                {
                    _nNumOfRows = value;
                }
            }
        }

        private double _nYSpacing;
        public double nYSpacing
        {
            get
            {
                return _nYSpacing;
            }
            set
            {
                if (value != _nYSpacing)
                {
                    _nYSpacing = value;
                }
            }
        }

        private double _nXSpacing;
        public double nXSpacing
        {
            get
            {
                return _nXSpacing;
            }
            set
            {
                if (value != _nXSpacing)
                {
                    _nXSpacing = value;
                }
            }
        }

        /// <summary>
        /// Layout options that are stored only. Changing them has no side effect in this class.
        /// </summary>
        private bool _isExcludeCorners;
        public bool IsExcludeCorners
        {
            get
            {
                return _isExcludeCorners;
            }
            set
            {
                if (value != _isExcludeCorners)
                {
                    _isExcludeCorners = value;
                }
            }
        }

        private bool _isShellPattern;
        public bool IsShellPattern
        {
            get
            {
                return _isShellPattern;
            }
            set
            {
                if (value != _isShellPattern)
                {
                    _isShellPattern = value;
                }
            }
        }

        private LoadCombination _selectedLoadcombination;
        public LoadCombination SelectedLoadcombination
        {
            get
            {
                return _selectedLoadcombination;
            }
            set
            {
                if (value != _selectedLoadcombination)
                {
                    _selectedLoadcombination = value;
                }
                // Load combination, working life and the ASD result switch each recalculate on
                // every assignment.
                TriggerCalculation(nameof(SelectedLoadcombination), SelectedLoadcombination);
            }
        }

        private WorkingLife _selectedWorkingLife;
        public WorkingLife SelectedWorkingLife
        {
            get
            {
                return _selectedWorkingLife;
            }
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
        public bool IsResultsinASD
        {
            get
            {
                return _isResultsinASD;
            }
            set
            {
                if (value != _isResultsinASD)
                {
                    _isResultsinASD = value;
                }
                TriggerCalculation(nameof(IsResultsinASD), IsResultsinASD);
            }
        }

        private double _forceZAxis;
        public double ForceZAxis
        {
            get
            {
                return _forceZAxis;
            }
            set
            {
                if (value != _forceZAxis)
                {
                    _forceZAxis = value;
                }
                // Of the three force components, only ForceZAxis starts a calculation. ForceXAxis
                // and ForceYAxis below only store their values.
                TriggerCalculation(nameof(ForceZAxis), ForceZAxis);
            }
        }

        private double _forceXAxis;
        public double ForceXAxis
        {
            get
            {
                return _forceXAxis;

            }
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
            get
            {
                return _forceYAxis;

            }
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
            get
            {
                return _momentZAxis;
            }
            set
            {
                if (value != _momentZAxis)
                {
                    _momentZAxis = value;
                }
                // All three moment components recalculate on every assignment.
                TriggerCalculation(nameof(MomentZAxis), MomentZAxis);
            }
        }

        private double _momentXAxis;
        public double MomentXAxis
        {
            get
            {
                return _momentXAxis;

            }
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
            {
                return _momentYAxis;
            }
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
        public string CombinationSet
        {
            get
            {
                return _combinationSet;
            }
            set
            {
                // The stored text is replaced right after the guard. The two English markers below
                // are then swapped for their localized forms on every set, even when the value did
                // not change.
                if (value != _combinationSet)
                {
                    _combinationSet = value;
                }
                // For example, assigning "User Defined Loads" leaves LocalizedText.UserDefinedLoad
                // in the current UI language. Any other text is kept as given.
                if (_combinationSet == "User Defined Loads") { _combinationSet = LocalizedText.UserDefinedLoad; }
                if (_combinationSet == "User Defined") { _combinationSet = LocalizedText.UserDefined; }
            }
        }

        /// <summary>
        /// This companion field keeps the combination name without the localization swap that
        /// CombinationSet applies.
        /// </summary>
        private string _combinationSetEng;
        public string CombinationSetEng
        {
            get
            {
                return _combinationSetEng;
            }
            set
            {
                if (value != _combinationSetEng)
                {
                    _combinationSetEng = value;
                }
            }
        }

        private LoadState _selectedLoadState;
        public LoadState SelectedLoadState
        {
            get
            {
                return _selectedLoadState;
            }
            set
            {
                if (value != _selectedLoadState)
                {
                    _selectedLoadState = value;
                }
                // The load state recalculates on every assignment. The seismic conditions below
                // only store their values.
                TriggerCalculation(nameof(SelectedLoadState), SelectedLoadState);
            }
        }

        private SeismicConditionN _selectedSeismicConditionN;
        public SeismicConditionN SelectedSeismicConditionN
        {
            get
            {
                return _selectedSeismicConditionN;
            }
            set
            {
                if (value != _selectedSeismicConditionN)
                {
                    _selectedSeismicConditionN = value;
                }
            }
        }

        private SeismicConditionV _selectedSeismicConditionV;
        public SeismicConditionV SelectedSeismicConditionV
        {
            get
            {
                return _selectedSeismicConditionV;
            }
            set
            {
                if (value != _selectedSeismicConditionV)
                {
                    _selectedSeismicConditionV = value;
                }
            }
        }

        /// <summary>
        /// These load components are plain storage. None of them recalculates, unlike LoadFyLinear
        /// further down.
        /// </summary>
        private double _loadFxLedger;
        public double LoadFxLedger
        {
            get
            {
                return _loadFxLedger;

            }
            set
            {
                if (value != _loadFxLedger)
                {
                    _loadFxLedger = value;
                }
            }

        }
        private double _loadFx;
        public double LoadFx
        {
            get
            {
                return _loadFx;

            }
            set
            {
                if (value != _loadFx)
                {
                    _loadFx = value;
                }
            }

        }
        private double _loadfz;
        public double LoadFz
        {
            get
            {
                return _loadfz;
            }
            set
            {
                if (value != _loadfz)
                {
                    _loadfz = value;
                }
            }
        }
        private double _loadFy;
        public double LoadFy
        {
            get
            {
                return _loadFy;
            }
            set
            {
                if (value != _loadFy)
                {
                    _loadFy = value;
                }
            }

        }
        private double _loadMz;
        public double LoadMz
        {
            get
            {
                return _loadMz;
            }
            set
            {
                if (value != _loadMz)
                {
                    _loadMz = value;
                }
            }
        }
        private double _loadMx;
        public double LoadMx
        {
            get
            {
                return _loadMx;

            }
            set
            {
                if (value != _loadMx)
                {
                    _loadMx = value;
                }
            }
        }
        private double _loadMy;
        public double LoadMy
        {
            get
            {
                return _loadMy;
            }
            set
            {
                if (value != _loadMy)
                {
                    _loadMy = value;
                }
            }
        }

        private double _loadFyLinear;
        public double LoadFyLinear
        {
            get
            {
                return _loadFyLinear;
            }
            set
            {
                if (value != _loadFyLinear)
                {
                    _loadFyLinear = value;
                }
                // LoadFyLinear is the only Load* value in this block whose setter recalculates,
                // and it does so with the global flag raised.
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(LoadFyLinear), LoadFyLinear);
                Shared.Globals.Default.IsCalcallSetActive = false;
            }

        }

        /// <summary>
        /// Stored reversal loads. They start no calculation.
        /// </summary>
        private double _loadReversalX;
        public double LoadReversalX
        {
            get
            {
                return _loadReversalX;

            }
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
            get
            {
                return _loadReversalY;
            }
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
            get
            {
                return _sustainedLoadN;

            }
            set
            {
                if (value != _sustainedLoadN)
                {
                    _sustainedLoadN = value;
                }
                // The sustained tension load recalculates on every assignment.
                TriggerCalculation(nameof(SustainedLoadN), SustainedLoadN);
            }
        }

        private bool _isShorttermLoading;
        public bool IsShorttermLoading
        {
            get
            {
                return _isShorttermLoading;

            }
            set
            {
                if (_isShorttermLoading != value)
                {
                    _isShorttermLoading = value;
                }
                // The global flag is raised around the calculation. There is a blank line between
                // the call and the reset, but no other statement.
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(IsShorttermLoading), IsShorttermLoading);

                Shared.Globals.Default.IsCalcallSetActive = false;
            }
        }
       
        private BaseCondition _selectedBaseCondition;
        public BaseCondition SelectedBaseCondition
        {
            get
            {
                return _selectedBaseCondition;
            }
            set
            {
                if (value != _selectedBaseCondition)
                {
                    _selectedBaseCondition = value;
                }
                // The base condition recalculates on every assignment. The cover values below only
                // store their values.
                TriggerCalculation(nameof(SelectedBaseCondition), SelectedBaseCondition);
            }
        }

        private double _coverBase;
        public double CoverBase
        {
            get
            {
                return _coverBase;

            }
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
            get
            {
                return _coverEdge;
            }
            set
            {
                if (value != _coverEdge)
                {
                    _coverEdge = value;
                }
            }
        }

        /// <summary>
        /// Kept as text, not as a number. It is stored only.
        /// </summary>
        private string _cLOmega;
        public string CLOmega
        {
            get
            {
                return _cLOmega;
            }
            set
            {
                if (value != _cLOmega)
                {
                    _cLOmega = value;
                }
            }
        }

        /// <summary>
        /// Displacement values are stored only. Nothing in this class computes them.
        /// </summary>
        private double _displacementN;
        public double DisplacementN
        {
            get
            {
                return _displacementN;

            }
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
            get
            {
                return _displacementV;

            }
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
            get
            {
                return _isFilledHoles;
            }
            set
            {
                if (value != _isFilledHoles)
                {
                    _isFilledHoles = value;
                }
            }
        }

        /// <summary>
        /// Fixed English labels. They are read-only, so XmlSerializer does not write them.
        /// </summary>
        public string YesLabel { get { return "Yes"; } }
        public string NoLabel { get { return "No"; } }

        #region CBP Selected properties
        private AnchorFamily _selectedAnchor;
        public AnchorFamily SelectedAnchor
        {
            // No equality guard: every assignment stores the anchor and calls TriggerCalculation,
            // even for the same anchor. Approval, the validity dates and AnchorMaterialforReport
            // read this property and fall back to defaults when it is null.
            get { return _selectedAnchor; }
            set
            {
                _selectedAnchor = value;
                TriggerCalculation(nameof(SelectedAnchor), SelectedAnchor);
            }
        }

        private InsertSize _selectedInsertSize;
        public InsertSize SelectedInsertSize
        {
            get { return this._selectedInsertSize; }
            set
            {
                // This is one of only two setters here that raise PropertyChanged, and only when
                // the new insert size differs from the stored one. It starts no calculation.
                if (this._selectedInsertSize != value)
                {
                    this._selectedInsertSize = value;
                    RaisePropertyChanged(nameof(SelectedInsertSize));
                }
            }
        }
        private AnchorMaterial _selectedAnchorMaterial;
        public AnchorMaterial SelectedAnchorMaterial
        {
            get { return _selectedAnchorMaterial; }
            set
            {
                // Anchor material, anchor size and insert family are stored without notification
                // or calculation. AnchorMaterialforReport combines them when it builds report
                // text.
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
                // This setter raises PropertyChanged only on a real change, like
                // SelectedInsertSize.
                if (value != _selectedInsertMaterialType)
                {
                    _selectedInsertMaterialType = value;
                    RaisePropertyChanged(nameof(SelectedInsertMaterialType));
                }
            }
        }
        /// <summary>
        /// This value is computed from the last calculation and is not saved. It has no setter, and
        /// it is [XmlIgnore].
        /// </summary>
        [XmlIgnore]
        public double CNaReportValue
        {
            get
            {
                // The null-conditional chain gives null if any link is missing, which covers a
                // copy whose Result has crResult set to null.
                Variable<UnitsNet.Length> value = this.Result?.crResult?.Tension?.Bond?.Result?.CNa;
                if (value != null)
                {
                    // Global unit 1 returns the length in inches. Any other value returns
                    // millimetres. For example, a CNa of 2 in reads as 2.0 under unit 1 and 50.8
                    // under any other unit.
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return value.Value.Inches;
                    }
                    else
                    {
                        return value.Value.Millimeters;
                    }
                }
                // With no bond result yet, the report shows 0.0 instead of failing.
                return 0.0;
            }
        }
        /// <summary>
        /// Nullable minimum distances. The lifted != treats null and a number as different, so
        /// replacing either one with the other is stored.
        /// </summary>
        private double? a_Cmin;
        public double? A_Cmin
        {
            get
            {
                return a_Cmin;
            }
            set
            {
                if (value != a_Cmin)
                {
                    a_Cmin = value;
                }
            }
        }

        private double? a_Smin;
        public double? A_Smin
        {
            get
            {
                return a_Smin;
            }
            set
            {
                if (value != a_Smin)
                {
                    a_Smin = value;
                }
            }
        }

        private double? _cMin;
        public double? Cmin
        {
            get
            {
                return _cMin;
            }
            set
            {
                if (value != _cMin)
                {
                    _cMin = value;
                }
            }
        }

        private double? _sMin;
        public double? Smin
        {
            get
            {
                return _sMin;
            }
            set
            {
                if (value != _sMin)
                {
                    _sMin = value;
                }
            }
        }

        /// <summary>
        /// Nullable double. Null stays distinct from 0 here.
        /// </summary>
        private double? _drillBitId;
        public double? DrillBitId
        {
            get
            {
                return _drillBitId;
            }
            set
            {
                if (value != _drillBitId)
                {
                    _drillBitId = value;
                }
            }
        }

        /// <summary>
        /// Plain stored value. It triggers nothing and is not tied to Hef or SelectedHnom in this
        /// class.
        /// </summary>
        private double _initialEmbedment;
        public double InitialEmbedment
        {
            get
            {
                return _initialEmbedment;
            }
            set
            {
                if (value != _initialEmbedment)
                {
                    _initialEmbedment = value;
                }
            }
        }

        /// <summary>
        /// The preset stored for this design. AdditionalComments reads the global preset instead,
        /// not this field.
        /// </summary>
        private Shared.DesignPresets _selectedDesignPreset;
        public Shared.DesignPresets SelectedDesignPreset
        {
            get
            {
                return _selectedDesignPreset;
            }
            set
            {
                if (value != _selectedDesignPreset)
                {
                    _selectedDesignPreset = value;
                }
            }
        }
        /// <summary>
        /// The enum member's name as text. For example, the CMUWall member gives "CMUWall". It is
        /// read-only, so it is not written to XML.
        /// </summary>
        public string SelectedDesignPresets { get { return SelectedDesignPreset.ToString(); } }

        /// <summary>
        /// Free-text design notes. AdditionalComments falls back to the DesignNotes of the shared
        /// instance's business object when its own text is blank.
        /// </summary>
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

        private DesignMethod _selectedDesignMethod;
        public DesignMethod SelectedDesignMethod
        {
            get
            {
                return _selectedDesignMethod;
            }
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
        public string DesignDate
        {
            get
            {
                return _designDate;
            }
            set
            {
                // If the text parses under the current culture, it is re-written as that culture's
                // short date ("d"). Text that does not parse, including null, is stored exactly as
                // given.
                DateTime parsedDate;
                if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None,
                    out parsedDate) == true)
                {
                    _designDate = parsedDate.ToString("d", CultureInfo.CurrentCulture);
                }
                else
                {
                    _designDate = value;
                }
            }
        }

        /// <summary>
        /// Initialized to the current local time when the object is constructed. A value read from
        /// a file replaces it.
        /// </summary>
        public Nullable<DateTime> DesignDateforReport { get; set; } = DateTime.Now;


        public string DesignType { get; set; }

        public string ApplicationVersion { get; set; }

        public double Hef { get; set; }

        private Hnom _selectedHNOM;
        public Hnom SelectedHnom
        {
            get
            {
                return _selectedHNOM;
            }
            set
            {
                // No equality guard: every assignment stores the value and calls
                // TriggerCalculation.
                _selectedHNOM = value;
                TriggerCalculation(nameof(SelectedHnom), SelectedHnom);
            }
        }

        /// <summary>
        /// Falls back to 0 when no Hnom is selected, so the report always has a number.
        /// </summary>
        public double SelectedHnomreport { get { return SelectedHnom != null ? SelectedHnom.Value : 0; } }

        public double Hmin { get; set; }

        public AnchorForce CalculationResult { get; set; }
        /// <summary>
        /// Public fields. XmlSerializer and binary copies both save them, and each starts as a new
        /// point on a new object.
        /// </summary>
        public Point3D ptBasePlateCG = new Point3D();
        public Point3D ptAnchorCG = new Point3D();
        /// <summary>
        /// Public field with no initializer, so it is null until assigned.
        /// </summary>
        public Shared._2DLayoutData PlateAndAnchorData;

        #endregion

        #region Added for Rectangular Fixture
        /// <summary>
        /// Composite view over the three serialized coordinate properties below. It is [XmlIgnore]
        /// so that the file keeps only the plain doubles.
        /// </summary>
        [XmlIgnore]
        public Point3D RectangularFixtureOrigin
        {
            get
            {
                // Each read builds a new point, so changing the returned Point3D does not change
                // this object. Assign the property again to store a change.
                return new Point3D(_rectangularFixtureOriginX, _rectangularFixtureOriginY, _rectangularFixtureOriginZ);

            }
            set
            {
                // A null point resets all three coordinates to 0.0 instead of throwing.
                _rectangularFixtureOriginX = (value != null) ? value.X : 0.0;
                _rectangularFixtureOriginY = (value != null) ? value.Y : 0.0;
                _rectangularFixtureOriginZ = (value != null) ? value.Z : 0.0;
            }
        }

        /// <summary>
        /// These backing values have no guard. Any assignment, equal or not, is written directly.
        /// </summary>
        private double _rectangularFixtureOriginX;
        public double RectangularFixtureOriginX
        {
            get
            {
                return _rectangularFixtureOriginX;
            }
            set
            {
                _rectangularFixtureOriginX = value;
            }
        }

        private double _rectangularFixtureOriginY;
        public double RectangularFixtureOriginY
        {
            get
            {
                return _rectangularFixtureOriginY;
            }
            set
            {
                _rectangularFixtureOriginY = value;
            }
        }

        private double _rectangularFixtureOriginZ;
        public double RectangularFixtureOriginZ
        {
            get
            {
                return _rectangularFixtureOriginZ;
            }
            set
            {
                _rectangularFixtureOriginZ = value;
            }
        }
        /// <summary>
        /// An int with default 0. If a file has no such element, XmlSerializer leaves it at 0 on
        /// load.
        /// </summary>
        public int RectangularFixtureOriginVersion { get; set; }

        public double AnchorXSpacing { get; set; }
        public double AnchorYSpacing { get; set; }

        /// <summary>
        /// Both coordinate lists start empty, so code that adds to them on a new object needs no
        /// null check.
        /// </summary>
        public List<Shared.PointXY> Coordinates { get; set; } = new List<Shared.PointXY>();
        public List<Shared.PointXY> CustomCoordinates { get; set; } = new List<Shared.PointXY>();


        /// <summary>
        /// Errors starts as an empty list, but Errorskeys has no initializer and is null until
        /// assigned.
        /// </summary>
        public List<string> Errors { get; set; } = new List<string>();
        public PointXY Centroid { get; set; }
        public List<string> Errorskeys { get; set; }

        /// <summary>
        /// [XmlIgnore] because XmlSerializer cannot write a Dictionary. These parameters are lost
        /// when the design is saved to XML.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, List<string>> ErrorsParametersList { get; set; }
        #endregion
        public string ProductVersion
        {
            get
            {
                // This default is returned when the global application version is null, empty or
                // whitespace.
                string result = "1.0.0.0";
                if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
                {
                    var applicationVersion = Globals.Default.ApplicationVersion;
                    string[] versionNumbers = applicationVersion.Split('.');
                    result = versionNumbers[0] + "." + versionNumbers[1] + "." + versionNumbers[2] + "." + versionNumbers[3];
                }
                return result;
            }
        }

        /// <summary>
        /// Project and designer details printed in the report. Each field stores text as given,
        /// with no validation.
        /// </summary>
        private string _projectName;
        public string ProjectName
        {
            get
            {
                return _projectName;
            }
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
            get
            {
                return _company;
            }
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
            get
            {
                return _projectEngineer;
            }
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
            get
            {
                return _address;
            }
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
            get
            {
                return _phone;
            }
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
            get
            {
                return _email;
            }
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
            get
            {
                return _projectAddress;
            }
            set
            {
                if (value != _projectAddress)
                {
                    _projectAddress = value;
                }
            }
        }

        private string _additionalComments;
        public string AdditionalComments
        {
            get
            {
                // The stored text wins when it is not blank. Blank text falls back to design notes
                // only when the global preset is CMUWall.
                if (string.IsNullOrWhiteSpace(_additionalComments))
                {
                    if (Shared.Globals.Default.SelectedDesignPreset == DesignPresets.CMUWall)
                    {
                        // The fallback reads the business object held by the shared MasonryCMUWall
                        // instance, which need not be this object. A null holder gives null.
                        return MasonryCMUWall.Instance._CMUWallBusinessObject?.DesignNotes;

                    }
                }
                else
                {
                    return _additionalComments;
                }
                // Reached when the text is blank and the preset is not CMUWall. It returns the
                // blank or null text itself.
                return _additionalComments;
            }
            set
            {
                if (value != _additionalComments)
                {
                    _additionalComments = value;
                }
            }
        }


        public string Embedment
        {
            // The numbers come from Hef.ToString() in the current culture, and "inch" is printed
            // whatever unit is selected. For example, Hef 3.5 with an Hnom named "4" gives "hef=
            // 3.5 inch / hnom= 4 inch".
            get
            {
                string Hef = this.Hef.ToString();
                string Hnom = this.SelectedHnom == null ? string.Empty : this.SelectedHnom.Name.ToString();
                return "hef= " + Hef + " inch / hnom= " + Hnom + " inch";
            }
        }

        private string _approval;
        public string Approval
        {
            get
            {
                // The getter builds the text from SelectedAnchor each time it is read. With no
                // anchor, the result is an empty string.
                if (SelectedAnchor != null)
                {
                    // Design method values 3 and 38 print only the approval report number, without
                    // an organization prefix.
                    if ((Shared.Globals.Default.SelectedDesignMethod.Value == 3) || (Shared.Globals.Default.SelectedDesignMethod.Value == 38))
                    {
                        return SelectedAnchor.ApprovalReportNumber;
                    }
                    else
                    {
                        if (SelectedAnchor.OrganizationAbbreviation != null)
                        {
                            // Tab characters are removed from the abbreviation before a single
                            // space and the report number are appended.
                            return SelectedAnchor.OrganizationAbbreviation.Replace("\t", string.Empty) + " " + SelectedAnchor.ApprovalReportNumber;
                        }
                        else
                        {
                            // A null abbreviation concatenates as empty text, so the result is a
                            // leading space followed by the report number.
                            return SelectedAnchor.OrganizationAbbreviation + " " + SelectedAnchor.ApprovalReportNumber;
                        }
                    }
                }
                else
                {
                    return string.Empty;
                }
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
        public DateTime ValidFromDate
        {
            get
            {
                // The getter reads the anchor's approval start date and does not read
                // _validFromDate. DateTime.MinValue stands for "no anchor".
                if (SelectedAnchor != null)
                {
                    return SelectedAnchor.ApprovalStartDate;
                }
                return DateTime.MinValue;
            }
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
            get
            {
                // DateTime.MinValue prints as "-". Any other date prints as the culture's
                // abbreviated month, a comma and the four-digit year.
                if (ValidFromDate == DateTime.MinValue)
                    return "-";
                else
                    return ValidFromDate.ToString("MMM,yyyy");
            }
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
            // Same rule as ValidFromDate, using the anchor's approval end date.
            get
            {
                if (SelectedAnchor != null)
                {
                    return SelectedAnchor.ApprovalEndDate;
                }
                return DateTime.MinValue;
            }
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
            // "-" when there is no anchor. Otherwise the same month-comma-year format as the other
            // validity strings.
            get
            {
                if (ValidToDate == DateTime.MinValue)
                    return "-";
                else
                    return ValidToDate.ToString("MMM,yyyy");
            }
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
            // Revision date of the anchor's approval, with DateTime.MinValue when no anchor is
            // selected.
            get
            {
                if (SelectedAnchor != null)
                {
                    return SelectedAnchor.ApprovalDateRevision;
                }
                return DateTime.MinValue;
            }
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
            get
            {
                if (ValidRevisionDate == DateTime.MinValue)
                    return "-";
                else
                    return ValidRevisionDate.ToString("MMM,yyyy");
            }
            set
            {
                if (value != _validRevisionDateString)
                {
                    _validRevisionDateString = value;
                }
            }
        }


        /// <summary>
        /// Unit labels read from LocalizedText at the moment they are accessed, so they follow the
        /// current UI language.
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
                // The getter reads the preset from the shared instance's business object, not from
                // this one. Both paths return the fixed text "CMU Wall".
                MasonryCMUWall mc = MasonryCMUWall.Instance;
                CMUWallBusinessObject model = mc._CMUWallBusinessObject;

                if (model?.SelectedDesignPreset.ToString() == "CMUWall")
                {
                    return "CMU Wall";
                }

                return "CMU Wall";
            }
        }

        /// <summary>
        /// XmlSerializer stores byte arrays as base64 text, so these images travel inside the
        /// design file.
        /// </summary>
        public byte[] VisualImage { get; set; }

        public byte[] SelectedAnchorImage { get; set; }
        public String DesignLanguage { get; set; }

        public string Watermark
        {
            get
            {
                // Picks one of two fixed labels depending on whether the profile's license key has
                // any text. Null and "" both take the second label. ProfileInformation is read
                // without a null check.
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
            get
            {
                return _groutStrength;
            }
            set
            {
                if (value != _groutStrength)
                {
                    _groutStrength = value;
                }
                // Grout strength recalculates on every assignment.
                TriggerCalculation(nameof(GroutStrength), GroutStrength);
            }
        }

       
        private string _anchorMaterialforReport;

        public string AnchorMaterialforReport
        {
            get
            {
                // With no anchor, the getter returns whatever text was last cached or set.
                if (SelectedAnchor == null)
                {
                    return _anchorMaterialforReport;
                }
                else if (SelectedAnchor.AnchorGroupId == 1)
                {
                    // For anchor group 1, the anchor size and material pair takes precedence over
                    // an insert. For example, size 1/2", type X, grade Y and class Z give "1/2" Ø
                    // X Y Z".
                    if (this.SelectedAnchorSize != null && this.SelectedAnchorMaterial != null)
                    {
                        _anchorMaterialforReport = this.SelectedAnchorSize.AnchorDisplaySize + " Ø " + this.SelectedAnchorMaterial.MaterialType + " " + this.SelectedAnchorMaterial.MaterialGrade + " " + this.SelectedAnchorMaterial.MaterialClassName;
                    }
                    else if (this.SelectedInsertSize != null && this.SelectedInsertFamilyType != null && this.SelectedInsertMaterialType != null)
                    {
                        string productMaterialText = this.SelectedInsertMaterialType.ProductMaterial;

                        _anchorMaterialforReport = this.SelectedInsertSize.DisplayNominalDiameter + " Ø " + this.SelectedInsertFamilyType.InsertFamilyName + " " + productMaterialText;
                    }
                    else
                    {
                        _anchorMaterialforReport = string.Empty;
                    }

                }
                else if (SelectedAnchor.AnchorGroupId == 2)
                {
                    // Group 2 uses only the insert size, family and material.
                    if (this.SelectedInsertSize != null && this.SelectedInsertFamilyType != null && this.SelectedInsertMaterialType != null)
                    {
                        string productMaterialText = this.SelectedInsertMaterialType.ProductMaterial;

                        _anchorMaterialforReport = this.SelectedInsertSize.DisplayNominalDiameter + " Ø " + this.SelectedInsertFamilyType.InsertFamilyName + " " + productMaterialText;
                    }
                    else
                    {
                        _anchorMaterialforReport = string.Empty;
                    }

                }
                // The getter writes into the same field that the setter uses, so reading the
                // property also caches its result. A group other than 1 or 2 returns the previous
                // value unchanged.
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

        public string AnchorDisplaysizeforReport
        {
            get
            {
                // An insert size takes priority over an anchor size. Its nominal diameter is
                // printed with the default double formatting.
                if (this.SelectedInsertSize != null)
                {
                    return this.SelectedInsertSize.NominalDiameter.ToString();
                }
                else if (this.SelectedAnchorSize != null)
                {
                    // Double quotes are removed from the display size. For example, 1/2" becomes
                    // 1/2.
                    return this.SelectedAnchorSize.AnchorDisplaySize.Replace("\"", string.Empty);
                }
                // Empty when neither size is selected.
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
        /// No initializer, so it is null until the report code assigns a list.
        /// </summary>
        public List<WarningsforReport> WarningsandRemarksforReport { get; set; }

        /// <summary>
        /// Starts as an empty list and is saved with the design because it has a public setter.
        /// </summary>
        public List<Models.CBP.LoadWizard.LoadWizardDataCollection> ListLoadwizardDataCollectionfromBO { get; set; } = new List<Models.CBP.LoadWizard.LoadWizardDataCollection>();
        #region Custom Anchors
        /// <summary>
        /// Using to check whether the assembly is a custom anchors or not.
        /// </summary>
        public bool IsCustomAnchor { get; set; }

        /// <summary>
        /// Custom anchor profile
        /// </summary>
        private string _customAnchorFileName;
        public string CustomAnchorFileName
        {
            get
            {
                return _customAnchorFileName;
            }
            set
            {
                if (value != _customAnchorFileName)
                {
                    _customAnchorFileName = value;
                }
            }
        }
        #endregion 

        /// <summary>
        /// Backing field for the trilinear-interaction switch. The setter recalculates with the
        /// global flag raised.
        /// </summary>
        private bool _isTrilinearInteraction;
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
                Shared.Globals.Default.IsCalcallSetActive = true;
                // The field is passed instead of the property. It makes no difference, since
                // TriggerCalculation does not read its arguments.
                TriggerCalculation(nameof(IsTrilinearInteraction), _isTrilinearInteraction);
                Shared.Globals.Default.IsCalcallSetActive = false;
            }
        }
        #region Common equation text labels
        /// <summary>
        /// Each unit label is read from LocalizedText on every access. These labels are read-only
        /// and are not saved.
        /// </summary>
        public string InchMetric
        {
            get { return LocalizedText.ShortInchMeasurement; }
        }

        public string InchMetricX
        {
            get { return LocalizedText.ShortInchMeasurementX; }
        }
        public string InchMetricY
        {
            get { return LocalizedText.ShortInchMeasurementY; }
        }

        public string InchMetricInBrace
        {
            get { return LocalizedText.ShortInchMeasurementinBrace; }
        }
        public string InchSquareMetric
        {
            get { return LocalizedText.InchSquareMesurement; }
        }
        public string InchSquareMetricInBrace
        {
            get { return LocalizedText.InchSquareMesurementInBrace; }
        }
        public string InchCubeMeasurementInBrace
        {
            get { return LocalizedText.InchCubeMesurementInBrace; }
        }
        public string PsiMetric
        {
            get { return LocalizedText.PSI; }
        }
        public string PsiMetricInBrace
        {
            get { return LocalizedText.PSIInBrace; }
        }
        public string PsiNMetric
        {
            get { return LocalizedText.UnitPSI; }
        }
        public string PsiNMetricInBrace
        {
            get { return LocalizedText.UnitPSIInBrace; }
        }
        public string LbMetric
        {
            get { return LocalizedText.Unitlb; }
        }
        public string LbMetricInBrace
        {
            get { return LocalizedText.UnitlbInBrace; }
        }
        public string InlbMetric
        {
            get { return LocalizedText.Unitftlb; }
        }

        public string InlbMetricInBrace
        {
            get { return LocalizedText.UnitftlbInBrace; }
        }
        public string Farenheit
        {
            get { return LocalizedText.Farenheit; }
        }

        /// <summary>
        /// Fixed markup that is not localized, unlike the unit labels above.
        /// </summary>
        public string mm3Label => "(mm^{3})";
        #endregion

        public bool IsCSADesignMethod
        {
            get
            {
                // Design method values 4 and 57 count as the CSA method. Every other value returns
                // false.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        #region Steel Strength - Tension
        public string Nsar_Report_Tension_SteelStrength
        {
            get
            {
                // Each label below switches on the same CSA test (method 4 or 57). CSA methods get
                // the N~{sar} form, and all others get φN~{sa}.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return NsarLabel;
                }
                else
                {
                    return φNsaLabel;
                }
            }
        }

        public string Nfa_Report_Tension_SteelStrength
        {
            get
            {
                // The CSA methods label the factored tension N~{fa}. All other methods use N~{ua}.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return NfaLabel;
                }
                else
                {
                    return NuaLabel;
                }

            }
        }

        public string Phis_Report_Tension_SteelStrength
        {
            get
            {
                // The CSA methods print φ~{s}. All others print a bare "φ".
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return ΦsLabel;
                }
                else
                {
                    return "φ";
                }
            }
        }

        public string D1_Report_Tension_SteelStrength_RefEq
        {
            get
            {
                if ((Shared.Globals.Default.SelectedDesignMethod.Value == 4) || (Shared.Globals.Default.SelectedDesignMethod.Value == 57))
                {
                    return "Table D.1";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                    {
                        return "Table D.4.1.1";
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                        {
                            return "Table 17.5.2";
                        }
                        else
                        {
                            return "Table 17.3.1.1";
                        }
                    }

                }
            }
        }

        public string Report_Tension_SteelStrength_RefText
        {
            get
            {
                // Mapping used by every reference text in this class: 4 gives CSA A23.3-14, 57
                // gives CSA A23.3-19, 1 gives ACI 318-11, 40 gives ACI 318-19, and any other value
                // gives ACI 318-14.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.6.1";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                    {
                        return "CSA A23.3-19 D.6.1";
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                        {
                            return "ACI 318-11 D.5.1";
                        }
                        else
                        {
                            if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                            {
                                return "ACI 318-19 17.6.1";
                            }
                            else
                            {
                                return "ACI 318-14 17.4.1";
                            }
                        }
                    }
                }
            }
        }

        public string Report_Shear_SteelStrength_RefText
        {
            get
            {
                // The shear steel reference follows the same mapping as the tension one, with the
                // shear clause numbers.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.7.1";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                    {
                        return "CSA A23.3-19 D.7.1";
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                        {
                            return "ACI 318-11 D.6.1";
                        }
                        else
                        {
                            if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                            {
                                return "ACI 318-19 17.7.1";
                            }
                            else
                            {
                                return "ACI 318-14 17.5.1";
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Shear
        #region fixtures Lever Arm (only for Designmethod 1)

        public string Vsar_Report_Shear_SteelStrength
        {
            get
            {
                // The CSA methods print V~{sar}. All others print φV~{sa,eq}.
                if ((Shared.Globals.Default.SelectedDesignMethod.Value == 4) || (Shared.Globals.Default.SelectedDesignMethod.Value == 57))
                {
                    return VsarLabel;
                }
                else
                {
                    return φvsaeqLabel;

                }
            }
        }
        public string Report_Shear_LeverArm_RefText
        {
            // Fixed text that does not depend on the design method.
            get { return "(bending per EN 1992-4:2018)"; }
        }

        /// <summary>
        /// Holds the last loaded image only. The getter reloads from disk on every read, so this
        /// field does not save any file access.
        /// </summary>
        private System.Drawing.Image _Report_Shear_LeverArm_Equation1;
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_LeverArm_Equation1
        {
            get
            {
                // Each read opens a new Image from disk under the folder in path. A missing file
                // throws, and the previously held image is simply replaced.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_LeverArm_Equation1 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_SteelLeverArm_Eq1.png");
                }
                else
                {
                    _Report_Shear_LeverArm_Equation1 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation8.png");
                }
                return _Report_Shear_LeverArm_Equation1;
            }
        }

        /// <summary>
        /// for fixtures
        /// </summary>
        public string Report_Shear_LeverArm_EquationText1
        {
            get
            {
                // For example, the CSA methods give "V~{sar} = ( α~{m} . M~{s} ) / ℓ", and other
                // methods give the same equation with V~{sa}.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return VsarLabel + " = ( α~{m} . M~{s} ) / " + ℓLabel;
                }
                else
                {
                    return VsaLabel + " = ( α~{m} . M~{s} ) / " + ℓLabel;
                }
            }
        }

        private System.Drawing.Image _Report_Shear_LeverArm_Equation2;
        [XmlIgnore]
        public System.Drawing.Image Report_Shear_LeverArm_Equation2
        {
            get
            {
                // Same reload-on-read rule as Equation1, choosing between the CSA image and the
                // general image by the design method.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_LeverArm_Equation2 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_SteelLeverArm_Eq2.png");
                }
                else
                {
                    _Report_Shear_LeverArm_Equation2 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation9.png");
                }
                return _Report_Shear_LeverArm_Equation2;
            }
        }

        public string Report_Shear_LeverArm_EquationText2
        {
            get
            {
                // Only method 4 takes the N~{fa}/φN~{sar} form. Method 57 gets the N~{ua}/φN~{sa}
                // form.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "M~{s} = M^{0}~{s} . ( 1 - ( N~{fa} / φN~{sar} ) )";
                }
                else
                {
                    return "M~{s} = M^{0}~{s} . ( 1 - ( N~{ua} / φN~{sa} ) )";
                }
            }
        }


        /// <summary>
        /// Edge and distance labels are read from LocalizedText on every access.
        /// </summary>
        public string EdgeCxminusReportLabel { get { return LocalizedText.EdgeCxMinus; } }
        public string EdgeCyminusReportLabel { get { return LocalizedText.EdgeCyMinus; } }
        public string EdgeCxplusReportLabel { get { return LocalizedText.EdgeCxPlus; } }
        public string EdgeCyplusReportLabel { get { return LocalizedText.EdgeCyPlus; } }

        public string CxminusReportLabel { get { return LocalizedText.CxMinus; } }
        public string CyminusReportLabel { get { return LocalizedText.CyMinus; } }
        public string CxplusReportLabel { get { return LocalizedText.CxPlus; } }
        public string CyplusReportLabel { get { return LocalizedText.CyPlus; } }




        /// <summary>
        /// Fixed markup that is not localized.
        /// </summary>
        public string Report_hslabLabel => "h~{slab}";

        public string NormalWeight { get { return LocalizedText.NormalWeight; } }

        public string Report_Shear_LeverArm_EquationText3
        {
            get
            {
                // The design method is read into q but not used for the result. ℓLabel is placed
                // inside the subscript, which gives "M^{0}~{s} = 1.2 . W~{eℓ} . f~{u,min}".
                var q = Shared.Globals.Default.SelectedDesignMethod.Value;
                return "M^{0}~{s} = 1.2 . W~{e" + ℓLabel + "} . f~{u,min}";
            }
        }

        public string Report_Shear_LeverArm_EquationText4
        {
            get
            {
                var q = Shared.Globals.Default.SelectedDesignMethod.Value;
                // Gives "W~{eℓ} = ( π . d^{3} ) / 32" whatever design method is selected.
                return "W~{e" + ℓLabel + "} = ( π . d^{3} ) / 32";
            }
        }

        public string Report_Shear_LeverArm_EquationText5
        {
            get
            {
                var q = Shared.Globals.Default.SelectedDesignMethod.Value;
                // Both switch arms return the same text, "ℓ = a~{3} + e~{1}", for every design
                // method.
                switch (q)
                {
                    case 4:
                        return ℓLabel + " = a~{3} + e~{1}";
                    default:
                        return ℓLabel + " = a~{3} + e~{1}";
                }

            }
        }

        /// <summary>
        /// Fixed seismic factor labels that do not depend on the method.
        /// </summary>
        public string Alpha_seismic_N => "α~{N,Seismic}";

        public string Alpha_seismic_V => "α~{V,Seismic}";

        public string Vfa_Report_Shear_LeverArm
        {
            get
            {
                // The CSA methods print V~{fa}. All others print V~{ua}.
                if ((Shared.Globals.Default.SelectedDesignMethod.Value == 4) || (Shared.Globals.Default.SelectedDesignMethod.Value == 57))
                {
                    return vfaLabel;
                }
                else
                {
                    return vuaLabel;
                }
            }
        }

        #endregion

        #region fixture Concrete Breakout
        public string Report_Shear_ConcreteBreakout_RefText
        {
            get
            {
                // The concrete breakout reference follows the same method mapping as the steel
                // reference texts.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.7.2";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                    {
                        return "CSA A23.3-19 D.7.2";
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                        {
                            return "ACI 318-11 D.6.2";
                        }
                        else
                        {
                            if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                            {
                                return "ACI 318-19 17.7.2";
                            }
                            else
                            {
                                return "ACI 318-14 17.5.2";
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloaded on every read. The field holds only the last image loaded.
        /// </summary>
        private System.Drawing.Image _Report_Shear_ConcreteBreakout_Equation1;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_ConcreteBreakout_Equation1
        {
            get
            {
                // Same reload-on-read rule: each read calls Image.FromFile, and a missing file
                // throws.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_ConcreteBreakout_Equation1 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq1.png");
                }
                else
                {
                    _Report_Shear_ConcreteBreakout_Equation1 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation14.png");
                }
                return _Report_Shear_ConcreteBreakout_Equation1;
            }
        }

        public string Report_Shear_ConcreteBreakout_EquationText1
        {
            get
            {
                // The CSA form prints V~{cbr} and V~{br}. The general form prints V~{cb} and
                // V~{b}. The factors in between are the same.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "V~{cbr} = ( A~{Vc} / A~{Vc0} ) . ψ~{ed,V} . ψ~{c,V} . ψ~{h,V} . V~{br}";
                }
                else
                {
                    return "V~{cb} = ( A~{Vc} / A~{Vc0} ) . ψ~{ed,V} . ψ~{c,V} . ψ~{h,V} . V~{b}";
                }
            }
        }

        private System.Drawing.Image _Report_Shear_ConcreteBreakout_Equation2;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_ConcreteBreakout_Equation2
        {
            get
            {
                // CSA or general group breakout image, picked by the design method on each read.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_ConcreteBreakout_Equation2 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq2.png");
                }
                else
                {
                    _Report_Shear_ConcreteBreakout_Equation2 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation15.png");
                }
                return _Report_Shear_ConcreteBreakout_Equation2;
            }
        }

        public string Report_Shear_ConcreteBreakout_EquationText2
        {
            get
            {
                // The group texts differ only in the final term, V~{br} for the CSA methods and
                // V~{b} for the others.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "V~{cbg} = ( A~{Vc} / A~{Vc0} ) .  ψ~{ec,V} . ψ~{ed,V} . ψ~{c,V} . ψ~{h,v} . V~{br}";
                }
                else
                {
                    return "V~{cbg} = ( A~{Vc} / A~{Vc0} ) .  ψ~{ec,V} . ψ~{ed,V} . ψ~{c,V} . ψ~{h,v} . V~{b}";
                }
            }
        }

        private System.Drawing.Image _Report_Shear_ConcreteBreakout_Equation3;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_ConcreteBreakout_Equation3
        {
            get
            {
                // This image depends on both the method and the unit. Only the CSA path with unit
                // 1 also reads SelectedAnchor, so on that path it must not be null or the read
                // throws.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        // Anchor group 3 selects the Eq7 image, and any other group selects the
                        // Eq5 image. Both are imperial variants.
                        if (SelectedAnchor.AnchorGroupId == 3)
                        {
                            _Report_Shear_ConcreteBreakout_Equation3 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq7_Imperial.png");
                        }
                        else
                        {
                            _Report_Shear_ConcreteBreakout_Equation3 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq5_Imperial.png");
                        }

                    }
                    else
                    {
                        _Report_Shear_ConcreteBreakout_Equation3 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq3.png");
                    }

                }
                else
                {
                    // General methods: unit 1 uses the report image, and any other unit uses the
                    // metric breakout image.
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        _Report_Shear_ConcreteBreakout_Equation3 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation16.png");
                    }
                    else
                    {
                        _Report_Shear_ConcreteBreakout_Equation3 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Shear_ConcreteBreakout_Equation2.png");
                    }
                }
                return _Report_Shear_ConcreteBreakout_Equation3;
            }
        }
        private System.Drawing.Image _Report_Shear_ConcreteBreakout_Equation4;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_ConcreteBreakout_Equation4
        {
            get
            {
                // For the CSA methods, unit 1 takes the imperial Eq6 image and any other unit
                // takes Eq4.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        _Report_Shear_ConcreteBreakout_Equation4 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq6_Imperial.png");
                    }
                    else
                    {
                        _Report_Shear_ConcreteBreakout_Equation4 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_ConcreteBreakout_Eq4.png");
                    }
                }
                else
                {
                    // For the other methods, only unit 2 has an image. Any other unit returns
                    // null, so the caller must allow for no image.
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 2)
                    {
                        _Report_Shear_ConcreteBreakout_Equation4 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Shear_ConcreteBreakout_Equation3.png");
                    }
                    else
                    {
                        _Report_Shear_ConcreteBreakout_Equation4 = null;
                    }
                }
                return _Report_Shear_ConcreteBreakout_Equation4;
            }
        }


        public string Report_Shear_ConcreteBreakout_EquationText4
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    // Only the coefficient changes with the unit: 9 under unit 1 and 3.75
                    // otherwise. fcLabel inserts "f'~{c}" into the expression.
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        return "V~{b} = 9 . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                    }
                    else
                    {
                        return "V~{b} = 3.75 . φ~{c} . λ~{a} . (" + fcLabel + ")^{0.5} . (c~{a1})^{1.5} . R";
                    }
                }
                else
                {
                    // Non-CSA methods have no text for this equation and return an empty string.
                    return string.Empty;
                }
            }
        }

        public string D32_Report_Shear_ConcreteBreakout_RefEq
        {
            get
            {
                if ((Shared.Globals.Default.SelectedDesignMethod.Value == 4) || (Shared.Globals.Default.SelectedDesignMethod.Value == 57))
                {
                    return "Eqn. D.32";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                    {
                        return "Eqn. D-30";
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                        {
                            return "Eqn. 17.7.2.1a";
                        }
                        else
                        {
                            return "Eqn. 17.5.2.1a";
                        }
                    }
                }
            }
        }

        public string D33_Report_Shear_ConcreteBreakout_RefEq
        {
            get
            {
                // Same pattern as D32, with the group breakout equation numbers.
                if ((Shared.Globals.Default.SelectedDesignMethod.Value == 4) || (Shared.Globals.Default.SelectedDesignMethod.Value == 57))
                {
                    return "Eqn. D.33";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                    {
                        return "Eqn. D-31";
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                        {
                            return "Eqn. 17.7.2.1b";
                        }
                        else
                        {
                            return "Eqn. 17.5.2.1b";
                        }
                    }
                }
            }
        }


        public string D36_Report_Shear_ConcreteBreakout_RefEq
        {
            get
            {
                // Only the CSA methods have a number here. Methods 1 and 40, and unit 2 on other
                // methods, give an empty string. Every remaining case returns null rather than
                // empty.
                if ((Shared.Globals.Default.SelectedDesignMethod.Value == 4) || (Shared.Globals.Default.SelectedDesignMethod.Value == 57))
                {
                    return "Eqn. D.36";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                        {
                            return string.Empty;
                        }
                        else
                        {
                            if (Shared.Globals.Default.ToCurrentDesignUnit == 2)
                            {
                                return string.Empty;
                            }
                            else
                            {
                                return null;
                            }
                        }
                    }
                }
            }
        }

        public string Vbr_Report_Shear_ConcreteBreakout
        {
            get
            {
                // The CSA methods print V~{br}. All others print V~{b}.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value== 57)
                {
                    return VbrLabel;
                }
                else
                {
                    return VbLabel;
                }
            }
        }

        public string Vcbr_Report_Shear_ConcreteBreakout
        {
            get
            {
                // The CSA methods print V~{cbr}. All others print φV~{cb}.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return VcbrLabel;
                }
                else
                {
                    return φVcbLabel;
                }
            }
        }
        public string Vcbg_Report_Shear_ConcreteBreakout
        {
            get
            {
                // Returns V~{cb} for every design method.
                return VcbLabel;
            }
        }
        #endregion

        #region fixture Pryout
        public string Report_Shear_Pryout_RefText
        {
            get
            {
                // The pryout reference follows the same method mapping as the other reference
                // texts.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.7.3";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                    {
                        return "CSA A23.3-19 D.7.3";
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                        {
                            return "ACI 318-11 D.6.3";
                        }
                        else
                        {
                            if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                            {
                                return "ACI 318-19 17.7.3";
                            }
                            else
                            {
                                return "ACI 318-14 17.5.3";
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each pryout image getter reloads its file on every read, and the field keeps only the
        /// last image.
        /// </summary>
        private System.Drawing.Image _Report_Shear_Pryout_Equation1;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation1
        {
            get
            {
                // CSA image for methods 4 and 57, general report image otherwise.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value==57)
                {
                    _Report_Shear_Pryout_Equation1 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq1.png");
                }
                else
                {
                    _Report_Shear_Pryout_Equation1 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation18.png");
                }
                return _Report_Shear_Pryout_Equation1;
            }
        }

        public string Report_Shear_Pryout_EquationText1
        {
            get
            {
                // The CSA methods print V~{cgr} = k~{cp} . N~{cpr}. Other methods print V~{cp} =
                // k~{cp} . N~{cp}.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "V~{cgr} = k~{cp} . N~{cpr}";
                }
                else
                {
                    return "V~{cp} = k~{cp} . N~{cp}";
                }
            }
        }

        private System.Drawing.Image _Report_Shear_Pryout_Equation2;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation2
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_Pryout_Equation2 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq2.png");
                }
                else
                {
                    _Report_Shear_Pryout_Equation2 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation19.png");
                }
                return _Report_Shear_Pryout_Equation2;
            }
        }

        public string Report_Shear_Pryout_EquationText2
        {
            get
            {
                // Group form: V~{cgpr} with N~{cpgr} for the CSA methods, and V~{cpg} with N~{cpg}
                // otherwise.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "V~{cgpr} = k~{cp} . N~{cpgr}";
                }
                else
                {
                    return "V~{cpg} = k~{cp} . N~{cpg}";
                }
            }
        }

        private System.Drawing.Image _Report_Shear_Pryout_Equation3;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation3
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_Pryout_Equation3 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq3.png");
                }
                else
                {
                    _Report_Shear_Pryout_Equation3 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation20.png");
                }
                return _Report_Shear_Pryout_Equation3;
            }
        }

        public string Report_Shear_Pryout_EquationText3
        {
            get
            {
                // Produces the same strings as Report_Shear_Pryout_EquationText1 for both method
                // groups.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "V~{cgr} = k~{cp} . N~{cpr}";
                }
                else
                {
                    return "V~{cp} = k~{cp} . N~{cp}";
                }
            }
        }

        private System.Drawing.Image _Report_Shear_Pryout_Equation4;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation4
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_Pryout_Equation4 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq4.png");
                }
                else
                {
                    _Report_Shear_Pryout_Equation4 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation21.png");
                }
                return _Report_Shear_Pryout_Equation4;
            }
        }
        private System.Drawing.Image _Report_Shear_Pryout_Equation5;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation5
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_Pryout_Equation5 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq5.png");
                }
                else
                {
                    _Report_Shear_Pryout_Equation5 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation22.png");
                }
                return _Report_Shear_Pryout_Equation5;
            }
        }
        private System.Drawing.Image _Report_Shear_Pryout_Equation6;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation6
        {
            get
            {
                // For the CSA methods, unit 1 takes the imperial Eq11 image and other units take
                // Eq6. General methods pick the report image under unit 1 and the metric image
                // otherwise.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        _Report_Shear_Pryout_Equation6 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq11_Imperial.png");
                    }
                    else
                    {
                        _Report_Shear_Pryout_Equation6 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq6.png");
                    }


                }
                else
                {
                    if (Shared.Globals.Default.ToCurrentDesignUnit == 1)
                    {
                        _Report_Shear_Pryout_Equation6 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportShearCalcEquation23.png");
                    }
                    else
                    {
                        _Report_Shear_Pryout_Equation6 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/MetricEquations/Metric_Shear_Pryout_Equation.png");
                    }
                }
                return _Report_Shear_Pryout_Equation6;
            }
        }

        public string D44_Report_Shear_Pryout_RefEq
        {
            get
            {
                if ((Shared.Globals.Default.SelectedDesignMethod.Value == 4) || (Shared.Globals.Default.SelectedDesignMethod.Value == 57))
                {
                    return "Eqn. D.44";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                    {
                        return "Eqn. D-40";
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                        {
                            return "Eqn. 17.7.3.1a";
                        }
                        else
                        {
                            return "Eqn. 17.5.3.1a";
                        }
                    }
                }
            }
        }

        public string D45_Report_Shear_Pryout_RefEq
        {
            get
            {
                // Same pattern as D44, with the group pryout equation numbers.
                if ((Shared.Globals.Default.SelectedDesignMethod.Value == 4) || (Shared.Globals.Default.SelectedDesignMethod.Value == 57))
                {
                    return "Eqn. D.45";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                    {
                        return "Eqn. D-41";
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                        {
                            return "Eqn. 17.7.3.1b";
                        }
                        else
                        {
                            return "Eqn. 17.5.3.1b";
                        }
                    }
                }
            }
        }
        public string Ncpr_Report_Shear_Pryout
        {
            get
            {
                // The CSA methods print N~{cpr}. All others print N~{cp}.
                if ((Shared.Globals.Default.SelectedDesignMethod.Value == 4) || (Shared.Globals.Default.SelectedDesignMethod.Value == 57))
                {
                    return NcprLabel;
                }
                else
                {
                    return NcpLabel;
                }
            }
        }
        public string Vcpr_Report_Shear_Pryout
        {
            get
            {
                // The CSA methods print V~{cpr}. All others print φV~{cp}.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return VcprLabel;
                }
                else
                {
                    return φVcpLabel;
                }
            }
        }

        private System.Drawing.Image _Report_Shear_Pryout_Equation7;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation7
        {
            get
            {
                // Bond-based pryout image. For non-CSA methods it comes from the adhesive pryout
                // equation set.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_Pryout_Equation7 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq7.png");
                }

                else
                {
                    _Report_Shear_Pryout_Equation7 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation36.png");
                }
                return _Report_Shear_Pryout_Equation7;
            }
        }

        private System.Drawing.Image _Report_Shear_Pryout_Equation8;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation8
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_Pryout_Equation8 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq8.png");
                }
                else
                {
                    _Report_Shear_Pryout_Equation8 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation37.png");
                }
                return _Report_Shear_Pryout_Equation8;
            }
        }
        public string Report_Shear_Pryout_EquationText7
        {
            get
            {
                // The CSA text uses the r-suffixed symbols N~{ar} and N~{bar}. Otherwise N~{a} and
                // N~{ba} are used with the same factors.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N~{ar} = ( A~{Na} / A~{Na0} ) . ψ~{ed,Na} . ψ~{cp,Na} . N~{bar}";
                }
                else
                {
                    return "N~{a} = ( A~{Na} / A~{Na0} ) . ψ~{ed,Na} . ψ~{cp,Na} . N~{ba}";
                }
            }
        }

        private System.Drawing.Image _Report_Shear_Pryout_Equation9;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation9
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_Pryout_Equation9 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq9.png");
                }
                else
                {
                    _Report_Shear_Pryout_Equation9 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation38.png");
                }

                return _Report_Shear_Pryout_Equation9;
            }
        }
        public string Report_Shear_Pryout_EquationText8
        {
            get
            {
                // Group bond text, which adds ψ~{ec,Na} in front of the single-anchor factors.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N~{agr} = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} .ψ~{ed,Na} . ψ~{cp,Na} . N~{bar}";
                }
                else
                {
                    return "N~{ag} = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} .ψ~{ed,Na} . ψ~{cp,Na} . N~{ba}";
                }
            }
        }

        private System.Drawing.Image _Report_Shear_Pryout_Equation10;

        [XmlIgnore]
        public System.Drawing.Image Report_Shear_Pryout_Equation10
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Shear_Pryout_Equation10 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Shear_Pryout_Eq10.png");
                }
                else
                {
                    _Report_Shear_Pryout_Equation10 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportAdhesivPryoutCalcEquation39.png");
                }

                return _Report_Shear_Pryout_Equation10;
            }
        }
        public string Report_Shear_Pryout_EquationText9
        {
            get
            {
                // Produces the same strings as Report_Shear_Pryout_EquationText8.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N~{agr} = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} .ψ~{ed,Na} . ψ~{cp,Na} . N~{bar}";
                }
                else
                {
                    return "N~{ag} = ( A~{Na} / A~{Na0} ) . ψ~{ec,Na} .ψ~{ed,Na} . ψ~{cp,Na} . N~{ba}";
                }
            }
        }
        #endregion

        #region fixture Interaction
        public string Report_Interaction_RefText
        {
            get
            {
                // The interaction reference follows the same method mapping as the other reference
                // texts.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4)
                {
                    return "CSA A23.3-14 D.8";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                    {
                        return "CSA A23.3-19 D.8";
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                        {
                            return "ACI 318-11 D.7";
                        }
                        else
                        {
                            if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                            {
                                return "ACI 318-19 17.8";
                            }
                            else
                            {
                                return "ACI 318-14 17.6";
                            }
                        }
                    }
                }
            }
        }

        public string D46_Report_Interaction_RefEq
        {
            get
            {
                // Both CSA methods give "Eqn. D.46". Method 1 gives "Eqn. D-42", method 40 gives
                // "Eqn. 17.8.3", and any other value gives "Eqn. 17.6.3".
                if ((Shared.Globals.Default.SelectedDesignMethod.Value == 4) || (Shared.Globals.Default.SelectedDesignMethod.Value == 57))
                {
                    return "Eqn. D.46";
                }
                else
                {
                    if (Shared.Globals.Default.SelectedDesignMethod.Value == 1)
                    {
                        return "Eqn. D-42";
                    }
                    else
                    {
                        if (Shared.Globals.Default.SelectedDesignMethod.Value == 40)
                        {
                            return "Eqn. 17.8.3";
                        }
                        else
                        {
                            return "Eqn. 17.6.3";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Interaction images follow the same reload-on-read rule as the other equation images.
        /// </summary>
        private System.Drawing.Image _Report_Interaction_Equation1;

        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation1
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Interaction_Equation1 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq1.png");
                }
                else
                {
                    _Report_Interaction_Equation1 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation24.png");
                }
                return _Report_Interaction_Equation1;
            }
        }

        public string Report_Interaction_ACI_CSA_EquationText1
        {
            get
            {
                // Combined tension and shear check with exponent 5/3, written with N~{f}/N~{r} for
                // the CSA methods and N~{ua}/φ∙N~{n} otherwise.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "( N~{f} / N~{r} )^{5/3} + ( V~{f} / V~{r} )^{5/3} <= 1.0";
                }
                else
                {
                    return "( N~{ua} / φ ∙ N~{n} )^{5/3} + ( V~{ua} / φ ∙ V~{n} )^{5/3} <= 1.0";
                }
            }
        }

        public string Report_Interaction_EquationText1
        {
            get
            {
                // Linear form: the two ratios are summed, divided by 1.2 and compared with 1.0.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "( ( N~{f} / N~{r} ) + ( V~{f} / V~{r} ) ) / 1.2 <= 1.0";
                }
                else
                {
                    return "( ( ( N~{ua} / φ . N~{n} ) + ( V~{ua} / φ . V~{n} ) ) / 1.2 ) <= 1.0";
                }
            }
        }

        private System.Drawing.Image _Report_Interaction_Equation2;

        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation2
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Interaction_Equation2 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq2.png");
                }
                else
                {
                    _Report_Interaction_Equation2 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation25.png");
                }
                return _Report_Interaction_Equation2;
            }
        }

        public string Report_Interaction_EquationText2
        {
            get
            {
                // Tension ratio alone, in the notation of the selected method.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N~{f} / N~{r}";
                }
                else
                {
                    return "N~{ua} / φ ∙ N~{n}";
                }
            }
        }

        private System.Drawing.Image _Report_Interaction_Equation3;

        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation3
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Interaction_Equation3 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq3.png");
                }
                else
                {
                    _Report_Interaction_Equation3 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation26.png");
                }
                return _Report_Interaction_Equation3;
            }
        }

        public string Report_Interaction_EquationText3
        {
            get
            {
                // Shear ratio alone, in the notation of the selected method.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "V~{f} / V~{r}";
                }
                else
                {
                    return "V~{ua} / φ ∙ V~{n}";
                }
            }
        }

        private System.Drawing.Image _Report_Interaction_Equation4;

        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation4
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Interaction_Equation4 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq4.png");
                }
                else
                {
                    _Report_Interaction_Equation4 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation27.png");
                }
                return _Report_Interaction_Equation4;
            }
        }
        private System.Drawing.Image _Report_Interaction_Equation5;

        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation5
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Interaction_Equation5 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq5.png");
                }
                else
                {
                    _Report_Interaction_Equation5 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation28.png");
                }
                return _Report_Interaction_Equation5;
            }
        }

        public string Report_Interaction_EquationText5
        {
            get
            {
                // The CSA text raises the ratio to the exponent ς, while the other text prints the
                // plain ratio.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "( N~{f} / N~{r} )^{ς}";
                }
                else
                {
                    return "( N~{ua} / φ ∙ N~{n} )";
                }
            }
        }

        private System.Drawing.Image _Report_Interaction_Equation6;

        [XmlIgnore]
        public System.Drawing.Image Report_Interaction_Equation6
        {
            get
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    _Report_Interaction_Equation6 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/CSA/CSA_Interaction_Eq6.png");
                }
                else
                {
                    _Report_Interaction_Equation6 = System.Drawing.Image.FromFile(path + "/Images/PrintImages/CBP/ReportCalcEquations/ReportInteractionCalcEquation29.png");
                }
                return _Report_Interaction_Equation6;
            }
        }

        public string Report_Interaction_EquationText6
        {
            get
            {
                // Shear counterpart of EquationText5: exponent ς for the CSA methods, plain ratio
                // otherwise.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "( V~{f} / V~{r} )^{ς}";
                }
                else
                {
                    return "V~{ua} / φ ∙ V~{n}";
                }
            }
        }
        #endregion

        public string Omega_Report_Factor
        {
            get
            {
                // The CSA methods print R~{d}R~{o}. All others print the Ω~{o}= label, which
                // already includes the equals sign.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return RdRoLabel;
                }
                else
                {
                    return OmegaLabel;
                }
            }
        }
        #endregion

        #region LabelTexts

        /// <summary>
        /// The labels in this region are fixed strings made of markup groups in ~{…} and ^{…}, the
        /// form used throughout this class. They do not depend on method or language.
        /// </summary>
        public string AncLabel => "A~{Nc}";
        public string Anc0Label => "A~{Nc0}";
        public string AbrgLabel => "A~{brg}";
        public string ANaLabel => "A~{Na}";
        public string ANa0Label => "A~{Na0}";
        public string AVcLabel => "A~{Vc}";
        public string AVc0Label => "A~{Vc0}";
        public string a3Label => "a~{3}";
        public string CminLabel => "c~{min}";
        public string CLabel => "c";
        public string CaminLabel => "C~{amin}";
        public string CacLabel => "c~{ac}";
        public string cNaLabel => "c~{Na}";
        public string caminLabel => "c~{a,min}";
        public string ca1Label => "c~{a1}";
        public string ca2Label => "c~{a2}";
        public string ca1NewLabel => "c'~{a1}";
        public string ca1PLabel => "c~{a1'}";
        public string daLabel => "d~{a}";
        public string ehLabel => "e~{h}";
        public string e1Label => "e~{1}";
        public string fcLabel => "f'~{c}";
        public string fuminLabel => "f~{u,min}";
        public string hef2Label => "h’~{ef}";
        public string HefLabel => "h~{ef}";
        public string HnomLabel => "h~{nom}";
        public string HminLabel => "h~{min}";
        public string kcLabel => "k~{c}";
        public string kcpLabel => "k~{cp}";
        public string leLabel => "l~{e}";
        public string MsLabel => "M~{s}";
        public string Ms0Label => "M~{s}^{0}";
        public string NbLabel => "N~{b}";
        public string NbaLabel => "N~{ba}";
        public string NnLabel
        {
            get
            {
                // The CSA methods print N~{sar}, and all others print N~{n}. This is one of the
                // few labels in the block that changes with the design method.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 4 || Shared.Globals.Default.SelectedDesignMethod.Value == 57)
                {
                    return "N~{sar}";

                }
                else
                {
                    return "N~{n}";
                }
            }
        }
        /// <summary>
        /// Includes the 1.2 factor in the label text itself.
        /// </summary>
        public string NsLabel => "1.2N~{sa}";
        public string NsaLabel => "N~{sa}";
        public string NuaLabel => "N~{ua}";
        public string NcbgLabel => "φN~{cbg}";
        public string NpuncrLabel => "N~{p,uncr}";
        public string NpcrLabel => "N~{p,cr}";
        public string NpeqLabel => "N~{p,eq}";
        public string NpnLabel => "N~{pn}";
        public string NcbLabel => "N~{cb}";
        public string NaLabel => "N~{a}";
        public string NagLabel => "N~{ag}";
        public string NuasLabel => "N~{ua,s}";
        public string NsbLabel => "N~{sb}";
        public string NsbgLabel => "N~{sbg}";
        public string NcpLabel => "N~{cp}";
        public string NcpgLabel => "N~{cpg}";
        public string PercentsustLabel => "%~{sust}";
        public string SminLabel => "s~{min}";
        public string VbLabel => "V~{b}";
        public string vuaLabel => "V~{ua}";
        public string VsaLabel => "V~{sa}";
        public string VsaeqLabel => "V~{sa,eq}";
        public string VcbLabel => "V~{cb}";
        public string VcbgLabel => "V~{cbg}";
        public string VcpLabel => "V~{cp}";
        public string VcpgLabel => "V~{cpg}";
        public string ΨecNLabel => "Ψ~{ec,N}";
        public string ΨedNLabel => "Ψ~{ed,N}";
        public string ΨcNLabel => "Ψ~{c,N}";
        public string ΨcpNLabel => "Ψ~{cp,N}";
        public string ΨecNaLabel => "Ψ~{ec,Na}";
        public string ΨedNaLabel => "Ψ~{ed,Na}";
        public string ΨcpNaLabel => "Ψ~{cp,Na}";
        public string ΨgNaLabel => "Ψ~{g,Na}";
        public string ΨcPLabel => "Ψ~{c,P}";
        public string ΨecVLabel => "Ψ~{ec,V}";
        public string ΨedVLabel => "Ψ~{ed,V}";
        public string ΨcVLabel => "Ψ~{c,V}";
        public string ΨhVLabel => "Ψ~{h,V}";
        public string λaLabel => "λ~{a}";
        public string φNcbLabel => "φN~{cb}";
        public string φNcbgLabel => "φN~{cbg}";
        public string φNpnLabel => "φN~{pn}";
        public string φNaLabel => "φN~{a}";
        public string φNagLabel => "φN~{ag}";
        public string φNsbLabel => "φN~{sb}";
        public string φNsbgLabel => "φN~{sbg}";
        public string φvsaLabel => "φv~{sa}";
        public string φvsaeqLabel => "φV~{sa,eq}";
        public string φVcbLabel => "φV~{cb}";
        public string φVcbgLabel => "φV~{cbg}";
        public string φVcpLabel => "φV~{cp}";
        public string φVcpgLabel => "φV~{cpg}";
        public string φNsaLabel => "φN~{sa}";
        public string φseisLabel => "φs~{eis}";
        public string φNbaLabel => "φN~{ba}";
        public string φgroutLabel => "φ~{grout}";
        public string τKLabel => "τ~{K}";
        public string τKuncrLabel => "τ~{K,uncr}";
        public string τKcrLabel => "τ~{K,cr}";

        /// <summary>
        /// Inserted into several lever-arm equations, for example to build the W~{eℓ} subscript.
        /// </summary>
        public string ℓLabel => "ℓ";
        public string NsarLabel => "N~{sar}";
        public string NfaLabel => "N~{fa}";
        public string ΦsLabel => "φ~{s}";
        public string NbrLabel => "N~{br}";
        public string ΦcLabel => "φ~{c}";
        public string RseisLabel => "R~{seis}";
        public string NcbrLabel => "N~{cbr}";
        public string NcbgrLabel => "N~{cbgr}";
        public string NpruncrLabel => "N~{pr,uncr}";
        public string NprcrLabel => "N~{pr,cr}";
        public string NprLabel => "N~{cpr}";
        public string VsarLabel => "V~{sar}";
        public string VsareqLabel => "V~{sar,eq}";
        public string vfaLabel => "V~{fa}";
        public string VbrLabel => "V~{br}";
        public string VcbrLabel => "V~{cbr}";
        public string VcbgrLabel => "V~{cbgr}";
        public string VcprLabel => "V~{cpr}";
        public string VcpgrLabel => "V~{cpgr}";
        public string NcprLabel => "N~{cpr}";
        public string NcpLabelForReport => "Ncp";
        public string NcpgrLabel => "N~{cpgr}";
        public string NbarLabel => "N~{bar}";
        public string NarLabel => "N~{ar}";
        public string NagrLabel => "N~{agr}";
        public string NsbrLabel => "N~{sbr}";
        public string NsbgrLabel => "N~{sbgr}";
        /// <summary>
        /// Unlike the other labels, this one ends with "=".
        /// </summary>
        public string OmegaLabel => "Ω~{o}=";
        public string RdRoLabel => "R~{d}R~{o}";

        // label for variables

        public string RkseqLabel => "R~{k,s,eq}";
        public string NRksLabel => "N~{Rk, s}";
        public string M0RksLabel => "M^{0}~{Rk, s}";
        public string γMsLabel => "γ~{Ms}";
        public string αeqLabel => "α~{eq}";
        public string γNreqDLSLabel => "δ~{N,req(DLS)}";
        public string γNseiDLSLabel => "δ~{N,sei(DLS)}";
        public string NRdsLabel => "N~{Rd,s}";
        public string NedLabel => "N~{Ed}";
        public string ExLabel => "e~{x}";
        public string EyLabel => "e~{y}";
        public string Report_YieldStress_variable => "f~{y}";
        public string Report_BasePlateThickness_variable => "t~{p}";
        public string Report_BasePlateUtilization_variable => " Σ / (f~{y} * γ)";
        #region Concrete Breakout

        public string AcNLabel => "A~{c,N}";
        public string A0cNLabel => "A^{0}~{c,N}";
        public string ΨsNLabel => "Ψ~{s,N}";
        public string ΨreNLabel => "Ψ~{re,N}";
        public string ΨMNLabel => "Ψ~{M,N}";
        public string ScrNLabel => "s~{cr,N}";
        public string CcrNLabel => "c~{cr,N}";
        public string K1Label => "k~{1}";
        /// <summary>
        /// Design method 3 prints f~{ck}. All other methods print f ’~{c}.
        /// </summary>
        public string FckLabel { 
            get 
            {
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "f~{ck}";
                }
                else
                {
                    return "f ’~{c}";
                }
            }
        }
        public string FckcylLabel
        {
            get
            {
                // Same switch as FckLabel, for the cylinder strength label.
                if (Shared.Globals.Default.SelectedDesignMethod.Value == 3)
                {
                    return "f~{ck,cyl}";
                }
                else
                {
                    return "f ’~{c,cyl}";
                }
            }
        }

        public string N0RkcLabel => "N^{0}~{Rk,c}";
        public string NRkcLabel => "N~{Rk,c}";
        public string NRkspLabel => "N~{Rk,sp}";
        public string γMcLabel => "γ~{Mc}";
        public string NRdcLabel => "N~{Rd,c}";
        public string NEdLabel => "N~{Ed}";
        #endregion Concrete Breakout
        #region Pullout
        public string NRkpLabel => "N~{Rk,p}";
        public string γMpLabel => "γ~{Mp}";
        public string NRdpLabel => "N~{Rd,p}";
        public string ApNLabel => "A~{p,N}";
        public string A0pNLabel => "A^{0}~{p,N}";
        public string ΨsNaLabel => "Ψ~{s,Na}";
        public string ΨreNaLabel => "Ψ~{re,Na}";
        public string αsusLabel => "α~{sus}";
        public string ΨsusLabel => "Ψ~{sus}";
        public string τRkLabel => "τ~{Rk}";
        public string CcrNpLabel => "c~{cr,Np}";
        #endregion Pullout
        #region Splitting
        public string N0RkpLabel => "N^{0}~{Rk,p}";
        public string N0RkspLabel => "N^{0}~{Rk,sp}";
        public string ΨhspLabel => "Ψ~{h,sp}";
        public string ScrspLabel => "s~{cr,sp}";
        public string CcrspLabel => "c~{cr,sp}";
        public string γMspLabel => "δ~{Msp}";
        public string NRdspLabel => "N~{Rd,sp}";
        #endregion Splitting
        #region Steel Failure with Lever
        public string V0RksLabel => "V^{0}~{Rk,s}";
        public string K7Label => "k~{7}";

        public string VRksLabel => "V~{Rk,s}";
        public string αgapLabel => "α~{gap}";
        public string γVreqDLSLabel => "δ~{V,req(DLS)}";
        public string γVseiDLSLabel => "δ~{V,sei(DLS)}";
        public string VRdsLabel => "V~{Rd,s}";
        public string VEdLabel => "V~{Ed}";
        public string αmLabel => "α~{m}";
        public string WelLabel => "W~{el}";
        public string FukLabel => "f~{uk}";
        public string LaLabel => "l~{a}";
        public string MRksLabel => "M~{Rk,s}";
        public string K8Label => "k~{8}";
        public string VRkcpLabel => "V~{Rk,cp}";
        public string VRdcpLabel => "V~{Rd,cp}";
        public string ScrNpLabel => "s~{cr,Np}";
        #endregion Steel Failure with Lever
        #region Concrete Edge
        public string AcVLabel => "A~{c,V}";
        public string A0cVLabel => "A^{0}~{c,V}";
        public string ΨsVLabel => "Ψ~{s,V}";
        public string ΨαVLabel => "Ψ~{α,V}";
        public string ΨreVLabel => "Ψ~{re,V}";
        public string K9Label => "k~{9}";
        public string LfLabel => "l~{f}";
        public string C1Label => "c~{1}";
        public string V0RkcLabel => "V^{0}~{Rk,c}";
        public string VRkcLabel => "V~{Rk,c}";
        public string VRdcLabel => "V~{Rd,c}";
        public string VEdxLabel => "V~{Ed,x}";
        public string VEdyLabel => "V~{Ed,y}";
        public string MEdzLabel => "M~{Ed,z}";
        public string MEdxLabel => "M~{Ed,x}";
        public string MEdyLabel => "M~{Ed,y}";

        #endregion Concrete Edge

        #endregion LabelTexts

        #region Report Equation Labels
        //label for the labels
        public string NEdNRdsLabel => "N~{Ed} / N~{Rd,s}";
        /// <summary>
        /// Utilization ratio labels. These are fixed markup strings that the design method does not
        /// change.
        /// </summary>
        public string NEdNRdseqLabel => "N~{Ed} / N~{Rd,s,eq}";
        public string VEdVRdsLabel => "V~{Ed} / V~{Rd,s}";
        public string VEdVRdseqLabel => "V~{Ed} / V~{Rd,s,eq}";
        public string NEdNRdiLabel => "N~{Ed} / N~{Rd,i}";
        public string NEdNRdieqLabel => "N~{Ed} / N~{Rd,i.eq}";
        public string VEdVRdiLabel => "V~{Ed} / V~{Rd,i}";
        public string VEdVRdieqLabel => "V~{Ed} / V~{Rd,i,eq}";

        /// <summary>
        /// Fixed ductility expressions that do not depend on method or unit.
        /// </summary>
        public string CEN_AnchorDuctility_Result1 => "0.7 ∙ (R~{k,conc,eq} / γ~{inst})";
        public string CEN_AnchorDuctility_Result2 => "R~{k,s,eq} / E^{h}~{d}";
        public string CEN_AnchorDuctility_Result3 => "0.7 ∙ (R~{k,conc,eq}) / (E^{g}~{d} ∙ γ~{inst})";
        public string ΦMsLabel => "φ~{Ms}";
        public string ΦMcLabel => "φ~{Mc}";
        public string ΦMpLabel => "φ~{Mp}";
        public string ΦMspLabel => "φ~{Msp}";

        #endregion Report Equation Labels

        /// <summary>
        /// Ductility ratio texts. The CSA variants use N~{fa} and 1.1N~{sar} in place of N~{ua} and
        /// 1.2N~{sa}.
        /// </summary>
        public string AnchorDuctilityEqu1 => "N~{ua}/1.2N~{sa}";
        public string AnchorDuctilityEqu2 => "N~{ua}/N~{n}";
        public string CSAAnchorDuctilityEqu1 => "N~{fa}/1.1N~{sar}";
        public string CSAAnchorDuctilityEqu2 => "N~{f}/N~{n}";
        /// <summary>
        /// Localized on each read, like the other label properties.
        /// </summary>
        public string DetailsLabel => LocalizedText.DetailsLabel;
        private void TriggerCalculation(string name, object v)
        {
            // All four global and local conditions must hold: CanCalculate true, no language
            // change and no main unit switch in progress, and the 3D model already triggered. When
            // they do not, the call does nothing. The name and value parameters are never read.
            if (CanCalculate && Shared.Globals.Default.IsLangChanged == false && Shared.Globals.Default.MainUnitSwitched == false && Shared.Globals.Default.Is3DModelTriggered == true)
            {
                // The call goes to the shared MasonryCMUWall instance and passes nothing from this
                // object. What it recalculates is decided there.
                MasonryCMUWall.Instance.CalculateCMUWall();
            }
        }

        #region general labels

        /// <summary>
        /// These headings are read from LocalizedText on every access. They are read-only and never
        /// saved.
        /// </summary>
        public string Masonry => LocalizedText.Masonry;

        public  string Ledger => LocalizedText.Ledger;

        public string MasonryStructure => LocalizedText.MasonryStructure;

        public string MasonryCondition => LocalizedText.MasonryCondition;

        public string UnitType => LocalizedText.UnitType;

        public string SteelProfile => LocalizedText.SteelProfile;

        public string UnitState => LocalizedText.UnitState;

        public string TensionProof => LocalizedText.TensionProof;

        public string ShearProof => LocalizedText.ShearProof;

        public string Wall => LocalizedText.Wall;

        public string Resultant => LocalizedText.Resultant;

        public string SteelBasePlate => LocalizedText.SteelBasePlate;

        public string Cracked => LocalizedText.Cracked;

        public string Crushing => LocalizedText.Crushing;

        public string Grouted => LocalizedText.Grouted;

        public string MasonryUnitForm => LocalizedText.MasonryUnitForm;

        public string MasonryUnitSize => LocalizedText.MasonryUnitSize;

        public string MasonryStrength => LocalizedText.MasonryStrength;

        public string MasonryGrouting => LocalizedText.MasonryGrouting;

        public string MasonryCracking => LocalizedText.MasonryCracking;

        public string Fixture => LocalizedText.Fixture;

        public string FixtureLocation => LocalizedText.FixtureLocation;

        public string FixtureType => LocalizedText.FixtureType;

        public string ReportFixtureType => LocalizedText.ReportFixtureType;

        public string ReportFixtureLocation => LocalizedText.ReportFixtureLocation;

        public string UnitlbsImp => LocalizedText.UnitlbsImp;

        public string Unitlbf => LocalizedText.Unitlbf;

        public string MasonryUnitftlbs => LocalizedText.MasonryUnitftlbs;

        public string UnitftlbsImpReport => LocalizedText.UnitftlbsImpReport;

        public string AnchorageStrength => LocalizedText.AnchorageStrength;

        public string Sustained => LocalizedText.Sustained;

        #endregion

        /// <summary>
        /// More localized report headings, each read on access.
        /// </summary>
        public string GeometricConstraints => LocalizedText.GeometricConstraints;

        public string LedgerSize => LocalizedText.LedgerSize;

        public string FixThickness => LocalizedText.FixThickness;

        public string LedgerOrientation => LocalizedText.LedgerOrientation;

        public string FixtureMaterial => LocalizedText.FixtureMaterial;

        #region Edge Reinforcement

        /// <summary>
        /// Display labels for the four edge reinforcement inputs. The values themselves are
        /// FixtureEdgeXM and its siblings.
        /// </summary>
        public string FixtureEdgeXMLabel => LocalizedText.FixtureEdgeXM;

        public string FixtureEdgeXPLabel => LocalizedText.FixtureEdgeXP;

        public string FixtureEdgeYMLabel => LocalizedText.FixtureEdgeYM;

        public string FixtureEdgeYPLabel => LocalizedText.FixtureEdgeYP;


        #endregion

        /// <summary>
        /// Attachment headings, read from LocalizedText.
        /// </summary>
        public string Attachment => LocalizedText.Attachment;

        public string AttachmentType => LocalizedText.AttachmentType;

        public string AttachmentSize => LocalizedText.AttachmentSize;

        public string AttacPosition => LocalizedText.AttacPosition;

        public string AttachmentMaterial => LocalizedText.AttachmentMaterial;

        #region Edge reinforcement Report 
        /// <summary>
        /// Edge reinforcement report headings.
        /// </summary>
        public string EdgeReinforcementReports => LocalizedText.EdgeReinforcementReports;

        public string Edge => LocalizedText.Edge;
        #endregion

        public string Installation => LocalizedText.Installation;

        public string Layout => LocalizedText.Layout;

        public string EditLayout => LocalizedText.EditLayout;

        public string BoreholeMoistureLevel => LocalizedText.BoreholeMoistureLevel;

        public string TemperatureServiceRange => LocalizedText.TemperatureServiceRange;

        public string TemperatureRange => LocalizedText.TemperatureRange;

        public string Temperature => LocalizedText.Temperature;

        public string BraterioDesignAssist => LocalizedText.BraterioDesignAssist;

        public string ProjectNumberReport => LocalizedText.ProjectNumberReport;

        public string Message1Reports => LocalizedText.Message1Reports;

        public string MessageReports => LocalizedText.MessageReports;

        public string PostInstalledReinforcementBar => LocalizedText.PostInstalledReinforcementBar;

        /// <summary>
        /// Labels ending in ":" append the colon after the localized text. The plain variants
        /// without a colon are used where no colon is wanted.
        /// </summary>
        public string PEngineerLabel => LocalizedText.PEngineer + ":";

        public string DesignerAddressLabel => LocalizedText.DesignerAddress + ":";

        public string DesignerPhoneLabel => LocalizedText.DesignerPhone + ":";

        public string DesignerEmailLabel => LocalizedText.DesignerEmail + ":";

        public string ProjectNameLabel => LocalizedText.ProjectName + ":";

        public string ProjectAddressReportLabel => LocalizedText.ProjectAddressReport + ":";

        public string ProjectAddressLabel => LocalizedText.ProjectAddress + ":";

        public string CoverProjectCompanyLabel => LocalizedText.CompanyCoverReport + ":";

        public string ProjectCommentsLabel => LocalizedText.ProjectComments + ":";

        public string CoverProjectAddressLabel => LocalizedText.DesignerAddress + ":";

        public string CoverProjectPhoneLabel => LocalizedText.DesignerPhone + ":";

        public string CoverProjectNameLabel => LocalizedText.DesignerName + ":";

        public string CoverProjectEmailLabel => LocalizedText.DesignerEmail + ":";

        public string CoverProjectRefLabel => LocalizedText.DesignerRefNumber + ":";

        public string LocationAddress => LocalizedText.LocationAddressReport + ":";

        public string AdditionalNotesLabel => LocalizedText.AdditionalNotes + ":";

        public string SelectedAnchorReportsLabel => LocalizedText.SelectedAnchorReports + ":";

        public string BrandHeaderLabel => LocalizedText.BrandHeader + ":";

        public string MaterialLabel => LocalizedText.Material + ":";

        public string MaterialNameLabel => LocalizedText.Material;

        public string EmbedmentHeaderLabel => LocalizedText.EmbedmentHeader + ":";

        public string ApprovalLabel => LocalizedText.Approval + ":";

        public string IssuedRevisionLabel => LocalizedText.IssuedRevision + ":";

        public string DrillMethodReportsLabel => LocalizedText.DrillMethodReports + ":";

        public string DesignMethodReportsLabel => LocalizedText.DesignMethodReports + ":";

        public string LoadCombinationsReportsLabel => LocalizedText.LoadCombinationsReports + ":";

        public string ShearLabelLabel => LocalizedText.ShearLabel + ":";

        public string TensionLabelLabel => LocalizedText.TensionLabel + ":";

        public string SeismicLoadingReportsLabel => LocalizedText.SeismicLoadingReports + ":";

        public string ReinforcementReportsLabel => LocalizedText.ReinforcementReports + ":";

        public string TypeLabel => LocalizedText.Type + ":";

        public string Spacing => LocalizedText.Spacing;

        public string ShearLabel => LocalizedText.ShearLabel;

        public string TensionLabel => LocalizedText.TensionLabel;

        public string ConcreteCoversReports => LocalizedText.ConcreteCoversReports + ":";

        public string ControlsBreakoutReports => LocalizedText.ControlsBreakoutReports;

        public string BasePlateReportsLabel => LocalizedText.BasePlateReports + ":";

        public string SizingReports => LocalizedText.SizingReports;

        public string Thickness => LocalizedText.Thickness;

        public string Length => LocalizedText.Length;

        public string Width => LocalizedText.Width;

        public string StandoffReports => LocalizedText.StandoffReports;

        public string Height => LocalizedText.Height;

        public string StrengthL => LocalizedText.Strength;

        public string ProfileReportsLabel => LocalizedText.ProfileReports + ":";

        public string StrengthLabel => LocalizedText.Strength + ":";

        public string ConcreteReportsLabel => LocalizedText.ConcreteReports + ":";

        public string TorquedAnchorBoltReportsLabel => LocalizedText.TorquedAnchorBoltReports + ":";

        public string EndCoverReportsLabel => LocalizedText.EndCoverReports + ":";

        public string BaseCoverReportsLabel => LocalizedText.BaseCoverReports + ":";

        public string HoleConditionLabel => LocalizedText.HoleCondition + ":";

        public string MaxServiceTemperatureReportsLabel => LocalizedText.MaxServiceTemperatureReports + ":";

        public string LongTermLabel => LocalizedText.LongTerm + ":";

        public string ShortTermLabel => LocalizedText.ShortTerm + ":";

        public string Supplemental => LocalizedText.Supplemental;

        public string ControlsReports => LocalizedText.ControlsReports;

        public string NotokReports => LocalizedText.NotokReports;

        public string TensionLoadingReports => LocalizedText.TensionLoadingReports;

        public string DesignProof => LocalizedText.DesignProof;

        /// <summary>
        /// The force unit text LocalizedText.Unitlbf is always added in parentheses, whatever
        /// design unit is selected.
        /// </summary>
        public string Demand => LocalizedText.Demand + " ( " + LocalizedText.Unitlbf + " ) "; 
        public string Capacity => LocalizedText.Capacity + " ( " + LocalizedText.Unitlbf + " ) ";

        public string DemandLbl => LocalizedText.Demand;

        public string CapacityLbl => LocalizedText.Capacity;

        /// <summary>
        /// Adds " (%)" to the localized word for the report column. Utilization below is the bare
        /// word.
        /// </summary>
        public string UtilizationReport => LocalizedText.Utilization + " (%)";
        public string Utilization => LocalizedText.Utilization;

        public string StatusReports => LocalizedText.StatusReports;

        public string CriticalReports => LocalizedText.CriticalReports;

        public string WorkingLife => LocalizedText.WorkingLife + ":";

        public string BtnOk => LocalizedText.BtnOk;

        public string SteelStrength => LocalizedText.SteelStrength;

        public string SteelVerification => LocalizedText.SteelVerification;

        public string VerificationOfModes => LocalizedText.VerificationOfModes;

        public string ConcreteBreakoutStrength => LocalizedText.ConcreteBreakoutStrength;

        public string SteelDuctilityRequirementReports => LocalizedText.SteelDuctilityRequirementReports;

        public string PulloutStrength => LocalizedText.PulloutStrength;

        public string ShearLoadingReports => LocalizedText.ShearLoadingReports;

        public string SteelStrengthLeverReports => LocalizedText.SteelStrengthLeverReports;

        public string PryoutStrength => LocalizedText.PryoutStrength;

        public string LedgerStrength => LocalizedText.LedgerStrength;

        public string SigmaExp => LocalizedText.SigmaExp;

        public string CaseId => LocalizedText.CaseId;

        public string UnCracked => LocalizedText.UnCracked;

        public string Hollow => LocalizedText.Hollow;

        public string CrushingStrength => LocalizedText.CrushingStrength;

        public string PSICLabel => LocalizedText.PSICLabel;

        public string ShearLoadReports => LocalizedText.ShearLoadReports;

        public string Y => LocalizedText.Y;

        public string ShearYReports => LocalizedText.ShearYReports;

        public string ShearXReports => LocalizedText.ShearXReports;

        public string ResultingAnchorReports => LocalizedText.ResultingAnchorReports;

        public string AnchorCoordinates => LocalizedText.AnchorCoordinates;

        public string ComponentShearReports => LocalizedText.ComponentShearReports;

        public string TensionLoadReports => LocalizedText.TensionLoadReports;

        public string X => LocalizedText.X;

        public string AnchorDuctilityRequirementsReports => LocalizedText.AnchorDuctilityRequirementsReports + ":";

        public string DuctilityCheckSatisfiedReports => LocalizedText.DuctilityCheckSatisfiedReports;

        public string DuctilityCheckNotSatisfiedReports => LocalizedText.DuctilityCheckNotSatisfiedReports;

        public string AnchorReports => LocalizedText.AnchorReports;

        public string ResultsReport => LocalizedText.ResultsReport;

        public string EquationsReports => LocalizedText.EquationsReports;

        public string R => LocalizedText.R;

        public string CombinedPullOutConcreteStrengthReports => LocalizedText.CombinedPullOutConcreteStrengthReports;

        public string SplittingReports => LocalizedText.SplittingReports;

        public string SustainedLoadingReportsLabel => LocalizedText.SustainedLoadingReports + ":";

        public string SeismicDesignCategoryReportsLabel => LocalizedText.SeismicDesignCategoryReports + ":";

        public string SeismicDesignTypeReportsLabel => LocalizedText.SeismicDesignTypeReports + ":";

        public string VariablesReports => LocalizedText.VariablesReports;

        public string SteelStrengthLabel => LocalizedText.SteelStrength + ":";

        public string PulloutStrengthLabel => LocalizedText.PulloutStrength + ":";

        public string BondStrengthLabel => LocalizedText.BondStrength + ":";

        public string BondStrength => LocalizedText.BondStrength;

        public string SustainedLoadBondStrengthReports => LocalizedText.SustainedLoadBondStrengthReports;

        public string SustainedTensionLoadReportsLabel => LocalizedText.SustainedTensionLoadReports + ":";

        public string DReports => LocalizedText.DReports;

        public string NuReports => LocalizedText.NuReports;

        public string ExReports => LocalizedText.ExReports;

        public string EyReports => LocalizedText.EyReports;

        public string SideFaceBlowoutReports => LocalizedText.SideFaceBlowoutReports;

        public string WelReports => LocalizedText.WelReports;

        public string SteelStrengthLeverArmReports => LocalizedText.SteelStrengthLeverArmReports;

        public string ConcreteBreakoutStrengthLabel => LocalizedText.ConcreteBreakoutStrength + ":";

        public string SplitCEN => LocalizedText.SplitCEN;

        public string Direction => LocalizedText.Direction;

        public string PryoutStrengthLabel => LocalizedText.PryoutStrength + ":";

        public string DimensionsLabel => LocalizedText.Dimensions + ":";

        public string SurfaceLabel => LocalizedText.Surface + ":";

        public string CenterofGravityLabel => LocalizedText.CenterofGravity + ":";

        public string NotRecommendedReports => LocalizedText.NotRecommendedReports;

        public string XxReports => LocalizedText.XxReports;

        public string AnchorDesignCriteriaReports => LocalizedText.AnchorDesignCriteriaReports;

        public string AnchorDesignReports => LocalizedText.AnchorDesignReports;

        public string OnlyShortTermReportsLabel => LocalizedText.OnlyShortTermReports + ":";

        /// <summary>
        /// Fixed number prefix in front of the localized heading, in the same style as the numbered
        /// section headings further down.
        /// </summary>
        public string EquipmentInformation => "5." + LocalizedText.EquipmentInformation;

        public string ShortInchMeasurementImp => LocalizedText.ShortInchMeasurementImp;

        public string ShortInchMeasurementXImp => LocalizedText.ShortInchMeasurementImp;

        public string ShortInchMeasurementYImp => LocalizedText.ShortInchMeasurementImp;

        public string SelectedAnchorApprovalLabel => LocalizedText.SelectedAnchorApproval + ":";

        public string ApprovalReportLabel => LocalizedText.ApprovalReport + ":";

        public string OnlyFrontRowReports => LocalizedText.OnlyFrontRowReports;

        public string Yreports => LocalizedText.Yreports;

        public string XDirectionReports => LocalizedText.XDirectionReports;

        public string ConsiderLoadReversalReports => LocalizedText.ConsiderLoadReversalReports;

        public string MsReports => LocalizedText.MsReports;

        public string DesignLoadsReports => LocalizedText.DesignLoadsReports;

        public string LoadReversal => LocalizedText.LoadReversal;

        public string ControllingReports => LocalizedText.ControllingReports;

        public string ConsiderSustainedLoadingReports => LocalizedText.ConsiderSustainedLoadingReports;

        public string MaxconcretestressReportsLabel => LocalizedText.MaxconcretestressReports + ":";

        public string AnchorEccentricityReports => LocalizedText.AnchorEccentricityReports;

        public string SeismicForceParameters => LocalizedText.SeismicForceParameters;

        public string ResponseModificationFactor => LocalizedText.ResponseModificationFactor;

        public string ComponentAmplificationFactor => LocalizedText.ComponentAmplificationFactor;

        public string NormalizedComponentHeight => LocalizedText.NormalizedComponentHeight;

        public string OverstrengthFactorReports => LocalizedText.OverstrengthFactorReports;

        public string HorizontalSeismicDesignForce => LocalizedText.HorizontalSeismicDesignForce;

        public string HorizontalSeismicDesignAcceleration => LocalizedText.HorizontalSeismicDesignAcceleration;

        public string VerticalSeismicDesignForce => LocalizedText.VerticalSeismicDesignForce;

        public string VerticalSeismicDesignAcceleration => LocalizedText.VerticalSeismicDesignAcceleration;

        public string WindForceParameters => LocalizedText.WindForceParameters;

        public string Exposure => LocalizedText.Exposure;

        public string g => LocalizedText.G;

        public string BasisWindSpeed => LocalizedText.BasisWindSpeed;

        public string HeightofTopographical => LocalizedText.HeightofTopographical;

        public string VelocityPressureExposure => LocalizedText.VelocityPressureExposure;

        public string VelocityPressure => LocalizedText.VelocityPressure;

        public string NetForceCoefficient => LocalizedText.NetForceCoefficient;

        public string HorizontalWindDesignForce => LocalizedText.HorizontalWindDesignForce;

        public string HorizontalWindDesignPressure => LocalizedText.HorizontalWindDesignPressure;

        public string VerticalWindDesignForce => LocalizedText.VerticalWindDesignForce;

        public string VerticalWindDesignPressure => LocalizedText.VerticalWindDesignPressure;

        public string WindDirectionalityFactor => LocalizedText.WindDirectionalityFactor;

        public string ComponentImportanceFactor => LocalizedText.ComponentImportanceFactor;

        public string SpectralAccelerationReports => LocalizedText.SpectralAccelerationReports;

        public string MaxConcreteReportsLabel => LocalizedText.MaxConcreteReports + ":";

        public string ResultingTensionReports => LocalizedText.ResultingTensionReports + ":";

        public string ProfileEccentricityReports => LocalizedText.ProfileEccentricityReports;

        public string PassReport => LocalizedText.PassReports;

        public string FailReport => LocalizedText.FailReports;

        public string ResultingCompressionReportsLabel => LocalizedText.ResultingCompressionReports + ":";

        /// <summary>
        /// Numbered "12." when a Force object is present and "10." when force is null.
        /// </summary>
        public string InteractionofTensionReports
        {
            get
            {
                if (force != null)
                {
                    return "12." + LocalizedText.InteractionofTensionReports;
                }
                else
                {
                    return "10." + LocalizedText.InteractionofTensionReports;
                }
            }
            
        }

        public string DesignProofShearLoadingReports
        {
            get
            {
                // Numbered "11." with a Force object and "9." without one.
                if (force != null)
                {
                    return "11." + LocalizedText.DesignProofShearLoadingReports;
                }
                else
                {
                    return "9." + LocalizedText.DesignProofShearLoadingReports;
                }
            }
            
        }

        public string DesignProofTensionLoadingReports
        {
            get
            {
                // Numbered "10." with a Force object and "8." without one.
                if (force != null)
                {
                    return "10." + LocalizedText.DesignProofTensionLoadingReports;
                }
                else
                {
                    return "8." + LocalizedText.DesignProofTensionLoadingReports;
                }
            }
            
        }

        public string LoadDistributionReports
        {
            get
            {
                // Fixed section numbers that do not depend on force: load distribution 7,
                // equipment loading 10, load condition 8, warnings 11, summary 6.
                return "7." + LocalizedText.LoadDistributionReports;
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
                return "11." + LocalizedText.WarningsandRemarksReports;
            }
           
        }

        public string SummaryResultsReports
        {
            get
            {
                return "6." + LocalizedText.SummaryResultsReports;
            }
           
        }

        /// <summary>
        /// Fixed numbers 1 to 5 for the opening report sections.
        /// </summary>
        public string GeometricConditionsReports => "5." + LocalizedText.GeometricConditionsReports;

        public string BaseMaterialInfoReports => "4." + LocalizedText.BaseMaterialInfoReports;

        public string DesignPrinciplesReports => "3." + LocalizedText.DesignPrinciplesReports;

        public string SelectedAnchorInformation => "2." + LocalizedText.SelectedAnchorInformation;

        public string ProjectInformationReport => "1." + LocalizedText.ProjectInformationReport;

        public string DCompanyLabel => LocalizedText.DCompany + ":";

        public string CompanyLabel => LocalizedText.Company + ":";

        /// <summary>
        /// Localized labels for the three shear breakout cases.
        /// </summary>
        public string ShearBreakoutCase3Control => LocalizedText.ShearBreakoutCase3;

        public string ShearBreakoutCase2Control => LocalizedText.ShearBreakoutCase2;

        public string ShearBreakoutCase1Control => LocalizedText.ShearBreakoutCase1;


        public string HammerDrilledReports => LocalizedText.HammerDrilledReports;

        /// <summary>
        /// Plain int saved with the design. This class does not compare it with the global unit.
        /// </summary>
        public int SavedDesignUnitValue { get; set; }


        private bool _isBendingCheck;
        public bool IsBendingCheck
        {
            get
            {
                return _isBendingCheck;
            }
            set
            {
                if (value != _isBendingCheck)
                {
                    _isBendingCheck = value;
                }
                // The bending check switch recalculates on every assignment.
                TriggerCalculation(nameof(IsBendingCheck), IsBendingCheck);

            }

        }
        private double _eccentricityX;
        public double EccentricityX
        {
            get
            {
                return _eccentricityX;
            }
            set
            {
                if (value != _eccentricityX)
                {
                    _eccentricityX = value;
                }
                // Both eccentricity setters raise the global flag around the calculation, like
                // EccentricInX and EccentricInY.
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(EccentricityX), EccentricityX);
                Shared.Globals.Default.IsCalcallSetActive = false;

            }
        }

        private double _eccentricityY;
        public double EccentricityY
        {
            get
            {
                return _eccentricityY;
            }
            set
            {
                if (value != _eccentricityY)
                {
                    _eccentricityY = value;
                }
                Shared.Globals.Default.IsCalcallSetActive = true;
                TriggerCalculation(nameof(EccentricityY), EccentricityY);
                Shared.Globals.Default.IsCalcallSetActive = false;

            }
        }

        /// <summary>
        /// Plain stored values. They start no calculation.
        /// </summary>
        public double DefaultEdgeValue { get; set; }

        public bool IsEdgeCyPlus { get; set; }


        /// <summary>
        /// Starts true on a new object and stays true when XmlSerializer reads a file without this
        /// element.
        /// </summary>
        public bool IsForceResolved { get; set; } = true;

        /// <summary>
        /// The field is excluded from binary serialization, which keeps subscribers from being
        /// serialized with the object: a binary copy (calculate all) starts with no handler at all.
        /// </summary>
        [field: NonSerialized] public event PropertyChangedEventHandler PropertyChanged = (a, b) => { };
        private void RaisePropertyChanged(string propertyName)
        {
            // The event starts with an empty handler, but a binary copy skips that initializer and
            // has a null event field. The null-conditional call covers that case.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// A calculated result holds delegates, which a binary copy cannot take: a copy starts with
        /// an empty result, without a strength result, as the copy's own calculation fills it.
        /// </summary>
        [XmlIgnore][field: NonSerialized] public CalculationResult Result { get; set; } = new CalculationResult();
        /// <summary>
        /// Binary deserialization calls this method, and XmlSerializer does not. It gives the copy
        /// a fresh CalculationResult with crResult set to null, so CNaReportValue reads 0.0 until a
        /// new calculation fills the result.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized] private void ResultOnDeserialized(System.Runtime.Serialization.StreamingContext context) => Result = new CalculationResult { crResult = null };
        /// <summary>
        /// [XmlIgnore] keeps joint coordinates out of the XML file. They are not marked
        /// [NonSerialized], so a binary copy still carries them.
        /// </summary>
        [XmlIgnore] public List<JointCoordinates> JointCoordinates { get; set; } = new List<JointCoordinates>();
        /// <summary>
        /// Base folder for every equation image loaded above, taken from the application folder at
        /// construction. As a public field, XmlSerializer also writes it and reads it back, so a
        /// loaded design holds the folder stored in its file.
        /// </summary>
        public string path = Shared.Utilities.GetApplicationFolder();

        /// <summary>
        /// Both flags are computed from the global design unit when the object is constructed. A
        /// saved value replaces them on load. Unit 2 sets the metric flag, and unit 1 sets the
        /// imperial flag.
        /// </summary>
        public bool ShowMetricEquationOnReport { get; set; } = Globals.Default.ToCurrentDesignUnit == 2;

        public bool ShowImperialEquationOnReport { get; set; } = Globals.Default.ToCurrentDesignUnit == 1;
    }


}
