/*
 * Holds state shared across the application through one lazily created instance reached via
 * Default: paths, unit settings, design selections, warning flags, 3D meshes and an FEA result.
 * Most members are plain auto-properties or public fields with no side effects. A few setters
 * raise PropertyChanged for data binding, and three static events announce a design preset change,
 * a start-design request and a change in errors and warnings. Assigning SelectedDesignPreset is
 * the one setter that derives other state: it sets DesignType and BaseMaterialId before any event
 * fires. Members marked XmlIgnore are left out if the object is written with XmlSerializer.
 */
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessObject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Deployment.Application;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// The constructor is private, so the only instance is the one Default creates. Change
    /// notification covers only the properties whose setters call RaisePropertyChanged, so a
    /// binding to any other member does not refresh when it changes.
    /// </summary>
    public class Globals : INotifyPropertyChanged
    {
        /// <summary>The metric design methods (EN 1992-4, AS 5216) that read a profile's metric sizes.</summary>
        public enum DesignMethodType { SteelThreeDotThreeDotFive = 3, SteelThreeDotThreeDotTwoTwoZero = 38 }

        /// <summary>
        /// Guards only the first creation of _globals inside Default; reads after that take no
        /// lock.
        /// </summary>
        private static readonly object _lockObject = new object();
        private static Globals _globals;

        /// <summary>
        /// Each of the three static events starts with an empty handler, so raising it never meets
        /// a null delegate, even with no subscribers. The raising helpers pass typeof(Globals) as
        /// sender because they are static and have no instance to pass.
        /// </summary>
        public static event EventHandler DesignPresetChanged = (b, c) => { };

        public static event EventHandler StartDesignClick = (b, c) => { };

        public static event EventHandler ErrorsAndWarningsChanged = (b, c) => { };

        /// <summary>
        /// Getter-only with an initializer, so the file name cannot be changed after construction;
        /// SdfFilePath below is set separately.
        /// </summary>
        [XmlIgnore]
        public string SdfFileName { get; } = "Lookups.db";

        [XmlIgnore]
        public string SdfFilePath { get; set; }

        public bool _langselectionFlag { get; set; }

        public Cultures CurrentCulture
        {
            get { return _currentCulture; }
            // The backing field _currentCulture is declared further down. PropertyChanged is
            // raised on every assignment, even when the value is unchanged, so bound views refresh
            // either way. MasonryModuleUnavailableException reads this value to pick its message
            // language.
            set
            {
                if (_currentCulture != value)
                {
                    _currentCulture = value;
                }
                RaisePropertyChanged("CurrentCulture");
            }
        }


        public string AppSettingsFolder { get; set; }
        public bool IsCalcallActive { get; set; }
        public string AppSettingsFolderPath { get; set; }
        public string CAAppSettingsFolderPath { get; set; }
        public string UserSettingsFileName { get; set; }
        [XmlIgnore]
        public bool IsSavedDesignLoad { get; set; }
        public int CurrentDesignUnit { get; set; }
        public int SoftwareOpenCount { get; set; }
        public DateTime SoftwareLaunch { get; set; }
        public bool isPIRLoaded { get; set; }

        [XmlIgnore]
        public ApplicationProfile ProfileInformation { get; set; }
        [XmlIgnore]
        public ApplicationAccessToken AccessTokenInformation { get; set; }
        [XmlIgnore]
        public bool IsRotationChange { get; set; }
        public bool is2DLayoutSaved { get; set; }
        public bool IsNbyNLayoutSaved { get; set; }
        public bool IsCircularLayoutSaved { get; set; }

        private string _appInstallationDirPath = string.Empty;

        public string AppInstallationDirPath
        {
            get { return _appInstallationDirPath; }
            // The assigned value is discarded: any assignment stores
            // AppDomain.CurrentDomain.BaseDirectory instead. The property therefore stays empty
            // until something assigns it at least once.
            set
            {
                _appInstallationDirPath = AppDomain.CurrentDomain.BaseDirectory;
            }
        }
        [XmlIgnore]
        public DataSet TestData { get; set; }

        /// <summary>
        /// Computed on every read and never stored; because it is getter-only, XmlSerializer does
        /// not write it.
        /// </summary>
        public string ApplicationVersion
        {
            get
            {
                string v;

                // A network (ClickOnce) deployment reports its deployment version; otherwise the
                // entry assembly's version is used, formatted by Version.ToString as four dotted
                // parts such as 1.2.3.4.
                v = ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString() : Assembly.GetEntryAssembly().GetName().Version.ToString();

                // When the version text matches this pattern, only the second capture group is
                // kept: four digits, each separated by a single character. A plain version string
                // that does not match is returned as it came.
                Regex regex = new Regex(@"(https://urldefense.com/v3/__http://)([0-9].[0-9].[0-9].[0-9])([^/]*)$");
                var matches = regex.Match(v);
                if (matches.Success && matches.Groups.Count > 3)
                {
                    v = matches.Groups[2].Value;
                }
                return v;

            }
        }

        private DesignPresets _selectedDesignPreset;
        [XmlIgnore]
        public DesignPresets SelectedDesignPreset
        {
            get { return _selectedDesignPreset; }
            set
            {
                // The value is stored before the switch, so handlers raised below read the new
                // preset through SelectedDesignPreset.
                if (value != _selectedDesignPreset)
                {
                    _selectedDesignPreset = value;
                }

                // Maps the preset to a numeric DesignType and BaseMaterialId pair. For example,
                // TopOfDeckMember gives DesignType 2 with BaseMaterialId 3, while
                // SoffitOfDeckMember gives 4 and 3. A preset with no case leaves both numbers at
                // whatever they held before.
                switch (value)
                {
                    case DesignPresets.StarterBars:
                    case DesignPresets.LapSplice:
                    case DesignPresets.ShearDowels:
                    case DesignPresets.SpecialMomentFrame:
                    case DesignPresets.SpecialStructuralWall:
                        DesignType = 1;
                        BaseMaterialId = 1;
                        break;

                    case DesignPresets.RectangularSlab:
                        DesignType = 2;
                        BaseMaterialId = 1;
                        break;

                    case DesignPresets.SoffitOfDeckMember:
                        DesignType = 4;
                        BaseMaterialId = 3;
                        break;

                    case DesignPresets.TopOfDeckMember:
                        DesignType = 2;
                        BaseMaterialId = 3;
                        break;

                    case DesignPresets.BaseMounted:
                        DesignType = 3;
                        BaseMaterialId = 1;
                        break;
                    case DesignPresets.CMUWall:
                        DesignType = 5;
                        BaseMaterialId = 1;
                        break;
                }

                // Order matters here. DesignType and BaseMaterialId are already updated when
                // DesignPresetChanged fires, and the static event is raised before
                // PropertyChanged. Both fire on every assignment, including one that repeats the
                // current preset.
                OnDesignPresetChanged(SelectedDesignPreset);

                RaisePropertyChanged("SelectedDesignPreset");
            }
        }

        /// <summary>
        /// BaseMaterialId and DesignType are plain stored values with no notification. Assigning a
        /// mapped preset overwrites both, so a value set directly lasts only until the next such
        /// assignment.
        /// </summary>
        private int _baseMaterialId;
        public int BaseMaterialId
        {
            get { return _baseMaterialId; }
            set { _baseMaterialId = value; }
        }
        private int _designType;
        public int DesignType
        {
            get { return _designType; }
            set { _designType = value; }
        }

        private string _designMethodName = string.Empty;
        public string CurrentDesignMethodName
        {
            get { return _designMethodName; }
            set { _designMethodName = value; }
        }

        private string _designTypeName = string.Empty;
        public string CurrentDesignTypeName
        {
            get { return _designTypeName; }
            set { _designTypeName = value; }
        }

        /// <summary>
        /// Can be called on its own to rebroadcast a preset without changing the stored value;
        /// handlers get an args instance whose DesignPresets holds the preset passed in.
        /// </summary>
        public static void OnDesignPresetChanged(DesignPresets designPreset)
        {
            DesignPresetChanged(typeof(Globals), new args { DesignPresets = designPreset });
        }

        /// <summary>
        /// Clears the last FEA result and turns the three FEA display toggles back on before
        /// raising StartDesignClick, so subscribers start from that reset state.
        /// </summary>
        public static void OnStartDesignClick()
        {
            Globals.Default.FEAResult = null;
            Globals.Default.IsFEAMeshOutlinesChecked = true;
            Globals.Default.IsFEAAnchorNumberingChecked = true;
            Globals.Default.IsFEAMaxStressIndicatorChecked = true;
            // The event arguments are null here, so a handler must not read members of its
            // EventArgs parameter.
            StartDesignClick(typeof(Globals), null);
        }

        /// <summary>
        /// Wraps the condition type and the error flag in ErrorsAndWarnings, so handlers can cast
        /// the EventArgs to read both.
        /// </summary>
        public static void OnErrorsAndWarningsChanged(DesignConditionTypes errorsAndWarnings, bool hasErrors)
        {
            ErrorsAndWarningsChanged(typeof(Globals), new ErrorsAndWarnings(errorsAndWarnings, hasErrors));
        }

        public int CurrentDesignMethodValue { get; set; }
        private string _specificationText;
        [XmlIgnore]
        public string SpecificationText
        {
            get { return _specificationText; }
            set
            {
                _specificationText = value;
                RaisePropertyChanged("SpecificationText");
            }
        }

        private bool startupScreenLoaded;
        [XmlIgnore]
        public bool StartupScreenLoaded
        {
            get { return startupScreenLoaded; }
            set
            {
                startupScreenLoaded = value;
            }
        }

        private bool isApplicationStart;
        [XmlIgnore]
        public bool IsApplicationStart
        {
            get { return isApplicationStart; }
            set
            {
                isApplicationStart = value;
            }

        }
        private string designName;
        [XmlIgnore]
        public string DesignName
        {
            get { return designName; }
            set { designName = value; }
        }
        [XmlIgnore]
        public string DesignNotes { get; set; }

        private DesignMethod selectedDesignMethod;
        [XmlIgnore]
        public DesignMethod SelectedDesignMethod
        {
            get { return selectedDesignMethod; }
            set { selectedDesignMethod = value; }
        }
        [XmlIgnore]
        public bool IsAnchoronBasePlateWarningforBME { get; set; } = true;
        /// <summary>
        /// Starts from Constants.Is_Loading rather than from false.
        /// </summary>
        private bool isCbpLoading = Constants.Is_Loading;
        [XmlIgnore]
        public bool IsCbpLoading
        {
            get { return isCbpLoading; }
            set { isCbpLoading = value; }
        }
        [XmlIgnore]
        public bool SetSpecValue { get; set; } = true;
        /// <summary>
        /// Whether the anchors compared in each group (1 mechanical, 2 adhesive, 3 cast-in-place)
        /// include a Hilti anchor; the comparison report then carries the Hilti footer note.
        /// </summary>
        [XmlIgnore]
        public bool IsHiltiFooteronCoverPage1 { get; set; }
        [XmlIgnore]
        public bool IsHiltiFooteronCoverPage2 { get; set; }
        [XmlIgnore]
        public bool IsHiltiFooteronCoverPage3 { get; set; }

        private bool isTopoftheDeckSelected;
        [XmlIgnore]
        public bool IsTopoftheDeckSelected
        {
            get { return isTopoftheDeckSelected; }
            set { isTopoftheDeckSelected = value; }
        }
        [XmlIgnore]
        public bool CloseFEAModel { get; set; } = true;
        /// <summary>
        /// Initialized to an empty list, so callers can add to it without a null check until the
        /// list is replaced.
        /// </summary>
        public List<string> ErrorList3D { get; set; } = new List<string>();
        [XmlIgnore]
        public bool closeAnyway { get; set; }
        [XmlIgnore]
        public bool Is3DModelTriggered { get; set; } = true;

        private bool isNewDesign;
        [XmlIgnore]
        public bool IsNewDesign
        {
            get { return isNewDesign; }
            set { isNewDesign = value; }
        }

        public string CompanyLocalPathName { get; set; } = "Pelratec Black and Mileno";
        public bool IsSavedEmbeddedPlate { get; set; } = true;
        /// <summary>
        /// The rotation plane defaults to the XY plane from devDept.Geometry.
        /// </summary>
        public Plane RotateBasePlane { get; set; } = Plane.XY;
        [XmlIgnore]
        public bool IsPlateExtendsConcrete { get; set; } = true;
        [XmlIgnore]
        public bool IsCentroidInsideEquipment { get; set; } = true;

        /// <summary>
        /// These eight are public fields, not properties, so assigning them raises no notification;
        /// all start true.
        /// </summary>
        public bool IsEdgeCxMinusInfinity = true;
        public bool IsEdgeCxPlusInfinity = true;
        public bool IsEdgeCyMinusInfinity = true;
        public bool IsEdgeCyPlusInfinity = true;

        public bool IsFixtureEdgeCxMinusInfinity = true;
        public bool IsFixtureEdgeCxPlusInfinity = true;
        public bool IsFixtureEdgeCyMinusInfinity = true;
        public bool IsFixtureEdgeCyPlusInfinity = true;

        [XmlIgnore]
        public bool IsSteelProfileWarning { get; set; }
        [XmlIgnore]
        public bool IsLedgerOverlap { get; set; }
        [XmlIgnore]
        public bool IsProfileExtends { get; set; }

        [XmlIgnore]
        public bool IsRodToMaterialWarning { get; set; }
        [XmlIgnore]
        public bool IsAnchoronBasePlateforWarning { get; set; }
        [XmlIgnore]
        public bool IsStrength_SingleAnchor_NoBP_forWarning { get; set; }

        [XmlIgnore]
        public int SelectedLoadCombinationValue { get; set; }

        [XmlIgnore]
        public bool IsEltezaFooteronCoverPage1 { get; set; }
        [XmlIgnore]
        public bool IsEltezaFooteronCoverPage2 { get; set; }
        [XmlIgnore]
        public bool IsEltezaFooteronCoverPage3 { get; set; }

        [XmlIgnore]
        public string AnchorBrandName { get; set; }

        [XmlIgnore]
        public int AnchorBrandId { get; set; }

        [XmlIgnore]
        public string ApprovalReportNumber { get; set; }

        [XmlIgnore]
        public int AnchorFamilyId { get; set; }
        [XmlIgnore]
        public bool CloseReport { get; set; }
        [XmlIgnore]
        public bool CloseCalcAll { get; set; }
        [XmlIgnore]
        public bool IsOptimizedTriggered { get; set; }
        [XmlIgnore]
        public int AnchorCount { get; set; }
        [XmlIgnore]
        public BusinessObjects.Temporary.CBPPoints TemporaryPoints { get; set; }
        [XmlIgnore]
        public static CultureInfo CurrentCultureInfo { get; set; }
        [XmlIgnore]
        public bool IsCustomAnchorActive { get; set; }
        public object AnchorForceObj { get; set; }
        public bool IsEmbeddedAnchor { get; set; }
        public bool IsEditedPlateAndAnchor { get; set; }
        public bool IsPlateShapeDimensionsChange { get; set; }
        public bool IsPSConnectionAvailable { get; set; }

        //WritableFileSystem
        public string EnvironmentPath { get; set; }
        public string CrashReportsLocalPathName { get; set; }
        public string CultureSettingsLocalPathName { get; set; }
        public string LogsLocalPathName { get; set; }
        public string FilePathName { get; set; }
        public string SDFLocalPathName { get; set; }
        public string ReportsLocalPathName { get; set; }
        public string RestCallerLocalPathName { get; set; }
        public string AccessTokenLocalPathName { get; set; }
        public object Design { get; set; }
        public bool IsAdhesivePropertiesNull { get; set; }
        public object ValidationPropertiesUI { get; set; }



        /// <summary>
        /// Eyeshot meshes and regions are held by reference, and XmlIgnore keeps these geometry
        /// objects out of XML output.
        /// </summary>
        [XmlIgnore]
        public devDept.Eyeshot.Entities.Mesh ProfileMesh { get; set; }
        [XmlIgnore]
        public devDept.Eyeshot.Entities.Mesh BasePlateMesh { get; set; }
        [XmlIgnore]
        public devDept.Eyeshot.Entities.Mesh BaseMaterialMesh { get; set; }
        [XmlIgnore]
        public devDept.Eyeshot.Entities.Mesh LedgerMesh { get; set; }
        [XmlIgnore]
        public devDept.Eyeshot.Entities.Region ProfileRegion { get; set; }


        [XmlIgnore]
        public System.Collections.Generic.IEnumerable<devDept.Eyeshot.Entities.ICurve> BasePlateOffsetEntity { get; set; }
        [XmlIgnore]
        public System.Collections.Generic.IEnumerable<devDept.Eyeshot.Entities.ICurve> ProfileOffsetEntity { get; set; }
        [XmlIgnore]
        public System.Collections.Generic.IEnumerable<devDept.Eyeshot.Entities.ICurve> BasePlateOffsetForProfileExtend { get; set; }
        [XmlIgnore]
        public System.Collections.Generic.IEnumerable<devDept.Eyeshot.Entities.ICurve> ProfileOffsetForProfileExtend { get; set; }


        /// <summary>
        /// Declared dynamic, so member access on the result is bound at run time and a missing
        /// member fails only when that code runs. OnStartDesignClick sets it back to null.
        /// </summary>
        public dynamic FEAResult { get; set; }

        public double MaxYieldStress { get; set; }
        public FEAStatus FEAStatus { get; set; }
        public bool IsFEAStatusChange { get; set; }
        public bool IsLangChanged { get; set; }
        /// <summary>
        /// OnStartDesignClick resets these three to true each time a design starts, whatever they
        /// held before.
        /// </summary>
        public bool IsFEAAnchorNumberingChecked { get; set; } = true;
        public bool IsFEAMeshOutlinesChecked { get; set; } = true;
        public bool IsFEAMaxStressIndicatorChecked { get; set; } = true;

        /// <summary>
        /// Has no initializer, so this list is null until assigned; its items are RgbCode records,
        /// which map to the RgbCode XML element.
        /// </summary>
        public List<RgbCode> RGBCodes { get; set; } 

        [XmlIgnore]
        public devDept.Eyeshot.Entities.Mesh MeshConcreteDeckBlock { get; set; }

        /// <summary>
        /// Private, so no code outside the class can create a second instance; Default is the only
        /// way to get one.
        /// </summary>
        private Globals()
        {
        }

        /// <summary>
        /// Uses double-checked lazy creation. The first null test skips the lock once the instance
        /// exists. The second test, inside the lock, stops two threads that both saw null from each
        /// building an instance.
        /// </summary>
        public static Globals Default
        {
            get
            {
                if (_globals == null)
                {
                    lock (_lockObject)
                    {
                        if (_globals == null)
                        {
                            _globals = new Globals();
                            return _globals;
                        }
                        else
                        {
                            return _globals;
                        }
                    }
                }
                else
                {
                    return _globals;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies only instance subscribers of PropertyChanged; the static events above are
        /// separate and are not raised from here.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            // The null test skips raising when no one has subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private TensionTooltip _tensionTooltip;
        /// <summary>
        /// Like the other tooltip and equation properties below, this setter raises PropertyChanged
        /// on every assignment, even when the same object is assigned again.
        /// </summary>
        public TensionTooltip TensionTooltip
        {
            get { return _tensionTooltip; }
            set
            {
                if (_tensionTooltip != value)
                {
                    _tensionTooltip = value;
                }
                RaisePropertyChanged("TensionTooltip");
            }
        }
        private ShearTooltip _shearTooltip;
        public ShearTooltip ShearTooltip
        {
            get { return _shearTooltip; }
            set
            {
                if (_shearTooltip != value)
                {
                    _shearTooltip = value;
                }
                RaisePropertyChanged("ShearTooltip");
            }
        }
        private MasonryTensionTooltip _masonryTensionTooltip;
        public MasonryTensionTooltip MasonryTensionTooltip
        {
            get { return _masonryTensionTooltip; }
            set
            {
                if (_masonryTensionTooltip != value)
                {
                    _masonryTensionTooltip = value;
                }
                RaisePropertyChanged("MasonryTensionTooltip");
            }
        }


        private MasonryShearTooltip _masonryShearTooltip;
        public MasonryShearTooltip MasonryShearTooltip
        {
            get { return _masonryShearTooltip; }
            set
            {
                if (_masonryShearTooltip != value)
                {
                    _masonryShearTooltip = value;
                }
                RaisePropertyChanged("MasonryShearTooltip");
            }
        }


        private Cultures _currentCulture;
        /// <summary>
        /// Temp Thickness for ShowCalcAll
        /// </summary>
        public double OptimizeThickness { get; set; }

        private bool _isCalcallSetActive;
        /// <summary>
        /// CalcallHideColumn -FALSE/CalcallColumn - TRUE
        /// </summary>
        public bool IsCalcallSetActive
        {
            get { return _isCalcallSetActive; }
            set
            {
                if (_isCalcallSetActive != value)
                {
                    _isCalcallSetActive = value;
                }
                RaisePropertyChanged("IsCalcallSetActive");
            }
        }

        /// <summary>
        /// A public field initialized to an empty list; replacing it notifies no one.
        /// </summary>
        public List<AnchorPoint> listAnchorPoints = new List<AnchorPoint>();

        private int _isSelectedAnchorStatus;
        /// <summary>
        /// 0 - false 1 - Shew_IsConnected, 2 - Highlight_ProfilesConnect
        /// </summary>
        public int SelectedAnchorStatus
        {
            get { return _isSelectedAnchorStatus; }
            set
            {
                if (_isSelectedAnchorStatus != value)
                {
                    _isSelectedAnchorStatus = value;
                }
                RaisePropertyChanged("SelectedAnchorStatus");
            }
        }

        public bool IsNoAnchorForce { get; set; }

        public bool UnitSwitchForAnchorGallery { get; set; }

        private ShearConcreteBreakoutStrengthEquation _concreteBreakoutStrengthEquation;
        public ShearConcreteBreakoutStrengthEquation ConcreteBreakoutStrengthEquation
        {
            get { return _concreteBreakoutStrengthEquation; }
            set
            {
                if (_concreteBreakoutStrengthEquation != value)
                {
                    _concreteBreakoutStrengthEquation = value;
                }
                RaisePropertyChanged("ConcreteBreakoutStrengthEquation");
            }
        }


        /// <summary>
        /// Set NO BP Properties for Anchor Gallery 
        /// </summary>
        public bool NoBP;
        /// <summary>
        /// Plain public fields with no notification. All four start at 0 until assigned, as do the
        /// BM distances below.
        /// </summary>
        public double BPXMaxDistance;
        public double BPXMinDistance;
        public double BPYMaxDistance;
        public double BPYMinDistance;



        /// <summary>
        /// Set NO BM Properties for Anchor Gallery 
        /// </summary>
        public double BMXMaxDistance;
        public double BMXMinDistance;
        public double BMYMaxDistance;
        public double BMYMinDistance;

        public bool _isSwitchedHnomFromSavedFile { get; set; }

        /// <summary>
        /// When set, the activation screen fetches a country's states from the web API.
        /// </summary>
        public bool _statesFlag { get; set; }

        public int FromCurrentDesignUnit { get; set; }

        /// <summary>
        /// Read by the CurrentLengthFromUnit and CurrentPressureFromUnit setters: 1 selects
        /// imperial unit names, and any other value selects metric ones.
        /// </summary>
        public int ToCurrentDesignUnit { get; set; }

        public int SelectedDesignUnit { get; set; }

        public int TempCurrentDesignUnit { get; set; }

        /// <summary>Design units as ToCurrentDesignUnit numbers them (1 imperial, 2 SI).</summary>
        public enum DeultDesignUnit { Imperial = 1, SI = 2 }

        /// <summary>
        /// Uses the same 1 and 2 numbering as DeultDesignUnit above.
        /// </summary>
        public enum MeasureUnit { British = 1, Metric = 2 }

        /// <summary>
        /// The masonry structure (its lookup Value) last chosen in the CMU wall construction, taken
        /// back when a fixture type that does not fix the structure is selected.
        /// </summary>
        public int DesignMasonryStructures { get; set; }

        public bool MainUnitSwitched { get; set; }

        private string _currentLengthFromUnit = null;

        public string CurrentLengthFromUnit
        {
            get { return _currentLengthFromUnit; }
            set
            {
                // The value passed in is overwritten at once. When ToCurrentDesignUnit is 1 the
                // stored text is "Inch"; otherwise it is "Millimeter", the UnitsNet unit names.
                // ToCurrentDesignUnit must therefore be set first: with ToCurrentDesignUnit 2,
                // assigning "Inch" still stores "Millimeter".
                _currentLengthFromUnit = value;
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    _currentLengthFromUnit = UnitsNet.Units.LengthUnit.Inch.ToString();
                }
                else
                {
                    _currentLengthFromUnit = UnitsNet.Units.LengthUnit.Millimeter.ToString();
                }
                RaisePropertyChanged("CurrentLengthFromUnit");
            }
        }
        public string CurrentLengthToUnit { get; set; }

        private string _currentPressureFromUnit = null;

        public string CurrentPressureFromUnit
        {
            get { return _currentPressureFromUnit; }
            set
            {
                _currentPressureFromUnit = value;
                // Follows the same rule for pressure. ToCurrentDesignUnit 1 stores
                // "PoundForcePerSquareInch", and any other value stores "Megapascal", whatever was
                // assigned.
                if (Globals.Default.ToCurrentDesignUnit == 1)
                {
                    _currentPressureFromUnit = UnitsNet.Units.PressureUnit.PoundForcePerSquareInch.ToString();
                }
                else
                {
                    _currentPressureFromUnit = UnitsNet.Units.PressureUnit.Megapascal.ToString();
                }
                RaisePropertyChanged("CurrentPressureFromUnit");
            }
        }

        //CBP
        public string CBP_Hnom_HnomString { get; set; }
        public string BME_Hnom_HnomString { get; set; }

        //Cover Pages
        public string SODM_Installation_Strength { get; set; }
        public string SODM_Hnom_Hnom { get; set; }

        /// <summary>
        /// To populate Cover page Min plate thickness
        /// </summary>
        public double Hnom_US_Report { get; set; }

        public bool Check3DHit { get; set; }




        public double DUS_SminGlobal { get; set; }
        public double hmin_DUS { get; set; }
        public bool IsFromLoadWizard { get; set; }
        public bool IsLoadWizardLoaded { get; set; }
        public bool IsAccordianPanelVisibilityChanged { get; set; }
        public DesignPresets PrintProjectSelectedDesign { get; set; }
        public bool PrintProject;

        public FeaHeatmapType SelectedFeaHeatmapType;

        private int _previousSelectedFixtureLocation;

        [XmlIgnore]
        public int PreviousSelectedFixtureLocation
        {
            get { return _previousSelectedFixtureLocation; }
            set
            {
                // The value is stored only when it differs, and no notification is raised, so
                // bindings to the three Previous properties do not refresh on change.
                if (value != _previousSelectedFixtureLocation)
                {
                    _previousSelectedFixtureLocation = value;
                }
            }
        }

        private string _previousSelectedLayoutPattern;

        [XmlIgnore]
        public string PreviousSelectedLayoutPattern
        {
            get { return _previousSelectedLayoutPattern; }
            set
            {
                if (value != _previousSelectedLayoutPattern)
                {
                    _previousSelectedLayoutPattern = value;
                }
            }
        }

        [XmlIgnore]
        public double WallHeight
        {
            get; set;
        }

        [XmlIgnore]
        public double WallLength
        {
            get; set;
        }

        private int _previousSelectedFixtureType;

        [XmlIgnore]
        public int PreviousSelectedFixtureType
        {
            get { return _previousSelectedFixtureType; }
            set
            {
                if (value != _previousSelectedFixtureType)
                {
                    _previousSelectedFixtureType = value;
                }
            }
        }

        /// <summary>
        /// Heat map gallery plate and anchor data export as image
        /// </summary>
        [XmlIgnore]
        public _2DLayoutData PlateAndAnchorData;

        /// <summary>
        /// Event arguments for DesignPresetChanged; subscribers cast EventArgs to this type to read
        /// the preset.
        /// </summary>
        public class args : EventArgs
        {
            public DesignPresets DesignPresets { get; set; }

            public args()
            {
            }

            public args(DesignPresets designPresets)
            {
                this.DesignPresets = designPresets;
            }
        }

        /// <summary>
        /// Event arguments for ErrorsAndWarningsChanged, built by OnErrorsAndWarningsChanged from
        /// its two parameters.
        /// </summary>
        public class ErrorsAndWarnings : EventArgs
        {
            public DesignConditionTypes designConditionType { get; set; }
            public bool HasErrors { get; set; }

            public ErrorsAndWarnings(DesignConditionTypes designConditionType, bool hasErrors)
            {
                this.designConditionType = designConditionType;
                HasErrors = hasErrors;
            }
        }


        public bool IsFromTryAgainClick { get; set; }


        [XmlIgnore]
        public bool IsNewOrSavedDesignLoad { get; set; } = true;

        /// <summary>
        /// 1 - New Design
        /// </summary>
        [XmlIgnore]
        public int SaveTriggerType { get; set; } = 1;


        public List<Point3D> MemberCoodinate { get; set; }

        /// <summary>
        /// Public fields created with initial values, so each starts as a point or an empty list
        /// rather than null; Point3D comes from devDept.Geometry.
        /// </summary>
        public Point3D ptBasePlateCG = new Point3D();
        public Point3D ptAnchorCG = new Point3D();
        public List<Point3D> listPlateCoordiantes = new List<Point3D>();

        [XmlIgnore]
        public bool IsNewDesignLoad { get; set; } = true;


        /// <summary>
        /// Eyeshot dimension entities, kept out of XML output like the meshes and regions above.
        /// </summary>
        [XmlIgnore]
        public devDept.Eyeshot.Entities.LinearDim BPVerticalDim { get; set; }
        [XmlIgnore]
        public devDept.Eyeshot.Entities.LinearDim BPHorizontalDim { get; set; }

    }
}
