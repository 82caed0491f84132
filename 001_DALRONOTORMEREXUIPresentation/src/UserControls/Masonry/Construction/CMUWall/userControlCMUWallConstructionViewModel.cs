/*
 * Backs the CMU wall construction panel. It holds the option lists, the current selections and the
 * visibility and enabled flags the view binds to, and it reports field errors through
 * INotifyDataErrorInfo. The constructor sets up commands and message handlers, calls LoadValues,
 * and then shows or collapses groups of controls based on the design method. On a language change,
 * OnLanguageReloadMasonry saves the current selections and edge values, calls LoadValues again,
 * raises change notifications for the help texts, and selects each item again by matching its
 * Value. Message handlers act only while the CMUWALL preset is active. The edge validation handler
 * writes results into the shared _PropertyErrors dictionary and raises ErrorsChanged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using BusinessObjects.BusinessObjects;

using BusinessObjects.Messages.ErrorMessage;

using DevExpress.Mvvm;

using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Loads.CMUWall.ViewModel;

using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.Construction.CMUWall
{
    using MasonryUnitForm = DALRONO.TORMEREX.BusinessLogic.Models.MasonryUnitForm;
   public partial class userControlCMUWallConstructionViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
   {
      #region PrivateMembers
        private const int DefaultMasonryUnitStrengthValue = 1;
        /// <summary>
        /// Starts with a no-op handler, so raising the event needs no null check even when nothing
        /// has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (object sender, PropertyChangedEventArgs e) => { };
        /// <summary>
        /// Grouting and cracking both start switched on. A language reload restores them from
        /// _isPreviousGrouting and _previousCrackingValue, not from these defaults.
        /// </summary>
        private bool _isMasonryGrouting = true;
        private bool _isMasonryCracking = true;
        private BusinessObjects.BusinessObjects.HefHminCminSmin SelectedHefHminCminSmin { get; set; }

        private DynamicUnitsConversions uc = new DynamicUnitsConversions();
        /// <summary>
        /// Chosen once, when the field is initialised: 6.35 when ToCurrentDesignUnit is 2 at that
        /// moment, otherwise 0.25.
        /// </summary>
        private double _fixtureThickness = Globals.Default.ToCurrentDesignUnit == 2 ? 6.35 : 0.25;
        private double rotationValue;
        private int anchorRotationValue;
        /// <summary>
        /// Set from the reload argument and cleared partway through the reload. The
        /// FixtureThickness, ShortTerm and LongTerm setters run while it is true; Rotation and the
        /// reselections run after it is false.
        /// </summary>
        private bool isLangChange;
        /// <summary>
        /// Set to true only around the reselection of the fixture type during a language reload. A
        /// finally block resets it, so it cannot stay set if that setter throws.
        /// </summary>
        private bool _suppressAnchorRotationDefaultsOnReselect;
        private bool valChanged = false;
        private bool StructurevalChanged = false;
        /// <summary>
        /// A private auto-property, not a plain field. The language reload reads it to restore
        /// IsMasonryCracking after the lists are reloaded.
        /// </summary>
        private bool _previousCrackingValue
        {
            get; set;
        }
        private bool _isMasonryCrackingEnabled;
        private ProfileType _previousAttachmentType;
        private ProfileMember _previousAttachmentSize;
        private MasonryUnitForm _previousSelectedMasonryUnitForm;
        private MasonryUnitSize _previousSelectedMasonryUnitSize;
        private MasonryStrength _previousSelectedMasonryStrength;
        private FixtureLocation _previousSelectedFixtureSize;
        private FixtureType _previousSelectedFixtureType;
        private FixtureLocation _previousSelectedFixtureLocation;
        private FixtureLocation _previousSelectedFixtureLocationR;
        private FixtureLocation _previousSelectedLayoutPattern;
        private FixtureLocation _previousSelectedLayoutPatternR;
        private MasonryStructure _previousSelectedMasonryStructure;
        private FixtureLocation _previousSelectedBoreholeMoistureLevel;
        private FixtureLocation _previousSelectedPattrenLedger;
        private stAnchorPatternData m_stAnchorData;
        private double _previousRotationValue;
        private double _previousLocationXValue;
        private double _previousLocationYValue;
        /// <summary>
        /// Nullable tuples, so "no size known" (null) can be told apart from a width and height of
        /// zero.
        /// </summary>
        private (double RectWidth, double RectHeight)? _faceRectangularHW;
        private (double RectWidth, double RectHeight)? _topRectangularHW;
        private (double RectWidth, double RectHeight)? _endRectangularHW;
        private double _eccentricityXValue;
        private double _eccentricityYValue;

        /// <summary>
        /// The saved enabled state for each of the four edge fields. All four start enabled,
        /// matching the initial values of the live _isFixtureEdge...Enabled fields.
        /// </summary>
        private bool _isPreviousFixtureEdgeXPEnabled = true;
        private bool _isPreviousFixtureEdgeXMEnabled = true;
        private bool _isPreviousFixtureEdgeYPEnabled = true;
        private bool _isPreviousFixtureEdgeYMEnabled = true;
        /// <summary>
        /// The reload saves the checkbox state of each edge here before LoadValues runs and writes
        /// it back at the end, after the fixture-location branch has set its own values.
        /// </summary>
        private bool _isPreviousFixtureEdgeXP;
        private bool _isPreviousFixtureEdgeXM;
        private bool _isPreviousFixtureEdgeYP;
        private bool _isPreviousFixtureEdgeYM;
        /// <summary>
        /// The edge distance texts saved by the reload and written back through the FixtureEdge
        /// properties, so their setters run again.
        /// </summary>
        private string _previousFixtureEdgeXP;
        private string _previousFixtureEdgeXM;
        private string _previousFixtureEdgeYP;
        private string _previousFixtureEdgeYM;

        /// <summary>
        /// Read by the reload to restore IsMasonryGrouting after LoadValues.
        /// </summary>
        private bool _isPreviousGrouting;

        /// <summary>
        /// Gets the ViewModel for the CMU wall loads
        /// </summary>
        public userControlCMUWallActionsViewModel LoadsViewModel { get; }
        /// <summary>
        /// A public auto-property. Nothing in this code reads or writes it.
        /// </summary>
        public bool _IsUserControlLoaded { get; set; }
        #endregion

        #region PublicMembers

        /// <summary>
        /// Each ObservableCollection below is paired with a field for its selected item. The reload
        /// finds selections again by their Value, so a selected item does not need to be the same
        /// object as an item in the reloaded list.
        /// </summary>
        private ObservableCollection<MasonryStructure> _masonryStructure;
        private MasonryStructure _selectedMasonryStructure;

        private ObservableCollection<MasonryUnitForm> _masonryUnitForms;
        private MasonryUnitForm _selectedMasonryUnitForm;

        private ObservableCollection<MasonryUnitSize> _masonryUnitSizes;
        private MasonryUnitSize _selectedMasonryUnitSize;

        private ObservableCollection<MasonryStrength> _masonryStrength;
        private MasonryStrength _selectedMasonryStrength;

        private ObservableCollection<FixtureLocation> _fixtureLocation;
        private FixtureLocation _selectedFixtureLocation;

        private ObservableCollection<FixtureType> _fixtureType;
        private FixtureType _selectedFixtureType;

        private ObservableCollection<FixtureLocation> _fixtureSize;
        private FixtureLocation _selectedFixtureSize;

        private ObservableCollection<FixtureLocation> _fixtureOrientation;
        private FixtureLocation _selectedFixtureOrientation;

        private ObservableCollection<FixtureLocation> _installationLayout;
        private FixtureLocation _selectedInstallationLayout;

        private ObservableCollection<FixtureLocation> _boreholeMoistureLevel;
        private FixtureLocation _selectedBoreholeMoistureLevel;

        private ObservableCollection<Location> _locations;
        /// <summary>
        /// The selected location is kept as a string, while the list holds Location objects.
        /// </summary>
        private string _selectedLocation;

        private double _fixtureHeight;
        private double _fixtureWidth;

        private ObservableCollection<State> _states;
        private State _selectedState;

        private bool _isSupplemental;
        private bool _isCENSupplemental;
        private bool _issupplementalVisible;

        private bool _isEdgeVisible;

        private ObservableCollection<SpacingTension> _spacingTensions;
        private SpacingTension _selectedSpacingTension;

        private ObservableCollection<SpacingShear> _spacingShears;
        private SpacingShear _selectedSpacingShear;

        private bool _isAnchorTension;
        private bool _isAnchorTensionEnabled;
        private bool _isAnchorShear;
        private bool _isCornerReinforced;
        private bool _isAnchorShearEnabled;
        private bool _isTemperatureServiceRangeGroupEnabled;

        private ObservableCollection<TemperatureRange> _temperatureRanges;
        private TemperatureRange _selectedTemperatureRange;
        private string _shortTerm;
        private string _longTerm;

        private ObservableCollection<Direction> _directions;
        private Direction _selectedDirection;

        private bool _isReducedTorque;
        private bool _isCloslySpaced;
        private bool _isShortTermLongTermEnabled;
        private bool _isMethodVisible;
        private bool _isStateEnabled;
        private bool _isCloslyspacedEnabled;

        /// <summary>
        /// Visibility flags are stored as the strings "Visible" and "Collapsed", which the
        /// constructor assigns, not as bool values.
        /// </summary>
        private string _isSpacingShearVisible;
        private string _isAnchorTensionVisible;
        private string _isAnchorShearVisible;
        private string _isCornerReinforcedVisible;
        private string _isCENSupplementalVisible;
        private string _isCloslySpacedVisible;
        string _isHelpHoverTextVisible;
        private string _isTorquedanchorEnable;
        private bool _isBaseConditionEnable;
        private string _isBaseconditionEnable;
        private bool _isBaseConditionVisible;
        #region Torqued Anchor
        private bool _isCoverBaseVisible;
        private bool _isCoverEdgeVisible;
        private string _isCoverbaseEnable;
        private bool _isCoverBaseEnable;
        private string _isCoveredgeEnable;
        private bool _isCoverEdgeEnable;
        private bool _isTorquedAnchor;
        private double _coverBase;
        private double _coverEdge;

        /// <summary>
        /// The backing fields without an access modifier are private by default in C#.
        /// </summary>
        ObservableCollection<ProfileType> _attachmentTypes;
        int _selectedIndexMasonryStructures;
        ObservableCollection<MasonryStructure> _designStructuresCollection;
        ObservableCollection<MasonryUnitForm> _designUnitFormsCollection;
        ProfileType _selectedAttachmentType;
        ObservableCollection<ProfileMember> _attachmentSizes;
        ProfileMember _selectedAttachmentSize;
        bool _isProfileMemberEnable;
        bool _isAttachmentTypeEnable;
        bool _isProfileTypeEnabled;
        string _isAttachmentPanelGridVisible;
        int _count;

        string _isFixtureEdgePanelGridVisible;
        string _islabelFixtureSizeVisible;
        string _iscomboBoxFixtureSizeVisible;
        bool _isMasonryLayoutEnabled;
        bool _isMasonryStructureEnabled;
        string _islabelThicknessVisible;
        string _istextBoxThicknessVisible;
        string _isLabelEccentricityVisible;
        string _isTxtEccentricityXVisible;
        string _isTxtEccentricityYVisible;
        string _islabelOrientationVisible;
        string _iscomboBoxOrientationVisible;
        bool _isMasonryUnitFormEnabled;
        bool _isFixtureEdgePanelGridEnabled;
        bool _isMasonryThicknessEnabled;
        bool _isMasonryGroutingEnabled;
        bool _isRotationEnable;
        bool _isInstaEditEnable;
        bool _isMasonryOrientationEnabled;
        bool _isMasonryFixtureLocationEnabled;
        bool _isMasonryFixtureSizeEnabled;
        bool _isRotationAttachmentEnable;
        bool _isPopUpPlateMaterialEnabled;
        double _rotation;
        double _anchorRotation;
        double _locationX;
        bool _isLocationXEnable;
        double _locationY;
        bool _isLocationYEnable;
        int _nNumOfCols;
        int _nNumOfRows;
        double _nYSpacing;
        double _nXSpacing;
        bool _isExcludeCorners;
        bool _isShellPattern;
        ObservableCollection<PlateShape> _plateShapes;
        PlateShape _selectedPlateShape;
        string _fixtureEdgeXM;
        bool _isFixtureEdgeXM;
        string _fixtureEdgeXP;
        bool _isFixtureEdgeXP;
        int _edgeMaxLength;

        string _fixtureEdgeYM;
        bool _isFixtureEdgeYM;
        bool _isFixtureEdgeXMEnabled = true;
        bool _isFixtureEdgeXPEnabled = true;
        bool _isFixtureEdgeYMEnabled = true;
        bool _isFixtureEdgeYPEnabled = true;
        string _fixtureEdgeYP;
        bool _isFixtureEdgeYP;
        bool _isEnablePlateShape = true;
        /// <summary>
        /// Resolved through ServiceLocator when the object is built, so the service must be
        /// registered before this view model is created.
        /// </summary>
        private PlateShape previousplateshape = ServiceLocator.GetRequiredService<PlateShape>();

        bool _isEnablePlateEditor = true;
        /// <summary>
        /// Readonly, so only an initializer or the constructor can assign these help texts.
        /// </summary>
        readonly string _helpEnvironmentalShortTerm;
        readonly string _helpEnvironmentalLongTerm;
        readonly string _helpHoleConditionsMethod;
        readonly string _helpHoleConditionsDirection;
        readonly string _helpHoleConditionsState;
        readonly string _helpHoleConditionsCloselySpacedToggle;
        readonly string _helpReducedTorque;
        readonly string _helpResultantLoadingFactorTorqued;
        readonly string _helpResultantLoadingFactorCoverBase;
        readonly string _helpResultantLoadingFactorCoverEdge;
        double _eccentricityX;
        double _eccentricityY;
        bool _isEccentricityXEnable;
        bool _isEccentricityYEnable;
        bool _isEnableStandOffType;
        bool _isEnableAnchorPatteren;
        #endregion
        #region Fixture Data
        /// <summary>
        /// Initializes a new instance of userControlCMUWallConstructionViewModel pattern.
        /// </summary>
        public userControlCMUWallConstructionViewModel(IApplicationLogger logger) : base(logger)
        {
            // Commands and message handlers are set up before LoadValues. The two profile
            // snapshots are given new empty instances so they are not null from the start.
            InitializeCommands();
            RegisterMessages();

            _previousAttachmentType = new ProfileType();
            _previousAttachmentSize = new ProfileMember();

            LoadValues();

            // Design methods 3 and 38 share one layout: the CEN supplemental group is shown and
            // every other listed group is collapsed. Any other method gives the reverse, so
            // IsCENSupplementalVisible is always the opposite of the rest.
            if (Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38)
            {
                IsSpacingShearVisible = "Collapsed";
                IsAnchorTensionVisible = "Collapsed";
                IsAnchorShearVisible = "Collapsed";
                IsCENSupplementalVisible = "Visible";
                IsCloslySpacedVisible = "Collapsed";
                IsHelpHoverTextVisible = "Collapsed";
                IsCornerReinforcedVisible = "Collapsed";
                IsTorquedanchorVisible = "Collapsed";
                IsBaseconditionVisible = "Collapsed";
                IsCoverbaseVisible = "Collapsed";
                IsCoveredgeVisible = "Collapsed";
            }
            else
            {
                IsSpacingShearVisible = "Visible";
                IsAnchorTensionVisible = "Visible";
                IsAnchorShearVisible = "Visible";
                IsCENSupplementalVisible = "Collapsed";
                IsCloslySpacedVisible = "Visible";
                IsHelpHoverTextVisible = "Visible";
                IsCornerReinforcedVisible = "Visible";
                IsTorquedanchorVisible = "Visible";
                IsBaseconditionVisible = "Visible";
                IsCoverbaseVisible = "Visible";
                IsCoveredgeVisible = "Visible";
            }

        }
        #endregion

        #region Error start
        /// <summary>
        /// Maps a property name to its current list of error texts. For an Edge fixture type the
        /// edge validation stores null for a name.
        /// </summary>
        private readonly ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// A no-op initial handler, so ErrorsChanged can be raised without checking for
        /// subscribers.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (object sender, DataErrorsChangedEventArgs e) => { };
        #endregion

        #region Masonry CMUWall Language Reload
        /// <summary>
        /// Reload messages in case of language change
        /// </summary>
        public void OnLanguageReloadMasonry(bool isLang)
        {
            // Under any other preset the call does nothing. Under CMUWALL with isLang false, only
            // the flag is stored and nothing is reloaded.
            if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWALL)
            {
                Logger.DebugAsync("Processing language change for CMUWallConstruction", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang
                });
                isLangChange = isLang;

                if (isLangChange == true)
                {
                    // The edge texts and checkbox states are copied before LoadValues, because the
                    // later location branch sets the checkboxes itself. They are written back only
                    // after that branch has run.
                    _previousFixtureEdgeXM = _fixtureEdgeXM;
                    _previousFixtureEdgeXP = _fixtureEdgeXP;
                    _previousFixtureEdgeYM = _fixtureEdgeYM;
                    _previousFixtureEdgeYP = _fixtureEdgeYP;
                    _isPreviousFixtureEdgeXM = _isFixtureEdgeXM;
                    _isPreviousFixtureEdgeXP = _isFixtureEdgeXP;
                    _isPreviousFixtureEdgeYM = _isFixtureEdgeYM;
                    _isPreviousFixtureEdgeYP = _isFixtureEdgeYP;
                    // These locals have the same names as some fields. Inside this block the names
                    // refer to the locals, and the matching fields keep their values.
                    MasonryStructure _previousSelectedStructure = _selectedMasonryStructure;
                    MasonryUnitSize _previousSelectedMasonryUnitSize = _selectedMasonryUnitSize;
                    MasonryUnitForm _previousSelectedMasonryUnitForm = _selectedMasonryUnitForm;
                    MasonryStrength _previousSelectedMasonryStrength = _selectedMasonryStrength;
                    FixtureLocation _previousSelectedLedgerSize = _selectedFixtureSize;

                    // The ledger pattern is saved only for an Edge fixture. Otherwise
                    // _previousSelectedPattrenLedger keeps whatever value it held before, and the
                    // layout step near the end reads it for any type other than Base or Front.
                    if (SelectedFixtureType?.Value == (int)FixtureType.Types.Edge)
                    {
                        _previousSelectedPattrenLedger = _selectedInstallationLayout;
                    }
                    FixtureLocation _previousSelectedPattrenRN = _selectedInstallationLayout;
                    LoadValues();
                    // Each help property is raised again so bindings read the text again in the
                    // new language. Some are raised by string name, so renaming those properties
                    // will not update these calls.
                    RaisePropertyChanged(nameof(HelpMasonryStructure));
                    RaisePropertyChanged(nameof(HelpMasonryUnitForm));
                    RaisePropertyChanged(nameof(HelpMasonryUnitSize));
                    RaisePropertyChanged(nameof(HelpMasonryStrength));
                    RaisePropertyChanged(nameof(HelpMasonryGrouting));
                    RaisePropertyChanged(nameof(HelpMasonryGroutingWithDependency));
                    RaisePropertyChanged(nameof(HelpMasonryCracking));
                    RaisePropertyChanged(nameof(HelpFixtureType));
                    RaisePropertyChanged(nameof(HelpFixtureLocation));
                    RaisePropertyChanged(nameof(HelpFixtureLedgerSize));
                    RaisePropertyChanged(nameof(HelpFixturePlateThickness));
                    RaisePropertyChanged(nameof(HelpFixtureLedgerOrientation));
                    RaisePropertyChanged(nameof(HelpEdgeCXM));
                    RaisePropertyChanged(nameof(HelpEdgeCXP));
                    RaisePropertyChanged(nameof(HelpEdgeCYM));
                    RaisePropertyChanged(nameof(HelpEdgeCYP));
                    RaisePropertyChanged(nameof(HelpAttachmentType));
                    RaisePropertyChanged(nameof(HelpAttachmentSize));
                    RaisePropertyChanged(nameof(HelpAttachmentPosition));
                    RaisePropertyChanged(nameof(HelpAttachmentRotationButton));
                    RaisePropertyChanged(nameof(HelpInstallationLayout));
                    RaisePropertyChanged(nameof(HelpInstallationRotationButton));
                    RaisePropertyChanged("HelpInstallationLayoutGridButton");
                    RaisePropertyChanged("HelpInstallationPosition");
                    RaisePropertyChanged(nameof(HelpInstallationMoistureLevel));
                    RaisePropertyChanged("HelpInstallationServiceTempLong");
                    RaisePropertyChanged("HelpInstallationServiceTempShort");
                    RaisePropertyChanged("HelpLoadCombination");
                    RaisePropertyChanged("HelpLoadWizardButton");
                    RaisePropertyChanged("HelpCombinationSet");
                    RaisePropertyChanged("HelpLoadingFx");
                    RaisePropertyChanged("HelpLoadingFy");
                    RaisePropertyChanged("HelpLoadingFz");
                    RaisePropertyChanged("HelpLoadingMx");
                    RaisePropertyChanged("HelpLoadingMy");
                    RaisePropertyChanged("HelpLoadingMz");
                    RaisePropertyChanged("HelpLoadingFyD");
                    RaisePropertyChanged("HelpConsiderations");
                    RaisePropertyChanged("HelpSeismicCategory");
                    RaisePropertyChanged("HelpSeismicDuctilityN");
                    RaisePropertyChanged("HelpSeismicDuctilityV");
                    RaisePropertyChanged("HelpSeismicReversal");
                    RaisePropertyChanged("HelpSustainedLoading");
                    RaisePropertyChanged("HelpAdvancedInteraction");
                    // Assigns the same values back through their setters, so any setter logic and
                    // notifications run again. The ShortTerm and LongTerm expressions give back
                    // the field value in every case.
                    double _previousFixtureThickness = _fixtureThickness;
                    FixtureThickness = _previousFixtureThickness;
                    ShortTerm = _shortTerm != string.Empty ? _shortTerm : string.Empty;
                    LongTerm = _longTerm != string.Empty ? _longTerm : string.Empty;
                    isLangChange = false;
                    double _previousRotation = _rotation;
                    Rotation = _previousRotation;

                    // Looked up by Value because the list items may be different objects after
                    // LoadValues. FirstOrDefault gives null if no item matches. This assumes a
                    // structure, unit size and strength were selected before the reload, since
                    // .Value is read on the saved items without a null check.
                    SelectedMasonryStructure = MasonryStructures.FirstOrDefault(x => x.Value == _previousSelectedStructure.Value);

                    SelectedMasonryUnitSize = MasonryUnitSizes.FirstOrDefault(x => x.Value == _previousSelectedMasonryUnitSize.Value);

                    SelectedMasonryUnitStrength = MasonryUnitStrengths.FirstOrDefault(x => x.Value == _previousSelectedMasonryStrength.Value);

                    // Grouting and cracking are restored before the fixture type is selected
                    // again. The CyPlus branch below can still force grouting on.
                    IsMasonryGrouting = _isPreviousGrouting;
                    IsMasonryCracking = _previousCrackingValue;
                    // While the flag is set, the fixture type setter can tell this reselection
                    // apart from a user's choice. The try/finally makes sure it is cleared.
                    _suppressAnchorRotationDefaultsOnReselect = true;
                    try
                    {
                        SelectedFixtureType = FixtureTypes.FirstOrDefault(x => x.Value == _previousSelectedFixtureType?.Value);
                    }
                    finally
                    {
                        _suppressAnchorRotationDefaultsOnReselect = false;
                    }

                    // The structure selector is enabled for every type except Edge. The CxPlus
                    // branch then disables it again whatever the type.
                    IsMasonryStructureEnabled = SelectedFixtureType?.Value != (int)FixtureType.Types.Edge;
                    IsFixtureEdgePanelGridEnabled = true;
                    // This reads SelectedFixtureLocation.Value without a null check, so a fixture
                    // location must be selected. For CxPlus, the X edges are checked and locked,
                    // the Y edges are enabled, and grouting is editable. For CyPlus, grouting is
                    // forced on and locked, the Y edges are checked and locked, and the X edges
                    // are enabled. Any other location enables everything.
                    if (SelectedFixtureLocation.Value == (int)FixtureLocation.Types.CxPlus)
                    {
                        IsMasonryGroutingEnabled = IsFixtureEdgeXM = IsFixtureEdgeXP = IsFixtureEdgeYMEnabled = IsFixtureEdgeYPEnabled = true;
                        IsFixtureEdgeXMEnabled = IsFixtureEdgeXPEnabled = IsMasonryStructureEnabled = IsFixtureEdgeYM = IsFixtureEdgeYP = false;
                    }
                    else if (SelectedFixtureLocation.Value == (int)FixtureLocation.Types.CyPlus)
                    {
                        IsMasonryGrouting = IsFixtureEdgeYM = IsFixtureEdgeYP = IsFixtureEdgeXMEnabled = IsFixtureEdgeXPEnabled = true;
                        IsFixtureEdgeXM = IsFixtureEdgeXP = false;
                        IsMasonryGroutingEnabled = IsFixtureEdgeYMEnabled = IsFixtureEdgeYPEnabled = false;
                    }
                    else
                    {
                        IsMasonryGroutingEnabled = true;
                        IsFixtureEdgeYMEnabled = IsFixtureEdgeYPEnabled = IsFixtureEdgeXMEnabled = IsFixtureEdgeXPEnabled = true;
                    }
                    // These restores run after the location branch. So the checked states the
                    // branch set for the edges are replaced by the saved ones, while its enabled
                    // flags, and grouting forced on for CyPlus, stay as the branch left them.
                    FixtureEdgeXM = _previousFixtureEdgeXM;
                    FixtureEdgeXP = _previousFixtureEdgeXP;
                    FixtureEdgeYM = _previousFixtureEdgeYM;
                    FixtureEdgeYP = _previousFixtureEdgeYP;
                    IsFixtureEdgeYM = _isPreviousFixtureEdgeYM;
                    IsFixtureEdgeYP = _isPreviousFixtureEdgeYP;
                    IsFixtureEdgeXM = _isPreviousFixtureEdgeXM;
                    IsFixtureEdgeXP = _isPreviousFixtureEdgeXP;

                    // The layout list is rebuilt for the current fixture type. Base picks Grid.
                    // Front picks the first item that is Grid or Standoff, in list order. Any
                    // other type picks the saved ledger pattern, or Single when nothing was saved.
                    if (SelectedFixtureType != null)
                    {
                        InstallationLayouts = FixtureLocation.GetInstallationLayoutTypes(SelectedFixtureType.Value);
                        if (SelectedFixtureType.Value == (int)FixtureType.Types.Base)
                        {
                            SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(val => val.Value == (int)FixtureLocation.InstallationLayoutTypes.Grid);
                        }
                        else if (SelectedFixtureType.Value == (int)FixtureType.Types.Front)
                        {
                            SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(val => (val.Value == (int)FixtureLocation.InstallationLayoutTypes.Grid) || (val.Value == (int)FixtureLocation.InstallationLayoutTypes.Standoff));
                        }
                        else
                        {
                            SelectedLayoutPattern = InstallationLayouts.FirstOrDefault(val => val.Value == (_previousSelectedPattrenLedger == null ? (int)FixtureLocation.InstallationLayoutTypes.Single : _previousSelectedPattrenLedger.Value));
                        }

                    }
                    // Falls back to the HSS412X12Z04 ledger size and the Lightweight unit form
                    // when no item was selected before. The result is still null if the fallback
                    // Value is not in the reloaded list.
                    SelectedLedgerSize = LedgerSizes.FirstOrDefault(val => val.Value == (_previousSelectedLedgerSize == null ? (int)(FixtureLocation.LedgerSizes.HSS412X12Z04) : _previousSelectedLedgerSize.Value));
                    SelectedMasonryUnitForm = MasonryUnitForms.FirstOrDefault(val => val.Value == (_previousSelectedMasonryUnitForm == null ? (int)MasonryUnitForm.Forms.Lightweight : _previousSelectedMasonryUnitForm.Value));
                    // Runs after every restore step, so nothing later in this method overrides
                    // what it sets.
                    EnforceNoneCyMinusDefault();
                    Logger.DebugAsync("Language reload completed successfully");
                }

            }
        }
        /// <summary>
        /// Stores the selection only under the CMUWALL preset. Under other presets the message is
        /// ignored. Exceptions are logged and not rethrown.
        /// </summary>
        private void OnSelectedHefHminCminSmin(HefHminCminSmin obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset == DesignPresets.CMUWALL)
                {
                    SelectedHefHminCminSmin = obj;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in OnSelectedHefHminCminSmin:", ex);
            }
        }
        /// <summary>
        /// Validates all four edge distance fields again on request, in the order XM, XP, YM, YP.
        /// This happens only under the CMUWALL preset.
        /// </summary>
        private void OnCMUWallEdgeValidationRequested(CMUWallBusinessObject obj)
        {
            try
            {
                if (Globals.Default.SelectedDesignPreset != DesignPresets.CMUWALL)
                {
                    return;
                }

                // Blocks on the validator's Result. Then it updates the error list for the
                // property, raises ErrorsChanged, and sends the message. For an Edge fixture type
                // the stored errors are null, but the warning message is still sent.
                void RevalidateEdgeField(string fieldValue, Func<string, Task<RandomErrorMessage>> validate, string propertyName, string[] messageKeys)
                {
                    Task<RandomErrorMessage> validationResult = validate(fieldValue);
                    // The key is overwritten, not appended to, so each validation replaces the
                    // earlier errors for that field.
                    _PropertyErrors[propertyName] = SelectedFixtureType?.Value != (int)FixtureType.Types.Edge ? validationResult.Result.ErrorMessages : null;
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
                    Utilities.SendWarningsAndErrorMessages(new RandomErrorMessage(validationResult.Result.Key, validationResult.Result.Value));

                    // Dismiss the sibling edge fields' stale warnings.
                    ClearOtherEdgeMessages(validationResult.Result.Key, messageKeys);
                }

                // Each call passes the text of its own field, a matching empty-check validator,
                // its property name, and its own set of message keys to clear.
                RevalidateEdgeField(FixtureEdgeXM, MasonryValidations.ValidateEdgeCxMinusEmptyCheck, nameof(FixtureEdgeXM), EdgeCxMinusMessageKeys);
                RevalidateEdgeField(FixtureEdgeXP, MasonryValidations.ValidateEdgeCxPlusEmptyCheck, nameof(FixtureEdgeXP), EdgeCxPlusMessageKeys);
                RevalidateEdgeField(FixtureEdgeYM, MasonryValidations.ValidateEdgeCyMinusEmptyCheck, nameof(FixtureEdgeYM), EdgeCyMinusMessageKeys);
                RevalidateEdgeField(FixtureEdgeYP, MasonryValidations.ValidateEdgeCyPlusEmptyCheck, nameof(FixtureEdgeYP), EdgeCyPlusMessageKeys);
            }
            catch (Exception exception)
            {
                // Because the handler catches everything, an exception in one field's validation
                // skips the fields after it. The exception is only logged.
                Logger.ErrorAsync("Error occured in OnCMUWallEdgeValidationRequested:", exception);
            }
        }
        public void LodStates()
        {
        }
        #endregion
    }
}
#endregion Error End
