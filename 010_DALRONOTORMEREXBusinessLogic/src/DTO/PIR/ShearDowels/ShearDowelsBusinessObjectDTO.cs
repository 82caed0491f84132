/*
 * Holds the inputs, results and report data of a shear dowel design and requests a recalculation
 * when inputs change. Most input setters store the value and then call TriggerCalculation. That
 * method runs ShearDowels.Instance.CalculateShearDowels only when CanCalculate is true, the global
 * preset is SHEARDOWELS and Globals.Default.MainUnitSwitched is false. SelectedMaterial and
 * SelectedDrillBitType also call TriggerWarnings, which has no such gate. SelectedInsertMaterial
 * reaches the calculation only through PI_Yield. Project-info, result and design-info members just
 * store values, and the label properties read localized text on each access.
 */
using DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.ShearDowels
{
    public class ShearDowelsBusinessObjectDTO
    {
        #region Properties

        /// <summary>
        /// Gates every recalculation from the setters. It defaults to false, so inputs can be
        /// loaded without starting a calculation per property. Because it is a plain property,
        /// setting it to true starts nothing on its own; the next input assignment does.
        /// </summary>
        public bool CanCalculate { get; set; }

        #region Project Info

        /// <summary>
        /// Project-info setters only store the value; they neither recalculate nor notify.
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

        #endregion

        #region Inputs

        /// <summary>
        /// Starts at 4000 from the constructor and is replaced by MaterialYield whenever a non-null
        /// insert material is selected.
        /// </summary>
        private int _pi_Yield;
        public int PI_Yield
        {
            get
            {
                return _pi_Yield;
            }

            set
            {
                // The calculation is requested even when the yield is unchanged, so assigning the
                // same value reruns it whenever the gate allows.
                if (value != _pi_Yield)
                {
                    _pi_Yield = value;
                }

                TriggerCalculation("PI_Yield", PI_Yield);
            }
        }

        private MaterialDTO _selectedMaterial;
        public MaterialDTO SelectedMaterial
        {
            get
            {
                return _selectedMaterial;
            }

            set
            {
                _selectedMaterial = value;

                // The calculation is requested before the warnings. TriggerWarnings checks neither
                // CanCalculate nor the preset, so warnings are posted even while inputs are being
                // loaded.
                TriggerCalculation("SelectedMaterial", SelectedMaterial);
                TriggerWarnings("SelectedMaterial", SelectedMaterial);
            }
        }

        private double _lambdaA;
        public double LambdaA
        {
            get
            {
                return _lambdaA;
            }

            set
            {
                // LambdaA and the other non-geometry inputs request a calculation on every
                // assignment, including a repeat of the same value.
                _lambdaA = value;
                TriggerCalculation("LambdaA", LambdaA);
            }
        }

        private StateDTO _selectedState;
        public StateDTO SelectedState
        {
            get
            {
                return _selectedState;
            }

            set
            {
                _selectedState = value;
                TriggerCalculation("SelectedState", SelectedState);
            }
        }

        private double _strength;
        public double Strength
        {
            get
            {
                return _strength;
            }

            set
            {
                _strength = value;
                TriggerCalculation("Strength", Strength);
            }
        }

        private double _materialTemperature;
        public double MaterialTemperature
        {
            get
            {
                return _materialTemperature;
            }

            set
            {
                _materialTemperature = value;
                TriggerCalculation("MaterialTemperature", MaterialTemperature);
            }
        }

        private DrillBitTypeDTO _selectedDrillBitType;
        public DrillBitTypeDTO SelectedDrillBitType
        {
            get
            {
                return _selectedDrillBitType;
            }

            set
            {
                _selectedDrillBitType = value;
                // Same order as SelectedMaterial: the gated calculation first, then the ungated
                // warnings.
                TriggerCalculation("SelectedDrillBitType", SelectedDrillBitType);
                TriggerWarnings("SelectedDrillBitType", SelectedDrillBitType);
            }
        }

        private HoleConditionDTO _selectedHoleCondition;
        public HoleConditionDTO SelectedHoleCondition
        {
            get
            {
                return _selectedHoleCondition;
            }

            set
            {
                _selectedHoleCondition = value;
                TriggerCalculation("SelectedHoleCondition", SelectedHoleCondition);
            }
        }

        private int _adhesiveTemp;
        public int AdhesiveTemp
        {
            get
            {
                return _adhesiveTemp;
            }

            set
            {
                _adhesiveTemp = value;
                TriggerCalculation("AdhesiveTemp", AdhesiveTemp);
            }
        }

        private bool _rpiRebarCoating;
        public bool RPIRebarCoating
        {
            get
            {
                return _rpiRebarCoating;
            }

            set
            {
                _rpiRebarCoating = value;
                TriggerCalculation("RPIRebarCoating", RPIRebarCoating);
            }
        }

        private LocationFactorDTO _locationFactor;
        public LocationFactorDTO LocationFactor
        {
            get
            {
                return _locationFactor;
            }

            set
            {
                _locationFactor = value;
                TriggerCalculation("LocationFactor", LocationFactor);
            }
        }

        private bool _rpiExcess;
        public bool RpiExcess
        {
            get
            {
                return _rpiExcess;
            }

            set
            {
                _rpiExcess = value;
                TriggerCalculation("RpiExcess", RpiExcess);
            }
        }

        private double _rpiAsReq;
        public double RPIAsReq
        {
            get
            {
                return _rpiAsReq;
            }

            set
            {
                _rpiAsReq = value;
                TriggerCalculation("RPIAsReq", RPIAsReq);
            }
        }

        private double _rpiAsProv;
        public double RPIAsProv
        {
            get
            {
                return _rpiAsProv;
            }

            set
            {
                _rpiAsProv = value;
                TriggerCalculation("RPIAsProv", RPIAsProv);
            }
        }

        private double _wallWidth;
        public double WallWidth
        {
            get
            {
                return _wallWidth;
            }

            set
            {
                // Geometry inputs recalculate only on an actual change, compared exactly as
                // doubles. For example, 0.0 and -0.0 count as equal and start nothing, while NaN
                // never equals itself, so assigning NaN recalculates every time.
                if (_wallWidth != value)
                {
                    _wallWidth = value;
                    TriggerCalculation("WallWidth", WallWidth);
                }
            }
        }

        private double _endCover;
        public double EndCover
        {
            get
            {
                return _endCover;
            }

            set
            {
                if (_endCover != value)
                {
                    _endCover = value;
                    TriggerCalculation("EndCover", EndCover);
                }
            }
        }

        private double _edgeDistance;
        public double EdgeDistance
        {
            get
            {
                return _edgeDistance;
            }

            set
            {
                if (_edgeDistance != value)
                {
                    _edgeDistance = value;
                    TriggerCalculation("EdgeDistance", EdgeDistance);
                }
            }
        }

        private double _spacingX;
        public double SpacingX
        {
            get
            {
                return _spacingX;
            }

            set
            {
                if (_spacingX != value)
                {
                    _spacingX = value;
                    TriggerCalculation("SpacingX", SpacingX);
                }
            }
        }

        private double _spacingY;
        public double SpacingY
        {
            get
            {
                return _spacingY;
            }

            set
            {
                if (_spacingY != value)
                {
                    _spacingY = value;
                    TriggerCalculation("SpacingY", SpacingY);
                }
            }
        }

        private LoadConditionDTO _selectedLoadCondition;
        public LoadConditionDTO SelectedLoadCondition
        {
            get
            {
                return _selectedLoadCondition;
            }

            set
            {
                // Load condition selection has no change check, so reassigning the same object
                // requests the calculation again.
                _selectedLoadCondition = value;
                TriggerCalculation("SelectedLoadCondition", SelectedLoadCondition);
            }
        }

        private AnchorModelDTO _selectedAnchor;
        public AnchorModelDTO SelectedAnchor
        {
            get
            {
                return _selectedAnchor;
            }

            set
            {
                _selectedAnchor = value;
                TriggerCalculation("SelectedAnchor", SelectedAnchor);
            }
        }

        private InsertMaterialDTO _selectedInsertMaterial;
        public InsertMaterialDTO SelectedInsertMaterial
        {
            get
            {
                return _selectedInsertMaterial;
            }

            // Does not recalculate directly. It goes through PI_Yield, whose setter always
            // triggers the calculation. A null value is stored without changing PI_Yield.
            set
            {
                if (_selectedInsertMaterial != value)
                {
                    _selectedInsertMaterial = value;
                    if (value != null)
                        PI_Yield = value.MaterialYield;
                }
            }
        }

        private InsertSizeDTO _selectedInsertSize;
        public InsertSizeDTO SelectedInsertSize
        {
            get
            {
                return _selectedInsertSize;
            }

            set
            {
                // Only a value that differs under != triggers, so reselecting the same size starts
                // nothing.
                if (_selectedInsertSize != value)
                {
                    _selectedInsertSize = value;
                    TriggerCalculation("SelectedInsertSize", SelectedInsertSize);
                }
            }
        }
        #endregion

        #region Results
        /// <summary>
        /// Result and design-info members below only store values; none of them requests a
        /// calculation or raises warnings.
        /// </summary>
        public PIRResultMessageDTO PirResultMessage { get; set; }

        private DesignMethodDTO _selectedDesignMethod;
        public DesignMethodDTO SelectedDesignMethod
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

        /// <summary>
        /// This per-object preset is separate from Globals.Default.SelectedDesignPreset, which is
        /// the value TriggerCalculation checks, so setting it here does not change the gate.
        /// </summary>
        private DesignPresets _selectedDesignPreset;
        public DesignPresets SelectedDesignPreset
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

        #endregion

        #region Design Info
        private string _designNotes;
        public string DesignNotes
        {
            get
            {
                return _designNotes;
            }

            set
            {
                // DesignNotes is written only when the text differs, and no notification or
                // calculation follows.
                if (value != _designNotes)
                {
                    _designNotes = value;
                }
            }
        }

        public string DesignName { get; set; }
        public string DesignUnitValue { get; set; }
        public string DesignType { get; set; }
        public string ApplicationVersion { get; set; }
        private string _designDate;
        public string DesignDate
        {

            // Returns null until a parseable date has been assigned, because a failed parse never
            // touches the field.
            get { return _designDate; }
            // Accepts a date written in any culture and stores it as the current culture's short
            // date. The current culture is tried first, then every culture in enumeration order. If
            // no culture parses the value, the previous value is kept without any error.
            set
            {
                DateTime dtDate;
                // Trying the current culture first means an ambiguous string, such as one where
                // day and month are both 12 or less, is read the current culture's way. A null or
                // unparseable string is tried once for every culture that GetCultures returns
                // before the old value is kept.
                foreach (var culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures).Prepend(System.Globalization.CultureInfo.CurrentCulture))
                {
                    if (DateTime.TryParse(value, culture, System.Globalization.DateTimeStyles.None, out dtDate))
                    {
                        // The text is fixed at set time, so a later culture change does not
                        // reformat a date that is already stored.
                        _designDate = dtDate.ToString("d", System.Globalization.CultureInfo.CurrentCulture);
                        return;
                    }
                }
            }

        }
        /// <summary>
        /// Free-text report fields are stored exactly as given, with no validation or notification.
        /// </summary>
        public string ProjectName { get; set; }
        public string ProjectAddress { get; set; }
        public string Company { get; set; }
        public string ProjectEngineer { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Labels are built on every read from LocalizedText with a colon appended, so they follow
        /// the current localization and are never stored.
        /// </summary>
        public string ProjectAddressLabel => LocalizedText.ProjectAddress + ":";
        public string CoverProjectCompanyLabel => LocalizedText.CompanyCoverReport + ":";
        public string ProjectCommentsLabel => LocalizedText.ProjectComments + ":";
        public string CoverProjectAddressLabel => LocalizedText.DesignerAddress + ":";
        public string CoverProjectPhoneLabel => LocalizedText.DesignerPhone + ":";
        public string CoverProjectNameLabel => LocalizedText.DesignerName + ":";
        public string CoverProjectEmailLabel => LocalizedText.DesignerEmail + ":";
        public string CoverProjectRefLabel => LocalizedText.DesignerRefNumber + ":";
        public string LocationAddress => LocalizedText.LocationAddressReport + ":";
        public string Phone { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Report images are held as byte arrays, and the property keeps the reference to the array
        /// it is given.
        /// </summary>
        public byte[] VisualImage { get; set; }
        public byte[] SelectedAnchorImage { get; set; }
        public byte[] SelectedInsertImage { get; set; }
        public int SavedDesignUnitValue { get; set; }

        #endregion

        #endregion

        public ShearDowelsBusinessObjectDTO()
        {
            // The default yield goes through the setter, but CanCalculate is still false at this
            // point, so no calculation runs during construction.
            PI_Yield = 4000;
        }

        #region Helper Methods

        /// <summary>
        /// All three conditions must hold: this object allows calculation, the application's active
        /// preset is shear dowels, and Globals.Default.MainUnitSwitched is false. The calculation
        /// is then invoked on the shared ShearDowels instance with no arguments.
        /// </summary>
        private void TriggerCalculation(string name, object v)
        {
            if (CanCalculate && Globals.Default.SelectedDesignPreset == DesignPresets.SHEARDOWELS && !DALRONO.TORMEREX.Shared.Globals.Default.MainUnitSwitched)
                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance.CalculateShearDowels();
        }

        private void TriggerWarnings(string propertyName, object property)
        {
            // Passes the property name and the new value straight to the shared ShearDowels
            // instance, with none of the checks that TriggerCalculation applies.
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance.TriggerPostWarningsForShearDowels(propertyName, property);
        }
        #endregion
    }
}
