/*
 * Holds the inputs, project details and report labels of one starter bar design. Most design-input
 * setters store the value and call TriggerCalculation. That method reruns
 * StarterBar.Instance.CalculateStarterBars only when CanCalculate is true, the global selected
 * preset is StarterBars, and no main unit switch is in progress. Setters for material, material
 * temperature, drill bit, hole condition, adhesive temperature and load condition then also call
 * TriggerWarnings. TriggerWarnings posts warnings on the same singleton with none of those
 * conditions. Choosing an insert material copies its yield into PI_Yield, and DesignDate stores
 * any parseable text as a current-culture short date.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;
using System.Globalization;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.StarterBars
{
    /// <summary>
    /// Business layer domain object to correspond to data access entity.
    /// </summary>
    public class StarterBarBusinessObjectDTO
    {
        private string _fileUniqueID;
        private DateTime _fileCreatedDate;
        private DateTime _fileUpdatedDate;

        /// <summary>
        /// Defaults to false, so setters store values without recalculating until a caller enables
        /// it. TriggerWarnings never checks this flag, so warning-posting setters still reach the
        /// singleton while it is false.
        /// </summary>
        public bool CanCalculate { get; set;}

        private double _pi_Diameter;
        private bool _pi_Coated;
        private double _pi_Spacing;
        private double _pi_Edge_Distance;
        private bool _pi_Excess_Reinforcement;
        private double _pi_Area_Required;
        private double _pi_Area_Provided;
        private int _pi_Yield;
        private double _pi_Psi_T;
        private double _lambdaA;
        private double _base_Material_Strength;
        private MaterialDTO _selectedMaterial;
        private StateDTO _selectedState;
        private double _materialTemperature;
        private bool _tieReinforcement;
        private DrillBitTypeDTO _selectedDrillBitType;
        private HoleConditionDTO _selectedHoleCondition;
        private int _adhesiveTemp;
        private double _thickness;
        private AnchorModelDTO _selectedAnchor;
        private InsertMaterialDTO _selectedInsertMaterial;
        private InsertSizeDTO _selectedInsertSize;
        private double _endCover;
        private LoadConditionDTO _selectedLoadCondition;
        private DesignClass1DTO _selectedDesignClass1;
        private DesignPresets _selectedDesignPreset;
        private string _designNotes;
        private string _designDate;

        public StarterBarBusinessObjectDTO()
        {
            // CanCalculate is still false here, so the default yield of 4000 is stored without a
            // calculation. SelectedInsertMaterial later replaces it with the chosen material's
            // yield.
            PI_Yield = 4000;
        }

        // This need to be added to get property values from .ddax file
        public string FileUniqueID
        {
            get
            {
                return _fileUniqueID;
            }
            set
            {
                _fileUniqueID = value;
            }
        }

        // This need to be added to get property values from .ddax file
        public DateTime FileCreatedDate
        {
            get
            {
                return _fileCreatedDate;
            }
            set
            {
                _fileCreatedDate = value;
            }
        }

        // This need to be added to get property values from .ddax file
        public DateTime FileUpdatedDate
        {
            get
            {
                return _fileUpdatedDate;
            }
            set
            {
                _fileUpdatedDate = value;
            }
        }

        /// <summary>
        /// Plain stored value; setting it requests no recalculation.
        /// </summary>
        public int Transverse_K_Factor { get; set; }
        public double PI_Diameter 
        {
            get => _pi_Diameter; 
            set
            {
                if (value != _pi_Diameter)
                {
                    _pi_Diameter = value;
                }
                // TriggerCalculation sits outside the change check, so every assignment requests a
                // recalculation, even one that repeats the stored diameter. The same pattern holds
                // for each PI_ property, LambdaA and Base_Material_Strength below. Writing the
                // same value several times can therefore run the calculation several times once
                // CanCalculate is true.
                TriggerCalculation(nameof(PI_Diameter), PI_Diameter);
            }
        }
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

        public double PI_Edge_Distance
        {
            get => _pi_Edge_Distance;
            set
            {
                if ( value != _pi_Edge_Distance)
                {
                    _pi_Edge_Distance = value;
                }
                TriggerCalculation(nameof(PI_Edge_Distance), PI_Edge_Distance);
            }
        }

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

        public double PI_Area_Provided
        {
            get => _pi_Area_Provided;
            set
            {
                if (value != _pi_Area_Provided)
                {
                    _pi_Area_Provided = value;
                }
                TriggerCalculation(nameof(PI_Area_Provided), PI_Area_Provided);
            }
        }

        public int PI_Yield
        {
            get => _pi_Yield;
            set
            {
                if (value != _pi_Yield)
                {
                    _pi_Yield = value;
                }
                // Also reached through SelectedInsertMaterial. A material change thus recalculates
                // through this setter, even if the new material has the same yield as before.
                TriggerCalculation(nameof(PI_Yield), PI_Yield);
            }
        }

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
        public MaterialDTO SelectedMaterial
        {
            get => _selectedMaterial;
            set
            {
                _selectedMaterial = value;

                // Calculation is requested first, and the warning call is made after it returns.
                // The warning call runs even when CanCalculate is false or another preset is
                // active, because TriggerWarnings has no conditions.
                TriggerCalculation(nameof(SelectedMaterial), SelectedMaterial);
                TriggerWarnings(nameof(SelectedMaterial), SelectedMaterial);
            }
        }

        public StateDTO SelectedState
        {
            get => _selectedState;
            // Stores the state only. Unlike the other selections, changing it neither recalculates
            // nor posts warnings.
            set => _selectedState = value;
        }
        public double MaterialTemperature
        {
            get => _materialTemperature;
            set
            {
                _materialTemperature = value;

                TriggerCalculation(nameof(MaterialTemperature), MaterialTemperature);
                TriggerWarnings(nameof(MaterialTemperature), MaterialTemperature);
            }
        }

        public bool TieReinforcement
        {
            get => _tieReinforcement;
            set
            {
                _tieReinforcement = value;
                // A tie reinforcement change requests a recalculation but posts no warnings.
                TriggerCalculation(nameof(TieReinforcement), TieReinforcement);
            }
        }

        public DrillBitTypeDTO SelectedDrillBitType
        {
            get => _selectedDrillBitType;
            set
            {
                _selectedDrillBitType = value;

                TriggerCalculation(nameof(SelectedDrillBitType), SelectedDrillBitType);
                TriggerWarnings(nameof(SelectedDrillBitType), SelectedDrillBitType);
            }
        }
        public HoleConditionDTO SelectedHoleCondition
        {
            get => _selectedHoleCondition;
            set
            {
                _selectedHoleCondition = value;

                TriggerCalculation(nameof(SelectedHoleCondition), SelectedHoleCondition);
                TriggerWarnings(nameof(SelectedHoleCondition), SelectedHoleCondition);
            }
        }

        public int AdhesiveTemp
        {
            get => _adhesiveTemp;
            set
            {
                _adhesiveTemp = value;

                TriggerCalculation(nameof(AdhesiveTemp), AdhesiveTemp);
                TriggerWarnings(nameof(AdhesiveTemp), AdhesiveTemp);
            }
        }

        public double Thickness
        {
            get => _thickness;
            set
            {
                // Exact double comparison. Only a changed thickness requests a recalculation,
                // unlike the PI_ inputs above, which request one on every write.
                if (_thickness != value)
                {
                    _thickness = value;
                    TriggerCalculation(nameof(Thickness), Thickness);
                }
            }
        }

        public AnchorModelDTO SelectedAnchor
        {
            get => _selectedAnchor;
            set
            {
                _selectedAnchor = value;
                TriggerCalculation(nameof(SelectedAnchor), SelectedAnchor);
            }
        }

        public InsertMaterialDTO SelectedInsertMaterial
        {
            get => _selectedInsertMaterial;
            set
            {
                // Compared with !=, so reassigning the same material does nothing. On a change to
                // a non-null material, its MaterialYield goes into PI_Yield, whose setter makes
                // the calculation request. For example, yield 60000 sets PI_Yield to 60000 and
                // requests one recalculation. Setting null keeps the previous yield and requests
                // nothing, and no warnings are posted either way.
                if (_selectedInsertMaterial != value)
                {
                    _selectedInsertMaterial = value;
                    if (value != null)
                        PI_Yield = value.MaterialYield;
                }
            }
        }

        public InsertSizeDTO SelectedInsertSize
        {
            get => _selectedInsertSize;
            set
            {
                // Only a changed insert size requests a recalculation.
                if(_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;
                    TriggerCalculation(nameof(SelectedInsertSize), SelectedInsertSize);
                }
            }
        }
        public double EndCover
        {
            get => _endCover;
            set
            {
                // As with Thickness, an unchanged end cover is ignored, and a changed one
                // recalculates without posting warnings.
                if (_endCover != value)
                {
                    _endCover = value;
                    TriggerCalculation(nameof(EndCover), EndCover);
                }
            }
        }

        public LoadConditionDTO SelectedLoadCondition
        {
            get => _selectedLoadCondition;
            set
            {
                _selectedLoadCondition = value;
                // Both calculation and warnings run for a load condition change. Design class and
                // anchor changes only recalculate.
                TriggerCalculation(nameof(SelectedLoadCondition), SelectedLoadCondition);
                TriggerWarnings(nameof(SelectedLoadCondition), SelectedLoadCondition);
            }
        }
        public DesignClass1DTO SelectedDesignClass1
        {
            get => _selectedDesignClass1;
            set
            {
                _selectedDesignClass1 = value;
                TriggerCalculation(nameof(SelectedDesignClass1), SelectedDesignClass1);
            }
        }
       
        public PIRResultMessageDTO PirResultMessage { get; set; }

        /// <summary>
        /// Auto property: a new design method is stored without recalculating or posting warnings.
        /// </summary>
        public DesignMethodDTO SelectedDesignMethod { get; set; }
        public DesignPresets SelectedDesignPreset
        {
            get => _selectedDesignPreset;
            set
            {
                // Preset and notes only store their values. Neither requests a calculation, and
                // the inequality check just skips a write that would change nothing.
                if (value != _selectedDesignPreset)
                {
                    _selectedDesignPreset = value;
                }
            }
        }

        public string DesignNotes
        {
            get => _designNotes;
            set
            {
                if ( value != _designNotes)
                {
                    _designNotes = value;
                }
            }
        }

        public string DesignName
        {
            get;
            set;
        }
        public string DesignUnitValue
        {
            get;
            set;
        }

        public string DesignType
        {
            get;
            set;
        }

        public string ApplicationVersion
        {
            get;
            set;
        }

        /// <summary>
        /// The current culture, then every culture in enumeration order, is tried until one parses
        /// the text. The date is then stored as a short date in the current culture, so a later
        /// read may not match the original string.
        /// </summary>
        public string DesignDate
        {
            get => _designDate;
            set
            {
                // CurrentCulture goes first, so it decides any text it can read. Other cultures
                // are tried only after it rejects the text. A null value fails TryParse in every
                // culture and leaves the stored date as it was.
                foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.AllCultures).Prepend(CultureInfo.CurrentCulture))
                {
                    if (DateTime.TryParse(value, culture, DateTimeStyles.None, out DateTime date))
                    {
                        // "d" is the current culture's short date pattern, so any time part in the
                        // assigned text is dropped from the stored string.
                        _designDate = date.ToString("d", CultureInfo.CurrentCulture);
                        break; // Exit the loop once a valid date is found
                    }
                }
            }
        }

        public string ProjectName
        {
            get;
            set;
        }

        public string ProjectAddress
        {
            get;
            set;
        }

        public string Company
        {
            get;
            set;
        }

        public string ProjectEngineer
        {
            get;
            set;
        }

        /// <summary>
        /// Built on every read from LocalizedText with a colon appended. None of these labels is
        /// stored or settable.
        /// </summary>
        public string ProjectAddressLabel => $"{LocalizedText.ProjectAddress}:";

        public string CoverProjectCompanyLabel => $"{LocalizedText.CompanyCoverReport}:";

        public string ProjectCommentsLabel=> $"{LocalizedText.ProjectComments}:";

        public string CoverProjectAddressLabel => $"{LocalizedText.DesignerAddress}:";

        public string CoverProjectPhoneLabel => $"{LocalizedText.DesignerPhone}:";

        public string CoverProjectNameLabel => $"{LocalizedText.DesignerName}:";

        public string CoverProjectEmailLabel => $"{LocalizedText.DesignerEmail}:";

        public string CoverProjectRefLabel => $"{LocalizedText.DesignerRefNumber}:";

        public string LocationAddress => $"{LocalizedText.LocationAddressReport}:";

        public string Address
        {
            get;
            set;
        }

        public string Phone
        {
            get;
            set;
        }

        public string Email
        {
            get;
            set;
        }

        public byte[] VisualImage { get; set; }

        public byte[] SelectedAnchorImage { get; set; }

        public byte[] SelectedInsertImage { get; set; }

        /// <summary>
        /// Plain stored number. This class keeps it separate from the string DesignUnitValue and
        /// does not link the two.
        /// </summary>
        public int SavedDesignUnitValue { get; set; }

        #region Private Methods
        /// <summary>
        /// A recalculation needs CanCalculate, the global preset set to StarterBars, and no main
        /// unit switch in progress. Otherwise the calling setter only stores its value.
        /// CalculateStarterBars takes no arguments, so it works from whatever state the singleton
        /// reads, not from the property that changed.
        /// </summary>
        private void TriggerCalculation(string name, object v)
        {
            if (CanCalculate && Globals.Default.SelectedDesignPreset == DesignPresets.StarterBars && !Globals.Default.MainUnitSwitched)
            {
                StarterBar.Instance.CalculateStarterBars();
            }
        }

        /// <summary>
        /// No CanCalculate, preset or unit-switch check is made here. Warnings are therefore
        /// requested on every call, including while values are assigned with CanCalculate false or
        /// while another preset is active. The property name and value are passed through to the
        /// singleton unchanged.
        /// </summary>
        private void TriggerWarnings(string propertyName, object property)
        {
            StarterBar.Instance.TriggerPostWarningsForStarterBars(propertyName, property);
        }

        #endregion
    }
}
