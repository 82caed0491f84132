/*
 * Holds the values, captions and equation texts that the post-installed rebar result page and
 * printed report read, all in one data object. Its constructor subscribes it to three messenger
 * tokens. Warning collections arriving on one token replace ErrorsAndWarnings, and startup-project
 * or file-open messages copy the design method, notes and design name into its fields. Many string
 * getters fall back when their field is blank, either to a fixed default text or to the matching
 * value on the business-object singleton of the preset chosen in Globals.Default. Unit-dependent
 * getters read Globals.Default.ToCurrentDesignUnit on each access, so captions, equations and
 * images follow the unit setting at read time.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice {
    #region Using Directives

    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
    using DALRONO.TORMEREX.BusinessLogic.Messages;
    using DALRONO.TORMEREX.BusinessLogic.Utility;
    using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.Shared.Utility;

    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;

    using BLModel = DALRONO.TORMEREX.BusinessLogic.Models;
    #endregion

    /// <summary>
    /// PIR Result message to display on result page.
    /// </summary>
    public class PIRResultMessageDTO {

        #region Fields

        /// <summary>
        /// Backing fields for the string properties below. Many getters replace a null or
        /// whitespace value here with a fixed default text or with a value read from a design
        /// business object, so the shown text can differ from what was stored. The setters only
        /// assign when the new value differs, using string equality for strings and reference
        /// equality for the byte arrays.
        /// </summary>
        private string _drillingLength;
        private string _developmentLength;
        /// <summary>
        /// Holds the collection reference passed in by OnErrorsReceived or the property setter. The
        /// collection is not copied, so later changes the sender makes to the same
        /// ObservableCollection instance show up here too.
        /// </summary>
        private ObservableCollection<BLModel.Warnings> _errorsAndWarnings;
        private string _pirRebarSize;
        private string _cirRebarSize;
        private string _pIRMaterialGrade;
        private string _cIRMaterialGrade;
        private string _pIRRebarCoating;
        private string _cIRRebarCoating;
        private string _pirExcessReinforcement;
        private string _cirExcessReinforcement;
        private string _loadDirectionName;
        private string _loadDirection;
        private string _spliceClass;
        private string _projectName;
        private string _designName;
        private string _designDate;
        private string _company;
        private string _projectEngineer;
        private string _address;
        private string _phone;
        private string _email;
        private string _projectAddress;
        private string _additionalComments;
        private string _selectedAnchorName;
        private string _displayNominalDiameter;
        private string _material;
        /// <summary>
        /// Stored and returned as the same reference, with no fallback. Null stays null for
        /// readers.
        /// </summary>
        private BLModel.AnchorModel _selectedAnchor;
        /// <summary>
        /// Image bytes kept by reference. The setters compare arrays by reference, so assigning a
        /// different array with equal contents still replaces the field.
        /// </summary>
        private byte[] _anchorImage;
        private byte[] _insertImage;
        private string _drillMethod;
        private string _drillBitDiameter;
        private string _holeCondition;
        private string _baseMaterialType;
        private string _concreteState;
        private string _labelInch;
        private string _inchSquareMetric;
        private string _psiNMetric;
        private string _designMethod;
        private string _postInstalledConnectionType;
        private string _rebarSize;
        private string _rebarCoating;
        private string _excessReinforcementText;
        private string _tieReinforcementText;
        private string _loadState;
        /// <summary>
        /// Backing field for VisualImage. Only null triggers the preset lookup, so an empty array
        /// assigned here is returned as is.
        /// </summary>
        private byte[] _visualImage;

        /// <summary>
        /// Application folder captured once when the object is built. Each equation-image getter
        /// appends a forward-slash relative path such as
        /// "/Images/PrintImages/CalculationImages/CalcEquation1.png" to it and loads the file on
        /// every read.
        /// </summary>
        public string path = Utilities.GetApplicationFolder();
        #endregion

        /// <summary>
        /// Wires this instance to the messenger. After construction, ErrorsAndWarnings,
        /// DesignMethod, AdditionalComments and DesignName can change whenever one of the three
        /// tokens is sent, without any call on this object.
        /// </summary>
        public PIRResultMessageDTO() {
            // Each token is unregistered before it is registered. Creating several
            // PIRResultMessageDTO instances therefore goes through the same
            // Unregister-then-Register sequence each time, and the handler added last is the one
            // bound to this object.
            Messenger.Default.Unregister("PIRResultMessage");
            Messenger.Default.Unregister("StartUpProjectMessageCheck");
            Messenger.Default.Register<ObservableCollection<BLModel.Warnings>>("PIRResultMessage", OnErrorsReceived);
            Messenger.Default.Register<StartUpProjectMessage>("StartUpProjectMessageCheck", OnStartUpProjectMessage);

            // The file-open token is unregistered and registered with the same second argument,
            // "SelectedFileOpenCompleted". Changing that argument in one call and not the other
            // would make the two calls address different registrations.
            Messenger.Default.Unregister("PIRResultStarupSelectedFileComplete", "SelectedFileOpenCompleted");
            Messenger.Default.Register<string>("PIRResultStarupSelectedFileComplete", OnSelectedFileOpenCompleted, "SelectedFileOpenCompleted");
        }

        #region Methods

        /// <summary>
        /// The file name sent with the message is not used. The handler instead replays whatever
        /// startup message the StartupProjectMessageHelper singleton currently holds, so the same
        /// three fields are refreshed as on a startup message.
        /// </summary>
        private void OnSelectedFileOpenCompleted(string fileName) {

            // StartupProjectMessageValue is passed straight through. OnStartUpProjectMessage
            // dereferences it, so it must be set before a file-open message arrives.
            OnStartUpProjectMessage(StartupProjectMessageHelper.Instance.StartupProjectMessageValue);
        }

        /// <summary>
        /// Copies three values from the message into the backing fields through the property
        /// setters. Once these fields are non-blank, the DesignMethod, AdditionalComments and
        /// DesignName getters stop falling back to the preset business objects.
        /// </summary>
        private void OnStartUpProjectMessage(StartUpProjectMessage obj) {

            // Dereferences both obj and obj.SelectedDesignMethod, so a message with either one
            // null throws here. In that case the notes and design name on the next two lines are
            // not updated.
            DesignMethod = obj.SelectedDesignMethod.Name;
            AdditionalComments = obj.DesignNotes;
            DesignName = obj.DesignName;
        }

        /// <summary>
        /// Replaces the warnings reference wholesale. HasErrorsAndWarnings is not touched here, so
        /// that flag must be set separately by whoever fills this object.
        /// </summary>
        private void OnErrorsReceived(ObservableCollection<BLModel.Warnings> obj) {

            ErrorsAndWarnings = obj;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returned exactly as stored, with no default text. A null here reaches the page as null,
        /// unlike most string properties in this class.
        /// </summary>
        public string DrillingLength {
            get {
                return this._drillingLength;
            }

            set {
                this._drillingLength = value;
            }
        }

        /// <summary>
        /// Separate from DrillingLength, so the report can show text formatted differently from the
        /// page. Nothing in this class derives one from the other.
        /// </summary>
        public string DrillingLengthForReport { get; set; }

        /// <summary>
        /// Same pattern as DrillingLength: a plain pass-through. DevelopmentLengthForReport is an
        /// independent value.
        /// </summary>
        public string DevelopmentLength {
            get {
                return this._developmentLength;
            }

            set {
                this._developmentLength = value;
            }
        }

        public string DevelopmentLengthForReport { get; set; }

        /// <summary>
        /// An independent flag. It is not computed from ErrorsAndWarnings, so the two can disagree
        /// unless the code that fills this object sets both.
        /// </summary>
        public bool HasErrorsAndWarnings { get; set; }

        /// <summary>
        /// Summary rows supplied from outside. This class does not create or modify the collection.
        /// </summary>
        public ObservableCollection<BLModel.CalculationSummary> CalculationSummary { get; set; }

        /// <summary>
        /// Compared against Constants.LS_CompressiveStrength() by IsCompressiveStrengthVisible and
        /// ConcreteCompressiveStrength_LS, so its value drives both of those read-only properties.
        /// </summary>
        public double BaseMaterialStrength { get; set; }

        public double Lambda { get; set; }

        public double BarDiameter { get; set; }

        public double YieldStrength { get; set; }

        /// <summary>
        /// Starts at 1.25 and keeps that value until a caller assigns another one. No logic in this
        /// class changes it.
        /// </summary>
        public double YieldingFactor { get; set; } = 1.25;

        public double PsiT { get; set; }

        /// <summary>
        /// Starts at 0.75 rather than zero. A report built without assigning it will still show
        /// 0.75.
        /// </summary>
        public double PsiR { get; set; } = 0.75;

        public double PsiE { get; set; }

        public double AreaRatio { get; set; }

        public double PsiS { get; set; }

        public double BarDiameterCastIn { get; set; }

        public double YieldStrengthCastIn { get; set; }

        /// <summary>
        /// Starts at 2500 and is independent of BaseMaterialStrength. The visibility and rounding
        /// logic below reads BaseMaterialStrength, not this property.
        /// </summary>
        public double ConcreteCompressiveStrength { get; set; } = 2500d;

        /// <summary>
        /// Taken from Globals.Default.CurrentCulture once, when the object is built. A later
        /// culture change is not reflected here unless the property is reassigned.
        /// </summary>
        public string DesignLanguage { get; set; } = Globals.Default.CurrentCulture.ToString();

        public double PsiTCastIn { get; set; }

        public double PsiECastIn { get; set; }

        public double PsiSCastIn { get; set; }

        public double AreaRatioCastIn { get; set; }

        public double C1 { get; set; }

        public double Sb { get; set; }

        public double Ktr { get; set; }

        public double VarC { get; set; }

        public double AsRequired { get; set; }

        public double AsProvided { get; set; }

        /// <summary>
        /// The length results in this group are strings, so they must already be formatted,
        /// including units, before they are assigned. This class does no formatting or unit
        /// conversion on them.
        /// </summary>
        public string LdMin { get; set; }

        public string LdCalc { get; set; }

        public string LdCalcForReport { get; set; }

        public string Ld { get; set; }

        public string Ldrill { get; set; }

        public double Cb { get; set; }

        public double PIRC1 { get; set; }

        public double PIRSb { get; set; }

        public double PIRAsProvided { get; set; }

        public double Str { get; set; }

        public double Atr { get; set; }

        public double Ntr { get; set; }

        public double PIRCb { get; set; }

        public double PIRVarC { get; set; }

        public double SpliceClassFactor { get; set; }

        public string LstMin { get; set; }

        public string PIRLdCalc { get; set; }

        public string PIRLstCalc { get; set; }

        public string PIRLstCalcForReport { get; set; }

        public double CIRCb { get; set; }

        public double CIRC1 { get; set; }

        public double CIRSb { get; set; }

        public double PIRAtr { get; set; }

        public double PIRStr { get; set; }

        public double PIRNtr { get; set; }

        public double CIRVarC { get; set; }

        public string CIRLdCalc { get; set; }

        /// <summary>
        /// Unlike PIRLstCalc, which is a string, the cast-in counterpart is a double, with
        /// CIRLstCalcForReport carrying its report text.
        /// </summary>
        public double CIRLstCalc { get; set; }

        public string CIRLstCalcForReport { get; set; }

        public string LdcMin { get; set; }

        public string LscMin { get; set; }

        public double Sbx { get; set; }

        public double Sby { get; set; }

        /// <summary>
        /// A plain flag. Nothing in this class derives it from YieldingFactor or
        /// IncreasingFactorDuetoYielding.
        /// </summary>
        public bool YieldExpected { get; set; }

        public double IncreasingFactorDuetoYielding { get; set; }

        /// <summary>
        /// Filled either by this setter or by the "PIRResultMessage" messenger handler, whichever
        /// runs last. No null check is made, so readers may see null before any warnings arrive.
        /// </summary>
        public ObservableCollection<BLModel.Warnings> ErrorsAndWarnings {
            get {
                return this._errorsAndWarnings;
            }

            set {
                this._errorsAndWarnings = value;
            }
        }

        /// <summary>
        /// Read by TieReinforcementText, which turns it into "Yes" or "No".
        /// </summary>
        public bool TieReinforcement { get; set; }

        public double MaterialTemperature { get; set; }

        public int AdhesiveTemp { get; set; }

        /// <summary>
        /// Appends the bar diameter in parentheses. For example, "#5" with BarDiameter 0.625 yields
        /// "#5 (0.625)". The number is turned into text with the current culture's double
        /// formatting, so a comma culture shows "#5 (0,625)".
        /// </summary>
        public string PIRRebarSize {
            get {
                if (!string.IsNullOrWhiteSpace(this._pirRebarSize)) {
                    return this._pirRebarSize + " (" + BarDiameter + ")";
                }

                // A null, empty or whitespace-only size shows this placeholder, and the diameter
                // is not appended.
                return "#3 - Default Text";
            }

            set {
                // Guard so that assigning the same string leaves the field untouched. The getter
                // output still depends on BarDiameter, which can change independently.
                if (value != this._pirRebarSize) {
                    this._pirRebarSize = value;
                }
            }
        }

        /// <summary>
        /// Same formatting as PIRRebarSize, but it appends BarDiameterCastIn. With "#4" and 0.5 the
        /// result is "#4 (0.5)".
        /// </summary>
        public string CIRRebarSize {
            get {
                if (!string.IsNullOrWhiteSpace(this._cirRebarSize)) {
                    return this._cirRebarSize + " (" + BarDiameterCastIn + ")";
                }

                return "#3 - Default Text";
            }

            set {
                if (value != this._cirRebarSize) {
                    this._cirRebarSize = value;
                }
            }
        }

        /// <summary>
        /// Returns the stored grade, or the fixed placeholder when the stored value is null or
        /// whitespace.
        /// </summary>
        public string PIRMaterialGrade {
            get {
                if (!string.IsNullOrWhiteSpace(this._pIRMaterialGrade)) {
                    return this._pIRMaterialGrade;
                }

                return "A615 Grade 40 - Default Text";
            }

            set {
                if (value != this._pIRMaterialGrade) {
                    this._pIRMaterialGrade = value;
                }
            }
        }

        /// <summary>
        /// Cast-in twin of PIRMaterialGrade, with the same fallback text.
        /// </summary>
        public string CIRMaterialGrade {
            get {
                if (!string.IsNullOrWhiteSpace(this._cIRMaterialGrade)) {
                    return this._cIRMaterialGrade;
                }

                return "A615 Grade 40 - Default Text";
            }

            set {
                if (value != this._cIRMaterialGrade) {
                    this._cIRMaterialGrade = value;
                }
            }
        }

        /// <summary>
        /// The placeholder here is "No - Default", which differs from the "Epoxy - Default"
        /// fallback of RebarCoating further down.
        /// </summary>
        public string PIRRebarCoating {
            get {
                if (!string.IsNullOrWhiteSpace(this._pIRRebarCoating)) {
                    return this._pIRRebarCoating;
                }

                return "No - Default";
            }

            set {
                if (value != this._pIRRebarCoating) {
                    this._pIRRebarCoating = value;
                }
            }
        }

        /// <summary>
        /// Cast-in twin of PIRRebarCoating, with the same "No - Default" fallback.
        /// </summary>
        public string CIRRebarCoating {
            get {
                if (!string.IsNullOrWhiteSpace(this._cIRRebarCoating)) {
                    return this._cIRRebarCoating;
                }

                return "No - Default";
            }

            set {
                if (value != this._cIRRebarCoating) {
                    this._cIRRebarCoating = value;
                }
            }
        }

        /// <summary>
        /// A text property, separate from the boolean ExcessReinforcement. ExcessReinforcementText
        /// is derived from that boolean, not from this field.
        /// </summary>
        public string PIRExcessReinforcement {
            get {
                if (!string.IsNullOrWhiteSpace(this._pirExcessReinforcement)) {
                    return this._pirExcessReinforcement;
                }

                return "No - Default";
            }

            set {
                if (value != this._pirExcessReinforcement) {
                    this._pirExcessReinforcement = value;
                }
            }
        }

        /// <summary>
        /// Cast-in twin of PIRExcessReinforcement, with the same fallback.
        /// </summary>
        public string CIRExcessReinforcement {
            get {
                if (!string.IsNullOrWhiteSpace(this._cirExcessReinforcement)) {
                    return this._cirExcessReinforcement;
                }

                return "No - Default";
            }

            set {
                if (value != this._cirExcessReinforcement) {
                    this._cirExcessReinforcement = value;
                }
            }
        }

        public double PIRAsRequired { get; set; }

        public double CIRAsProvided {get;set;}

        public double CIRAsRequired { get; set; }

        public bool CalculateTraverseReinforcement { get; set; }

        public double Edge_Distance { get; set; }

        public double Spacing{ get; set; }

        /// <summary>
        /// Both this property and LoadDirection fall back to the same "Tension - Default Text".
        /// They are stored separately, so one can be set while the other still shows the
        /// placeholder.
        /// </summary>
        public string LoadDirectionName {
            get {
                if (!string.IsNullOrWhiteSpace(this._loadDirectionName)) {
                    return this._loadDirectionName;
                }

                return "Tension - Default Text";
            }

            set {
                if (value != this._loadDirectionName) {
                    this._loadDirectionName = value;
                }
            }
        }

        public string LoadDirection {
            get {
                if (!string.IsNullOrWhiteSpace(this._loadDirection)) {
                    return this._loadDirection;
                }

                return "Tension - Default Text";
            }

            set {
                if (value != this._loadDirection) {
                    this._loadDirection = value;
                }
            }
        }

        /// <summary>
        /// A blank value shows "Class A - Default Text". Nothing in this class links this text to
        /// SpliceClassFactor.
        /// </summary>
        public string SpliceClass {
            get {
                if (!string.IsNullOrWhiteSpace(this._spliceClass)) {
                    return this._spliceClass;
                }

                return "Class A - Default Text";
            }

            set {
                if (value != this._spliceClass) {
                    this._spliceClass = value;
                }
            }
        }

        /// <summary>
        /// When no name is stored, this reads the project name live from the business-object
        /// singleton of the preset chosen for printing. The lookup is not cached, so later edits on
        /// that object show through.
        /// </summary>
        public string ProjectName {
            get {

                if (string.IsNullOrWhiteSpace(this._projectName)) {
                    // Project and designer details switch on PrintProjectSelectedDesign, while
                    // DesignName, DesignDate, AdditionalComments, DesignMethod and VisualImage
                    // switch on SelectedDesignPreset. Keep this split in mind when adding a
                    // preset.
                    switch (Globals.Default.PrintProjectSelectedDesign) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectName;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.ProjectName;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.ProjectName;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectName;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.ProjectName;
                    }
                }

                // Reached either with a non-blank stored name or when the preset matches none of
                // the five cases. In the second case the blank stored value itself is returned.
                return this._projectName;
            }

            set {
                if (value != this._projectName) {
                    this._projectName = value;
                }
            }
        }

        /// <summary>
        /// The fallback reads from the SelectedDesignPreset business object. A design name set by
        /// OnStartUpProjectMessage suppresses that fallback.
        /// </summary>
        public string DesignName {
            get {
                if (string.IsNullOrWhiteSpace(this._designName)) {
                    switch (Globals.Default.SelectedDesignPreset) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignName;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.DesignName;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.DesignName;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignName;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.DesignName;
                    }

                }
                return this._designName;
            }

            set {
                if (value != this._designName) {
                    this._designName = value;
                }
            }
        }

        /// <summary>
        /// Only null triggers the fallback here, unlike its neighbours, which test for whitespace.
        /// An empty string assigned to DesignDate is returned as empty rather than replaced.
        /// </summary>
        public string DesignDate {
            get {

                if (this._designDate == null) {

                    switch (Globals.Default.SelectedDesignPreset) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignDate;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.DesignDate;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.DesignDate;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignDate;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.DesignDate;
                    }
                }

                return this._designDate;
            }

            set {
                if (value != this._designDate) {
                    this._designDate = value;
                }
            }
        }

        /// <summary>
        /// Same live fallback as ProjectName, keyed on PrintProjectSelectedDesign and reading each
        /// business object's Company.
        /// </summary>
        public string Company {
            get {
                if (string.IsNullOrWhiteSpace(this._company)) {
                    switch (Globals.Default.PrintProjectSelectedDesign) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Company;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.Company;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.Company;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Company;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.Company;
                    }
                }

                return this._company;
            }

            set {
                if (value != this._company) {
                    this._company = value;
                }
            }
        }

        /// <summary>
        /// Falls back to the printed preset's ProjectEngineer when the stored value is null or
        /// whitespace.
        /// </summary>
        public string ProjectEngineer {
            get {
                if (string.IsNullOrWhiteSpace(this._projectEngineer)) {
                    switch (Globals.Default.PrintProjectSelectedDesign) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectEngineer;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.ProjectEngineer;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.ProjectEngineer;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectEngineer;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.ProjectEngineer;
                    }
                }
                return this._projectEngineer;
            }

            set {
                if (value != this._projectEngineer) {
                    this._projectEngineer = value;
                }
            }
        }

        /// <summary>
        /// Designer address fallback, keyed on PrintProjectSelectedDesign like the other contact
        /// fields.
        /// </summary>
        public string Address {
            get {
                if (string.IsNullOrWhiteSpace(this._address)) {
                    switch (Globals.Default.PrintProjectSelectedDesign) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Address;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.Address;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.Address;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Address;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.Address;
                    }
                }
                return this._address;
            }

            set {
                if (value != this._address) {
                    this._address = value;
                }
            }
        }

        /// <summary>
        /// Phone fallback, read from the printed preset's business object each time the stored
        /// value is blank.
        /// </summary>
        public string Phone {
            get {
                if (string.IsNullOrWhiteSpace(this._phone)) {
                    switch (Globals.Default.PrintProjectSelectedDesign) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Phone;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.Phone;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.Phone;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Phone;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.Phone;
                    }
                }
                return this._phone;
            }

            set {
                if (value != this._phone) {
                    this._phone = value;
                }
            }
        }

        /// <summary>
        /// Email fallback, following the same PrintProjectSelectedDesign switch.
        /// </summary>
        public string Email {
            get {
                if (string.IsNullOrWhiteSpace(this._email)) {
                    switch (Globals.Default.PrintProjectSelectedDesign) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Email;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.Email;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.Email;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Email;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.Email;
                    }
                }
                return this._email;
            }

            set {
                if (value != this._email) {
                    this._email = value;
                }
            }
        }

        /// <summary>
        /// ProjectAddress is distinct from Address. Each reads its own member of the business
        /// object.
        /// </summary>
        public string ProjectAddress {
            get {
                if (string.IsNullOrWhiteSpace(this._projectAddress)) {
                    switch (Globals.Default.PrintProjectSelectedDesign) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectAddress;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.ProjectAddress;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.ProjectAddress;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectAddress;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.ProjectAddress;
                    }
                }
                return this._projectAddress;
            }

            set {
                if (value != this._projectAddress) {
                    this._projectAddress = value;
                }
            }
        }

        /// <summary>
        /// Maps onto the business object's DesignNotes, not a member named AdditionalComments.
        /// OnStartUpProjectMessage fills the field from the message's DesignNotes too.
        /// </summary>
        public string AdditionalComments {
            get {
                if (string.IsNullOrWhiteSpace(this._additionalComments)) {
                    switch (Globals.Default.SelectedDesignPreset) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignNotes;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.DesignNotes;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.DesignNotes;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignNotes;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.DesignNotes;
                    }
                }
                return this._additionalComments;
            }

            set {
                if (value != this._additionalComments) {
                    this._additionalComments = value;
                }
            }
        }

        public string ProductVersion {
            get {
                string version = "1.0.0.0";

                if (!string.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion)) {
                    var versionParts = Globals.Default.ApplicationVersion.Split('.');
                    version = versionParts[0] + "." + versionParts[1] + "." + versionParts[2] + "." + versionParts[3];
                }

                return version;
            }
        }

        /// <summary>
        /// A blank anchor name shows the fixed "(Default)" text, not a value from any business
        /// object.
        /// </summary>
        public string SelectedAnchorName {
            get {
                if (!string.IsNullOrWhiteSpace(this._selectedAnchorName)) {
                    return this._selectedAnchorName;
                }

                return "Pure 110+ (Default)";
            }

            set {
                if (value != this._selectedAnchorName) {
                    this._selectedAnchorName = value;
                }
            }
        }

        /// <summary>
        /// Uses the same blank test as the other placeholder properties, with its own "(Default)"
        /// text.
        /// </summary>
        public string DisplayNominalDiameter {
            get {

                if (!string.IsNullOrWhiteSpace(this._displayNominalDiameter)) {
                    return this._displayNominalDiameter;
                }

                return "## (Default)";
            }

            set {
                if (value != this._displayNominalDiameter) {
                    this._displayNominalDiameter = value;
                }
            }
        }

        /// <summary>
        /// Rewrites two stored spellings for display: "Normalweight" becomes "Normal Weight" and
        /// "Sand-Lightweight" becomes "Sand-Light Weight". Any other value, including null, passes
        /// through unchanged, and there is no default text.
        /// </summary>
        public string Material {
            get {
                switch (this._material) {
                    case "Normalweight":
                        return "Normal Weight";
                   
                    case "Sand-Lightweight":
                        return "Sand-Light Weight";
                    default:
                        return this._material;
                }
            }

            set {
                if (value != this._material) {
                    this._material = value;
                }
            }
        }

        public BLModel.AnchorModel SelectedAnchor {
            get {
                return this._selectedAnchor;
            }

            set {
                this._selectedAnchor = value;
            }
        }

        /// <summary>
        /// No fallback: a null array is returned as null.
        /// </summary>
        public byte[] AnchorImage {
            get {
                return this._anchorImage;
            }

            set {
                if (value != this._anchorImage) {
                    this._anchorImage = value;
                }
            }
        }

        public byte[] InsertImage {
            get {
                return this._insertImage;
            }

            set {
                if (value != this._insertImage) {
                    this._insertImage = value;
                }
            }
        }

        /// <summary>
        /// Shows the fixed "Hammer Drilled (Default)" when no method is stored.
        /// </summary>
        public string DrillMethod {
            get {
                if (!string.IsNullOrWhiteSpace(this._drillMethod)) {
                    return this._drillMethod;
                }

                return "Hammer Drilled (Default)";
            }

            set {
                if (value != this._drillMethod) {
                    this._drillMethod = value;
                }
            }
        }

        /// <summary>
        /// Plain placeholder fallback, as with HoleCondition and ConcreteState.
        /// </summary>
        public string DrillBitDiameter {
            get {
                if (!string.IsNullOrWhiteSpace(this._drillBitDiameter)) {
                    return this._drillBitDiameter;
                }

                return "Default Text";
            }

            set {
                if (value != this._drillBitDiameter) {
                    this._drillBitDiameter = value;
                }
            }
        }

        public string HoleCondition {
            get {
                if (!string.IsNullOrWhiteSpace(this._holeCondition)) {
                    return this._holeCondition;
                }

                return "Default Text";
            }

            set {
                if (value != this._holeCondition) {
                    this._holeCondition = value;
                }
            }
        }

        /// <summary>
        /// Maps the same two stored spellings as Material, but appends "Concrete". For example,
        /// "Normalweight" shows as "Normal Weight Concrete". Unmatched values, including null, are
        /// returned unchanged.
        /// </summary>
        public string BaseMaterialType {
            get {
                switch (this._baseMaterialType) {
                    case "Normalweight":
                        return "Normal Weight Concrete";
                    
                    case "Sand-Lightweight":
                        return "Sand-Light Weight Concrete";
                    default:
                        return this._baseMaterialType;
                }
            }

            set {
                if (value != this._baseMaterialType) {
                    this._baseMaterialType = value;
                }
            }
        }

        public string ConcreteState {
            get {
                if (!string.IsNullOrWhiteSpace(this._concreteState)) {
                    return this._concreteState;
                }

                return "Default Text";
            }

            set {
                if (value != this._concreteState) {
                    this._concreteState = value;
                }
            }
        }

        /// <summary>
        /// Read-only. It returns the imperial or metric localized stress caption by comparing
        /// ToCurrentDesignUnit with the Imperial enum value cast to int. Any other unit value gets
        /// the metric caption.
        /// </summary>
        public string LabelPSI {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LocalizedText.PSIImp;
                }

                return LocalizedText.PSIMetric;
            }
        }

        /// <summary>
        /// The getter chooses the imperial or metric length caption from the current design unit
        /// each time it is read, and does not return _labelInch.
        /// </summary>
        public string LabelInch {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LocalizedText.InchesMeasurementImp;
                } else {
                    return LocalizedText.InchMeasurementMetric;
                }
            }

            set {
                if (value != this._labelInch) {
                    this._labelInch = value;
                }
            }
        }

        /// <summary>
        /// Same unit test as LabelInch, choosing between the two area captions.
        /// </summary>
        public string InchSquareMetric {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LocalizedText.InchSquareMesurementImp;
                } else {
                    return LocalizedText.InchSquareMesurementMetric;
                }
            }

            set {
                if (value != this._inchSquareMetric) {
                    this._inchSquareMetric = value;
                }
            }
        }

        /// <summary>
        /// Returns exactly the same captions as LabelPSI. The getter ignores _psiNMetric and
        /// follows the unit setting.
        /// </summary>
        public string PsiNMetric {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LocalizedText.PSIImp;
                } else {
                    return LocalizedText.PSIMetric;
                }
            }

            set {
                if (value != this._psiNMetric) {
                    this._psiNMetric = value;
                }
            }
        }

        /// <summary>
        /// Falls back to the Name of the selected method on the SelectedDesignPreset business
        /// object. That dereference throws if the business object's SelectedDesignMethod is null.
        /// </summary>
        public string DesignMethod {
            get {
                if (string.IsNullOrWhiteSpace(this._designMethod)) {

                    switch (Globals.Default.SelectedDesignPreset) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.SelectedDesignMethod.Name;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.SelectedDesignMethod.Name;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.SelectedDesignMethod.Name;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.SelectedDesignMethod.Name;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.SelectedDesignMethod.Name;
                    }
                }
                return this._designMethod;
            }

            set {
                if (value != this._designMethod) {
                    this._designMethod = value;
                }
            }
        }

        /// <summary>
        /// Turns the five preset key strings into localized display names. Unknown keys are
        /// returned unchanged, and a blank value is returned as stored rather than replaced.
        /// </summary>
        public string PostInstalledConnectionType {
            get {
                if (!string.IsNullOrWhiteSpace(this._postInstalledConnectionType)) {
                    switch(this._postInstalledConnectionType) {
                        case "LapSplice":
                            return LocalizedText.LapSplice;
                        case "StarterBars":
                            return LocalizedText.StarterBars;
                        case "ShearDowels":
                            return LocalizedText.ShearDowels;
                        case "SpecialMomentFrame":
                            return LocalizedText.SpecialMomentFrame;
                        case "SpecialStructuralWall":
                            return LocalizedText.SpecialStructuralWall;
                        default:
                            return this._postInstalledConnectionType;

                    }
                }
                return this._postInstalledConnectionType;
            }

            set {
                if (value != this._postInstalledConnectionType) {
                    this._postInstalledConnectionType = value;
                }
            }
        }

        /// <summary>
        /// Formats like PIRRebarSize, also using BarDiameter, so "#6" with 0.75 gives "#6 (0.75)".
        /// </summary>
        public string RebarSize {
            get {
                if (!string.IsNullOrWhiteSpace(this._rebarSize)) {
                    return this._rebarSize + " (" + BarDiameter + ")";
                }

                return "#3 - Default Text";
            }

            set {
                if (value != this._rebarSize) {
                    this._rebarSize = value;
                }
            }
        }

        /// <summary>
        /// Falls back to "Epoxy - Default", unlike the PIR and CIR coating properties, which fall
        /// back to "No - Default".
        /// </summary>
        public string RebarCoating {
            get {
                if (!string.IsNullOrWhiteSpace(this._rebarCoating)) {
                    return this._rebarCoating;
                }

                return "Epoxy - Default";
            }

            set {
                if (value != this._rebarCoating) {
                    this._rebarCoating = value;
                }
            }
        }

        /// <summary>
        /// Source of ExcessReinforcementText.
        /// </summary>
        public bool ExcessReinforcement { get; set; }

        /// <summary>
        /// The shown text comes only from the ExcessReinforcement flag: true gives "Yes", false
        /// gives "No". The text is not localized.
        /// </summary>
        public string ExcessReinforcementText {
            get {
                if (ExcessReinforcement) {
                    return "Yes";
                }
                return "No";
            }

            set {
                if (value != this._excessReinforcementText) {
                    this._excessReinforcementText = value;
                }
            }
        }

        /// <summary>
        /// Derived only from TieReinforcement, returning "Yes" or "No" in the same way as
        /// ExcessReinforcementText.
        /// </summary>
        public string TieReinforcementText {
            get {
                if (TieReinforcement) {
                    return "Yes";
                }
                return "No";
            }

            set {
                if (value != this._tieReinforcementText) {
                    this._tieReinforcementText = value;
                }
            }
        }

        /// <summary>
        /// A blank value shows "Seismic - Default Text".
        /// </summary>
        public string LoadState {
            get {
                if (!string.IsNullOrWhiteSpace(this._loadState)) {
                    return this._loadState;
                }

                return "Seismic - Default Text";
            }

            set {
                if (value != this._loadState) {
                    this._loadState = value;
                }
            }
        }

        /// <summary>
        /// Loads a new System.Drawing.Image from disk on each read, so the caller owns the returned
        /// object and should dispose it. A missing file throws FileNotFoundException. Imperial and
        /// metric choose different files.
        /// </summary>
        public Image PIR_LapSlice_Report_Tension_Equation1 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation1.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_Tension_Eq1.png");
            }
        }

        /// <summary>
        /// The text form of the tension development-length equation, built from the label
        /// properties. The imperial version uses a 3/40 coefficient and the metric version divides
        /// by 1.1, so editing a label such as FyLabel changes every equation text that uses it.
        /// </summary>
        public string PIR_LapSlice_Report_Tension_EquationText1 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdLabel + " =  [ (3/40) . ( " + FyLabel + " / ( λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";

                }
                return LdLabel + " =  [ (" + FyLabel + " / ( (1.1) . λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
            }
        }

        /// <summary>
        /// In imperial units this loads the same CalcEquation1.png as Equation1. Only the metric
        /// branch uses a different file.
        /// </summary>
        public Image PIR_LapSlice_Report_Tension_Equation2 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation1.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_Tension_Eq2.png");
            }
        }

        /// <summary>
        /// Produces the same strings as PIR_LapSlice_Report_Tension_EquationText1 in both unit
        /// systems.
        /// </summary>
        public string PIR_LapSlice_Report_Tension_EquationText2 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdLabel + " =  [ (3/40) . ( " + FyLabel + " / ( λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
                return LdLabel + " =  [ (" + FyLabel + " / ( (1.1) . λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
            }
        }

        /// <summary>
        /// The imperial branch again loads CalcEquation1.png; the metric branch loads the
        /// structural-wall image.
        /// </summary>
        public Image PIR_SSW_Report_Equation2 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation1.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SSW_Eq1.png");
            }
        }

        /// <summary>
        /// Same text as the lap-splice tension equation in both unit branches.
        /// </summary>
        public string PIR_SSW_Report_EquationText2 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdLabel + " =  [ (3/40) . ( " + FyLabel + " / ( λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
                return LdLabel + " =  [ (" + FyLabel + " / ( (1.1) . λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
            }
        }

        /// <summary>
        /// The first of four hooked-length images. Imperial and metric files are chosen by the same
        /// unit test as the other image getters.
        /// </summary>
        public Image PIR_SMF_Report_Equation1 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/SMF_Equation1.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SMF_Eq1.png");
            }
        }

        /// <summary>
        /// The metric lower bound is the imperial one times 25.4: 6 × 25.4 = 152.4. The coefficient
        /// changes from 65 to 5.4, and the 8·db term stays the same.
        /// </summary>
        public string PIR_SMF_Report_EquationText1 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (65 . λ . ( " + Fc2Label + " )^{0.5}) ), 8 . " + DbLabel + " , 6 ]";
                }
                return LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (5.4 . λ . ( " + Fc2Label + " )^{0.5}) ), 8 . " + DbLabel + " , 152.4 ]";
            }
        }

        public Image PIR_SMF_Report_Equation2 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/SMF_Equation2.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SMF_Eq2.png");
            }
        }

        /// <summary>
        /// Same form as EquationText1, with 10·db and the bound 7.5 (metric 7.5 × 25.4 = 190.5).
        /// </summary>
        public string PIR_SMF_Report_EquationText2 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (65 . λ . ( " + Fc2Label + " )^{0.5}) ), 10 . " + DbLabel + " , 7.5 ]";
                }
                return LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (5.4 . λ .  ( " + Fc2Label + " )^{0.5}) ), 10 . " + DbLabel + " , 190.5 ]";
            }
        }

        /// <summary>
        /// The imperial branch loads SMF_Equation3.png; the metric branch loads its own file.
        /// </summary>
        public Image PIR_SMF_Report_Equation3 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/SMF_Equation3.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SMF_Eq3.png");
            }
        }

        /// <summary>
        /// Same as EquationText1 but without the λ factor in the denominator, in both unit
        /// branches.
        /// </summary>
        public string PIR_SMF_Report_EquationText3 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (65  . ( " + Fc2Label + " )^{0.5}) ), 8 . " + DbLabel + " , 6 ]";
                }
                return LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (5.4 . ( " + Fc2Label + " )^{0.5}) ), 8 . " + DbLabel + " , 152.4 ]";
            }
        }

        /// <summary>
        /// In imperial units this reuses SMF_Equation2.png, the same file as
        /// PIR_SMF_Report_Equation2; the metric branch loads a separate Eq4 file.
        /// </summary>
        public Image PIR_SMF_Report_Equation4 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/SMF_Equation2.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SMF_Eq4.png");
            }
        }

        /// <summary>
        /// Same as EquationText2 but without λ, again with 10·db and a 7.5 or 190.5 bound.
        /// </summary>
        public string PIR_SMF_Report_EquationText4 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (65 . ( " + Fc2Label + " )^{0.5}) ), 10 . " + DbLabel + " , 7.5 ]";
                }
                return LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (5.4 . ( " + Fc2Label + " )^{0.5}) ), 10 . " + DbLabel + " , 190.5 ]";
            }
        }

        /// <summary>
        /// Unit-independent text that multiplies the hooked-length label by 2.5.
        /// </summary>
        public string PIR_SMF_Report_EquationLdLabel {
            get {
                return LdLabel + " =  2.5 ." + LdhLabel;
            }
        }

        /// <summary>
        /// Returns the same "l~{st,min}" text as LstMinLabel through the Lst property.
        /// </summary>
        public string PIR_LstminLabel {
            get {
                return Lst;
            }
        }

        /// <summary>
        /// Returns the Calc property, which has the same text as LstcalcLabel.
        /// </summary>
        public string PIR_LstminCalc {
            get {
                return Calc;
            }
        }

        /// <summary>
        /// Thin wrappers from here on that expose the label properties below under report-facing
        /// names. Changing the underlying label changes both names.
        /// </summary>
        public string PIR_Ldrill {
            get {
                return LdrillLabel;
            }
        }

        public string PIR_LstLabel {
            get {
                return LstLabel;
            }
        }

        public string PIR_LambdaLabel {
            get {
                return LambdaLabel;
            }
        }

        public string PIR_C1Label {
            get {
                return C1Label;
            }
        }

        public string PIR_LdMinLabel {
            get {
                return LdMinLabel;
            }
        }

        public string PIR_LdcMinLabel {
            get {
                return LdcMinLabel;
            }
        }

        public string PIR_LscMinLabel {
            get {
                return LscMinLabel;
            }
        }

        public string PIR_LdcalcLabel {
            get {
                return LdcalcLabel;
            }
        }

        public string PIR_LstcalcLabel {
            get {
                return LstcalcLabel;
            }
        }

        public string PIR_LstMinLabel {
            get {
                return LstMinLabel;
            }
        }

        public string Shear_SbxLabel {
            get {
                return SbxLabel;
            }
        }

        public string Shear_SbyLabel {
            get {
                return SbyLabel;
            }
        }

        /// <summary>
        /// Unit-independent text built from LdLabel and WcLabel.
        /// </summary>
        public string PIR_SMF_Report_EquationLdWcLabel {
            get {
                return LdLabel + " =  1.6(ld -" + WcLabel + ") +" + WcLabel;
            }
        }

        /// <summary>
        /// The imperial branch loads CalcEquation1.png like the tension images; the metric branch
        /// loads the shear-dowel file.
        /// </summary>
        public Image PIR_SD_Report_Equation1 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation1.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_ShearDowels_Eq1.png");
            }
        }

        /// <summary>
        /// Same text as the lap-splice tension equation in both unit branches.
        /// </summary>
        public string PIR_SD_Report_EquationText1 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdLabel + " =  [ (3/40) . ( " + FyLabel + " / ( λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
                return LdLabel + " =  [ (" + FyLabel + " / ( (1.1) . λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
            }
        }

        /// <summary>
        /// Identical output to Shear_Report_CbMinLabel. The two are separate properties, so each
        /// binding can be changed independently.
        /// </summary>
        public string PIR_Report_CbMinLabel {
            get {
                return CbLabel + " = min(" + C1Label + "; (" + SbLabel + "/2) )";
            }
        }

        public string Shear_Report_CbMinLabel {
            get {
                return CbLabel + " = min(" + C1Label + "; (" + SbLabel + "/2) )";
            }
        }

        /// <summary>
        /// Only the K label is taken from a property; "Atr", "s" and "n" are literal text and do
        /// not follow AtrLabel or any other label.
        /// </summary>
        public string PIR_Report_KtrLabel {
            get {
                return KtrLabel + " = (40 . Atr)/ (s.n)";
            }
        }

        /// <summary>
        /// Builds the bound text from the Cb, Ktr and db labels, with a fixed 2.5 limit.
        /// </summary>
        public string PIR_Report_CbLabel {
            get {
                return "( (" + CbLabel + "+" + KtrLabel + ") /" + DbLabel+ " ) ≤ 2.5";
            }
        }

        /// <summary>
        /// The imperial branch loads CalcEquation2.png; the cast-in Equation1 and starter-bar
        /// Equation2 load the same imperial file.
        /// </summary>
        public Image PIR_LapSlice_Report_Compression_PostInstalled_Equation1 { 
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation2.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_PostInstalled_Eq1.png");
            }
        }

        /// <summary>
        /// The imperial text includes the Ψr label in both terms of the max, while the metric text
        /// has no Ψr.
        /// </summary>
        public string PIR_LapSlice_Report_Compression_PostInstalled_EquationText1 { 
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdcLabel + " = max[ ( (" + FyLabel + "." + ΨrLabel + ") / (50.λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; 0.0003 . " + ΨrLabel + "." + FyLabel + "." + DbLabel + "]";

                }
                return LdcLabel + " = max[ ( (0.24 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.043 . " + FyLabel + ") ." + DbLabel + "]";
            }
        }

        public Image PIR_LapSlice_Report_Compression_PostInstalled_Equation2 { 
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation3.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_PostInstalled_Eq2.png");
            }
        }

        /// <summary>
        /// The imperial text uses 0.02 and 0.0003 coefficients; the metric text is the same string
        /// as metric EquationText1.
        /// </summary>
        public string PIR_LapSlice_Report_Compression_PostInstalled_EquationText2 { 
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdcLabel + " = max[ ( (0.02 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.0003 . " + FyLabel + ") ." + DbLabel + "]";
                }
                return LdcLabel + " = max[ ( (0.24 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.043 . " + FyLabel + ") ." + DbLabel + "]";
            }
        }

        /// <summary>
        /// Images 3 and 4 of the compression group load CalcEquation4.png and CalcEquation5.png in
        /// imperial units.
        /// </summary>
        public Image PIR_LapSlice_Report_Compression_PostInstalled_Equation3 { 
            get {
                 if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation4.png");
                 }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_PostInstalled_Eq3.png");
            }
        }

        /// <summary>
        /// A single-term text: 0.0005 in imperial, 0.071 in metric, times the fy and db labels.
        /// </summary>
        public string PIR_LapSlice_Report_Compression_PostInstalled_EquationText3 {            
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LscLabel + " = 0.0005 . " + FyLabel + "." + DbLabel;
                }
                return LscLabel + " = 0.071 . " + FyLabel + "." + DbLabel;
            }
        }

        public Image PIR_LapSlice_Report_Compression_PostInstalled_Equation4 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation5.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_PostInstalled_Eq4.png");
            }
        }

        /// <summary>
        /// The literal 24 stays the same in both unit branches; only the fy coefficient changes,
        /// from 0.0009 to 0.13.
        /// </summary>
        public string PIR_LapSlice_Report_Compression_PostInstalled_EquationText4 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LscLabel + " = (0.0009 . " + FyLabel + "- 24)" + DbLabel;
                }
                return LscLabel + " = (0.13 . " + FyLabel + "- 24)" + DbLabel;
            }
        }

        /// <summary>
        /// The cast-in images use the same imperial files as the post-installed ones and different
        /// metric files.
        /// </summary>
        public Image PIR_LapSlice_Report_Compression_CastINEquation1 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation2.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_CastIn_Eq1.png");
            }
        }

        /// <summary>
        /// The imperial text is identical to the post-installed EquationText1.
        /// </summary>
        public string PIR_LapSlice_Report_Compression_CastINEquationText1 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdcLabel + " = max[ ( (" + FyLabel + "." + ΨrLabel + ") / (50.λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; 0.0003 . " + ΨrLabel + "." + FyLabel + "." + DbLabel + "]";

                }
                // Unlike the post-installed metric text, this cast-in metric text keeps Ψr.
                return LdcLabel + " = max[ ( (0.24 . " + FyLabel + "." + ΨrLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; 0.043 . " + ΨrLabel + "." + FyLabel + "." + DbLabel + "]";
            }
        }
        
        public Image PIR_LapSlice_Report_Compression_CastINEquation2 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation3.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_CastIn_Eq2.png");
            }
        }

        /// <summary>
        /// Returns the same strings as PIR_LapSlice_Report_Compression_PostInstalled_EquationText2
        /// in both unit branches.
        /// </summary>
        public string PIR_LapSlice_Report_Compression_CastINEquationText2 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdcLabel + " = max[ ( (0.02 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.0003 . " + FyLabel + ") ." + DbLabel + "]";
                }
                return LdcLabel + " = max[ ( (0.24 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.043 . " + FyLabel + ") ." + DbLabel + "]";
            }

        }

        public Image PIR_LapSlice_Report_Compression_CastINEquation3 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation4.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_CastIn_Eq3.png");
            }
        }

        /// <summary>
        /// Same strings as the post-installed EquationText3.
        /// </summary>
        public string PIR_LapSlice_Report_Compression_CastINEquationText3 {            
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LscLabel + " = 0.0005 . " + FyLabel + "." + DbLabel;
                }
                return LscLabel + " = 0.071 . " + FyLabel + "." + DbLabel;
            }
            
        }

        public Image PIR_LapSlice_Report_Compression_CastINEquation4 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation5.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_CastIn_Eq4.png");
            }
        }

        /// <summary>
        /// Same strings as the post-installed EquationText4, including the fixed 24.
        /// </summary>
        public string PIR_LapSlice_Report_Compression_CastINEquationText4 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LscLabel + " = (0.0009 . " + FyLabel + "- 24)" + DbLabel;
                }
                return LscLabel + " = (0.13 . " + FyLabel + "- 24)" + DbLabel;
            }
        }

        /// <summary>
        /// The starter-bar group loads CalcEquation1.png to CalcEquation3.png in imperial units and
        /// its own metric files.
        /// </summary>
        public Image PIR_SB_Tension_Equation1 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation1.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SB_Tension_Eq1.png");
            }
        }

        public string PIR_SB_Tension_EquationText1 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdLabel + " =  [ (3/40) . ( " + FyLabel + " / ( λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";

                }
                return LdLabel + " =  [ (" + FyLabel + " / ( (1.1) . λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
            }
        }

        /// <summary>
        /// Despite the Tension name, the metric branch loads the file named
        /// PIR_Metric_SB_Compression_Eq1.png, and the imperial branch loads CalcEquation2.png.
        /// </summary>
        public Image PIR_SB_Tension_Equation2 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation2.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SB_Compression_Eq1.png");
            }
        }

        /// <summary>
        /// Same strings as the compression EquationText1 properties, with Ψr only in the imperial
        /// text.
        /// </summary>
        public string PIR_SB_Tension_EquationText2 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdcLabel + " = max[ ( (" + FyLabel + "." + ΨrLabel + ") / (50.λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; 0.0003 . " + ΨrLabel + "." + FyLabel + "." + DbLabel + "]";
                }
                return LdcLabel + " = max[ ( (0.24 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.043 . " + FyLabel + ") ." + DbLabel + "]";
            }
        }

        public Image PIR_SB_Tension_Equation3 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation3.png");
                }
                return System.Drawing.Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SB_Compression_Eq2.png");
            }
        }

        /// <summary>
        /// Same strings as the post-installed compression EquationText2.
        /// </summary>
        public string PIR_SB_Tension_EquationText3 {
            get {
                if (Globals.Default.ToCurrentDesignUnit == (int)UnitType.Imperial) {
                    return LdcLabel + " = max[ ( (0.02 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.0003 . " + FyLabel + ") ." + DbLabel + "]";
                }
                return LdcLabel + " = max[ ( (0.24 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.043 . " + FyLabel + ") ." + DbLabel + "]";
            }
        }

        /// <summary>
        /// Only null triggers the fallback to the SelectedDesignPreset business object's image. The
        /// returned array is that object's own reference, not a copy.
        /// </summary>
        public byte[] VisualImage {
            get {
                if (this._visualImage == null) {
                    switch (Globals.Default.SelectedDesignPreset) {
                        case DesignPresets.SpecialMomentFrame:
                            return SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.VisualImage;
                        case DesignPresets.LapSplice:
                            return LapSplice.Instance._lapspliceBusinessObject.VisualImage;
                        case DesignPresets.ShearDowels:
                            return ShearDowels.Instance._shearDowelsBusinessObject.VisualImage;
                        case DesignPresets.SpecialStructuralWall:
                            return SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.VisualImage;
                        case DesignPresets.StarterBars:
                            return StarterBar.Instance._starterBarBusinessObject.VisualImage;
                    }
                }

                return this._visualImage;
            }

            set {
                if (value != this._visualImage) {
                    this._visualImage = value;
                }
            }
        }

        /// <summary>
        /// True when BaseMaterialStrength is below the threshold from
        /// Constants.LS_CompressiveStrength(). The same test in ConcreteCompressiveStrength_LS
        /// forces 0.333, so the two properties switch together.
        /// </summary>
        public bool IsCompressiveStrengthVisible {
            get {
                if (BaseMaterialStrength < Constants.LS_CompressiveStrength()) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Public backing field, so callers can write it directly. The getter below overwrites it
        /// with 0.333 whenever the strength test passes.
        /// </summary>
        public double _concreteCompressiveStrength_LS;
        /// <summary>
        /// Returns the field rounded to three decimals. If the strength is below the threshold, it
        /// first stores 0.333. Otherwise it returns whatever was last written, which is 0 on a
        /// fresh object or 0.333 left over from an earlier low-strength read.
        /// </summary>
        public double ConcreteCompressiveStrength_LS {
            get {
                if (BaseMaterialStrength < Constants.LS_CompressiveStrength()) {
                    _concreteCompressiveStrength_LS = 0.333;
                }
                return Math.Round(this._concreteCompressiveStrength_LS, 3);
            }
        }

        /// <summary>
        /// Fixed symbol texts used to build the equation strings above. They are not localized and
        /// do not depend on the unit setting.
        /// </summary>
        public string LambdaLabel {
            get {
                return "λ";
            }
        }

        public string LdLabel {
            get {
                return "l~{d}";
            }
        }

        public string WcLabel {
            get {
                return "w~{c}";
            }
        }

        public string LdhLabel {
            get {
                return "l~{dh}";
            }
        }

        public string SbLabel {
            get {
                return "S~{b}";
            }
        }

        public string FyLabel {
            get {
                return "f~{y}";
            }
        }

        public string Fc2Label {
            get {
                return "f'~{c}";
            }
        }

        public string ΨtLabel {
            get {
                return "Ψ~{t}";
            }
        }

        public string ΨeLabel {
            get {
                return "Ψ~{e}";
            }
        }

        public string ΨsLabel {
            get {
                return "Ψ~{s}";
            }
        }

        public string CbLabel {
            get {
                return "C~{b}";
            }
        }

        public string C1Label {
            get {
                return "C~{1}";
            }
        }

        /// <summary>
        /// Lst and LstMinLabel return the same text, as do Calc and LstcalcLabel. Keep each pair in
        /// step if the notation changes.
        /// </summary>
        public string Lst {
            get {
                return "l~{st,min}";
            }
        }

        public string Calc {
            get {
                return "l~{st,calc}";
            }
        }

        public string LdrillLabel {
            get {
                return "l~{drill}";
            }
        }

        public string LstLabel {
            get {
                return "l~{st}";
            }
        }

        public string LstMinLabel {
            get {
                return "l~{st,min}";
            }
        }

        public string LdMinLabel {
            get {
                return "l~{d,min}";
            }
        }

        public string LdcMinLabel {
            get {
                return "l~{dc,min}";
            }
        }

        public string LscMinLabel {
            get {
                return "l~{sc,min}";
            }
        }

        public string LdcalcLabel {
            get {
                return "l~{d,calc}";
            }
        }

        /// <summary>
        /// Part of the fixed symbol set, returning its text directly like the others.
        /// </summary>
        public string LdcCalcLabel {
            get {
                return "l~{dc,calc}";
            }
        }

        public string LstcalcLabel {
            get {
                return "l~{st,calc}";
            }
        }

        public string LscCalcLabel {
            get {
                return "l~{sc,calc}";
            }
        }

        public string KtrLabel {
            get {
                return "K~{tr}";
            }
        }

        public string SbxLabel {
            get {
                return "S~{b,x}";
            }
        }

        public string SbyLabel {
            get {
                return "S~{b,y}";
            }
        }

        public string DbLabel {
            get {
                return "d~{b}";
            }
        }

        public string LscLabel {
            get {
                return "l~{sc}";
            }
        }

        public string LdcLabel {
            get {
                return "l~{dc}";
            }
        }

        public string ΨrLabel {
            get {
                return "Ψ~{r}";
            }
        }

        public string AtrLabel {
            get {
                return "A~{tr}";
            }
        }

        public string StrLabel {
            get {
                return "S~{tr}";
            }
        }

        public string NtrLabel {
            get {
                return "N~{tr}";
            }
        }

        /// <summary>
        /// From here on, report captions come from LocalizedText, so they follow the active
        /// resource culture on each read.
        /// </summary>
        public string BraterioDesignAssistReports {
            get {
                return LocalizedText.BraterioDesignAssistReports;
            }
        }

        /// <summary>
        /// Appends a colon to the localized caption. Many field captions below use the same
        /// pattern.
        /// </summary>
        public string DCompany {
            get {
                return LocalizedText.DCompany + ":";
            }
        }

        public string ProjectNumberReport {
            get {
                return LocalizedText.ProjectNumberReport;
            }
        }

        /// <summary>
        /// Prefixes the localized heading with its section number. The report sections are numbered
        /// 1 to 10 across these heading properties.
        /// </summary>
        public string ProjectInformationReport {
            get {
                return "1." + LocalizedText.ProjectInformationReport;
            }
        }

        public string PEngineer {
            get {
                return LocalizedText.PEngineer + ":";
            }
        }

        public string DesignerAddress {
            get {
                return LocalizedText.DesignerAddress + ":";
            }
        }

        public string DesignerPhone {
            get {
                return LocalizedText.DesignerPhone + ":";
            }
        }

        public string DesignerEmail {
            get {
                return LocalizedText.DesignerEmail + ":";
            }
        }

        public string ProjectNameLabel {
            get {
                return LocalizedText.ProjectName + ":";
            }
        }

        public string PAddress {
            get {
                return LocalizedText.PAddress + ":";
            }
        }

        public string AdditionalNotes {
            get {
                return LocalizedText.AdditionalNotes + ":";
            }
        }

        public string SpecifierComments {
            get {
                return LocalizedText.SpecifierComments + ":";
            }
        }

        /// <summary>
        /// Section 2 heading.
        /// </summary>
        public string SelectedAnchorInformation {
            get {
                return "2." + LocalizedText.SelectedAnchorInformation;
            }
        }
        public string NameReports {
            get {
                return LocalizedText.NameReports + ":";
            }
        }

        public string NominalRebarSizeReports {
            get {
                return LocalizedText.NominalRebarSizeReports + ":";
            }
        }

        public string MaterialLabel {
            get {
                return LocalizedText.Material + ":";
            }
        }

        public string ApprovalReport {
            get {
                return LocalizedText.ApprovalReport + ":";
            }
        }

        public string IssuedValid {
            get {
                return LocalizedText.IssuedValid + ":";
            }
        }

        /// <summary>
        /// Section 3 heading.
        /// </summary>
        public string InstallationInformation {
            get {
                return "3." + LocalizedText.InstallationInformation;
            }
        }

        public string DrillMethodReports {
            get {
                return LocalizedText.DrillMethodReports + ":";
            }
        }

        public string InstallationDrillBitDiameter {
            get {
                return LocalizedText.InstallationDrillBitDiameter + ":";
            }
        }

        public string HoleConditionLabel {
            get {
                return LocalizedText.HoleCondition + ":";
            }
        }

        /// <summary>
        /// Section 4 heading.
        /// </summary>
        public string BaseMaterialInfoReports {
            get {
                return "4." + LocalizedText.BaseMaterialInfoReports;
            }
        }

        public string BaseMaterialTypeLabel {
            get {
                return LocalizedText.BaseMaterialType + ":";
            }
        }

        public string BaseMaterialConcreteState {
            get {
                return LocalizedText.BaseMaterialConcreteState + ":";
            }
        }

        public string BaseMaterialConcreteCompressiveStrength {
            get {
                return LocalizedText.BaseMaterialConcreteCompressiveStrength + ":";
            }
        }

        /// <summary>
        /// Section 5 heading.
        /// </summary>
        public string SummaryResults {
            get {
                return "5." + LocalizedText.SummaryResults;
            }
        }

        public string DesignMethodReports {
            get {
                return LocalizedText.DesignMethodReports + ":";
            }
        }

        public string SummaryPostInstalledConnectionType {
            get {
                return LocalizedText.SummaryPostInstalledConnectionType + ":";
            }
        }

        public string SpliceLength {
            get {
                return LocalizedText.SpliceLength + ":";
            }
        }

        public string SummaryDrillLength {
            get {
                return LocalizedText.SummaryDrillLength + ":";
            }
        }

        /// <summary>
        /// Sections 6 and 7 are numbered in adjacent properties.
        /// </summary>
        public string GeometricConditionsReports {
            get {
                return "6." + LocalizedText.GeometricConditionsReports;
            }
        }

        public string DesignInputs {
            get {
                return "7." + LocalizedText.DesignInputs;
            }
        }

        public string PostInstalledReinforcementReports {
            get {
                return LocalizedText.PostInstalledReinforcementReports;
            }
        }

        public string PrintPIRRebarSize {
            get {
                return LocalizedText.PrintPIRRebarSize + ":";
            }
        }

        public string PrintPIRMaterialGrade {
            get {
                return LocalizedText.PrintPIRMaterialGrade + ":";
            }
        }

        public string PrintPIRRebarCoating {
            get {
                return LocalizedText.PrintPIRRebarCoating + ":";
            }
        }

        public string CastInPlaceReinforcementBarsReports {
            get {
                return LocalizedText.CastInPlaceReinforcementBarsReports;
            }
        }

        public string PrintPIRExcessReinforcement {
            get {
                return LocalizedText.PrintPIRExcessReinforcement + ":";
            }
        }

        public string PrintPIRAreaProvided {
            get {
                return LocalizedText.PrintPIRAreaProvided + ":";
            }
        }

        public string PrintPIRAreaRequired {
            get {
                return LocalizedText.PrintPIRAreaRequired + ":";
            }
        }

        /// <summary>
        /// Section 8 heading.
        /// </summary>
        public string LoadConditions {
            get {
                return "8." + LocalizedText.LoadConditions;
            }
        }

        public string LoadCondition {
            get {
                return LocalizedText.LoadCondition + ":";
            }
        }

        public string LoadConditionsLoadState {
            get {
                return LocalizedText.LoadConditionsLoadState + ":";
            }
        }

        public string LoadConditionsLoadDirection {
            get {
                return LocalizedText.LoadConditionsLoadDirection + ":";
            }
        }

        public string LoadConditionsDesignClass {
            get {
                return LocalizedText.LoadConditionsDesignClass + ":";
            }
        }

        /// <summary>
        /// Section 9 heading, exposed as CalculationsLabel.
        /// </summary>
        public string CalculationsLabel {
            get {
                return "9." + LocalizedText.Calculations;
            }
        }

        public string CalPostInstalledReinforcementLP {
            get {
                return LocalizedText.CalPostInstalledReinforcementLP;
            }
        }

        public string CalFactorforconcretecompressivestrength {
            get {
                return LocalizedText.CalFactorforconcretecompressivestrength;
            }
        }

        public string MinimumSpliceLengthReports {
            get {
                return LocalizedText.MinimumSpliceLengthReports;
            }
        }

        public string MinimumDevelopmentLengthReports {
            get {
                return LocalizedText.MinimumDevelopmentLengthReports;
            }
        }

        public string CalculatedSpliceLengthReports {
            get {
                return LocalizedText.CalculatedSpliceLengthReports;
            }
        }

        public string CalculatedDevelopmentLengthReports {
            get {
                return LocalizedText.CalculatedDevelopmentLengthReports;
            }
        }

        public string CalCastInReinforcement {
            get {
                return LocalizedText.CalCastInReinforcement;
            }
        }

        public string PrintCIPSection {
            get {
                return LocalizedText.PrintCIPSection;
            }
        }

        public string SpliceClassFactorLabel {
            get {
                return LocalizedText.SpliceClassFactor;
            }
        }

        public string Resultsandreports {
            get {
                return LocalizedText.Resultsandreports;
            }
        }

        /// <summary>
        /// Unlike SpliceLength above, this returns the localized text without the trailing colon.
        /// </summary>
        public string SpliceLengthLabel {
            get {
                return LocalizedText.SpliceLength;
            }
        }

        public string DrillingLengthLabel {
            get {
                return LocalizedText.DrillingLength;
            }
        }

        /// <summary>
        /// Section 10 heading, the last numbered section.
        /// </summary>
        public string CalRemarksandWarnings {
            get {
                return "10." + LocalizedText.CalRemarksandWarnings;
            }
        }

        public string DevelopLength {
            get {
                return LocalizedText.DevelopLength;
            }
        }

        public string CalPostInstalledReinforcement {
            get {
                return LocalizedText.CalPostInstalledReinforcement;
            }
        }

        public string CalCIPExcessReinforcementFactor {
            get {
                return LocalizedText.CalCIPExcessReinforcementFactor;
            }
        }

        public string PrintPIRSection {
            get {
                return LocalizedText.PrintPIRSection;
            }
        }

        public string PrintPIRRebarYieldingExpected {
            get {
                return LocalizedText.PrintPIRRebarYieldingExpected;
            }
        }

        /// <summary>
        /// Appends a question mark instead of a colon.
        /// </summary>
        public string CalRebarYieldingLikelytoOccur {
            get {
                return LocalizedText.CalRebarYieldingLikelytoOccur + "?";
            }
        }

        public string CalIncreasingFactorDuetoYielding {
            get {
                return LocalizedText.CalIncreasingFactorDuetoYielding;
            }
        }

        public string PrintPIRConfiningReinforcement {
            get {
                return LocalizedText.PrintPIRConfiningReinforcement;
            }
        }

        public string LoadStateLabel {
            get {
                return LocalizedText.LoadState;
            }
        }

        public string CalConfiningReinforcementFactor {
            get {
                return LocalizedText.CalConfiningReinforcementFactor;
            }
        }

        public string Tension {
            get {
                return LocalizedText.Tension;
            }
        }

        public string MessageReports {
            get {
                return LocalizedText.MessageReports;
            }
        }

        public string Inputdataandresults {
            get {
                return LocalizedText.Inputdataandresults;
            }
        }

        public string InchesMeasurementImp {
            get {
                return LocalizedText.InchesMeasurementImp;
            }
        }

        /// <summary>
        /// Drops the last character of the localized text, so "abc:" gives "abc". An empty
        /// localized string makes Remove throw ArgumentOutOfRangeException.
        /// </summary>
        public string AsRequiredLabel {
            get {
                return LocalizedText.AsReq.Remove(LocalizedText.AsReq.Length - 1, 1);
            }
        }

        /// <summary>
        /// Trims the last character of LocalizedText.AsProv in the same way, with the same
        /// requirement that it be non-empty.
        /// </summary>
        public string AsProviderLabel {
            get {
                return LocalizedText.AsProv.Remove(LocalizedText.AsProv.Length - 1, 1);
            }
        }
    #endregion
    }
}
