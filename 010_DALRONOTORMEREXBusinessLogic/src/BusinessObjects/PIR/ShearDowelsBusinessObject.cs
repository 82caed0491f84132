using System;
using System.Globalization;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessObject;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR
{
    [Serializable]
    public class ShearDowelsBusinessObject
    {
        #region Parameters

        /// <summary>
        /// True if interactive user inputs should trigger a recalculation of the property cause
        /// </summary>
        [XmlIgnore]
        public bool CanCalculate { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShearDowelsBusinessObject"/> class.
        /// </summary>
        public ShearDowelsBusinessObject()
        {
            // Default yield in psi, used until an insert material supplies its own. CanCalculate
            // is still false here, so no calculation starts.
            PI_Yield = 4000;
        }

        private string _fileUniqueID;
        public string FileUniqueID
        {
            get { return _fileUniqueID; }

            set
            {
                _fileUniqueID = value;
            }
        }

        private DateTime _fileCreatedDate;
        public DateTime FileCreatedDate
        {
            get { return _fileCreatedDate; }

            set
            {
                _fileCreatedDate = value;
            }
        }

        private DateTime _fileUpdatedDate;
        public DateTime FileUpdatedDate
        {
            get { return _fileUpdatedDate; }

            set
            {
                _fileUpdatedDate = value;
            }
        }


        private int _pi_Yield;

        /// <summary>
        /// Hilti Profis: Shear Dowels: Steel Material - Yield [psi]
        /// </summary>
        public int PI_Yield
        {
            get => _pi_Yield;
            set
            {
                // The check only avoids rewriting the field. Recalculation below happens either
                // way.
                if (value != _pi_Yield)
                {
                    _pi_Yield = value;
                }
                // This sits outside the change check, so assigning the current yield still
                // requests a recalculation.
                TriggerCalculation(nameof(PI_Yield), PI_Yield);
            }

        }

        /// <summary>
        /// Profis ~ Anchor PIR ~ Steel material
        /// </summary>
        private Material _selectedMaterial;

        public Material SelectedMaterial
        {
            get => _selectedMaterial;
            set
            {
                _selectedMaterial = value;
                // Calculation runs before warnings, so validation sees a result that already
                // reflects the new material.
                TriggerCalculation(nameof(SelectedMaterial), SelectedMaterial);
                TriggerWarnings(nameof(SelectedMaterial), SelectedMaterial);
            }
        }

        private double _lambdaA;
        /// <summary>
        /// Profis ~ Anchor PIR ~ lambda a, po-value
        /// </summary>
        public double LambdaA
        {
            get => _lambdaA;
            set
            {
                _lambdaA = value;
                TriggerCalculation(nameof(LambdaA), LambdaA);
            }
        }

        private State _selectedState;

        /// <summary>
        /// Profis ~ Anchor parameters (PIR) ~ States
        /// </summary>
        public State SelectedState
        {
            get => _selectedState;
            set
            {
                _selectedState = value;
                TriggerCalculation(nameof(SelectedState), SelectedState);
            }
        }

        private double _strength;

        /// <summary>
        /// Strength (psi) of base material.
        /// </summary>
        public double Strength
        {
            get => _strength;
            set
            {
                _strength = value;
                TriggerCalculation(nameof(Strength), Strength);
            }
        }

        private double _materialTemperature;
        /// <summary>
        /// Profis ~ Anchor PIR ~ Material Temperature
        /// </summary>
        public double MaterialTemperature
        {
            get => _materialTemperature;
            set
            {
                _materialTemperature = value;
                TriggerCalculation(nameof(MaterialTemperature), MaterialTemperature);
            }
        }

        private DrillBitType _selectedDrillBitType;

        /// <summary>
        /// Profis ~ Input ~ Drill Bit Type
        /// </summary>
        public DrillBitType SelectedDrillBitType
        {
            get => _selectedDrillBitType;
            set
            {
                _selectedDrillBitType = value;
                // Calculation first, then the drill bit warnings.
                TriggerCalculation(nameof(SelectedDrillBitType), SelectedDrillBitType);
                TriggerWarnings(nameof(SelectedDrillBitType), SelectedDrillBitType);
            }
        }

        private HoleCondition _selectedHoleCondition;

        /// <summary>
        /// Profis ~ Inputs ~ Hole Condition
        /// </summary>
        public HoleCondition SelectedHoleCondition
        {
            get => _selectedHoleCondition;
            set
            {
                _selectedHoleCondition = value;
                TriggerCalculation(nameof(SelectedHoleCondition), SelectedHoleCondition);
            }
        }

        private int _adhesiveTemp;

        /// <summary>
        /// Profis - Anchor parameters (PIR/non-PIR) - Adhesive temp
        /// NOT USED IN ANY CALCULATION, DISPLAY PURPOSED
        /// </summary>
        public int AdhesiveTemp
        {
            get => _adhesiveTemp;
            set
            {
                _adhesiveTemp = value;
                TriggerCalculation(nameof(AdhesiveTemp), AdhesiveTemp);
            }
        }

        private bool _rpiRebarCoating;
        /// <summary>
        /// Profis ~ Anchor PIR ~ Rebar Coating
        /// </summary>
        public bool RPIRebarCoating
        {
            get => _rpiRebarCoating;
            set
            {
                _rpiRebarCoating = value;
                TriggerCalculation(nameof(RPIRebarCoating), RPIRebarCoating);
            }
        }

        private LocationFactor _locationFactor;
        /// <summary>
        /// Profis ~ Anchor PIR ~ Member Location
        /// </summary>
        public LocationFactor LocationFactor
        {
            get => _locationFactor;
            set
            {
                _locationFactor = value;
                TriggerCalculation(nameof(LocationFactor), LocationFactor);
            }
        }

        private bool _rpiExcess;
        /// <summary>
        /// True for use of PIR. Profis Localzed Text "rpiExcess". If rpiExcess is checked (true) then results show "(PIR).
        /// </summary>
        public bool RpiExcess
        {
            get => _rpiExcess;
            set
            {
                _rpiExcess = value;
                TriggerCalculation(nameof(RpiExcess), RpiExcess);
            }
        }

        private double _rpiAsReq;
        /// <summary>
        /// Profis ~ Anchor PIR ~ Area Required ~ 0.696 sq-in
        /// </summary>
        public double RPIAsReq
        {
            get => _rpiAsReq;
            set
            {
                _rpiAsReq = value;
                TriggerCalculation(nameof(RPIAsReq), RPIAsReq);
            }
        }

        private double _rpiAsProv;
        /// <summary>
        /// Profis ~ Anchor PIR ~ Area Provided
        /// </summary>
        public double RPIAsProv
        {
            get => _rpiAsProv;
            set
            {
                _rpiAsProv = value;
                TriggerCalculation(nameof(RPIAsProv), RPIAsProv);
            }
        }

        private double _wallWidth;
        /// <summary>
        /// Profis ~ Wall Width (parameter in -+) ~ wall width
        /// </summary>
        public double WallWidth
        {
            get => _wallWidth;
            set
            {
                // This setter and the geometry setters below recalculate only when the value
                // actually changes. Assigning the same value is a no-op.
                if (_wallWidth != value)
                {
                    _wallWidth = value;
                    TriggerCalculation(nameof(WallWidth), WallWidth);
                }
            }
        }

        private double _endCover;
        /// <summary>
        /// Profis ~ Concrete Block Location (pop up parameter) ~ end cover
        /// </summary>
        public double EndCover
        {
            get => _endCover;
            set
            {
                if (_endCover != value)
                {
                    _endCover = value;
                    TriggerCalculation(nameof(EndCover), EndCover);
                }
            }
        }

        private double _edgeDistance;
        /// <summary>
        /// Profis ~ Concrete Block Location (pop up parameter) ~ edge distance
        /// </summary>
        public double EdgeDistance
        {
            get => _edgeDistance;
            set
            {
                if (_edgeDistance != value)
                {
                    _edgeDistance = value;
                    TriggerCalculation(nameof(EdgeDistance), EdgeDistance);
                }
            }
        }

        private double _spacingX;
        /// <summary>
        /// Horizontal spacing (in inches).
        /// </summary>
        public double SpacingX
        {
            get => _spacingX;
            set
            {
                if (_spacingX != value)
                {
                    _spacingX = value;
                    TriggerCalculation(nameof(SpacingX), SpacingX);
                }
            }
        }

        private double _spacingY;
        /// <summary>
        /// Profis ~ Unit ~ Basic information ~ row spacing
        /// </summary>
        public double SpacingY
        {
            get => _spacingY;
            set
            {
                if (_spacingY != value)
                {
                    _spacingY = value;
                    TriggerCalculation(nameof(SpacingY), SpacingY);
                }
            }
        }

        private LoadCondition _selectedLoadCondition;

        /// <summary>
        /// Profis ~ Anchor Parameters (Non-PIR) ~ Steel failure mode
        /// </summary>
        public LoadCondition SelectedLoadCondition
        {
            get => _selectedLoadCondition;
            set
            {
                _selectedLoadCondition = value;
                TriggerCalculation(nameof(SelectedLoadCondition), SelectedLoadCondition);
            }
        }

        private AnchorModel _selectedAnchor;

        /// <summary>
        /// Profis ~ Anchor parameters (PIR/non-PIR) ~ Anchor type
        /// </summary>
        public AnchorModel SelectedAnchor
        {
            get => _selectedAnchor;
            set
            {
                _selectedAnchor = value;
                TriggerCalculation(nameof(SelectedAnchor), SelectedAnchor);

            }
        }

        private InsertMaterial _selectedInsertMaterial;

        /// <summary>
        /// Profis ~ Insert data (PIR) ~ Insert Material
        /// </summary>
        public InsertMaterial SelectedInsertMaterial
        {
            get => _selectedInsertMaterial;
            set
            {
                // There is no direct recalculation here. It comes from assigning PI_Yield, which
                // always triggers one. Reassigning the same material skips both the yield copy and
                // the calculation.
                if (_selectedInsertMaterial != value)
                {
                    _selectedInsertMaterial = value;
                    // Choosing an insert material overwrites any yield set by hand. A later
                    // PI_Yield assignment overrides it again. Clearing it to null keeps the yield.
                    if (value != null)
                        PI_Yield = value.MaterialYield;
                }
            }
        }

        private InsertSize _selectedInsertSize;

        /// <summary>
        /// Profis ~ Insert data (PIR) ~ Embedment Depth
        /// </summary>
        public InsertSize SelectedInsertSize
        {
            get => _selectedInsertSize;
            set
            {
                // Reference or equality check on the size. Only a different size triggers a
                // recalculation.
                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;
                    TriggerCalculation(nameof(SelectedInsertSize), SelectedInsertSize);
                }
            }
        }

        /// <summary>
        /// Hilti Profis ~ Title
        /// </summary>
        public PIRResultMessage PirResultMessage { get; set; }

        private DesignMethod _selectedDesignMethod;
        public DesignMethod SelectedDesignMethod
        {
            get => _selectedDesignMethod;
            set
            {
                // Design method, preset and notes are stored without recalculating or validating.
                // Changing them alone does not refresh results.
                if (value != _selectedDesignMethod)
                {
                    _selectedDesignMethod = value;
                }
            }
        }

        private DesignPresets _selectedDesignPreset;
        /// <summary>
        /// Profis ~ General
        /// </summary>
        public DesignPresets SelectedDesignPreset
        {
            get => _selectedDesignPreset;
            set
            {
                if (value != _selectedDesignPreset)
                {
                    _selectedDesignPreset = value;
                }
            }
        }

        private string _designNotes;
        /// <summary>
        /// Profis ~ Comment
        /// </summary>
        public string DesignNotes
        {
            get => _designNotes;
            set
            {
                if (value != _designNotes)
                {
                    _designNotes = value;
                }
            }
        }

        /// <summary>
        /// Profis ~ Title ~ Project
        /// </summary>
        public string DesignName { get; set; }

        /// <summary>
        /// Profis ~ Units
        /// </summary>
        public string DesignUnitValue { get; set; }

        /// <summary>
        /// Profis ~ Title ~ Design
        /// </summary>
        public string DesignType { get; set; }

        /// <summary>
        /// Profis ~ Application Version
        /// </summary>
        public string ApplicationVersion { get; set; }

        private string _designDate;
        /// <summary>
        /// Profis ~ Title
        /// </summary>
        public string DesignDate
        {
            get => _designDate;
            set
            {
                // Null, empty or blank values are kept as given, without parsing.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _designDate = value;
                }
                else if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out var date))
                {
                    _designDate = date.ToString("d", CultureInfo.CurrentCulture);
                }
                else
                {
                    _designDate = value;
                }
            }
        }

        /// <summary>
        /// Profis ~ Cover - Project Information
        /// </summary>
        public string ProjectName { get; set; }
        public string ProjectAddress { get; set; }
        public string Company { get; set; }
        public string ProjectEngineer { get; set; }

        /// <summary>
        /// Report labels are read on every access from the localized texts plus a trailing colon,
        /// so they follow the active language and are never stored.
        /// </summary>
        public string ProjectAddressLabel => LocalizedText.ProjectAddress + ":";
        public string CoverProjectCompanyLabel => LocalizedText.CompanyCoverReport + ":";
        public string ProjectCommentsLabel => LocalizedText.ProjectComments + ":";

        public string Address { get; set; }
        public string CoverProjectAddressLabel => LocalizedText.DesignerAddress + ":";
        public string CoverProjectPhoneLabel => LocalizedText.DesignerPhone + ":";

        public string CoverProjectNameLabel => LocalizedText.DesignerName + ":";
        public string CoverProjectEmailLabel => LocalizedText.DesignerEmail + ":";
        public string CoverProjectRefLabel => LocalizedText.DesignerRefNumber + ":";

        /// <summary>
        /// This is a label, not the address itself, even though its name has no Label suffix.
        /// </summary>
        public string LocationAddress => LocalizedText.LocationAddressReport + ":";
        public string Phone { get; set; }
        public string Email { get; set; }

        /// <summary>
        /// Image ~ Visual
        /// </summary>
        public byte[] VisualImage { get; set; }

        public byte[] SelectedAnchorImage { get; set; }

        public byte[] SelectedInsertImage { get; set; }

        /// <summary>
        /// Plain stored value with no calculation hook.
        /// </summary>
        public int SavedDesignUnitValue { get; set; }

        #endregion Parameters

        #region Private

        /// <summary>
        /// self-explanatory
        /// 1. Triggers the calculation in the respective page flow
        /// </summary>
        /// <param name="name"></param>
        /// <param name="v"></param>
        private void TriggerCalculation(string name, object v)
        {
            // CanCalculate defaults to false and is not serialized. Values set by the constructor
            // or while loading a saved file therefore never start a calculation, and the caller
            // must set it to true afterwards.
            if (CanCalculate)
            {
                // Recalculation runs only while this object is the active design type, so a shear
                // dowel input change never recalculates another preset's page.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.ShearDowels)
                {
                    // While the main unit system is being switched, each converted input would
                    // otherwise recalculate with a mix of old and new units. Calculation is
                    // skipped until the switch ends.
                    if (!Globals.Default.MainUnitSwitched)
                        ShearDowels.Instance.CalculateShearDowels();
                }
            }
        }

        /// <summary>
        /// self-explanatory
        /// 1. Calls the validation routines
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="property"></param>
        private void TriggerWarnings(string propertyName, object property)
        {
            // Warnings run whether or not CanCalculate is set, the preset matches or units are
            // switching. Every setter that calls this validates on load as well as on user input.
            ShearDowels.Instance.TriggerPostWarningsForShearDowels(propertyName, property);
        }

        #endregion Private
    }
}
