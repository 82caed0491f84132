/*
 * Sets up the view model behind the calculate-all anchors screen. The logger-taking constructor
 * resolves the repositories, builds masonry or non-masonry design and force objects based on the
 * selected design preset, and reads the anchor family version. It then calls the reset,
 * context-menu, report-folder and data-loading steps in a fixed order, and registers messenger
 * handlers last. Those handlers take checked-anchor changes for rectangular slab, CMU wall, soffit
 * and base-mounted objects, plus reset and language-change messages. A language change reloads
 * data, closes the compare and custom anchor panels in the main window and refreshes localized
 * labels. Image bytes are turned into cached GDI+ images keyed by their Base64 text.
 */
using BusinessObjects.BusinessObjects;
using DevExpress.Xpf.Docking;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Data.MasonryCalculations;
using DALRONO.TORMEREX.Data.Models.Conditions;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.IO;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorageIntoDeckMembers;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;


using ContextMenuOption = DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree.ContextMenuOptionDTO;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorCalculateAll.ViewModel
{
    public partial class AnchorCalculateAllViewModel : AnchorCalculateAllViewModelBase, INotifyPropertyChanged
    {
        #region Properties and variables

        /// <summary>
        /// Static, so one value is shared by every instance of this view model.
        /// </summary>
        private static IAnalyticsRepository analyticsRepository;
        /// <summary>
        /// True only while OnLanguageReload is handling a language change; it is set back to false
        /// at the end of that handling.
        /// </summary>
        private bool isLangChange;
        /// <summary>
        /// Generatecalcall sets this to true.
        /// </summary>
        private bool calcallfile;



        /// <summary>
        /// These repositories are static but are assigned in the logger-taking constructor, so each
        /// new instance built that way replaces them for all instances; the parameterless
        /// constructor leaves whatever a previous instance set.
        /// </summary>
        public static IAnchorRepository _anchorRepository;
        public static ILocalizationRepository _localizationRepository;
        public static IOpenLibraryRepository _openLibraryRepository;

        /// <summary>
        /// _design and _force are created only when the selected preset is not masonry; _designM
        /// and _forceM are created only for the masonry preset.
        /// </summary>
        private Design _design;
        private Force _force;
        private BusinessObjects.BusinessObjects.AnchorData previousSelectedItem;
        private double previousEmbedement;

        private DesignCondition _designM;
        private DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Force _forceM;
        /// <summary>
        /// VersionId of the first "AnchorFamily" version, widened to double, or 0.0 when the
        /// repository returns null or an empty list.
        /// </summary>
        private double _version;

        // Tree View
        private DataSet dsAnchorTree;
        public bool SAMin;

        public bool CA1, CA2, CA3, CA4;

        public bool IsStandOffDistanceValid;

        public bool IsSetActiveAnchor;

        public bool isSetHardStop;

        private object HeatMapContent;

        public RectangularSlabBusinessObject _rectangularSlabBusinessObjectCopy = null;
        public CMUWallBusinessObject _CMUWallBusinessObjectCopy = null;
        public SoffitOfDeckMemberBusinessObject _soffitOfDeckMemberBusinessObject = null;
        public SoffitOfDeckMemberBusinessObject _soffitOfDeckMemberBusinessObjectCopy = null;
        public BaseMountedBusinessObject _baseMountedBusinessObject = null;
        public BaseMountedBusinessObject _baseMountedBusinessObjectCopy = null;
        /// <summary>
        /// These three images are loaded when field initializers run, before either constructor
        /// body, so the parameterless constructor loads them too.
        /// </summary>
        public byte[] _invalidImage = Utilities.LoadImage(@"\Images\GroupValidation-Error.png");
        public byte[] _validImage = Utilities.LoadImage(@"\Images\GroupValidation-Success.png");
        public byte[] _loadingImage = Utilities.LoadImage(@"\Images\Loading.gif");
        private string _collapseAllGroups;
        private IApplicationLogger applicationLogger = null;
        private bool _isInitialized;
        private string _moduleName;
        private string _expandAllGroups;

        /// <summary>
        /// The timestamp is read once, when the instance is created, so the name stays fixed for
        /// the instance's life; "hh" is a 12-hour clock, and "FFF" drops trailing zero digits of
        /// the fraction.
        /// </summary>
        private string combinedReportPath = Path.GetTempPath() + Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf";
        /// <summary>
        /// Read from Globals at construction; EnsureReportDirectoryExists creates this folder if it
        /// is absent.
        /// </summary>
        public string ReportPath = Globals.Default.ReportsLocalPathName;
        private ObservableCollection<AnchorData> _anchorSize;
        private ObservableCollection<AnchorData> _masterAnchorSizeForSODM; // Master collection for SODM anchor sizes
        /// <summary>
        /// The anchors checked for the comparison report; set by GeneratePDFforAnchorComparison.
        /// </summary>
        private List<AnchorData> SelectedAnchorsLst = new List<AnchorData>();
        /// <summary>
        /// Result and force of the last anchor calculated for the comparison, and the comparison
        /// rows collected so far.
        /// </summary>
        private DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Calculations.CalculationResult FinalResult;
        private Force Finalforce;
        /// <summary>
        /// Starts with an empty list rather than null, so comparison rows can be appended at once.
        /// </summary>
        private DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompareAnchorResult compareAnchorResult = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.CompareAnchorResult { AnchorCompareResultObj = new List<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorCompareResultObject>() };

        /// <summary>
        /// Date set for Anchor Data 
        /// </summary>
        private DataSet _anchorData;

        private ObservableCollection<AnchorData> _mechanicalResults;
        private ObservableCollection<AnchorData> _adhesiveResults;
        private ObservableCollection<AnchorData> _cIPResults;
        private ObservableCollection<ContextMenuOption> _ctxMenuOptions;



        /// <summary>
        /// To decide base material type
        /// baseMaterialTpe Answer type ID
        /// </summary>
        private int _baseMaterialID = 1;

        private bool _showLoadingPanel;
        private bool _calculateButtonIsEnable;
        private bool _compareButtonIsEnable;
        private ObservableCollection<BusinessLogic.Models.HoleCondition> _holeConditions;
        private ObservableCollection<BusinessLogic.Models.Method> _methods;
        private ObservableCollection<BusinessLogic.Models.Location> _locationList;
        public  Design design;
        private System.Drawing.Image _groupValidationSuccessImage;
        private System.Drawing.Image _groupValidationErrorImage;
        /// <summary>
        /// Built the same way as combinedReportPath, from its own clock reading taken during field
        /// initialization.
        /// </summary>
        private string competitorReportPath1 = Path.GetTempPath() + Globals.Default.DesignName + "_" + DateTime.Now.ToString("yyyyMMddhhmmssFFF") + ".pdf";
        /// <summary>
        /// Resolved from the service locator during field initialization, so this runs even for the
        /// parameterless constructor, which does no other setup.
        /// </summary>
        private BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab rectangularSlab = ServiceLocator.GetRequiredService<BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab>();
        public RectangularSlabBusinessObject _rectangularSlabBusinessObject = new RectangularSlabBusinessObject();
        private DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall CMUWall = ServiceLocator.GetRequiredService<DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall>();

        public CMUWallBusinessObject _CMUWallBusinessObject = new CMUWallBusinessObject();
        MasonryCalculator masonryCalculator = new MasonryCalculator();

        private DataSet additionalValues = new DataSet();

        List<CMUWallBusinessObject> listCMUWall = new List<CMUWallBusinessObject>();
        List<RectangularSlabBusinessObject> listRectangularSlab = new List<RectangularSlabBusinessObject>();
        List<SoffitOfDeckMemberBusinessObject> listSODM = new List<SoffitOfDeckMemberBusinessObject>();
        List<BaseMountedBusinessObject> listBME = new List<BaseMountedBusinessObject>();
        private List<string> specText = new List<string>();
        private SoffitOfDeckMember soffitOfDeckMember = ServiceLocator.GetRequiredService<SoffitOfDeckMember>();
        private BaseMounted baseMounted = ServiceLocator.GetRequiredService<BaseMounted>();
        private Design selectedMechanicalAanchorForce = new Design();
        private Design selectedAdhesiveAanchorForce = new Design();
        private Design selectedCIPAanchorForce = new Design();
        private DesignCondition selectedMasonryAdhesiveAanchor = new DesignCondition();
        private ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSizeAdditionalPropertiesForMechanicalAnchors> additionalPropertiesForMechanicalAnchors = new ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
        private ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt> additionalPropertiesForCastInPlaceBoltAnchors = new ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBolt>();
        private ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSizeAdditionalPropertiesForAdhesiveAnchors> additionalPropertiesForAdhesiveAnchors = new ObservableCollection<DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSizeAdditionalPropertiesForAdhesiveAnchors>();
        private ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> additionalPropertiesForCIPAnchors = new ObservableCollection<BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
        private DALRONO.TORMEREX.BusinessLogic.Models.CBP.InsertSizeAdditionalPropertiesForAdhesiveAnchors additionalPropertyForAdhesive = new InsertSizeAdditionalPropertiesForAdhesiveAnchors();
        private InsertSizeAdditionalPropertiesForCastInPlaceBolt additionalPropertyForCastInPlaceBolt = new InsertSizeAdditionalPropertiesForCastInPlaceBolt();
        private BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors additionalPropertyForCastInPlace = new BusinessObjects.BusinessObjects.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors();
        private DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSizeAdditionalPropertiesForMechanicalAnchors additionalPropertyForMechanical = new DALRONO.TORMEREX.BusinessLogic.Models.CBP.AnchorSizeAdditionalPropertiesForMechanicalAnchors();


        /// <summary>
        /// The application's main window, taken from the first open window of the application.
        /// </summary>
        MainWindow Form = Application.Current.Windows[0] as MainWindow;

        #endregion

        #region Constructor

        /// <summary>
        /// Runs only the field initializers: no repositories, commands, data loading or messenger
        /// registrations are set up.
        /// </summary>
        public AnchorCalculateAllViewModel()
        {
        }

        /// <summary>
        /// Each setup step depends on the ones before it: commands first, then preset-specific
        /// objects, version, base material, force reset, context menu, report folder and data, with
        /// messenger handlers registered last.
        /// </summary>
        public AnchorCalculateAllViewModel(IApplicationLogger logger)
        {

            // Any exception skips every remaining step and is only logged, leaving the instance
            // partly initialized.
            try
            {
                applicationLogger = logger;

                // The logger is stored first so that the helper methods called below can log
                // through applicationLogger.
                _anchorRepository = ServiceLocator.GetRequiredService<IAnchorRepository>();
                _localizationRepository = ServiceLocator.GetRequiredService<ILocalizationRepository>();
                _openLibraryRepository = ServiceLocator.GetRequiredService<IOpenLibraryRepository>();

              


                    // Track initialization timing
                    var initStopwatch = Stopwatch.StartNew();

                    initStopwatch.Start();
                    InitializeCommands();

                    // The masonry preset uses DesignCondition and masonry Force objects; every
                    // other preset uses Design and Force.
                    if (Globals.Default.SelectedDesignPreset == DesignPresets.XA_XPA_Masonry)
                    {
                        _designM = new DesignCondition();
                        _forceM = new DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects.Force();
                        if (_CMUWallBusinessObject == null)
                        {
                            _CMUWallBusinessObject = _CMUWallBusinessObjectCopy;
                        }
                    }
                    else
                    {
                        _design = new Design();
                        _force = new Force();
                    }

                    var versionList = _openLibraryRepository.GetVersion("AnchorFamily");
                    if (versionList != null && versionList.Any())
                    {
                        // Only the first entry of the returned list is used. For example, a first
                        // VersionId of 3 gives _version 3.0.
                        int id = versionList.First().VersionId;
                        _version = id;
                    }
                    else
                    {
                        _version = 0.0;
                    }
                    // Replaces the field's default of 1 with the globally selected base material.
                    _baseMaterialID = Globals.Default.BaseMaterialId;
                    ResetAnchorForce();
                    InitializeContextMenuItems();

                    // Pre-create the Reports directory
                    EnsureReportDirectoryExists();

                    AnchorCalculateAllData();
                    // Registering after the data load means this instance receives no messages
                    // while that load runs.
                    RegisterMessengerEvents();

                    initStopwatch.Stop();
                    // The elapsed time covers everything from command initialization to messenger
                    // registration; the log call is not awaited.
                    logger.InfoAsync(
                        $"AnchorCalculateAllViewModel initialization took {initStopwatch.ElapsedMilliseconds} ms", null);
                  }


            catch (Exception ex)
            {
                // Uses the logger parameter directly, which also works if the failure happens
                // before applicationLogger is assigned.
                logger.ErrorAsync("Error in method AnchorCalculateAllViewModel", ex);
            }

        }

        #endregion

        #region Methods
        /// <summary>
        /// Optimize image loading with caching
        /// </summary>
        private readonly Dictionary<string, System.Drawing.Image> _imageCache = new Dictionary<string, System.Drawing.Image>();

        /// <summary>
        /// Returns a GDI+ image for the given bytes, reusing one that was already built from
        /// identical content. The key is the whole Base64 text of the bytes, so a 3000-byte image
        /// gives a 4000-character key. Two different arrays with the same contents share one cached
        /// image.
        /// </summary>
        private System.Drawing.Image GetCachedImage(byte[] imageBytes)
        {
            // Null or empty input returns null, and nothing is cached.
            if (imageBytes == null || imageBytes.Length == 0) return null;

            // Check if image is already cached
            var key = Convert.ToBase64String(imageBytes);
            // A hit returns the same image instance held in the cache, so callers share it.
            if (_imageCache.TryGetValue(key, out var cachedImage))
            {
                return cachedImage;
            }

            // Create and cache the image if not found
            var ms = new MemoryStream(imageBytes);
            // The stream is left open because GDI+ expects it to stay open for the life of
            // an image made from it.
            var image = System.Drawing.Image.FromStream(ms);
            // Cached images stay in the dictionary for the life of this view model.
            _imageCache[key] = image;
            return image;
        }

        /// <summary>
        /// A failure to create the folder is logged and not rethrown, so the constructor goes on to
        /// load data.
        /// </summary>
        private void EnsureReportDirectoryExists()
        {
            try
            {
                if (!Directory.Exists(ReportPath))
                {
                    Directory.CreateDirectory(ReportPath);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error creating report directory", ex);
            }
        }
        /// <summary>
        /// Method to register all messenger events of AnchorCalculateAllViewModel 
        /// </summary>
        private void RegisterMessengerEvents()
        {
            // Each handler is registered under a fixed key and message name, and the same pair is
            // passed to Unregister first.
            try
            {
                Messenger.Default.Unregister("AnchorCalculateAllViewModel5", "CBPCheckedAnchorChanged");
                // SetCheckedSelectedAnchor is also registered for CMU wall messages below, with a
                // CMUWallBusinessObject payload instead of a RectangularSlabBusinessObject.
                Messenger.Default.Register<RectangularSlabBusinessObject>("AnchorCalculateAllViewModel5", SetCheckedSelectedAnchor, "CBPCheckedAnchorChanged");

                Messenger.Default.Unregister("AnchorCalculateAllViewModel2", "ResetCalculations");
                Messenger.Default.Register<RectangularSlabBusinessObject>("AnchorCalculateAllViewModel2", ResetAnchorCalculateData, "ResetCalculations");

                Messenger.Default.Unregister("AnchorCalculateAllViewModel3", "SoffitCheckedAnchorChanged");
                Messenger.Default.Register<SoffitOfDeckMemberBusinessObject>("AnchorCalculateAllViewModel3", SetCheckedSoffitAnchor, "SoffitCheckedAnchorChanged");


                Messenger.Default.Unregister("AnchorCalculateAllViewModel4", "BMECheckedAnchorChanged");
                Messenger.Default.Register<BaseMountedBusinessObject>("AnchorCalculateAllViewModel4", SetCheckedBMEAnchor, "BMECheckedAnchorChanged");

                Messenger.Default.Unregister("ChangeLanguageAnchorcalculateallRegister", "OnLanguageChange");
                Messenger.Default.Register<bool>("ChangeLanguageAnchorcalculateallRegister", OnLanguageReload, "OnLanguageChange");

                //CMU wall Messaier
                Messenger.Default.Unregister("AnchorCalculateAllViewModel6", "CMUWallCheckedAnchorChanged");
                Messenger.Default.Register<CMUWallBusinessObject>("AnchorCalculateAllViewModel6", SetCheckedSelectedAnchor, "CMUWallCheckedAnchorChanged");

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync($"Error occured in AnchorCalculateAllViewModel Constructor : ", ex);
            }
        }

        /// <summary>
        /// Triggers the Calculation of all anchor files 
        /// </summary>
        public void Generatecalcall()
        {
            // Only sets the flag; no calculation starts here.
            this.calcallfile = true;
        }



        /// <summary>
        /// Initialized from LocalizedText once, when the instance is created.
        /// </summary>
        private string _calculating = LocalizedText.Calculating;
        public string Calculating
        {
            get => _calculating;
            set
            {
                if (value != _calculating)
                {
                    _calculating = value;
                }

                // Raised even when the value is unchanged, so assigning the same text still makes
                // bindings read the property again.
                RaisePropertyChanged("Calculating");
            }

        }

 

        /// <summary>
        /// These getters read LocalizedText on every access, so raising PropertyChanged for them
        /// after a language change shows the new text.
        /// </summary>
        public string CollapseAllGroups { get { return LocalizedText.CollapseAllGroups; } }
        public string ExpandAllGroups { get { return LocalizedText.ExpandAllGroups; } }
        /// <summary>
        /// Handles the "OnLanguageChange" message; only a true argument causes any work beyond the
        /// debug log.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                applicationLogger.DebugAsync("Processing language reload for PIR Shear Dowels", new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang,
                    ["CurrentLanguage"] = Thread.CurrentThread.CurrentUICulture.Name
                });

                isLangChange = isLang;
                if (isLangChange == true)
                {
                    // Data is reloaded before the panels are closed and labels refreshed, so the
                    // refreshed screen shows the reloaded data.
                    AnchorCalculateAllData();
                    // Looks up panels by name in the main window's document container, which is
                    // cast to LayoutGroup. Only the first item matching each name is removed.
                    var compareAnchors = ((LayoutGroup)Form.DocumentConatainer).Items.FirstOrDefault(p => p.Name == "CompareAnchorsView");
                    var customAnchores = ((LayoutGroup)Form.DocumentConatainer).Items.FirstOrDefault(p => p.Name == "CustomAnchor");
                    if (compareAnchors != null) ((LayoutGroup)Form.DocumentConatainer).Remove(compareAnchors);
                    if (customAnchores != null) ((LayoutGroup)Form.DocumentConatainer).Remove(customAnchores);
                    RaisePropertyChanged(nameof(ExpandAllGroups));
                    RaisePropertyChanged(nameof(CollapseAllGroups));
                    RaisePropertyChanged(nameof(Calculating));
                    // Cleared after the refresh, so isLangChange is true only during this
                    // handling.
                    isLangChange = false;

                    applicationLogger.DebugAsync("Language reload completed for AnchorCalulationAll");
                }
            }
            catch (Exception ex)
            {
                // Records the flag, the design preset and the culture, so the failing context can
                // be seen in the log.
                applicationLogger.ErrorAsync("Error in OnLanguageReload", ex, new Dictionary<string, object>
                {
                    ["IsLanguageChange"] = isLang,
                    ["DesignPreset"] = Globals.Default.SelectedDesignPreset,
                    ["CurrentCulture"] = Thread.CurrentThread.CurrentCulture.Name
                });
            }

        }

        /// <summary>
        /// Hides the loading panel once a comparison report is done; the report's continuations run
        /// off the UI thread, so this goes through the dispatcher.
        /// </summary>
        private System.Threading.Tasks.Task HideLoaderAsync()
        {
            // InvokeAsync queues the assignment on the UI thread; the returned Task completes once
            // the panel flag has been set there.
            return Application.Current.Dispatcher.InvokeAsync(() => ShowLoadingPanel = false).Task;
        }

        /// <summary>
        /// The bool argument is ignored; every call reloads SODM anchor data from the master
        /// collection.
        /// </summary>
        private void OnLocationChangedForSODM(bool obj)
        {
            LoadAnchorDataForSODMFromMasterData();
        }

        #endregion
    }
}
