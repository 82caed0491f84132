/*
 * Gathers the inputs and report fields of one lap splice design: the selected materials, inserts,
 * factors, load and design choices, adjacent bar geometry, file and project data, and the text
 * used to label the report's tension equation. It is a plain holder without change notification,
 * and most setters just store the value. Two setters carry logic. Choosing a PIR or CIP insert
 * material copies that material's yield into PI_Yield or CI_Yield, replacing the 40000 both start
 * with, and DesignDate reparses incoming text into the current culture's short date. Header labels
 * and the equation text are computed on each read from localized text and the current design unit.
 */
using System;
using System.Linq;
using System.Globalization;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice
{
    /// <summary>
    /// Does not implement INotifyPropertyChanged, unlike the option DTOs it references, so nothing
    /// is notified when its members change.
    /// </summary>
    public class LapSpliceBusinessObjectDTO
    {
        #region Properties

        #region Parameters


        #endregion
        /// <summary>
        /// Starts at 40000 from the constructor and is overwritten by SelectedPIRInsertMaterial
        /// whenever a different non-null material is assigned.
        /// </summary>
        private int _pi_Yield;

        public int PI_Yield
        {
            get { return this._pi_Yield; }
            set
            {
                // The class raises no change events, so this comparison only skips rewriting an
                // equal value.
                if (value != _pi_Yield)
                {
                    this._pi_Yield = value;
                }
            }
        }
        /// <summary>
        /// Same pattern as _pi_Yield, driven by SelectedCIPInsertMaterial.
        /// </summary>
        private int _ci_Yield;

        public int CI_Yield
        {
            get { return this._ci_Yield; }
            set
            {
                if (value != _ci_Yield)
                {
                    this._ci_Yield = value;
                }
            }
        }

        #region File
        /// <summary>
        /// Stored as given; nothing here checks format or uniqueness.
        /// </summary>
        private string _fileUniqueID;
        public string FileUniqueID
        {
            get { return this._fileUniqueID; }
            set
            {
                this._fileUniqueID = value;
            }
        }

        /// <summary>
        /// Created and updated dates are stored as given, and nothing compares one with the other.
        /// </summary>
        private DateTime _fileCreatedDate;
        public DateTime FileCreatedDate
        {
            get { return this._fileCreatedDate; }
            set
            {
                this._fileCreatedDate = value;
            }
        }


        private DateTime _fileUpdatedDate;
        public DateTime FileUpdatedDate
        {
            get { return this._fileUpdatedDate; }
            set
            {
                this._fileUpdatedDate = value;
            }
        }

        #endregion

        #region "Base values"

        /// <summary>
        /// Option selections such as this one are held by reference, so edits made to the selected
        /// object elsewhere show up here too.
        /// </summary>
        private MaterialDTO _selectedMaterial;
        public MaterialDTO SelectedMaterial
        {
            get { return this._selectedMaterial; }
            set
            {
                this._selectedMaterial = value;
            }
        }

        
        private double _lambdaA;
        public double LambdaA
        {
            get { return this._lambdaA; }
            set
            {
                this._lambdaA = value;
            }
        }

        private StateDTO _selectedState;
        public StateDTO SelectedState
        {
            get { return this._selectedState; }
            set
            {
                this._selectedState = value;
            }
        }

        
        private double _strength;
        public double Strength
        {
            get { return this._strength; }
            set
            {
                this._strength = value;
            }
        }

        private double _materialTemperature;
        public double MaterialTemperature
        {
            get { return this._materialTemperature; }
            set
            {
                this._materialTemperature = value;
            }
        }

        private bool _tieReinforcement;
        public bool TieReinforcement
        {
            get { return this._tieReinforcement; }
            set
            {
                this._tieReinforcement = value;
            }
        }

        private DrillBitTypeDTO _selectedDrillBitType;
        public DrillBitTypeDTO SelectedDrillBitType
        {
            get { return this._selectedDrillBitType; }
            set
            {
                this._selectedDrillBitType = value;
            }
        }

        private HoleConditionDTO _selectedHoleCondition;
        public HoleConditionDTO SelectedHoleCondition
        {
            get { return this._selectedHoleCondition; }
            set
            {
                this._selectedHoleCondition = value;
            }
        }

        private int _adhesiveTemp;
        public int AdhesiveTemp
        {
            get { return this._adhesiveTemp; }
            set
            {
                this._adhesiveTemp = value;
            }
        }
        #endregion

        #region "Reinforcement Parameters"

        #region Yield
        #endregion

        #region PIR
        private bool _rpiRebarCoating;
        public bool RPIRebarCoating
        {
            get { return this._rpiRebarCoating; }
            set
            {
                this._rpiRebarCoating = value;
            }
        }

        /// <summary>
        /// Location factors carry a nullable double Value, so code reading this selection must
        /// handle both a null selection and a null Value.
        /// </summary>
        private LocationFactorDTO _selectedRPILocationFactor;
        public LocationFactorDTO SelectedRPILocationFactor
        {
            get { return this._selectedRPILocationFactor; }
            set
            {
                this._selectedRPILocationFactor = value;
            }
        }

        private bool _rpiExcess;
        public bool RpiExcess
        {
            get { return this._rpiExcess; }
            set
            {
                this._rpiExcess = value;
            }
        }

        /// <summary>
        /// Required and provided values are stored independently; nothing ties one to the other or
        /// to RpiExcess.
        /// </summary>
        private double _rpiAsReq;
        public double RPIAsReq
        {
            get { return this._rpiAsReq; }
            set
            {
                this._rpiAsReq = value;
            }
        }
        private double _rpiAsProv;
        public double RPIAsProv
        {
            get { return this._rpiAsProv; }
            set
            {
                this._rpiAsProv = value;
            }
        }

        /// <summary>
        /// Only a flag; Atr, Str and Ntr below are stored whether or not it is set.
        /// </summary>
        private bool _calculateTraverseReinforcement;

        public bool CalculateTraverseReinforcement
        {
            get { return this._calculateTraverseReinforcement; }
            set
            {
                this._calculateTraverseReinforcement = value;
            }
        }

        private double _atr;
        public double Atr
        {
            get { return this._atr; }
            set
            {
                this._atr = value;
            }
        }

        private double _str;
        public double Str
        {
            get { return this._str; }
            set
            {
                this._str = value;
            }
        }

        private double _ntr;
        public double Ntr
        {
            get { return this._ntr; }
            set
            {
                this._ntr = value;
            }
        }

        #endregion

        #region CIR
        private bool _rciRebarCoating;
        public bool RCIRebarCoating
        {
            get { return this._rciRebarCoating; }
            set
            {
                this._rciRebarCoating = value;
            }
        }

        /// <summary>
        /// Same shape as the PIR location factor, chosen independently for the CIR side.
        /// </summary>
        private LocationFactorDTO _selectedRCILocationFactor;
        public LocationFactorDTO SelectedRCILocationFactor
        {
            get { return this._selectedRCILocationFactor; }
            set
            {
                this._selectedRCILocationFactor = value;
            }
        }

        private bool _rciExcess;
        public bool RCIExcess
        {
            get { return this._rciExcess; }
            set
            {
                this._rciExcess = value;
            }
        }

        private double _rciAsReq;
        public double RCIAsReq
        {
            get { return this._rciAsReq; }
            set
            {
                this._rciAsReq = value;
            }
        }
        private double _rciAsProv;
        public double RCIAsProv
        {
            get { return this._rciAsProv; }
            set
            {
                this._rciAsProv = value;
            }
        }
        #endregion

        #endregion

        #region"Adjacent Bar Parameters"

        /// <summary>
        /// This and the adjacent bar distances below use a guarded setter that stores any double,
        /// including zero or negative values, without checks.
        /// </summary>
        private double _bmEndCover;
        public double BMEndCover
        {
            get { return this._bmEndCover; }
            set { if(this._bmEndCover!=value) this._bmEndCover = value; }
        }

        private double _pibEdgeDistance;
        public double PIBEdgeDistance
        {
            get { return this._pibEdgeDistance; }
            set
            {
                if (this._pibEdgeDistance != value)
                    this._pibEdgeDistance = value;
            }
        }

        private double _pibSpacing;
        public double PIBSpacing
        {
            get { return this._pibSpacing; }
            set
            {
                if (this._pibSpacing != value)
                    this._pibSpacing = value;
            }
        }

        /// <summary>
        /// Stored independently of the other spacings; no relation between them is enforced here.
        /// </summary>
        private double _pibSpacingPIToCI;
        public double PIBSpacingPIToCI
        {
            get { return this._pibSpacingPIToCI; }
            set
            {
                if (this._pibSpacingPIToCI != value)
                    this._pibSpacingPIToCI = value;
            }
        }

        private double _cipbEdgeDistance;
        public double CIPBEdgeDistance
        {
            get { return this._cipbEdgeDistance; }
            set
            {
                if (this._cipbEdgeDistance != value)
                    this._cipbEdgeDistance = value;
            }
        }

        private double _cipbSpacing;
        public double CIPBSpacing
        {
            get { return this._cipbSpacing; }
            set
            {
                if (this._cipbSpacing != value)
                    this._cipbSpacing = value;
            }
        }

        private double _thickness;
        public double Thickness
        {
            get { return this._thickness; }
            set
            {
                if (this._thickness != value)
                    this._thickness = value;
            }
        }

        #endregion

        #region "Load and Design Parameters"


        /// <summary>
        /// Load condition, design class and design method selections are plain references;
        /// assigning one does not reload or change the others.
        /// </summary>
        private LoadConditionDTO _selectedLoadCondition;
        public LoadConditionDTO SelectedLoadCondition
        {
            get { return this._selectedLoadCondition; }
            set
            {
                this._selectedLoadCondition = value;
            }
        }

        private DesignClass1DTO _selectedDesignClass1;
        public DesignClass1DTO SelectedDesignClass1
        {
            get { return this._selectedDesignClass1; }
            set
            {
                this._selectedDesignClass1 = value;
            }
        }

        private DesignClass2DTO _selectedDesignClass2;
        public DesignClass2DTO SelectedDesignClass2
        {
            get { return this._selectedDesignClass2; }
            set
            {
                this._selectedDesignClass2 = value;
            }
        }

        #endregion

        /// <summary>
        /// Drilling and development lengths are kept as strings, so any number formatting or unit
        /// text is whatever the caller wrote.
        /// </summary>
        private string _drillingLength;

        public string DrillingLength
        {
            get { return this._drillingLength; }
            set
            {
                if(this._drillingLength != value)
                    this._drillingLength = value;

            }
        }

        private string _developmentLength;

        public string DevelopmentLength
        {
            get { return this._developmentLength; }
            set
            {
                if (this._developmentLength != value)
                    this._developmentLength = value;
            }
        }

        #region "Anchor"

        private AnchorModelDTO _selectedAnchor;
        public AnchorModelDTO SelectedAnchor
        {
            get { return this._selectedAnchor; }
            set
            {
                this._selectedAnchor = value;
            }
        }

        /// <summary>
        /// Within this class, only the constructor and this selection set PI_Yield.
        /// </summary>
        private InsertMaterialDTO _selectedPIRInsertMaterial;
        public InsertMaterialDTO SelectedPIRInsertMaterial
        {
            get { return this._selectedPIRInsertMaterial; }
            set
            {
                // Compared by reference, so reassigning the same object does nothing and PI_Yield
                // is not refreshed from it again.
                if (this._selectedPIRInsertMaterial != value)
                {
                    this._selectedPIRInsertMaterial = value;
                    // A null selection clears the material but leaves PI_Yield at its last value,
                    // for example still 40000 or the previous material's yield.
                    if (value != null)
                        this.PI_Yield = value.MaterialYield;
                }
            }
        }

        private InsertSizeDTO _selectedPIRInsertSize;
        public InsertSizeDTO SelectedPIRInsertSize
        {
            get { return this._selectedPIRInsertSize; }
            set
            {
                // Unlike the material setter, choosing a size changes nothing else.
                if (this._selectedPIRInsertSize != value)
                {
                    this._selectedPIRInsertSize = value;
                }
            }
        }

        /// <summary>
        /// Mirrors the PIR material but writes CI_Yield. The two selections may hold the same
        /// object.
        /// </summary>
        private InsertMaterialDTO _selectedCIPInsertMaterial;
        public InsertMaterialDTO SelectedCIPInsertMaterial
        {
            get { return this._selectedCIPInsertMaterial; }
            set
            {
                if (this._selectedCIPInsertMaterial != value)
                {
                    this._selectedCIPInsertMaterial = value;
                    // A different non-null material sets CI_Yield from its MaterialYield, while
                    // null leaves CI_Yield unchanged.
                    if (value != null)
                        this.CI_Yield = value.MaterialYield;
                }
            }
        }

        private InsertSizeDTO _selectedCIPInsertSize;
        public InsertSizeDTO SelectedCIPInsertSize
        {
            get { return this._selectedCIPInsertSize; }
            set
            {
                // Unguarded and without side effects, unlike the CIP material setter above.
                this._selectedCIPInsertSize = value;
            }
        }

        #endregion

        #endregion

        #region Result Outputs

        /// <summary>
        /// Assigned from outside; nothing in this class sets it.
        /// </summary>
        public PIRResultMessageDTO PirResultMessage { get; set; }

        #endregion

        #region "Inputs values to be precompleted"

        private DesignMethodDTO _selectedDesignMethod;
        public DesignMethodDTO SelectedDesignMethod
        {
            get { return this._selectedDesignMethod; }
            set
            {
                if (value != _selectedDesignMethod)
                {
                    this._selectedDesignMethod = value;
                }
            }
        }

        private DesignPresets _selectedDesignPreset;
        public DesignPresets SelectedDesignPreset
        {
            get { return this._selectedDesignPreset; }
            set
            {
                if (value != _selectedDesignPreset)
                {
                    this._selectedDesignPreset = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Free text, stored as given including null.
        /// </summary>
        private string _designNotes;
        public string DesignNotes
        {
            get { return this._designNotes; }
            set
            {
                if (value != _designNotes)
                {
                    this._designNotes = value;
                }
            }
        }

        #region "Reporting Details - Headers"
        /// <summary>
        /// Each header label reads the localized text at call time and appends a colon, so it
        /// follows whatever language the localized texts resolve to when read; a text T comes back
        /// as "T:".
        /// </summary>
        public string ProjectAddressLabel
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.ProjectAddress + ":"; }
        }
        public string CoverProjectCompanyLabel
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.CompanyCoverReport + ":"; }
        }
        public string ProjectCommentsLabel
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.ProjectComments + ":"; }
        }
        public string CoverProjectAddressLabel
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.DesignerAddress + ":"; }
        }
        public string CoverProjectPhoneLabel
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.DesignerPhone + ":"; }
        }
        public string CoverProjectNameLabel
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.DesignerName + ":"; }
        }
        public string CoverProjectEmailLabel
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.DesignerEmail + ":"; }
        }
        public string CoverProjectRefLabel
        {
            get { return DataAccess.Helper.LocalizedTexts.LocalizedText.DesignerRefNumber + ":"; }
        }
        /// <summary>
        /// Returns localized label text with a colon, like the labels above, rather than an address
        /// value.
        /// </summary>
        public string LocationAddress
        {
            get
            {
                return DataAccess.Helper.LocalizedTexts.LocalizedText.LocationAddressReport + ":";
            }
        }
        #endregion

        #region Main Info

        /// <summary>
        /// Plain flag with no logic; nothing in this class sets or reads it.
        /// </summary>
        public bool CanCalculate { get; set; }
        #region Read-Only
        /// <summary>
        /// Though grouped as read-only, these have public setters and are stored as given.
        /// </summary>
        public string DesignName { get; set; }
        public string DesignUnitValue { get; set; }
        public string DesignType { get; set; }
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Holds the normalized text rather than a DateTime, so comparing designs by date needs
        /// another parse.
        /// </summary>
        private string _designDate;
        /// <summary>
        /// Only the setter normalizes. The getter returns the stored short-date string, or null
        /// until a parse has succeeded.
        /// </summary>
        public string DesignDate
        {
            get
            {
                return _designDate;
            }
            set
            {

                // If no culture parses the text, for example for null or empty input, the loop
                // ends without a match and the previous date string is kept.
                DateTime date;
                // Tries the current culture, then every culture in enumeration order, and keeps the
                // first that parses, so an ambiguous text like "03/04" is read as the current
                // culture writes it.
                foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures).Prepend(CultureInfo.CurrentCulture))
                {
                    if (DateTime.TryParse(value, ci, DateTimeStyles.None, out date))
                    {
                        // Written in the current culture's short date pattern whichever culture
                        // parsed it, so the time part is dropped and the format is uniform.
                        _designDate = date.ToString("d", CultureInfo.CurrentCulture);
                        break;
                    }

                }
            }
        }
        #endregion
        #region Project Info
        /// <summary>
        /// Project and address fields are plain auto-properties stored as given, including null.
        /// </summary>
        public string ProjectName { get; set; }
        public string ProjectAddress { get; set; }
        public string Company { get; set; }
        public string ProjectEngineer { get; set; }
        #endregion
        #region Address Info
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        #endregion
        #endregion

        #region Images
        /// <summary>
        /// Image bytes are stored by reference, so later changes to the passed array show here.
        /// </summary>
        public byte[] VisualImage { get; set; }
        public byte[] SelectedAnchorImage { get; set; }
        public byte[] SelectedInsertImage { get; set; }
        public int SavedDesignUnitValue { get; set; }
        #endregion

        #region Page 9 labels

        /// <summary>
        /// Builds the tension equation text from the label properties below. When
        /// Globals.Default.ToCurrentDesignUnit is 1, the bracket starts with (3/40) and divides by
        /// λ times the Fc2Label term raised to ^{0.5}. Any other value uses the form with (1.1)
        /// inside the divisor instead. The ~{...} and ^{...} sequences pass through unchanged, so
        /// whatever renders this text must interpret them.
        /// </summary>
        public string PIR_LapSlice_Report_Tension_EquationText1
        {
            get
            {
                // Read on each access, so the text switches form as soon as the global unit
                // setting changes.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    return LdLabel + " =  [ (3/40) . ( " + FyLabel + " / ( λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( "
                           + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
                // This form starts "l~{d} =  [ (f~{y} / ( (1.1) . λ .(f'~{c})^{0.5} ) )", with no
                // 3/40 factor.
                return LdLabel + " =  [ (" + FyLabel + " / ( (1.1) . λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( "
                       + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
            }
        }

        /// <summary>
        /// Label getters return per-instance readonly strings, so callers can read but never
        /// replace them.
        /// </summary>
        public string LdLabel
        {
            get { return _ldLabel; }
        }
        private readonly string _ldLabel = "l~{d}";

        public string WcLabel
        {
            get { return _wcLabel; }
        }
        private readonly string _wcLabel = "w~{c}";

        public string LdhLabel
        {
            get { return _ldhLabel; }
        }
        private readonly string _ldhLabel = "l~{dh}";

        public string SbLabel
        {
            get { return _sbLabel; }
        }
        private readonly string _sbLabel = "S~{b}";

        public string FyLabel
        {
            get { return _fyLabel; }
        }
        private readonly string _fyLabel = "f~{y}";

        public string Fc2Label
        {
            get { return _fc2Label; }
        }
        /// <summary>
        /// The prime and ~{c} form one label, which the equation wraps in ( ... )^{0.5}.
        /// </summary>
        private readonly string _fc2Label = "f'~{c}";

        public string ΨtLabel
        {
            get { return _ψtLabel; }
        }
        private readonly string _ψtLabel = "Ψ~{t}";

        public string ΨeLabel
        {
            get { return _ψeLabel; }
        }
        private readonly string _ψeLabel = "Ψ~{e}";

        public string ΨsLabel
        {
            get { return _ψsLabel; }
        }
        private readonly string _ψsLabel = "Ψ~{s}";

        public string CbLabel
        {
            get { return _cbLabel; }
        }
        private readonly string _cbLabel = "C~{b}";

        public string CbminLabel
        {
            get { return _cbminLabel; }
        }
        private readonly string _cbminLabel = "C~{b,min}";

        public string KtrLabel
        {
            get { return _ktrLabel; }
        }
        private readonly string _ktrLabel = "K~{tr}";

        public string DbLabel
        {
            get { return _dbLabel; }
        }
        private readonly string _dbLabel = "d~{b}";

        public string LscLabel
        {
            get { return _lscLabel; }
        }
        private readonly string _lscLabel = "l~{sc}";

        public string LdcLabel
        {
            get { return _ldcLabel; }
        }
        private readonly string _ldcLabel = "l~{dc}";

        public string ΨrLabel
        {
            get { return _ψrLabel; }
        }
        private readonly string _ψrLabel = "Ψ~{r}";
        #endregion



        #region [Constructors]

        /// <summary>
        /// Both yields start at 40000. They change only through their setters or when an insert
        /// material is selected, and stay at 40000 if none is.
        /// </summary>
        public LapSpliceBusinessObjectDTO()
        {
            this.PI_Yield = 40000;
            this.CI_Yield = 40000;
        }

        #endregion

        #region [Private Properties]

        #endregion

        #region [Methods]

       #endregion
    }
}
