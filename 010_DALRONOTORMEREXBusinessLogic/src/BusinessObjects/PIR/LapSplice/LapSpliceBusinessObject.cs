/*
 * Holds every input of a lap-splice design, plus project and report data. Most input setters call
 * TriggerCalculation, which runs the shared LapSplice calculation only when CanCalculate is true,
 * the global preset is IR, and the main unit has not just been switched. Geometry, length and
 * PIR-size setters request a calculation only when the value actually changes, while the others
 * request one on every assignment. Choosing an insert material sets the matching yield, and that
 * yield setter is what starts the recalculation. The rest of the class supplies localized report
 * labels, a culture-normalized design date, and equation text for the tension report built from
 * the symbol labels at the end of the file.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.Messages;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using LapSpliceLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.PIR.LapSplice
{
    /// <summary>
    /// Marked serializable, and CanCalculate is excluded from XML, so a deserialized object starts
    /// with CanCalculate false.
    /// </summary>
    [Serializable]
    public class LapSpliceBusinessObject
    {
        /// <summary>
        /// XmlSerializer fills properties through their setters, so leaving this false while
        /// loading keeps every TriggerCalculation call from running the calculation until the
        /// caller turns it on.
        /// </summary>
        [XmlIgnore] public bool CanCalculate { get; set; }

        #region 01 - Members

        /// <summary>
        /// These fields back the public properties; the properties with side effects must be
        /// assigned through their setters, not through the fields, or no calculation is requested.
        /// </summary>
        private int _pi_Yield;
        private int _ci_Yield;

        private string _fileUniqueID;
        private DateTime _fileCreatedDate;
        private DateTime _fileUpdatedDate;

        private Material _selectedMaterial;
        private double _lambdaA;
        private State _selectedState;
        private double _strength;
        private double _materialTemperature;

        private bool _tieReinforcement;

        private DrillBitType _selectedDrillBitType;
        private HoleCondition _selectedHoleCondition;
        private int _adhesiveTemp;

        private bool _rpiRebarCoating;
        private LocationFactor _selectedRPILocationFactor;
        private bool _rpiExcess;

        private double _rpiAsReq;
        private double _rpiAsProv;

        private bool _calculateTraverseReinforcement;
        private double _atr;
        private double _str;
        private double _ntr;

        private bool _rciRebarCoating;
        private LocationFactor _selectedRCILocationFactor;
        private bool _rciExcess;

        private double _rciAsReq;
        private double _rciAsProv;

        private double _bmEndCover;
        private double _pibEdgeDistance;
        private double _pibSpacing;
        private double _pibSpacingPIToCI;

        private double _cipbEdgeDistance;
        private double _cipbSpacing;

        private double _thickness;

        private LoadCondition _selectedLoadCondition;
        private DesignClass1 _selectedDesignClass1;
        private DesignClass2 _selectedDesignClass2;

        private string _drillingLength;
        private string _developmentLength;

        private AnchorModel _selectedAnchor;

        private InsertMaterial _selectedPIRInsertMaterial;
        private InsertSize _selectedPIRInsertSize;
        private InsertMaterial _selectedCIPInsertMaterial;
        private InsertSize _selectedCIPInsertSize;

        private BusinessObject.DesignMethod _selectedDesignMethod;

        private DesignPresets _selectedDesignPreset;

        private string _designNotes;

        private string _designDate;

        #endregion

        /// <summary>
        /// Both yields are assigned through their setters. On a new object CanCalculate is still
        /// false, so these assignments do not run a calculation.
        /// </summary>
        public LapSpliceBusinessObject()
        {
            PI_Yield = 40000;
            CI_Yield = 40000;
        }

        public int PI_Yield
        {
            get => _pi_Yield;
            // The recalculation request sits outside the change check, so assigning 40000 twice
            // still asks for two calculations.
            set
            {
                if (value != _pi_Yield)
                {
                    _pi_Yield = value;
                }

                TriggerCalculation(nameof(PI_Yield), PI_Yield);
            }
        }

        public int CI_Yield
        {
            get => _ci_Yield;
            set
            {
                if (value != _ci_Yield)
                {
                    _ci_Yield = value;
                }

                TriggerCalculation(nameof(CI_Yield), CI_Yield);
            }
        }

        public string FileUniqueID
        {
            get => _fileUniqueID;
            set => _fileUniqueID = value;
        }

        public DateTime FileCreatedDate
        {
            get => _fileCreatedDate;
            set => _fileCreatedDate = value;
        }

        public DateTime FileUpdatedDate
        {
            get => _fileUpdatedDate;
            set => _fileUpdatedDate = value;
        }

        public Material SelectedMaterial
        {
            get => _selectedMaterial;
            // No change check: reassigning the same material still requests a calculation, and a
            // null value is stored and passed on the same way.
            set
            {
                _selectedMaterial = value;
                TriggerCalculation(nameof(SelectedMaterial), SelectedMaterial);
            }
        }

        public double LambdaA
        {
            get => _lambdaA;
            set
            {
                _lambdaA = value;
                TriggerCalculation(nameof(LambdaA), LambdaA);
            }
        }

        public State SelectedState
        {
            get => _selectedState;
            set
            {
                _selectedState = value;
                TriggerCalculation(nameof(SelectedState), SelectedState);
            }
        }

        public double Strength
        {
            get => _strength;
            set
            {
                _strength = value;
                TriggerCalculation(nameof(Strength), Strength);
            }
        }

        public double MaterialTemperature
        {
            get => _materialTemperature;
            set
            {
                _materialTemperature = value;
                TriggerCalculation(nameof(MaterialTemperature), MaterialTemperature);
            }
        }

        public bool TieReinforcement
        {
            get => _tieReinforcement;
            set
            {
                _tieReinforcement = value;
                TriggerCalculation(nameof(TieReinforcement), TieReinforcement);
            }
        }

        public DrillBitType SelectedDrillBitType
        {
            get => _selectedDrillBitType;
            set
            {
                _selectedDrillBitType = value;
                TriggerCalculation(nameof(SelectedDrillBitType), SelectedDrillBitType);
            }
        }

        public HoleCondition SelectedHoleCondition
        {
            get => _selectedHoleCondition;
            set
            {
                _selectedHoleCondition = value;
                TriggerCalculation(nameof(SelectedHoleCondition), SelectedHoleCondition);
            }
        }

        public int AdhesiveTemp
        {
            get => _adhesiveTemp;
            set
            {
                _adhesiveTemp = value;
                TriggerCalculation(nameof(AdhesiveTemp), AdhesiveTemp);
            }
        }

        public bool RPIRebarCoating
        {
            get => _rpiRebarCoating;
            set
            {
                _rpiRebarCoating = value;
                TriggerCalculation(nameof(RPIRebarCoating), RPIRebarCoating);
            }
        }

        public LocationFactor SelectedRPILocationFactor
        {
            get => _selectedRPILocationFactor;
            set
            {
                _selectedRPILocationFactor = value;
                TriggerCalculation(nameof(SelectedRPILocationFactor), SelectedRPILocationFactor);
            }
        }

        public bool RpiExcess
        {
            get => _rpiExcess;
            set
            {
                _rpiExcess = value;
                TriggerCalculation(nameof(RpiExcess), RpiExcess);
            }
        }

        /// <summary>
        /// Required and provided areas are stored separately, with no check that one relates to the
        /// other.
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

        public double RPIAsProv
        {
            get => _rpiAsProv;
            set
            {
                _rpiAsProv = value;
                TriggerCalculation(nameof(RPIAsProv), RPIAsProv);
            }
        }

        public bool CalculateTraverseReinforcement
        {
            get => _calculateTraverseReinforcement;
            set
            {
                _calculateTraverseReinforcement = value;
                TriggerCalculation(nameof(CalculateTraverseReinforcement), CalculateTraverseReinforcement);
            }
        }

        public double Atr
        {
            get => _atr;
            set
            {
                _atr = value;
                TriggerCalculation(nameof(Atr), Atr);
            }
        }

        public double Str
        {
            get => _str;
            set
            {
                _str = value;
                TriggerCalculation(nameof(Str), Str);
            }
        }

        public double Ntr
        {
            get => _ntr;
            set
            {
                _ntr = value;
                TriggerCalculation(nameof(Ntr), Ntr);
            }
        }

        public bool RCIRebarCoating
        {
            get => _rciRebarCoating;
            set
            {
                _rciRebarCoating = value;
                TriggerCalculation(nameof(RCIRebarCoating), RCIRebarCoating);
            }
        }

        public LocationFactor SelectedRCILocationFactor
        {
            get => _selectedRCILocationFactor;
            set
            {
                _selectedRCILocationFactor = value;
                TriggerCalculation(nameof(SelectedRCILocationFactor), SelectedRCILocationFactor);
            }
        }

        public bool RCIExcess
        {
            get => _rciExcess;
            set
            {
                _rciExcess = value;
                TriggerCalculation(nameof(RCIExcess), RCIExcess);
            }
        }

        public double RCIAsReq
        {
            get => _rciAsReq;
            set
            {
                _rciAsReq = value;
                TriggerCalculation(nameof(RCIAsReq), RCIAsReq);
            }
        }

        public double RCIAsProv
        {
            get => _rciAsProv;
            set
            {
                _rciAsProv = value;
                TriggerCalculation(nameof(RCIAsProv), RCIAsProv);
            }
        }

        public double BMEndCover
        {
            get => _bmEndCover;
            set
            {
                // Only a real change requests a calculation. Because double NaN never equals
                // itself, assigning NaN always counts as a change and triggers every time.
                if (_bmEndCover != value)
                {
                    _bmEndCover = value;
                    TriggerCalculation(nameof(BMEndCover), BMEndCover);
                }
            }
        }

        public double PIBEdgeDistance
        {
            get => _pibEdgeDistance;
            set
            {
                if (_pibEdgeDistance != value)
                {
                    _pibEdgeDistance = value;
                    TriggerCalculation(nameof(PIBEdgeDistance), PIBEdgeDistance);
                }
            }
        }

        public double PIBSpacing
        {
            get => _pibSpacing;
            set
            {
                if (_pibSpacing != value)
                {
                    _pibSpacing = value;
                    TriggerCalculation(nameof(PIBSpacing), PIBSpacing);
                }
            }
        }

        public double PIBSpacingPIToCI
        {
            get => _pibSpacingPIToCI;
            set
            {
                if (_pibSpacingPIToCI != value)
                {
                    _pibSpacingPIToCI = value;
                    TriggerCalculation(nameof(PIBSpacingPIToCI), PIBSpacingPIToCI);
                }
            }
        }

        public double CIPBEdgeDistance
        {
            get => _cipbEdgeDistance;
            set
            {
                if (_cipbEdgeDistance != value)
                {
                    _cipbEdgeDistance = value;
                    TriggerCalculation(nameof(CIPBEdgeDistance), CIPBEdgeDistance);
                }
            }
        }

        public double CIPBSpacing
        {
            get => _cipbSpacing;
            set
            {
                if (_cipbSpacing != value)
                {
                    _cipbSpacing = value;
                    TriggerCalculation(nameof(CIPBSpacing), CIPBSpacing);
                }
            }
        }

        public double Thickness
        {
            get => _thickness;
            set
            {
                if (_thickness != value)
                {
                    _thickness = value;
                    TriggerCalculation(nameof(Thickness), Thickness);
                }
            }
        }

        public LoadCondition SelectedLoadCondition
        {
            get => _selectedLoadCondition;
            set
            {
                _selectedLoadCondition = value;
                TriggerCalculation(nameof(SelectedLoadCondition), SelectedLoadCondition);
            }
        }

        public DesignClass1 SelectedDesignClass1
        {
            get => _selectedDesignClass1;
            set
            {
                _selectedDesignClass1 = value;
                TriggerCalculation(nameof(SelectedDesignClass1), SelectedDesignClass1);
            }
        }

        public DesignClass2 SelectedDesignClass2
        {
            get => _selectedDesignClass2;
            set
            {
                _selectedDesignClass2 = value;
                TriggerCalculation(nameof(SelectedDesignClass2), SelectedDesignClass2);
            }
        }

        public string DrillingLength
        {
            get => _drillingLength;
            set
            {
                // Strings are compared by value here, so an equal string held in a different
                // instance does not trigger a calculation; null and empty count as different.
                if (_drillingLength != value)
                {
                    _drillingLength = value;
                    TriggerCalculation(nameof(DrillingLength), DrillingLength);
                }
            }
        }

        public string DevelopmentLength
        {
            get => _developmentLength;
            set
            {
                if (_developmentLength != value)
                {
                    _developmentLength = value;
                    TriggerCalculation(nameof(DevelopmentLength), DevelopmentLength);
                }
            }
        }

        public AnchorModel SelectedAnchor
        {
            get => _selectedAnchor;
            set
            {
                _selectedAnchor = value;
                TriggerCalculation(nameof(SelectedAnchor), SelectedAnchor);
            }
        }

        /// <summary>
        /// The material is not stored through TriggerCalculation itself. The recalculation comes
        /// from the PI_Yield assignment, which always triggers. A null value keeps the yield.
        /// </summary>
        public InsertMaterial SelectedPIRInsertMaterial
        {
            get => _selectedPIRInsertMaterial;
            set
            {
                // The change test compares references, so a different InsertMaterial instance with
                // the same contents still counts as a change. When the new value is null, the
                // field is cleared but PI_Yield and the calculation are left as they were.
                if (!ReferenceEquals(_selectedPIRInsertMaterial, value))
                {
                    _selectedPIRInsertMaterial = value;
                    if (value != null)
                        PI_Yield = value.MaterialYield;
                }
            }
        }

        public InsertSize SelectedPIRInsertSize
        {
            get => _selectedPIRInsertSize;
            set
            {
                // Reassigning the same InsertSize instance is skipped and requests no calculation.
                if (!ReferenceEquals(_selectedPIRInsertSize, value))
                {
                    _selectedPIRInsertSize = value;
                    TriggerCalculation(nameof(SelectedPIRInsertSize), SelectedPIRInsertSize);
                }
            }
        }

        /// <summary>
        /// This mirrors SelectedPIRInsertMaterial for the cast-in bar.
        /// </summary>
        public InsertMaterial SelectedCIPInsertMaterial
        {
            get => _selectedCIPInsertMaterial;
            set
            {
                if (!ReferenceEquals(_selectedCIPInsertMaterial, value))
                {
                    _selectedCIPInsertMaterial = value;
                    if (value != null)
                        CI_Yield = value.MaterialYield;
                }
            }
        }

        public InsertSize SelectedCIPInsertSize
        {
            get => _selectedCIPInsertSize;
            set
            {
                // Unlike SelectedPIRInsertSize, this setter has no reference check, so every
                // assignment requests a calculation.
                _selectedCIPInsertSize = value;
                TriggerCalculation(nameof(SelectedCIPInsertSize), SelectedCIPInsertSize);
            }
        }

        /// <summary>
        /// Holds the message object produced for this design; nothing in this class reads it or
        /// sets it.
        /// </summary>
        public PIRResultMessage PirResultMessage { get; set; }

        public BusinessObject.DesignMethod SelectedDesignMethod
        {
            get => _selectedDesignMethod;
            set
            {
                // The design method and preset are stored without requesting a calculation, so
                // changing either one does not refresh results by itself.
                if (!ReferenceEquals(value, _selectedDesignMethod))
                {
                    _selectedDesignMethod = value;
                }
            }
        }

        /// <summary>
        /// TriggerCalculation tests Globals.Default.SelectedDesignPreset, not this stored value, so
        /// setting this property alone does not turn calculation on or off.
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
        /// Each label is built again on every read from LocalizedText with a trailing colon, so it
        /// follows the current language rather than the language in use when the design was saved.
        /// </summary>
        public string ProjectAddressLabel =>
            LocalizedText.ProjectAddress + ":";

        public string CoverProjectCompanyLabel =>
            LocalizedText.CompanyCoverReport + ":";

        public string ProjectCommentsLabel =>
            LocalizedText.ProjectComments + ":";

        public string CoverProjectAddressLabel =>
            LocalizedText.DesignerAddress + ":";

        public string CoverProjectPhoneLabel =>
            LocalizedText.DesignerPhone + ":";

        public string CoverProjectNameLabel =>
            LocalizedText.DesignerName + ":";

        public string CoverProjectEmailLabel =>
            LocalizedText.DesignerEmail + ":";

        public string CoverProjectRefLabel =>
            LocalizedText.DesignerRefNumber + ":";

        public string LocationAddress =>
            LocalizedText.LocationAddressReport + ":";

        /// <summary>
        /// These report fields are plain auto-properties with no side effects.
        /// </summary>
        public string DesignName { get; set; }
        public string DesignUnitValue { get; set; }
        public string DesignType { get; set; }
        public string ApplicationVersion { get; set; }

        public string DesignDate
        {
            get => _designDate;
            set
            {
                // Null, empty and whitespace-only values are stored unchanged, without any
                // parsing.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _designDate = value;
                    return;
                }

                var styles = DateTimeStyles.None;

                // Parsing uses the current culture, so the same text can be read differently, or
                // rejected, depending on the machine's regional settings.
                if (DateTime.TryParse(value, CultureInfo.CurrentCulture, styles, out var parsedDate))
                {
                    // A parsed value is stored again in the culture's short-date pattern ("d"),
                    // and its time part is dropped, so reading the property back can return text
                    // that differs from what was assigned.
                    _designDate = parsedDate.ToString("d", CultureInfo.CurrentCulture);
                    return;
                }

                // Text that does not parse as a date is kept verbatim rather than rejected.
                _designDate = value;
            }
        }

        public string ProjectName { get; set; }
        public string ProjectAddress { get; set; }
        public string Company { get; set; }
        public string ProjectEngineer { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }

        public byte[] VisualImage { get; set; }
        public byte[] SelectedAnchorImage { get; set; }
        public byte[] SelectedInsertImage { get; set; }

        public int SavedDesignUnitValue { get; set; }

        #region Helper Methods

        /// <summary>
        /// Every recalculation goes through this helper, and it runs the shared LapSplice logic
        /// only when all three conditions below hold; otherwise the property change is stored and
        /// nothing else happens.
        /// </summary>
        private void TriggerCalculation(string name, object v)
        {
            var isCalculate = CanCalculate;
            var designPreset = Globals.Default.SelectedDesignPreset;

            // The MainUnitSwitched test stops recalculation while the main unit is flagged as
            // switched. CanCalculate is tested first, so a false value skips the calculation no
            // matter what the global settings are.
            var calculate = isCalculate && designPreset == DesignPresets.IR &&
                            !Globals.Default.MainUnitSwitched;

            if (calculate)
            {
                // The calculation runs on the shared LapSplice instance rather than on this
                // object, so it depends on that instance's state as well as this one.
                LapSpliceLogic.Instance.CalculateLapSplice();
            }
        }

        private void TriggerWarnings(string propertyName, object property)
        {
            LapSpliceLogic.Instance.TriggerPostWarningsForLapSplice(propertyName, property);
        }

        #endregion

        #region PIR Formula Equation text

        /// <summary>
        /// The text is rebuilt on every read from the current global design unit, so reports
        /// reflect the unit in effect when they are generated.
        /// </summary>
        public string PIR_LapSlice_Report_Tension_EquationText1
        {
            get
            {
                // Unit setting 1 selects the form with the leading 3/40 factor; any other value
                // selects the form that divides by 1.1.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    // In an interpolated string, {{0.5}} produces the literal text {0.5}, while
                    // the single-brace parts insert the labels below; for example {FyLabel}
                    // becomes f~{y}.
                    return LdLabel +
                           $" =  [ (3/40) . ( {FyLabel} / ( λ .({Fc2Label})^{{0.5}} ) ) . ( ( {ΨtLabel}.{ΨeLabel}.{ΨsLabel} ) / ( ( {CbLabel} + {KtrLabel} ) / {DbLabel} ) ) ]. db";
                }

                return LdLabel +
                       $" =  [ ({FyLabel} / ( (1.1) . λ .({Fc2Label})^{{0.5}} ) ) . ( ( {ΨtLabel}.{ΨeLabel}.{ΨsLabel} ) / ( ( {CbLabel} + {KtrLabel} ) / {DbLabel} ) ) ]. db";
            }
        }

        /// <summary>
        /// Each symbol is spelled once here and reused by the equation text, so changing a label
        /// changes every equation that embeds it.
        /// </summary>
        public string LdLabel => "l~{d}";
        public string WcLabel => "w~{c}";

        public string LdhLabel => "l~{dh}";

        public string SbLabel => "S~{b}";

        public string FyLabel => "f~{y}";

        public string Fc2Label => "f'~{c}";

        public string ΨtLabel => "Ψ~{t}";

        public string ΨeLabel => "Ψ~{e}";

        public string ΨsLabel => "Ψ~{s}";

        public string CbLabel => "C~{b}";
        public string CbminLabel => "C~{b,min}";

        public string KtrLabel => "K~{tr}";


        public string DbLabel => "d~{b}";
        public string LscLabel => "l~{sc}";
        public string LdcLabel => "l~{dc}";
        public string ΨrLabel => "Ψ~{r}";

        #endregion
    }
}
