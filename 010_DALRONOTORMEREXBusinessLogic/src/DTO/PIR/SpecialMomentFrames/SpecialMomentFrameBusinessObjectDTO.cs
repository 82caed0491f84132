/*
 * Holds the inputs, results and report data of a special moment frame design and requests a
 * recalculation when inputs change. Input setters call TriggerCalculation, which runs
 * SpecialMomentFrame.Instance.CalculateSpecialMomentFrame only when CanCalculate is true, the
 * global preset is SPECIALMOMENTFRAMES and Globals.Default.MainUnitSwitched is false.
 * SelectedInsertMaterial reaches the calculation only through PI_Yield. Result and design-info
 * members are plain stored values, and the label properties read localized text on each access.
 */
using DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using System;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.SpecialMomentFrames
{
    public class SpecialMomentFrameBusinessObjectDTO
    {
        #region Properties

        /// <summary>
        /// Defaults to false, so setters only store values until it is turned on. Turning it on
        /// starts nothing by itself; the next input assignment does.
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

        /// <summary>
        /// Built on each read from LocalizedText with a colon appended, so the labels track the
        /// current localization; none of them is stored or settable.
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
        #endregion

        #region Inputs

        /// <summary>
        /// Starts at 4000 from the constructor and takes MaterialYield from every non-null insert
        /// material that is selected.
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
                if (value != _pi_Yield)
                {
                    _pi_Yield = value;
                }

                // Recalculation is requested even when the yield is unchanged. For example,
                // switching to another insert material with the same yield still reruns the
                // calculation when the gate allows.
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
                // Unlike ShearDowelsBusinessObjectDTO, selecting a material or drill bit here only
                // requests a calculation; no post-warnings are raised.
                TriggerCalculation("SelectedMaterial", SelectedMaterial);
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
                TriggerCalculation("SelectedDrillBitType", SelectedDrillBitType);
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

        private double _wallThickness;
        public double WallThickness
        {
            get
            {
                return _wallThickness;
            }

            set
            {
                // Wall thickness, edge distance and spacing recalculate only on an actual change.
                // The double comparison is exact, so assigning NaN always counts as a change.
                if (_wallThickness != value)
                {
                    _wallThickness = value;
                    TriggerCalculation("WallThickness", WallThickness);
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

        private double _spacing;
        public double Spacing
        {
            get
            {
                return _spacing;
            }

            set
            {
                // A single spacing value is held here, whereas the shear dowel object keeps
                // separate SpacingX and SpacingY values.
                if (_spacing != value)
                {
                    _spacing = value;
                    TriggerCalculation("Spacing", Spacing);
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
                _selectedLoadCondition = value;
                // Load condition and anchor selections have no change check and request the
                // calculation on every assignment.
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
                if (_selectedInsertSize != value)
                {
                    // Only a value that differs under != triggers, so reassigning the same size
                    // object starts nothing.
                    _selectedInsertSize = value;
                    TriggerCalculation("SelectedInsertSize", SelectedInsertSize);
                }
            }
        }
        #endregion

        #region Results
        /// <summary>
        /// Result and design-info members are auto-properties, so setting them stores the value and
        /// requests neither a calculation nor warnings.
        /// </summary>
        public PIRResultMessageDTO PirResultMessage { get; set; }
        public DesignMethodDTO SelectedDesignMethod { get; set; }
        /// <summary>
        /// This per-object preset is independent of Globals.Default.SelectedDesignPreset, which is
        /// the value TriggerCalculation checks.
        /// </summary>
        public DesignPresets SelectedDesignPreset { get; set; }

        #endregion

        #region Design Info
        public string DesignNotes { get; set; }
        public string DesignName { get; set; }

        public string DesignUnitValue { get; set; }
        public string DesignType { get; set; }
        public string ApplicationVersion { get; set; }

        private string _designDate;
        public string DesignDate
        {
            // Returns null until a parseable date has been assigned.
            get { return _designDate; }
            // Accepts a date written in any culture and stores it as the current culture's short
            // date. For example, "2024-03-15" becomes "3/15/2024" under en-US. The current culture
            // is tried first, then every culture in enumeration order. If no culture parses the
            // value, the previous value is kept without any error.
            set
            {
                DateTime dtDate;
                // A null string fails TryParse for every culture, so null leaves the stored date
                // as it was after one attempt for each culture that GetCultures returns.
                foreach (var culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures).Prepend(System.Globalization.CultureInfo.CurrentCulture))
                {
                    if (DateTime.TryParse(value, culture, System.Globalization.DateTimeStyles.None, out dtDate))
                    {
                        // The "d" pattern uses the culture that is current at set time, so the
                        // stored text keeps that format even if the culture changes later.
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
        public string ProjectEngineer { get; set; }
        public string Company { get; set; }
        public string Address { get; set; }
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

        public SpecialMomentFrameBusinessObjectDTO()
        {
            // The default yield goes through the setter, but CanCalculate is still false at this
            // point, so construction starts no calculation.
            PI_Yield = 4000;
        }

        #region Helper Methods

        /// <summary>
        /// All three conditions must hold: this object allows calculation, the application's active
        /// preset is special moment frames, and Globals.Default.MainUnitSwitched is false. The
        /// calculation is then invoked on the shared SpecialMomentFrame instance with no arguments.
        /// </summary>
        private void TriggerCalculation(string name, object v)
        {
            if (CanCalculate && Globals.Default.SelectedDesignPreset == DesignPresets.SPECIALMOMENTFRAMES && !DALRONO.TORMEREX.Shared.Globals.Default.MainUnitSwitched)
                DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance.CalculateSpecialMomentFrame();
        }

        private void TriggerWarnings(string propertyName, object property)
        {
            // Sends the property name and value to the shared SpecialMomentFrame instance's
            // post-warning check without consulting CanCalculate or the active preset.
            DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance.TriggerPostWarningsForSpecialMomentFrame(propertyName, property);
        }

        #endregion
    }
}
