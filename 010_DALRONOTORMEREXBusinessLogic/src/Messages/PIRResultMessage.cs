/*
 * Collects the inputs, intermediate values and results of one post-installed rebar design, and
 * exposes them as properties for a report to read, together with localized captions, equation
 * texts and equation images. Values arrive through setters and through the messenger handlers
 * wired in the constructor; the class computes no design values itself. Many string getters
 * replace a blank stored value with fallback text. The project and design fields fall back further
 * to the business object of one of five design-type singletons, chosen by Globals.Default presets
 * at read time. Unit-dependent getters read Globals.Default.ToCurrentDesignUnit on every access,
 * so switching units changes later reads without reassigning anything.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.BusinessObject;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows;
using System.Xml.Serialization;
using DesignUnit = DALRONO.TORMEREX.BusinessLogic.Codes.DesignUnit;


namespace DALRONO.TORMEREX.BusinessLogic.Messages
{
    /// <summary>
    /// Marked [Serializable] and also shaped for XmlSerializer. The XmlIgnore attributes keep the
    /// three byte-array images out of XML, and XmlSerializer skips get-only properties such as the
    /// equation texts, images and captions. The public fields path and
    /// _concreteCompressiveStrength_LS are written like properties. XmlSerializer runs the
    /// parameterless constructor, so deserializing an instance also performs the messenger
    /// registration done there.
    /// </summary>
    [Serializable]
    public class PIRResultMessage
    {
        #region Private Fields

        /// <summary>
        /// Backing stores for the string properties below. For most of them the property getter,
        /// not the field, supplies the fallback text, so a field may stay null while its property
        /// reads as a non-empty value.
        /// </summary>
        private string _drillingLength;
        private string _developmentLength;
        /// <summary>
        /// Holds whatever collection instance the messenger last delivered (see OnErrorsReceived).
        /// It is the same reference, not a copy, so later changes the sender makes to that
        /// collection show up here.
        /// </summary>
        ObservableCollection<Warnings> _errorsAndWarnings;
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
        /// Set and returned as-is, with no blank check, change check or fallback, unlike the string
        /// fields.
        /// </summary>
        private AnchorModel _selectedAnchor;
        /// <summary>
        /// Bytes behind AnchorImage and InsertImage; both properties are XmlIgnore, so these never
        /// reach XML output.
        /// </summary>
        byte[] _anchorImage;
        byte[] _insertImage;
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
        /// While this is null, VisualImage reads the image from the active design's business object
        /// instead.
        /// </summary>
        byte[] _visualImage;
        /// <summary>
        /// Public, so it can be assigned directly and by XML deserialization, since the property
        /// over it has no setter. The ConcreteCompressiveStrength_LS getter overwrites it with
        /// 0.333 when the base material strength is below the threshold.
        /// </summary>
        public double _concreteCompressiveStrength_LS;

        #endregion Private Fields
        #region Public Fields

        /// <summary>
        /// Property initializers run in the constructor, before any deserializer assigns values, so
        /// these numbers stay in effect for any instance whose source never sets them.
        /// </summary>
        public double YieldingFactor { get; set; } = 1.25;
        public double PsiR { get; set; } = 0.75;
        /// <summary>
        /// The threshold tests further down do not read ConcreteCompressiveStrength; they compare
        /// BaseMaterialStrength instead.
        /// </summary>
        public double ConcreteCompressiveStrength { get; set; } = 2500;

        /// <summary>
        /// Captured once from the global culture when the instance is created; a later culture
        /// change leaves this value as it was, while the unit-dependent getters below read their
        /// globals on every access.
        /// </summary>
        public String DesignLanguage { get; set; } = Globals.Default.CurrentCulture.ToString();

        /// <summary>
        /// Application folder captured at construction and prefixed to every equation image path,
        /// as in &lt;folder&gt;/Images/PrintImages/CalculationImages/CalcEquation1.png. Because it
        /// is a public field, XmlSerializer writes it and, on deserialization, overwrites the
        /// freshly computed folder with the stored one. Images then load relative to the folder
        /// recorded when the object was serialized.
        /// </summary>
        public String path = Utilities.GetApplicationFolder();

        #endregion Public Fields
        #region Messenger

        /// <summary>
        /// Rewires three messenger keys to this instance: error and warning lists, the start-up
        /// project message, and a file-open completion notice that replays the stored start-up
        /// message. Every new instance does this, including one built by XmlSerializer.
        /// </summary>
        public PIRResultMessage()
        {
            // Each key is unregistered before its Register call. Keep that order, since the
            // unregister call is keyed the same way as the registration that follows it.
            Messenger.Default.Unregister("PIRResultMessage");
            Messenger.Default.Unregister("StartUpProjectMessageCheck");
            Messenger.Default.Register<ObservableCollection<Warnings>>("PIRResultMessage", OnErrorsReceived);
            Messenger.Default.Register<StartUpProjectMessage>("StartUpProjectMessageCheck", OnStartUpProjectMessage);
            // This key is paired with the extra token "SelectedFileOpenCompleted" in both calls;
            // the two strings must stay identical for the unregister to match the registration.
            Messenger.Default.Unregister("PIRResultStarupSelectedFileComplete", "SelectedFileOpenCompleted");
            Messenger.Default.Register<string>("PIRResultStarupSelectedFileComplete", OnSelectedFileOpenCompleted, "SelectedFileOpenCompleted");
        }

        /// <summary>
        /// The file name is ignored. The handler re-applies the start-up message held by the
        /// StartupProjectMessageHelper singleton, so that value must already be set;
        /// OnStartUpProjectMessage dereferences it without a null check.
        /// </summary>
        private void OnSelectedFileOpenCompleted(string fileName)
        {
            OnStartUpProjectMessage(StartupProjectMessageHelper.Instance.StartupProjectMessageValue);
        }

        /// <summary>
        /// Copies the design method name, design notes and design name into the local setters; obj
        /// and obj.SelectedDesignMethod must be non-null. If a copied value is blank, the getters
        /// still fall back to the active design's business object, so a blank message does not
        /// blank those report fields.
        /// </summary>
        private void OnStartUpProjectMessage(StartUpProjectMessage obj)
        {
            DesignMethod = obj.SelectedDesignMethod.Name;
            AdditionalComments = obj.DesignNotes;
            DesignName = obj.DesignName;
        }

        /// <summary>
        /// Replaces the stored collection reference only; HasErrorsAndWarnings is not touched here
        /// and keeps whatever value was last assigned to it.
        /// </summary>
        private void OnErrorsReceived(ObservableCollection<Warnings> obj)
        {
            ErrorsAndWarnings = obj;
        }

        #endregion Messenger

        #region Properties



        /// <summary>
        /// Drilling and development lengths are each held twice: as these raw strings and as the
        /// ...ForReport strings. Nothing here links a pair, so each one must be assigned
        /// separately.
        /// </summary>
        public string DrillingLength { get => _drillingLength; set => _drillingLength = value; }

        public string DrillingLengthForReport { get; set; }

        public string DevelopmentLength
        {
            get => _developmentLength; set => _developmentLength = value;
        }

        public string DevelopmentLengthForReport
        {
            get; set;
        }

        public Boolean HasErrorsAndWarnings { get; set; }

        /// <summary>
        /// Starts null; the summary list must be assigned before anything enumerates it.
        /// </summary>
        public ObservableCollection<CalculationSummary> CalculationSummary { get; set; }

        /// <summary>
        /// Drives IsCompressiveStrengthVisible and ConcreteCompressiveStrength_LS, which both
        /// compare it with Shared.Constants.LS_CompressiveStrength().
        /// </summary>
        public double BaseMaterialStrength { get; set; }

        #region P-IR properties

        /// <summary>
        /// The values in this region are plain storage that defaults to 0 or null. They are
        /// computed elsewhere and only carried here for the report. The CastIn-suffixed members
        /// keep a second set next to the unsuffixed ones.
        /// </summary>
        public double Lambda { get; set; }

        /// <summary>
        /// BarDiameter is appended to PIRRebarSize and RebarSize, and BarDiameterCastIn to
        /// CIRRebarSize, each time those getters run. Set the diameters before reading the size
        /// texts, or the appended value is 0.
        /// </summary>
        public double BarDiameter { get; set; }

        public double YieldStrength { get; set; }

        public double PsiT { get; set; }

        public double PsiE { get; set; }

        public double AreaRatio { get; set; }

        public double PsiS { get; set; }

        public double BarDiameterCastIn { get; set; }

        public double YieldStrengthCastIn { get; set; }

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
        /// The Ld and Lst values in this region are strings, so their number formatting and units
        /// are fixed by the code that assigns them; no getter here reformats them for the current
        /// design unit.
        /// </summary>
        public String LdMin { get; set; }

        public String LdCalc { get; set; }

        public string LdCalcForReport { get; set; }

        public String Ld { get; set; }

        public String Ldrill { get; set; }

        public double Cb { get; set; }

        /// <summary>
        /// The PIR-prefixed geometry values, their CIR-prefixed counterparts and the unprefixed C1,
        /// Sb, Cb, VarC and AsProvided are independent stores; assigning one never updates another.
        /// </summary>
        public double PIRC1 { get; set; }

        public double PIRSb { get; set; }

        public double PIRAsProvided { get; set; }

        public double Str { get; set; }

        public double Atr { get; set; }

        public double Ntr { get; set; }

        public double PIRCb { get; set; }

        public double PIRVarC { get; set; }

        public double SpliceClassFactor { get; set; }

        public String LstMin { get; set; }

        public String PIRLdCalc { get; set; }

        public String PIRLstCalc { get; set; }

        public string PIRLstCalcForReport { get; set; }

        public double CIRCb { get; set; }

        public double CIRC1 { get; set; }

        public double CIRSb { get; set; }

        public double PIRAtr { get; set; }

        public double PIRStr { get; set; }

        public double PIRNtr { get; set; }

        public double CIRVarC { get; set; }

        public String CIRLdCalc { get; set; }

        /// <summary>
        /// CIRLstCalc is a double while PIRLstCalc is a string; CIRLstCalcForReport is a separate
        /// string property, and nothing converts one into the other.
        /// </summary>
        public double CIRLstCalc { get; set; }

        public string CIRLstCalcForReport { get; set; }

        public String LdcMin { get; set; }

        public String LscMin { get; set; }

        public double Sbx { get; set; }

        public double Sby { get; set; }

        public bool YieldExpected { get; set; }

        public double IncreasingFactorDuetoYielding { get; set; }

        #endregion P-IR properties

        public ObservableCollection<Warnings> ErrorsAndWarnings { get => _errorsAndWarnings; set => _errorsAndWarnings = value; }

        /// <summary>
        /// TieReinforcementText reports this flag as "Yes" or "No" on every read.
        /// </summary>
        public Boolean TieReinforcement { get; set; }

        public double MaterialTemperature { get; set; }

        public Int32 AdhesiveTemp { get; set; }

        public string PIRRebarSize
        {
            get
            {
                // The blank case returns the default text without the diameter. Otherwise the
                // result is "size (diameter)", for example "#5 (0.625)" or "20 mm (20.0)" (see
                // ReportDiameter).
                return (_pirRebarSize is(null) || String.IsNullOrWhiteSpace(_pirRebarSize)) ? ("#3 - Default Text") : ((_pirRebarSize + " " + "(" + ReportDiameter(BarDiameter) + ")"));
            }
            // Assign the bare size text only. The getter appends the diameter on each read, so
            // writing back a value read from this property repeats the suffix: with "#4" stored
            // and BarDiameter 0.5, a read gives "#4 (0.5)", and storing that gives "#4 (0.5)
            // (0.5)" on the next read.
            set
            {
                if (value != _pirRebarSize)
                {
                    _pirRebarSize = value;
                }
            }
        }

        /// <summary>
        /// A metric bar's diameter is its inch size converted (19.049999999999997 mm for #6) and
        /// is shown as the other report lengths are; an imperial one as listed (0.625).
        /// </summary>
        private static string ReportDiameter(double diameter)
        {
            // double.ToString() follows the current culture. Under a culture with a comma decimal
            // separator the imperial text reads 0,75 rather than 0.75, and no padding digits are
            // added, so 0.5 prints as 0.5.
            return Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial ? diameter.ToString() : string.Format(Constants.DecimalFormat, diameter);
        }

        /// <summary>
        /// Composed like PIRRebarSize, but the diameter in parentheses comes from
        /// BarDiameterCastIn.
        /// </summary>
        public string CIRRebarSize
        {
            get
            {
                return (_cirRebarSize is(null) || String.IsNullOrWhiteSpace(_cirRebarSize)) ? ("#3 - Default Text") : ((_cirRebarSize + " " + "(" + ReportDiameter(BarDiameterCastIn) + ")"));
            }
            set
            {
                if (value != _cirRebarSize)
                {
                    _cirRebarSize = value;
                }
            }
        }

        /// <summary>
        /// The fallback is produced on each read and never stored. Anything that reads through the
        /// getter, serialization included, gets it as if it were a real value. After an XML round
        /// trip, the field itself holds the fallback text.
        /// </summary>
        public string PIRMaterialGrade
        {
            get
            {
                return (_pIRMaterialGrade is(null) || String.IsNullOrWhiteSpace(_pIRMaterialGrade)) ? ("A615 Grade 40 - Default Text") : (_pIRMaterialGrade);
            }
            set
            {
                if (value != _pIRMaterialGrade)
                {
                    _pIRMaterialGrade = value;
                }
            }
        }

        public string CIRMaterialGrade
        {
            get
            {
                return (_cIRMaterialGrade is(null) || String.IsNullOrWhiteSpace(_cIRMaterialGrade)) ? ("A615 Grade 40 - Default Text") : (_cIRMaterialGrade);
            }
            set
            {
                if (value != _cIRMaterialGrade)
                {
                    _cIRMaterialGrade = value;
                }
            }
        }

        /// <summary>
        /// The coating fallbacks here and in CIRRebarCoating are "No - Default", whereas
        /// RebarCoating falls back to "Epoxy - Default".
        /// </summary>
        public string PIRRebarCoating
        {
            get
            {
                return (_pIRRebarCoating is(null) || String.IsNullOrWhiteSpace(_pIRRebarCoating)) ? ("No - Default") : (_pIRRebarCoating);
            }
            set
            {
                if (value != _pIRRebarCoating)
                {
                    _pIRRebarCoating = value;
                }
            }
        }

        public string CIRRebarCoating
        {
            get
            {
                return (_cIRRebarCoating is(null) || String.IsNullOrWhiteSpace(_cIRRebarCoating)) ? ("No - Default") : (_cIRRebarCoating);
            }
            set
            {
                if (value != _cIRRebarCoating)
                {
                    _cIRRebarCoating = value;
                }
            }
        }

        /// <summary>
        /// These two strings are independent of the ExcessReinforcement flag and its Yes/No text;
        /// setting the flag does not change them.
        /// </summary>
        public string PIRExcessReinforcement
        {
            get
            {
                return (_pirExcessReinforcement is(null) || String.IsNullOrWhiteSpace(_pirExcessReinforcement)) ?
                    ("No - Default") : (_pirExcessReinforcement);
            }
            set { if (value != _pirExcessReinforcement) { _pirExcessReinforcement = value; } }
        }

        public string CIRExcessReinforcement
        {
            get
            {
                return (_cirExcessReinforcement is(null) || String.IsNullOrWhiteSpace(_cirExcessReinforcement)) ?
                    ("No - Default") : (_cirExcessReinforcement);
            }
            set { if (value != _cirExcessReinforcement) { _cirExcessReinforcement = value; } }
        }

        public double PIRAsRequired { get; set; }

        public double CIRAsProvided
        {
            get; set;
        }


        public double CIRAsRequired { get; set; }

        public bool CalculateTraverseReinforcement { get; set; }

        public double Edge_Distance { get; set; }

        public double Spacing { get; set; }

        /// <summary>
        /// LoadDirectionName and LoadDirection are separate stores with the same fallback;
        /// assigning one leaves the other as it was.
        /// </summary>
        public string LoadDirectionName
        {
            get
            {
                return (_loadDirectionName is(null) || String.IsNullOrWhiteSpace(_loadDirectionName)) ? ("Tension - Default Text") : (_loadDirectionName);
            }
            set
            {
                if (value != _loadDirectionName)
                {
                    _loadDirectionName = value;
                }
            }
        }

        public string LoadDirection
        {
            get
            {
                return (_loadDirection is(null) || String.IsNullOrWhiteSpace(_loadDirection)) ? ("Tension - Default Text") : (_loadDirection);
            }
            set
            {
                if (value != _loadDirection)
                {
                    _loadDirection = value;
                }
            }
        }

        public string SpliceClass
        {
            get
            {
                return (_spliceClass is(null) || String.IsNullOrWhiteSpace(_spliceClass)) ? ("Class A - Default Text") : (_spliceClass);
            }
            set
            {
                if (value != _spliceClass)
                {
                    _spliceClass = value;
                }
            }
        }

        /// <summary>
        /// A blank stored name (null, empty or whitespace) is replaced on each read by the project
        /// name from the business object of the singleton matching
        /// Globals.Default.PrintProjectSelectedDesign. For example, with the field empty and that
        /// preset set to ShearDowels, the result comes from ShearDowels.Instance. A preset matching
        /// none of the five cases returns the blank stored value unchanged. The matching singleton
        /// and its business object are dereferenced without checks, so both must exist.
        /// </summary>
        public string ProjectName
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_projectName))
                {
                    // PrintProjectSelectedDesign, not SelectedDesignPreset, picks the source for
                    // this and the other contact fields.
                    switch (Shared.Globals.Default.PrintProjectSelectedDesign)
                    {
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
                // Reached with a non-blank stored name, or with a blank one when the preset
                // matches no case.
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

        /// <summary>
        /// Same fallback scheme as ProjectName, but keyed on Globals.Default.SelectedDesignPreset.
        /// When that preset differs from PrintProjectSelectedDesign, the design name and the
        /// project name can come from different business objects.
        /// </summary>
        public string DesignName
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_designName))
                {
                    switch (Shared.Globals.Default.SelectedDesignPreset)
                    {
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
                return _designName;
            }
            set
            {
                if (value != _designName)
                {
                    _designName = value;
                }
            }
        }

        /// <summary>
        /// Only null triggers the fallback here. An empty or whitespace date is returned as stored,
        /// unlike the other project fields, which treat whitespace as blank.
        /// </summary>
        public string DesignDate
        {
            get
            {
                if (_designDate is(null))
                {
                    switch (Shared.Globals.Default.SelectedDesignPreset)
                    {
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
                return _designDate;
            }
            set
            {
                if (value != _designDate)
                {
                    _designDate = value;
                }
            }
        }

        /// <summary>
        /// Company, ProjectEngineer, Address, Phone, Email and ProjectAddress repeat ProjectName's
        /// fallback. Each is keyed on PrintProjectSelectedDesign and reads the same-named member of
        /// the chosen business object.
        /// </summary>
        public string Company
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_company))
                {
                    switch (Shared.Globals.Default.PrintProjectSelectedDesign)
                    {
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

        public string ProjectEngineer
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_projectEngineer))
                {
                    switch (Shared.Globals.Default.PrintProjectSelectedDesign)
                    {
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

        public string Address
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_address))
                {
                    switch (Shared.Globals.Default.PrintProjectSelectedDesign)
                    {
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

        public string Phone
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_phone))
                {
                    switch (Shared.Globals.Default.PrintProjectSelectedDesign)
                    {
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

        public string Email
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_email))
                {
                    switch (Shared.Globals.Default.PrintProjectSelectedDesign)
                    {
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

        public string ProjectAddress
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_projectAddress))
                {
                    switch (Shared.Globals.Default.PrintProjectSelectedDesign)
                    {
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

        /// <summary>
        /// Falls back to the business object's DesignNotes, keyed on SelectedDesignPreset.
        /// OnStartUpProjectMessage stores a message's DesignNotes here.
        /// </summary>
        public string AdditionalComments
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_additionalComments))
                {
                    switch (Shared.Globals.Default.SelectedDesignPreset)
                    {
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

        public string ProductVersion
        {
            get
            {
                var version = "1.0.0.0";
                if (!String.IsNullOrWhiteSpace(Globals.Default.ApplicationVersion))
                {
                    // Split keeps empty parts, so "1..2.3" still yields four parts and comes back
                    // as "1..2.3".
                    var myArray = Globals.Default.ApplicationVersion.Split('.');
                    version = (myArray[0] + "." + myArray[1] + "." + myArray[2] + "." + myArray[3]);
                }
                return version;
            }
        }

        public string SelectedAnchorName
        {
            get
            {
                return (_selectedAnchorName is(null) || String.IsNullOrWhiteSpace(_selectedAnchorName)) ? ("Pure 110+ (Default)") : (_selectedAnchorName);
            }
            set
            {
                if (value != _selectedAnchorName)
                {
                    _selectedAnchorName = value;
                }
            }
        }

        /// <summary>
        /// Unlike the rebar size properties, this returns the stored text without appending any
        /// diameter.
        /// </summary>
        public string DisplayNominalDiameter
        {
            get
            {
                return (_displayNominalDiameter is(null) || String.IsNullOrWhiteSpace(_displayNominalDiameter)) ? ("## (Default)") : (_displayNominalDiameter);
            }
            set
            {
                if (value != _displayNominalDiameter)
                {
                    _displayNominalDiameter = value;
                }
            }
        }

        /// <summary>
        /// Maps two stored spellings to display text by exact, case-sensitive comparison:
        /// "Normalweight" reads as "Normal Weight" and "Sand-Lightweight" as "Sand-Light Weight".
        /// Any other value, null included, passes through, and there is no default text.
        /// </summary>
        public string Material
        {
            get
            {
                return _material == "Normalweight" ? "Normal Weight" : _material == "Sand-Lightweight" ? "Sand-Light Weight" : _material;
            }
            set
            {
                if (value != _material)
                {
                    _material = value;
                }
            }
        }

        /// <summary>
        /// The stored reference is handed back exactly as it was assigned.
        /// </summary>
        public AnchorModel SelectedAnchor
        {
            get
            {
                return _selectedAnchor;
            }
            set
            {
                _selectedAnchor = value;
            }
        }

        /// <summary>
        /// != compares array references, so assigning a new array with the same bytes still
        /// replaces the stored one; the check only skips reassigning the identical instance.
        /// </summary>
        [XmlIgnore]
        public byte[] AnchorImage
        {
            get
            {
                return _anchorImage;
            }
            set
            {
                if (value != _anchorImage)
                {
                    _anchorImage = value;
                }
            }
        }

        [XmlIgnore]
        public byte[] InsertImage
        {
            get
            {
                return _insertImage;
            }
            set
            {
                if (value != _insertImage)
                {
                    _insertImage = value;
                }
            }
        }

        /// <summary>
        /// DrillMethod, DrillBitDiameter, HoleCondition and ConcreteState each supply their own
        /// fallback when blank. DrillBitDiameter is text, so its units are whatever the assigning
        /// code wrote.
        /// </summary>
        public string DrillMethod
        {
            get
            {
                return (_drillMethod is(null) || String.IsNullOrWhiteSpace(_drillMethod)) ? ("Hammer Drilled (Default)") : (_drillMethod);
            }
            set
            {
                if (value != _drillMethod)
                {
                    _drillMethod = value;
                }
            }
        }

        public string DrillBitDiameter
        {
            get
            {
                return (_drillBitDiameter is(null) || String.IsNullOrWhiteSpace(_drillBitDiameter)) ? ("Default Text") : (_drillBitDiameter);
            }
            set
            {
                if (value != _drillBitDiameter)
                {
                    _drillBitDiameter = value;
                }
            }
        }

        public string HoleCondition
        {
            get
            {
                return (_holeCondition is(null) || String.IsNullOrWhiteSpace(_holeCondition)) ? ("Default Text") : (_holeCondition);
            }
            set
            {
                if (value != _holeCondition)
                {
                    _holeCondition = value;
                }
            }
        }

        public string BaseMaterialType
        {
            get
            {
                // Same exact matching as Material, with " Concrete" added to both mapped texts;
                // any other value, including null, is returned unchanged.
                return _baseMaterialType == "Normalweight" ? "Normal Weight Concrete" : _baseMaterialType == "Sand-Lightweight" ? "Sand-Light Weight Concrete" : _baseMaterialType;
            }
            set
            {
                if (value != _baseMaterialType)
                {
                    _baseMaterialType = value;
                }
            }
        }

        public string ConcreteState
        {
            get
            {
                return (_concreteState is(null) || String.IsNullOrWhiteSpace(_concreteState)) ? ("Default Text") : (_concreteState);
            }
            set
            {
                if (value != _concreteState)
                {
                    _concreteState = value;
                }
            }
        }

        /// <summary>
        /// LabelPSI and PsiNMetric return the same localized unit text, chosen on each read from
        /// the current design unit; neither depends on any stored value.
        /// </summary>
        public string LabelPSI
        {
            get
            {
                return Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial ? LocalizedText.PSIImp : LocalizedText.PSIMetric;
            }
        }

        /// <summary>
        /// The returned caption depends only on the design unit current at the moment of the read.
        /// </summary>
        public string LabelInch
        {
            get
            {
                return Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial ? LocalizedText.InchesMeasurementImp : LocalizedText.InchMeasurementMetric;
            }
            set { if (value != _labelInch) { _labelInch = value; } }
        }


        public string InchSquareMetric
        {
            get
            {
                return Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial ? LocalizedText.InchSquareMesurementImp : LocalizedText.InchSquareMesurementMetric;
            }
            set { if (value != _inchSquareMetric) { _inchSquareMetric = value; } }
        }

        public string PsiNMetric
        {
            get
            {
                return Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial ? LocalizedText.PSIImp : LocalizedText.PSIMetric;
            }
            set { if (value != _psiNMetric) { _psiNMetric = value; } }
        }

        /// <summary>
        /// Falls back to the active design's SelectedDesignMethod.Name, keyed on
        /// SelectedDesignPreset, so that SelectedDesignMethod must be non-null on the business
        /// object. Start-up messages overwrite the stored name through OnStartUpProjectMessage.
        /// </summary>
        public string DesignMethod
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_designMethod))
                {
                    switch (Shared.Globals.Default.SelectedDesignPreset)
                    {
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
                return _designMethod;
            }
            set
            {
                if (value != _designMethod)
                {
                    _designMethod = value;
                }
            }
        }

        /// <summary>
        /// Turns a stored design-type key into localized display text; for example, "StarterBars"
        /// reads as LocalizedText.StarterBars. Matching is exact and case-sensitive, and unknown
        /// keys pass through. A blank value is returned as stored, so null stays null and there is
        /// no default text.
        /// </summary>
        public string PostInstalledConnectionType
        {
            get
            {
                return (_postInstalledConnectionType is(null) || String.IsNullOrWhiteSpace(_postInstalledConnectionType)) ?
                    (_postInstalledConnectionType) : _postInstalledConnectionType == "LapSplice" ? LocalizedText.LapSplice : _postInstalledConnectionType ==
                    "StarterBars" ? LocalizedText.StarterBars : _postInstalledConnectionType == "ShearDowels" ? LocalizedText.ShearDowels : _postInstalledConnectionType ==
                    "SpecialMomentFrame" ? LocalizedText.SpecialMomentFrame : _postInstalledConnectionType == "SpecialStructuralWall" ? LocalizedText.SpecialStructuralWall : _postInstalledConnectionType;
            }
            set
            {
                if (value != _postInstalledConnectionType)
                {
                    _postInstalledConnectionType = value;
                }
            }
        }

        /// <summary>
        /// Formatted like PIRRebarSize with the same BarDiameter, so the two properties differ only
        /// in their backing strings.
        /// </summary>
        public string RebarSize
        {
            get
            {
                return (_rebarSize is(null) || String.IsNullOrWhiteSpace(_rebarSize)) ? ("#3 - Default Text") : (_rebarSize + " " + "(" + ReportDiameter(BarDiameter) + ")");
            }
            set
            {
                if (value != _rebarSize)
                {
                    _rebarSize = value;
                }
            }
        }

        public string RebarCoating
        {
            get
            {
                return (_rebarCoating is(null) || String.IsNullOrWhiteSpace(_rebarCoating)) ? ("Epoxy - Default") : (_rebarCoating);
            }
            set
            {
                if (value != _rebarCoating)
                {
                    _rebarCoating = value;
                }
            }
        }

        /// <summary>
        /// ExcessReinforcementText follows this flag on every read: true gives "Yes" and false
        /// gives "No".
        /// </summary>
        public Boolean ExcessReinforcement { get; set; }

        public String ExcessReinforcementText
        {
            get
            {
                return ExcessReinforcement ? "Yes" : "No";
            }
            set
            {
                if (value != _excessReinforcementText)
                {
                    _excessReinforcementText = value;
                }
            }
        }

        public String TieReinforcementText
        {
            get
            {
                return TieReinforcement ? "Yes" : "No";
            }
            set
            {
                if (value != _tieReinforcementText)
                {
                    _tieReinforcementText = value;
                }
            }
        }

        public string LoadState
        {
            get
            {
                return (_loadState is(null) || String.IsNullOrWhiteSpace(_loadState)) ? ("Seismic - Default Text") : (_loadState);
            }
            set
            {
                if (value != _loadState)
                {
                    _loadState = value;
                }
            }
        }

        /// <summary>
        /// Each read loads a new Image from disk with Image.FromFile, choosing the file by the
        /// current design unit; nothing is cached. The caller receives its own Image and should
        /// dispose of it, since System.Drawing keeps the file open until then. A missing file makes
        /// Image.FromFile throw FileNotFoundException, so every image named in this class must
        /// exist under the folder in path.
        /// </summary>
        public Image PIR_LapSlice_Report_Tension_Equation1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    // The path joins the folder and a relative part with forward slashes, which
                    // Windows file APIs accept as separators.
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation1.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_Tension_Eq1.png");
                }
            }
        }

        /// <summary>
        /// Text form of the tension development equation. The imperial branch writes the
        /// coefficient as 3/40, while the metric branch instead divides by 1.1 inside the bracket.
        /// Both branches end in a plain "db" rather than DbLabel.
        /// </summary>
        public String PIR_LapSlice_Report_Tension_EquationText1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return LdLabel + " =  [ (3/40) . ( " + FyLabel + " / ( λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
                else
                {
                    return LdLabel + " =  [ (" + FyLabel + " / ( (1.1) . λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
            }
        }

        /// <summary>
        /// Under imperial units this loads the same CalcEquation1.png as Equation1; only the metric
        /// branch has a file of its own.
        /// </summary>
        public Image PIR_LapSlice_Report_Tension_Equation2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation1.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_Tension_Eq2.png");
                }
            }
        }

        /// <summary>
        /// Returns the same text as EquationText1 in both unit branches.
        /// </summary>
        public String PIR_LapSlice_Report_Tension_EquationText2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return LdLabel + " =  [ (3/40) . ( " + FyLabel + " / ( λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
                else
                {
                    return LdLabel + " =  [ (" + FyLabel + " / ( (1.1) . λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
            }
        }

        /// <summary>
        /// Imperial again reuses CalcEquation1.png; only the metric branch loads the
        /// structural-wall file.
        /// </summary>
        public Image PIR_SSW_Report_Equation2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation1.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SSW_Eq1.png");
                }
            }
        }

        /// <summary>
        /// Identical to the lap splice tension texts for both units.
        /// </summary>
        public String PIR_SSW_Report_EquationText2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return LdLabel + " =  [ (3/40) . ( " + FyLabel + " / ( λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
                else
                {
                    return LdLabel + " =  [ (" + FyLabel + " / ( (1.1) . λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
            }
        }

        public Image PIR_SMF_Report_Equation1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/SMF_Equation1.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SMF_Eq1.png");
                }
            }
        }

        /// <summary>
        /// The imperial text takes the largest of the bar term with divisor 65, 8 db and 6. The
        /// metric text uses 5.4 and 152.4 instead, and 152.4 equals 6 × 25.4. The leading empty
        /// string only starts the concatenation.
        /// </summary>
        public String PIR_SMF_Report_EquationText1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return "" + LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (65 . λ . ( " + Fc2Label + " )^{0.5}) ), 8 . " + DbLabel + " , 6 ]";
                }
                else
                {
                    return "" + LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (5.4 . λ . ( " + Fc2Label + " )^{0.5}) ), 8 . " + DbLabel + " , 152.4 ]";
                }
            }
        }

        public Image PIR_SMF_Report_Equation2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/SMF_Equation2.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SMF_Eq2.png");
                }
            }
        }

        /// <summary>
        /// Same shape as EquationText1, but with 10 db instead of 8 db and a floor of 7.5, or 190.5
        /// = 7.5 × 25.4 in the metric branch.
        /// </summary>
        public String PIR_SMF_Report_EquationText2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return "" + LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (65 . λ . ( " + Fc2Label + " )^{0.5}) ), 10 . " + DbLabel + " , 7.5 ]";
                }
                else
                {
                    return "" + LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (5.4 . λ .  ( " + Fc2Label + " )^{0.5}) ), 10 . " + DbLabel + " , 190.5 ]";
                }
            }
        }

        public Image PIR_SMF_Report_Equation3
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/SMF_Equation3.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SMF_Eq3.png");
                }
            }
        }

        /// <summary>
        /// EquationText3 and EquationText4 drop λ from the divisor; otherwise text 3 matches text 1
        /// and text 4 matches text 2.
        /// </summary>
        public String PIR_SMF_Report_EquationText3
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return "" + LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (65  . ( " + Fc2Label + " )^{0.5}) ), 8 . " + DbLabel + " , 6 ]";
                }
                else
                {
                    return "" + LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (5.4 . ( " + Fc2Label + " )^{0.5}) ), 8 . " + DbLabel + " , 152.4 ]";
                }
            }
        }

        /// <summary>
        /// Imperial reuses SMF_Equation2.png from Equation2; the metric branch loads its own Eq4
        /// file.
        /// </summary>
        public Image PIR_SMF_Report_Equation4
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/SMF_Equation2.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SMF_Eq4.png");
                }
            }
        }

        public String PIR_SMF_Report_EquationText4
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return "" + LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (65 . ( " + Fc2Label + " )^{0.5}) ), 10 . " + DbLabel + " , 7.5 ]";
                }
                else
                {
                    return "" + LdhLabel + " = max[ (" + FyLabel + "." + DbLabel + ") / (5.4 . ( " + Fc2Label + " )^{0.5}) ), 10 . " + DbLabel + " , 190.5 ]";
                }
            }
        }

        /// <summary>
        /// Unit-independent: ld is shown as 2.5 times ldh, written only with the label markup.
        /// </summary>
        public String PIR_SMF_Report_EquationLdLabel
        {
            get
            {
                return "" + LdLabel + " =  2.5 ." + LdhLabel + "";
            }
        }

        /// <summary>
        /// Returns Lst, whose text is the same as LstMinLabel's.
        /// </summary>
        public String PIR_LstminLabel
        {
            get
            {
                return Lst;
            }
        }

        /// <summary>
        /// Returns Calc, whose text equals LstcalcLabel's, so PIR_LstminCalc and PIR_LstcalcLabel
        /// print the same string.
        /// </summary>
        public String PIR_LstminCalc
        {
            get
            {
                return Calc;
            }
        }

        /// <summary>
        /// This and the following PIR_ and Shear_ label properties only forward to a label defined
        /// further down, so editing that label changes every forwarder that reads it.
        /// </summary>
        public String PIR_Ldrill
        {
            get
            {
                return LdrillLabel;
            }
        }

        public String PIR_LstLabel
        {
            get
            {
                return LstLabel;
            }
        }

        public String PIR_LambdaLabel
        {
            get
            {
                return LambdaLabel;
            }
        }

        public string PIR_C1Label
        {
            get
            {
                return C1Label;
            }
        }

        public String PIR_LdMinLabel
        {
            get
            {
                return LdMinLabel;
            }
        }

        public String PIR_LdcMinLabel
        {
            get
            {
                return LdcMinLabel;
            }
        }

        public String PIR_LscMinLabel
        {
            get
            {
                return LscMinLabel;
            }
        }

        public String PIR_LdcalcLabel
        {
            get
            {
                return LdcalcLabel;
            }
        }

        public String PIR_LstcalcLabel
        {
            get
            {
                return LstcalcLabel;
            }
        }

        public String PIR_LstMinLabel
        {
            get
            {
                return LstMinLabel;
            }
        }

        public string Shear_SbxLabel
        {
            get
            {
                return SbxLabel;
            }
        }

        public string Shear_SbyLabel
        {
            get
            {
                return SbyLabel;
            }
        }

        /// <summary>
        /// Unit-independent text ld = 1.6(ld − wc) + wc; the inner ld is plain text, while the
        /// outer ld and both wc go through the label markup.
        /// </summary>
        public String PIR_SMF_Report_EquationLdWcLabel
        {
            get
            {
                return "" + LdLabel + " =  1.6(ld -" + WcLabel + ") +" + WcLabel + "";
            }
        }

        /// <summary>
        /// Shear dowels reuse CalcEquation1.png under imperial units; only the metric file is
        /// specific to them.
        /// </summary>
        public Image PIR_SD_Report_Equation1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation1.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_ShearDowels_Eq1.png");
                }
            }
        }

        /// <summary>
        /// Same text as the tension development equation used for lap splices and starter bars.
        /// </summary>
        public String PIR_SD_Report_EquationText1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return LdLabel + " =  [ (3/40) . ( " + FyLabel + " / ( λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
                else
                {
                    return LdLabel + " =  [ (" + FyLabel + " / ( (1.1) . λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
            }
        }

        /// <summary>
        /// The imperial cast-in compression images are CalcEquation2 to CalcEquation5 for Equation1
        /// to Equation4. The post-installed set below reuses the same four imperial files.
        /// </summary>
        public Image PIR_LapSlice_Report_Compression_CastINEquation1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation2.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_CastIn_Eq1.png");
                }
            }
        }

        /// <summary>
        /// The imperial text takes the larger of fy·Ψr/(50 λ √f'c)·db and 0.0003·Ψr·fy·db. The
        /// metric text uses 0.24 and 0.043 in those places and also carries Ψr.
        /// </summary>
        public String PIR_LapSlice_Report_Compression_CastINEquationText1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return LdcLabel + " = max[ ( (" + FyLabel + "." + ΨrLabel + ") / (50.λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; 0.0003 . " + ΨrLabel + "." + FyLabel + "." + DbLabel + "]";
                }
                else
                {
                    return LdcLabel + " = max[ ( (0.24 . " + FyLabel + "." + ΨrLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; 0.043 . " + ΨrLabel + "." + FyLabel + "." + DbLabel + "]";
                }
            }
        }

        public Image PIR_LapSlice_Report_Compression_CastINEquation2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation3.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_CastIn_Eq2.png");
                }
            }
        }

        /// <summary>
        /// Like text 1 without Ψr. In the imperial branch, the 0.02 written here equals 1/50, so
        /// the bar term has the same value as text 1's division by 50 when Ψr is 1.
        /// </summary>
        public String PIR_LapSlice_Report_Compression_CastINEquationText2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return LdcLabel + " = max[ ( (0.02 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.0003 . " + FyLabel + ") ." + DbLabel + "]";
                }
                else
                {
                    return LdcLabel + " = max[ ( (0.24 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.043 . " + FyLabel + ") ." + DbLabel + "]";
                }
            }
        }

        public Image PIR_LapSlice_Report_Compression_CastINEquation3
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation4.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_CastIn_Eq3.png");
                }
            }
        }

        /// <summary>
        /// Splice length text: 0.0005·fy·db in imperial units, 0.071·fy·db in metric units.
        /// </summary>
        public String PIR_LapSlice_Report_Compression_CastINEquationText3
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return "" + LscLabel + " = 0.0005 . " + FyLabel + "." + DbLabel + "";
                }
                else
                {
                    return "" + LscLabel + " = 0.071 . " + FyLabel + "." + DbLabel + "";
                }
            }
        }

        public Image PIR_LapSlice_Report_Compression_CastINEquation4
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation5.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_CastIn_Eq4.png");
                }
            }
        }

        /// <summary>
        /// Second splice length text: (0.0009·fy − 24)·db in imperial units and (0.13·fy − 24)·db
        /// in metric units, with the same 24 in both branches.
        /// </summary>
        public String PIR_LapSlice_Report_Compression_CastINEquationText4
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return "" + LscLabel + " = (0.0009 . " + FyLabel + "- 24)" + DbLabel + "";
                }
                else
                {
                    return "" + LscLabel + " = (0.13 . " + FyLabel + "- 24)" + DbLabel + "";
                }
            }
        }

        /// <summary>
        /// Cb is the smaller of C1 and half of Sb. Shear_Report_CbMinLabel builds the identical
        /// string.
        /// </summary>
        public String PIR_Report_CbMinLabel
        {
            get
            {
                return "" + CbLabel + " = min(" + C1Label + "; (" + SbLabel + "/2) )";
            }
        }

        public string Shear_Report_CbMinLabel
        {
            get
            {
                return "" + CbLabel + " = min(" + C1Label + "; (" + SbLabel + "/2) )";
            }
        }
        /// <summary>
        /// Unit-independent; Atr, s and n are written as plain text rather than through AtrLabel or
        /// the other labels.
        /// </summary>
        public String PIR_Report_KtrLabel
        {
            get
            {
                return "" + KtrLabel + " = (40 . Atr)/ (s.n)";
            }
        }

        /// <summary>
        /// Caps the ratio (Cb + Ktr)/db at 2.5 in the printed text.
        /// </summary>
        public String PIR_Report_CbLabel
        {
            get
            {
                return "( (" + CbLabel + "+" + KtrLabel + ") /" + DbLabel + " ) ≤ 2.5";
            }
        }

        /// <summary>
        /// Mirrors the cast-in compression set: the imperial files are the same, and only the
        /// metric files differ.
        /// </summary>
        public Image PIR_LapSlice_Report_Compression_PostInstalled_Equation1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation2.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_PostInstalled_Eq1.png");
                }
            }
        }

        /// <summary>
        /// The imperial text matches cast-in text 1, but the metric branch here has no Ψr and
        /// equals the metric branch of text 2.
        /// </summary>
        public String PIR_LapSlice_Report_Compression_PostInstalled_EquationText1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return LdcLabel + " = max[ ( (" + FyLabel + "." + ΨrLabel + ") / (50.λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; 0.0003 . " + ΨrLabel + "." + FyLabel + "." + DbLabel + "]";
                }
                else
                {
                    return LdcLabel + " = max[ ( (0.24 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.043 . " + FyLabel + ") ." + DbLabel + "]";
                }
            }
        }

        /// <summary>
        /// Imperial CalcEquation3.png is also loaded by cast-in Equation2 and by
        /// PIR_SB_Tension_Equation3.
        /// </summary>
        public Image PIR_LapSlice_Report_Compression_PostInstalled_Equation2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation3.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_PostInstalled_Eq2.png");
                }
            }
        }

        public String PIR_LapSlice_Report_Compression_PostInstalled_EquationText2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return LdcLabel + " = max[ ( (0.02 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.0003 . " + FyLabel + ") ." + DbLabel + "]";
                }
                else
                {
                    return LdcLabel + " = max[ ( (0.24 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.043 . " + FyLabel + ") ." + DbLabel + "]";
                }
            }
        }

        public Image PIR_LapSlice_Report_Compression_PostInstalled_Equation3
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation4.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_PostInstalled_Eq3.png");
                }
            }
        }

        /// <summary>
        /// Identical to cast-in text 3 in both branches.
        /// </summary>
        public String PIR_LapSlice_Report_Compression_PostInstalled_EquationText3
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return "" + LscLabel + " = 0.0005 . " + FyLabel + "." + DbLabel + "";
                }
                else
                {
                    return "" + LscLabel + " = 0.071 . " + FyLabel + "." + DbLabel + "";
                }
            }
        }

        public Image PIR_LapSlice_Report_Compression_PostInstalled_Equation4
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation5.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_LS_PostInstalled_Eq4.png");
                }
            }
        }

        /// <summary>
        /// Identical to cast-in text 4 in both branches.
        /// </summary>
        public String PIR_LapSlice_Report_Compression_PostInstalled_EquationText4
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return "" + LscLabel + " = (0.0009 . " + FyLabel + "- 24)" + DbLabel + "";
                }
                else
                {
                    return "" + LscLabel + " = (0.13 . " + FyLabel + "- 24)" + DbLabel + "";
                }
            }
        }

        /// <summary>
        /// Starter bar images: Equation1 is the tension image, while Equation2 and Equation3 load
        /// compression images despite their Tension names (CalcEquation2 and CalcEquation3 for
        /// imperial, SB_Compression files for metric).
        /// </summary>
        public Image PIR_SB_Tension_Equation1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation1.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SB_Tension_Eq1.png");
                }
            }
        }

        /// <summary>
        /// Same tension text as the lap splice and shear dowel equations.
        /// </summary>
        public String PIR_SB_Tension_EquationText1
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return LdLabel + " =  [ (3/40) . ( " + FyLabel + " / ( λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
                else
                {
                    return LdLabel + " =  [ (" + FyLabel + " / ( (1.1) . λ .(" + Fc2Label + ")^{0.5} ) ) . ( ( " + ΨtLabel + "." + ΨeLabel + "." + ΨsLabel + " ) / ( ( " + CbLabel + " + " + KtrLabel + " ) / " + DbLabel + " ) ) ]. db";
                }
            }
        }

        public Image PIR_SB_Tension_Equation2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation2.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SB_Compression_Eq1.png");
                }
            }
        }

        /// <summary>
        /// Text 2 and text 3 equal post-installed compression texts 1 and 2 respectively, in both
        /// unit branches.
        /// </summary>
        public String PIR_SB_Tension_EquationText2
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return LdcLabel + " = max[ ( (" + FyLabel + "." + ΨrLabel + ") / (50.λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; 0.0003 . " + ΨrLabel + "." + FyLabel + "." + DbLabel + "]";
                }
                else
                {
                    return LdcLabel + " = max[ ( (0.24 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.043 . " + FyLabel + ") ." + DbLabel + "]";
                }
            }
        }

        public Image PIR_SB_Tension_Equation3
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/CalcEquation3.png");
                }
                else
                {
                    return Image.FromFile(path + "/Images/PrintImages/CalculationImages/PIR_Metric_SB_Compression_Eq2.png");
                }
            }
        }

        public String PIR_SB_Tension_EquationText3
        {
            get
            {
                if (Shared.Globals.Default.ToCurrentDesignUnit == DesignUnit.Imperial)
                {
                    return LdcLabel + " = max[ ( (0.02 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.0003 . " + FyLabel + ") ." + DbLabel + "]";
                }
                else
                {
                    return LdcLabel + " = max[ ( (0.24 . " + FyLabel + ") / (λ.( " + Fc2Label + " )^{0.5}) ) ." + DbLabel + "; (0.043 . " + FyLabel + ") ." + DbLabel + "]";
                }
            }
        }

        /// <summary>
        /// While no image is assigned, each read returns the active design's VisualImage from the
        /// business object chosen by SelectedDesignPreset, without storing it; an unmatched preset
        /// yields null. Any assigned array, even an empty one, takes precedence over the fallback.
        /// </summary>
        [XmlIgnore]
        public byte[] VisualImage
        {
            get
            {
                if (_visualImage is(null))
                {
                    switch (Shared.Globals.Default.SelectedDesignPreset)
                    {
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
                    return _visualImage;
                }
                else
                {
                    return _visualImage;
                }
            }
            // Assigning null brings back the business-object fallback on later reads.
            set
            {
                if (value != _visualImage)
                {
                    _visualImage = value;
                }
            }
        }

        /// <summary>
        /// True when BaseMaterialStrength is strictly below
        /// Shared.Constants.LS_CompressiveStrength(); an equal or higher strength gives false.
        /// ConcreteCompressiveStrength_LS tests the same condition.
        /// </summary>
        public bool IsCompressiveStrengthVisible
        {
            get
            {
                if (this.BaseMaterialStrength < Shared.Constants.LS_CompressiveStrength())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Below the threshold, the getter writes 0.333 into the public field before returning it,
        /// so the field keeps 0.333 afterwards even if the strength is later raised. At or above
        /// the threshold, it returns whatever was assigned to the field.
        /// </summary>
        public double ConcreteCompressiveStrength_LS
        {
            get
            {
                if (this.BaseMaterialStrength < Shared.Constants.LS_CompressiveStrength())
                {
                    _concreteCompressiveStrength_LS = 0.333;
                }
                // Rounded to three decimal places on every read; for example, a stored 0.4567
                // reads as 0.457 while the field keeps 0.4567.
                return Math.Round(_concreteCompressiveStrength_LS, 3);
            }
        }

        /// <summary>
        /// Symbol labels wrap their subscript part in ~{…}, and the equation texts write powers as
        /// ^{…}. New labels should use the same markup to match the strings they are combined with.
        /// </summary>
        public String LambdaLabel
        {
            get
            {
                return "λ";
            }
        }

        public String LdLabel
        {
            get
            {
                return "l~{d}";
            }
        }

        public String WcLabel
        {
            get
            {
                return "w~{c}";
            }
        }

        public String LdhLabel
        {
            get
            {
                return "l~{dh}";
            }
        }

        public String SbLabel
        {
            get
            {
                return "S~{b}";
            }
        }

        public String FyLabel
        {
            get
            {
                return "f~{y}";
            }
        }

        public String Fc2Label
        {
            get
            {
                return "f'~{c}";
            }
        }

        public String ΨtLabel
        {
            get
            {
                return "Ψ~{t}";
            }
        }

        public String ΨeLabel
        {
            get
            {
                return "Ψ~{e}";
            }
        }

        public String ΨsLabel
        {
            get
            {
                return "Ψ~{s}";
            }
        }

        public String CbLabel
        {
            get
            {
                return "C~{b}";
            }
        }

        public String C1Label
        {
            get
            {
                return "C~{1}";
            }
        }

        /// <summary>
        /// Same text as LstMinLabel.
        /// </summary>
        public String Lst
        {
            get
            {
                return "l~{st,min}";
            }
        }

        public String Calc
        {
            get
            {
                return "l~{st,calc}";
            }
        }

        public String LdrillLabel
        {
            get
            {
                return "l~{drill}";
            }
        }

        public String LstLabel
        {
            get
            {
                return "l~{st}";
            }
        }

        public String LstMinLabel
        {
            get
            {
                return "l~{st,min}";
            }
        }

        public String LdMinLabel
        {
            get
            {
                return "l~{d,min}";
            }
        }

        public String LdcMinLabel
        {
            get
            {
                return "l~{dc,min}";
            }
        }

        public String LscMinLabel
        {
            get
            {
                return "l~{sc,min}";
            }
        }

        public String LdcalcLabel
        {
            get
            {
                return "l~{d,calc}";
            }
        }

        public String LdcCalcLabel
        {
            get
            {
                return "l~{dc,calc}";
            }
        }

        public String LstcalcLabel
        {
            get
            {
                return "l~{st,calc}";
            }
        }

        public String LscCalcLabel
        {
            get
            {
                return "l~{sc,calc}";
            }
        }

        public String KtrLabel
        {
            get
            {
                return "K~{tr}";
            }
        }

        public String SbxLabel
        {
            get
            {
                return "S~{b,x}";
            }
        }

        public String SbyLabel
        {
            get
            {
                return "S~{b,y}";
            }
        }

        public String DbLabel
        {
            get
            {
                return "d~{b}";
            }
        }

        public String LscLabel
        {
            get
            {
                return "l~{sc}";
            }
        }

        public String LdcLabel
        {
            get
            {
                return "l~{dc}";
            }
        }

        public String ΨrLabel
        {
            get
            {
                return "Ψ~{r}";
            }
        }

        public String AtrLabel
        {
            get
            {
                return "A~{tr}";
            }
        }

        public String StrLabel
        {
            get
            {
                return "S~{tr}";
            }
        }

        public String NtrLabel
        {
            get
            {
                return "N~{tr}";
            }
        }
        #endregion Properties

        #region Calculation

        #region Print Design Report Mapping

        /// <summary>
        /// Captions for the printed report, read from LocalizedText on each access. Section
        /// headings carry hard-coded numbers from "1." (project information) to "10." (remarks and
        /// warnings), so inserting a section means renumbering the later headings by hand. Field
        /// captions append a colon; headings and most captions used in the calculation blocks do
        /// not.
        /// </summary>
        public String BraterioDesignAssistReports
        {
            get
            {
                return LocalizedText.BraterioDesignAssistReports;
            }
        }

        public String DCompany
        {
            get
            {
                return LocalizedText.DCompany + ":";
            }
        }

        public String ProjectNumberReport
        {
            get
            {
                return LocalizedText.ProjectNumberReport;
            }
        }

        public String ProjectInformationReport
        {
            get
            {
                // The section number is prepended here and is not part of the localized text.
                return "1." + LocalizedText.ProjectInformationReport;
            }
        }

        public String PEngineer
        {
            get
            {
                return LocalizedText.PEngineer + ":";
            }
        }

        public String DesignerAddress
        {
            get
            {
                return LocalizedText.DesignerAddress + ":";
            }
        }

        public String DesignerPhone
        {
            get
            {
                return LocalizedText.DesignerPhone + ":";
            }
        }

        public String DesignerEmail
        {
            get
            {
                return LocalizedText.DesignerEmail + ":";
            }
        }

        public String ProjectNameLabel
        {
            get
            {
                return LocalizedText.ProjectName + ":";
            }
        }

        public String PAddress
        {
            get
            {
                return LocalizedText.PAddress + ":";
            }
        }

        public String AdditionalNotes
        {
            get
            {
                return LocalizedText.AdditionalNotes + ":";
            }
        }

        public String SpecifierComments
        {
            get
            {
                return LocalizedText.SpecifierComments + ":";
            }
        }

        public String SelectedAnchorInformation
        {
            get
            {
                // Headings 3 to 10 follow in InstallationInformation, BaseMaterialInfoReports,
                // SummaryResults, GeometricConditionsReports, DesignInputs, LoadConditions,
                // CalculationsLabel and CalRemarksandWarnings.
                return "2." + LocalizedText.SelectedAnchorInformation;
            }
        }

        public String NameReports
        {
            get
            {
                return LocalizedText.NameReports + ":";
            }
        }

        public String NominalRebarSizeReports
        {
            get
            {
                return LocalizedText.NominalRebarSizeReports + ":";
            }
        }

        public String MaterialLabel
        {
            get
            {
                return LocalizedText.Material + ":";
            }
        }

        public String ApprovalReport
        {
            get
            {
                return LocalizedText.ApprovalReport + ":";
            }
        }

        public string IssuedValid
        {
            get
            {
                return LocalizedText.IssuedValid + ":";
            }
        }

        public String InstallationInformation
        {
            get
            {
                return "3." + LocalizedText.InstallationInformation;
            }
        }

        public String DrillMethodReports
        {
            get
            {
                return LocalizedText.DrillMethodReports + ":";
            }
        }

        public String InstallationDrillBitDiameter
        {
            get
            {
                return LocalizedText.InstallationDrillBitDiameter + ":";
            }
        }

        public String HoleConditionLabel
        {
            get
            {
                return LocalizedText.HoleCondition + ":";
            }
        }

        public String BaseMaterialInfoReports
        {
            get
            {
                return "4." + LocalizedText.BaseMaterialInfoReports;
            }
        }

        public String BaseMaterialTypeLabel
        {
            get
            {
                return LocalizedText.BaseMaterialType + ":";
            }
        }

        public String BaseMaterialConcreteState
        {
            get
            {
                return LocalizedText.BaseMaterialConcreteState + ":";
            }
        }

        public String BaseMaterialConcreteCompressiveStrength
        {
            get
            {
                return LocalizedText.BaseMaterialConcreteCompressiveStrength + ":";
            }
        }

        public String SummaryResults
        {
            get
            {
                return "5." + LocalizedText.SummaryResults;
            }
        }

        public String DesignMethodReports
        {
            get
            {
                return LocalizedText.DesignMethodReports + ":";
            }
        }

        public String SummaryPostInstalledConnectionType
        {
            get
            {
                return LocalizedText.SummaryPostInstalledConnectionType + ":";
            }
        }

        /// <summary>
        /// Adds a colon to LocalizedText.SpliceLength; SpliceLengthLabel further down returns the
        /// same localized text without it.
        /// </summary>
        public String SpliceLength
        {
            get
            {
                return LocalizedText.SpliceLength + ":";
            }
        }

        public String SummaryDrillLength
        {
            get
            {
                return LocalizedText.SummaryDrillLength + ":";
            }
        }

        public String GeometricConditionsReports
        {
            get
            {
                return "6." + LocalizedText.GeometricConditionsReports;
            }
        }

        public String DesignInputs
        {
            get
            {
                return "7." + LocalizedText.DesignInputs;
            }
        }

        public String PostInstalledReinforcementReports
        {
            get
            {
                return LocalizedText.PostInstalledReinforcementReports;
            }
        }

        public String PrintPIRRebarSize
        {
            get
            {
                return LocalizedText.PrintPIRRebarSize + ":";
            }
        }

        public String PrintPIRMaterialGrade
        {
            get
            {
                return LocalizedText.PrintPIRMaterialGrade + ":";
            }
        }

        public String PrintPIRRebarCoating
        {
            get
            {
                return LocalizedText.PrintPIRRebarCoating + ":";
            }
        }
        public String CastInPlaceReinforcementBarsReports
        {
            get
            {
                return LocalizedText.CastInPlaceReinforcementBarsReports;
            }
        }

        public String PrintPIRExcessReinforcement
        {
            get
            {
                return LocalizedText.PrintPIRExcessReinforcement + ":";
            }
        }

        public String PrintPIRAreaProvided
        {
            get
            {
                return LocalizedText.PrintPIRAreaProvided + ":";
            }
        }

        public String PrintPIRAreaRequired
        {
            get
            {
                return LocalizedText.PrintPIRAreaRequired + ":";
            }
        }

        public String LoadConditions
        {
            get
            {
                return "8." + LocalizedText.LoadConditions;
            }
        }

        /// <summary>
        /// LoadConditions is the numbered heading; this is a colon-terminated caption from a
        /// separate localized entry.
        /// </summary>
        public String LoadCondition
        {
            get
            {
                return LocalizedText.LoadCondition + ":";
            }
        }

        public String LoadConditionsLoadState
        {
            get
            {
                return LocalizedText.LoadConditionsLoadState + ":";
            }
        }

        public String LoadConditionsLoadDirection
        {
            get
            {
                return LocalizedText.LoadConditionsLoadDirection + ":";
            }
        }

        public String LoadConditionsDesignClass
        {
            get
            {
                return LocalizedText.LoadConditionsDesignClass + ":";
            }
        }

        public String CalculationsLabel
        {
            get
            {
                return "9." + LocalizedText.Calculations;
            }
        }

        public String CalPostInstalledReinforcementLP
        {
            get
            {
                return LocalizedText.CalPostInstalledReinforcementLP;
            }
        }

        public String CalFactorforconcretecompressivestrength
        {
            get
            {
                return LocalizedText.CalFactorforconcretecompressivestrength;
            }
        }

        public String MinimumSpliceLengthReports
        {
            get
            {
                return LocalizedText.MinimumSpliceLengthReports;
            }
        }

        public String MinimumDevelopmentLengthReports
        {
            get
            {
                return LocalizedText.MinimumDevelopmentLengthReports;
            }
        }

        public String CalculatedSpliceLengthReports
        {
            get
            {
                return LocalizedText.CalculatedSpliceLengthReports;
            }
        }

        public String CalculatedDevelopmentLengthReports
        {
            get
            {
                return LocalizedText.CalculatedDevelopmentLengthReports;
            }
        }

        public string CalCastInReinforcement
        {
            get
            {
                return LocalizedText.CalCastInReinforcement;
            }
        }
        public string PrintCIPSection
        {
            get
            {
                return LocalizedText.PrintCIPSection;
            }
        }

        public String SpliceClassFactorLabel
        {
            get
            {
                return LocalizedText.SpliceClassFactor;
            }
        }

        public String Resultsandreports
        {
            get
            {
                return LocalizedText.Resultsandreports;
            }
        }

        public String SpliceLengthLabel
        {
            get
            {
                return LocalizedText.SpliceLength;
            }
        }

        /// <summary>
        /// Returns the localized drilling length text without a colon, while SummaryDrillLength
        /// reads a different localized entry and adds one.
        /// </summary>
        public String DrillingLengthLabel
        {
            get
            {
                return LocalizedText.DrillingLength;
            }
        }

        public String CalRemarksandWarnings
        {
            get
            {
                return "10." + LocalizedText.CalRemarksandWarnings;
            }
        }

        public String DevelopLength
        {
            get
            {
                return LocalizedText.DevelopLength;
            }
        }

        public string CalPostInstalledReinforcement
        {
            get
            {
                return LocalizedText.CalPostInstalledReinforcement;
            }
        }
        public String CalCIPExcessReinforcementFactor
        {
            get
            {
                return LocalizedText.CalCIPExcessReinforcementFactor;
            }
        }

        public String PrintPIRSection
        {
            get
            {
                return LocalizedText.PrintPIRSection;
            }
        }

        public String PrintPIRRebarYieldingExpected
        {
            get
            {
                return LocalizedText.PrintPIRRebarYieldingExpected;
            }
        }

        public string CalRebarYieldingLikelytoOccur
        {
            get
            {
                // The question mark is appended here, outside the localized text.
                return LocalizedText.CalRebarYieldingLikelytoOccur + "?";
            }
        }

        public string CalIncreasingFactorDuetoYielding
        {
            get
            {
                return LocalizedText.CalIncreasingFactorDuetoYielding;
            }
        }


        public string PrintPIRConfiningReinforcement
        {
            get
            {
                return LocalizedText.PrintPIRConfiningReinforcement;
            }
        }

        /// <summary>
        /// Has no colon, unlike LoadConditionsLoadState, and reads a different localized entry.
        /// </summary>
        public String LoadStateLabel
        {
            get
            {
                return LocalizedText.LoadState;
            }
        }

        public String CalConfiningReinforcementFactor
        {
            get
            {
                return LocalizedText.CalConfiningReinforcementFactor;
            }
        }

        public String Tension
        {
            get
            {
                return LocalizedText.Tension;
            }
        }

        public String MessageReports
        {
            get
            {
                return LocalizedText.MessageReports;
            }
        }

        public String Inputdataandresults
        {
            get
            {
                return LocalizedText.Inputdataandresults;
            }
        }

        /// <summary>
        /// Unlike LabelInch, this returns the imperial inch text whatever the current design unit.
        /// </summary>
        public string InchesMeasurementImp
        {
            get
            {
                return LocalizedText.InchesMeasurementImp;
            }
        }

        /// <summary>
        /// Drops the last character of LocalizedText.AsReq, so a text "Area:" would read "Area".
        /// The text must have at least one character: an empty one makes Remove(-1, 1) throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public String AsRequiredLabel
        {
            get
            {
                return LocalizedText.AsReq.Remove(LocalizedText.AsReq.Length - 1, 1);
            }
        }

        /// <summary>
        /// Applies the same last-character trim to LocalizedText.AsProv, with the same non-empty
        /// requirement.
        /// </summary>
        public String AsProviderLabel
        {
            get
            {
                return LocalizedText.AsProv.Remove(LocalizedText.AsProv.Length - 1, 1);
            }
        }
        #endregion

        #endregion Calculation
    }
}
