/*
 * Holds the inputs and cover-report details of one starter-bar design. It also decides when a
 * property change reruns the starter-bar calculation or its warning checks. Setters for
 * calculation inputs call TriggerCalculation. That helper runs
 * StarterBar.Instance.CalculateStarterBars only when three things hold: CanCalculate is true, the
 * app-wide Globals.Default preset is StarterBar, and MainUnitSwitched is false. Some setters also
 * call TriggerWarnings, which forwards the property name and value to StarterBar.Instance with no
 * gate at all. CanCalculate is excluded from XML, so it is false on a new or deserialized object
 * until a caller sets it. Metadata, report text and label properties trigger nothing.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessObject;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.StarterBars
{
    /// <summary>
    /// Properties with a public getter and setter are written by XmlSerializer; the get-only label
    /// properties further down are not, because they are rebuilt from localized text on each read.
    /// </summary>
    [Serializable]
    public class StarterBarBusinessObject
    {
        #region Parameters

        /// <summary>
        /// True if interactive user inputs should trigger a recalculation of the property cause
        /// </summary>
        [XmlIgnore]
        public bool CanCalculate { get; set; }

        /// <summary>
        /// Values other then 1000, 2000, 4000 and are custom values. If between 1 & 20 then -> Threads| else -> K-Factor
        /// </summary>
        public int Transverse_K_Factor { get; set; }

        /// <summary>
        /// Goes through the PI_Yield setter, so TriggerCalculation is called, but CanCalculate is
        /// still false here and nothing runs. On XML load, a stored PI_Yield assigned afterwards
        /// replaces this default.
        /// </summary>
        public StarterBarBusinessObject()
        {
            PI_Yield = 4000;
        }

        /// <summary>
        /// The three file-metadata properties are plain stores with no calculation or warning
        /// hooks, so changing them never reruns anything.
        /// </summary>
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
        private double _pi_Diameter;

        /// <summary>
        /// Profis ~ Anchor PIR ~ Diameter (inch)
        /// </summary>
        public double PI_Diameter
        {
            get => _pi_Diameter;
            set
            {
                if (value != _pi_Diameter)
                {
                    _pi_Diameter = value;
                }
                // Unlike Thickness, EndCover or SelectedInsertSize, this and the other PI_ setters
                // call TriggerCalculation on every assignment, even when the value is unchanged.
                // Rebinding the same value from the UI therefore still recalculates.
                TriggerCalculation(nameof(PI_Diameter), PI_Diameter);
            }
        }

        private bool _pi_Coated;

        /// <summary>
        /// Profis ~ Anchor PIR ~ Rebar Coating
        /// </summary>
        public bool PI_Coated
        {
            get => _pi_Coated;
            set
            {
                if (value != _pi_Coated)
                {
                    _pi_Coated = value;
                }
                TriggerCalculation(nameof(PI_Coated), PI_Coated);
            }
        }

        private double _pi_Spacing;

        /// <summary>
        /// Profis ~ Anchor PIR ~ Spacing
        /// </summary>
        public double PI_Spacing
        {
            get => _pi_Spacing;
            set
            {
                if (value != _pi_Spacing)
                {
                    _pi_Spacing = value;
                }
                TriggerCalculation(nameof(PI_Spacing), PI_Spacing);
            }
        }

        private double _pi_Edge_Distance;

        /// <summary>
        /// Profis ~ Anchor PIR ~ PI_Edge_Distance
        /// </summary>
        public double PI_Edge_Distance
        {
            get => _pi_Edge_Distance;
            set
            {
                if (value != _pi_Edge_Distance)
                {
                    _pi_Edge_Distance = value;
                }
                // The edge distance follows the same always-trigger pattern. Its recalculation is
                // gated only by the checks in TriggerCalculation, never by whether the value
                // changed.
                TriggerCalculation(nameof(PI_Edge_Distance), PI_Edge_Distance);
            }
        }

        private bool _pi_Excess_Reinforcement;

        /// <summary>
        /// Profis ~ Anchor PIR ~ Excess Reinforcement (PIR)
        /// </summary>
        public bool PI_Excess_Reinforcement
        {
            get => _pi_Excess_Reinforcement;
            set
            {
                if (value != _pi_Excess_Reinforcement)
                {
                    _pi_Excess_Reinforcement = value;
                }
                TriggerCalculation(nameof(PI_Excess_Reinforcement), PI_Excess_Reinforcement);
            }
        }

        private double _pi_Area_Required;

        /// <summary>
        /// Profis ~ Anchor PIR ~ Area Required
        /// </summary>
        public double PI_Area_Required
        {
            get => _pi_Area_Required;
            set
            {
                if (value != _pi_Area_Required)
                {
                    _pi_Area_Required = value;
                }
                TriggerCalculation(nameof(PI_Area_Required), PI_Area_Required);
            }
        }

        private double _pi_Area_Provided;

        /// <summary>
        /// Profis ~ Anchor PIR ~ Area Provided
        /// </summary>
        public double PI_Area_Provided
        {
            get => _pi_Area_Provided;
            set
            {
                if (value != _pi_Area_Provided)
                {
                    _pi_Area_Provided = value;
                }
                // With PI_Excess_Reinforcement and PI_Area_Required, this input only reaches the
                // calculation through the shared trigger. None of the three setters checks one
                // against another.
                TriggerCalculation(nameof(PI_Area_Provided), PI_Area_Provided);
            }
        }

        private int _pi_Yield;

        /// <summary>
        /// Hilti Profis: Starter Bars: Steel Material - Yield [psi]
        /// </summary>
        public int PI_Yield
        {
            get => _pi_Yield;
            set
            {
                if (value != _pi_Yield)
                {
                    _pi_Yield = value;
                }
                // Besides direct input, this setter is reached from the constructor and from
                // SelectedInsertMaterial. It triggers even on an unchanged value. For example, if
                // the current yield is 60000 and a material with MaterialYield 60000 is chosen,
                // the calculation still reruns.
                TriggerCalculation(nameof(PI_Yield), PI_Yield);
            }

        }

        private double _pi_Psi_T;

        /// <summary>
        /// Profis ~ pull out profis hidden parameter (parameter in -+) ~ psi, t
        /// </summary>
        public double PI_Psi_T
        {
            get => _pi_Psi_T;
            set
            {
                if (value != _pi_Psi_T)
                {
                    _pi_Psi_T = value;
                }
                TriggerCalculation(nameof(PI_Psi_T), PI_Psi_T);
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
                if (value != _lambdaA)
                {
                    _lambdaA = value;
                }
                TriggerCalculation(nameof(LambdaA), LambdaA);
            }
        }

        private double _base_Material_Strength;

        /// <summary>
        /// Profis ~ pull out profis hidden parameter (parameter in -+) ~ Base_Material Strength
        /// </summary>
        public double Base_Material_Strength
        {
            get => _base_Material_Strength;
            set
            {
                if (value != _base_Material_Strength)
                {
                    _base_Material_Strength = value;
                }
                TriggerCalculation(nameof(Base_Material_Strength), Base_Material_Strength);
            }
        }

        private Material _selectedMaterial;

        /// <summary>
        /// Profis ~ Anchor PIR ~ Steel Material
        /// </summary>
        public Material SelectedMaterial
        {
            get => _selectedMaterial;
            set
            {
                _selectedMaterial = value;
                // The calculation runs before the warnings, so the warning routine sees any
                // results this change produced. If CanCalculate is false, the calculation is
                // skipped but the warnings still run.
                TriggerCalculation(nameof(SelectedMaterial), SelectedMaterial);
                TriggerWarnings(nameof(SelectedMaterial), SelectedMaterial);
            }
        }

        private State _selectedState;

        public State SelectedState
        {
            get => _selectedState;
            set
            {
                // No hook is called here. Changing the state alone neither recalculates nor raises
                // warnings, so the new state only takes effect when some other input triggers a
                // calculation.
                _selectedState = value;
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
                // Warnings fire on every assignment, including ones made while CanCalculate is
                // false, such as during deserialization.
                TriggerWarnings(nameof(MaterialTemperature), MaterialTemperature);
            }
        }

        private bool _tieReinforcement;
        /// <summary>
        /// Profis ~ anchor parameters (PIR/Non-PIR) ~ Tie Reinforcement
        /// </summary>
        public bool TieReinforcement
        {
            get => _tieReinforcement;
            set
            {
                _tieReinforcement = value;
                // Only the calculation is triggered; tie reinforcement changes do not pass through
                // the warning routine.
                TriggerCalculation(nameof(TieReinforcement), TieReinforcement);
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
                // Calculation first, then warnings, as for the other inputs that call both hooks.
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
                // The hole condition uses the same calculate-then-warn order and runs even when
                // the value is unchanged.
                TriggerCalculation(nameof(SelectedHoleCondition), SelectedHoleCondition);
                TriggerWarnings(nameof(SelectedHoleCondition), SelectedHoleCondition);
            }
        }

        private int _adhesiveTemp;

        /// <summary>
        /// Profis ~ Anchor parameters (PIR/non-PIR) ~ Adhesive temp
        /// NOT USED IN ANY CALCULATION, DISPLAY PURPOSED
        /// </summary>
        public int AdhesiveTemp
        {
            get => _adhesiveTemp;
            set
            {
                _adhesiveTemp = value;
                // Despite its summary, this setter calls both hooks like any other input, so
                // changing it can still cause a recalculation and warnings.
                TriggerCalculation(nameof(AdhesiveTemp), AdhesiveTemp);
                TriggerWarnings(nameof(AdhesiveTemp), AdhesiveTemp);
            }
        }

        private double _thickness;

        /// <summary>
        /// Profis ~ pop-up values (inputs/pt) - Thickness
        /// </summary>
        public double Thickness
        {
            get => _thickness;
            set
            {
                // Exact double comparison: assigning the same value does nothing, while any
                // difference, however small, recalculates.
                if (_thickness != value)
                {
                    _thickness = value;
                    TriggerCalculation(nameof(Thickness), Thickness);
                }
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
                // Assigning the current material again skips the whole block, so PI_Yield is left
                // untouched.
                if (_selectedInsertMaterial != value)
                {
                    // This setter calls no trigger of its own. A recalculation happens only
                    // through the PI_Yield assignment below, so setting null recalculates nothing.
                    _selectedInsertMaterial = value;
                    // Overwrites any yield entered by hand with the material's yield; null keeps it.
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
                // Change-only trigger, like Thickness. An equal size assigned again does not
                // recalculate.
                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;
                    TriggerCalculation(nameof(SelectedInsertSize), SelectedInsertSize);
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
                // Change-only as well, unlike the PI_ distance inputs, which trigger on every
                // assignment.
                if (_endCover != value)
                {
                    _endCover = value;
                    TriggerCalculation(nameof(EndCover), EndCover);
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
                // Both hooks run on every assignment, with the calculation first.
                _selectedLoadCondition = value;
                TriggerCalculation(nameof(SelectedLoadCondition), SelectedLoadCondition);
                TriggerWarnings(nameof(SelectedLoadCondition), SelectedLoadCondition);
            }
        }

        private DesignClass1 _selectedDesignClass1;

        /// <summary>
        /// Profis ~ Anchor Parameters (Non-PIR) ~ Design Class 1 (seismic east/west)
        /// </summary>
        public DesignClass1 SelectedDesignClass1
        {
            get => _selectedDesignClass1;
            set
            {
                // Calculation only; the design class does not pass through the warning routine.
                _selectedDesignClass1 = value;
                TriggerCalculation(nameof(SelectedDesignClass1), SelectedDesignClass1);
            }
        }

        /// <summary>
        /// Hilti Profis ~ Title
        /// </summary>
        public PIRResultMessage PirResultMessage { get; set; }

        /// <summary>
        /// Profis ~ Title
        /// </summary>
        public DesignMethod SelectedDesignMethod { get; set; }

        /// <summary>
        /// Stored value only. TriggerCalculation reads Globals.Default.SelectedDesignPreset, not
        /// this property, so setting it here does not enable or disable recalculation.
        /// </summary>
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
                // Notes are report text only; no hook is called, so editing them never
                // recalculates.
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
                // Null, empty or whitespace input is stored exactly as given and is not
                // normalized.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _designDate = value;
                }
                else if (DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out var date))
                {
                    // A parseable value is re-rendered in the current culture's short date
                    // pattern, so any time of day is dropped. Parsing also uses the current
                    // culture, so the same text can be read differently, or not at all, under
                    // another culture.
                    _designDate = date.ToString("d", CultureInfo.CurrentCulture);
                }
                else
                {
                    // Text that does not parse as a date is kept verbatim instead of being
                    // rejected, so arbitrary strings can reach the report.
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
        /// Each label is built from the localized text plus a trailing colon on every read, so it
        /// follows the current language.
        /// </summary>
        public string ProjectAddressLabel => LocalizedText.ProjectAddress + ":";
        public string CoverProjectCompanyLabel => LocalizedText.CompanyCoverReport + ":";
        public string ProjectCommentsLabel => LocalizedText.ProjectComments + ":";

        /// <summary>
        /// Profis ~ Cover - Company Information
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// The designer-contact labels pair with Address, Phone and Email in the same way as the
        /// project labels above.
        /// </summary>
        public string CoverProjectAddressLabel => LocalizedText.DesignerAddress + ":";
        public string CoverProjectPhoneLabel => LocalizedText.DesignerPhone + ":";

        public string CoverProjectNameLabel => LocalizedText.DesignerName + ":";
        public string CoverProjectEmailLabel => LocalizedText.DesignerEmail + ":";
        public string CoverProjectRefLabel => LocalizedText.DesignerRefNumber + ":";

        public string LocationAddress => LocalizedText.LocationAddressReport + ":";
        public string Phone { get; set; }
        public string Email { get; set; }

        /// <summary>
        /// Image ~ Visual
        /// </summary>
        public byte[] VisualImage { get; set; }

        /// <summary>
        /// The byte arrays hold image data supplied by callers. XmlSerializer writes them as base64
        /// text.
        /// </summary>
        public byte[] SelectedAnchorImage { get; set; }

        public byte[] SelectedInsertImage { get; set; }

        public int SavedDesignUnitValue { get; set; }

        #endregion

        #region Private

        /// <summary>
        /// self-explanatory
        /// 1. Triggers the calculation in the respective page flow
        /// </summary>
        /// <param name="name"></param>
        /// <param name="v"></param>
        private void TriggerCalculation(string name, object v)
        {
            // While CanCalculate is false, for example during construction or deserialization,
            // setters store values without recalculating.
            if (CanCalculate)
            {
                // The gate uses the app-wide preset, so a starter-bar object never recalculates
                // while another design preset is active globally, whatever its own
                // SelectedDesignPreset holds.
                if (Globals.Default.SelectedDesignPreset == DesignPresets.StarterBar)
                {
                    // While this global flag is set, setter calls run no calculation at all.
                    if (!Globals.Default.MainUnitSwitched)
                        StarterBar.Instance.CalculateStarterBars();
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
            // No CanCalculate or preset check is made here: every warning-hooked setter reaches
            // the starter-bar warning routine, whichever preset is active.
            StarterBar.Instance.TriggerPostWarningsForStarterBars(propertyName, property);
        }

        #endregion
    }
}
