/*
 * Runs the startup screen, where a user names a new design and picks a design method, unit, type
 * and preset, or reopens a recent project file. Construction can refresh the signed-in profile
 * from a web service and apply its language. LoadValues then fills the selection lists, either
 * from preferences stored in Application.Current.Properties or from defaults, and loads the news
 * images. While no preferences are stored, choosing a method cascades through the unit, type and
 * preset setters, each one narrowing the next list. Starting a design or opening a file fills the
 * shared StartupProjectMessageHelper.Instance on a background task and announces completion
 * through Messenger.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.Validations;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.LapSplice;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.BusinessObject;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.LookupServices;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using RestSharp;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Keeps two error maps for INotifyDataErrorInfo: the full validator output per property, and
    /// the single list that GetErrors hands to the view. Selections are also copied into
    /// Globals.Default as they change, and OnStartDesignClick reads the design method back from
    /// there.
    /// </summary>
    public class StartupProjectViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Design-type Value that FilterDesignTypesForMasonryFlag removes from every list assigned
        /// to DesignTypes while the masonry feature flag is off.
        /// </summary>
        const int MasonryDesignType = 5;

        #region Variable
        /// <summary>
        /// Static, so every instance shares one repository resolved from the service locator;
        /// DynamicNewsImages resolves it on first use.
        /// </summary>
        static IAnalyticsRepository _analyticsRepository;
        /// <summary>
        /// Resolved from the service locator each time a design is started or a file is opened. It
        /// is then given the design name or the file's display path for the window title.
        /// </summary>
        private BindDesignNameInTitle _setTitle;

        /// <summary>
        /// Read once when the instance is created and null when nothing is stored under
        /// StartupPreferences. While it is null, the method, unit and type setters rebuild the
        /// lists below them; once it is set, LoadValues copies its lists and the setters leave them
        /// alone. OnLanguageReload replaces it. OnStartDesignClick writes new preferences only to
        /// Application.Current.Properties, so this field keeps its earlier value until the next
        /// instance reads it.
        /// </summary>
        public StartupPreferences preferences = (StartupPreferences)Application.Current.Properties["StartupPreferences"];

        private RepositoryViewModel _repositoryViewModel;
        /// <summary>
        /// Recent-file store whose RecentFiles backs RecentFileContentList. BrowseProject inserts
        /// each file it has read into it.
        /// </summary>
        private RecentFileList _recentFileList = new RecentFileList();
        /// <summary>
        /// Replaced with a new helper on each valid start-design click and used only to open the
        /// preset's default-values file. The resulting values are written through
        /// StartupProjectMessageHelper.Instance instead.
        /// </summary>
        private StartupProjectMessageHelper startupProjectMessageHelper;

        /// <summary>
        /// Culture worked out from the profile language in the constructor and compared there with
        /// Globals.Default.CurrentCulture.
        /// </summary>
        private Cultures Currentculture;
        private int _selectedIndexDesignPresets;

        private bool _isOnStartUp;

        /// <summary>
        /// Starts as the localized default name. The DesignName setter validates every later value
        /// and pushes it into Globals and into the preset's business object.
        /// </summary>
        string _designName = LocalizedTexts.LocalizedText.DesignName;
        /// <summary>
        /// Defaults to the moment the view model is built and is copied into the shared message
        /// value when a design is started.
        /// </summary>
        DateTime? _designDate = DateTime.Now;
        private ObservableCollection<DesignMethod> _designMethods;
        private DesignMethod _selectedDesignMethod;
        private ObservableCollection<DesignUnit> _designUnits;
        private DesignUnit _selectedDesignUnit;
        private ObservableCollection<DesignType> _designTypes;
        private DesignType _selectedDesigntype;
        private DesignPreset _selectedDesignPreset;

        private int _selectedIndexDesignType;
        private int _selectedIndex;
        private ObservableCollection<DesignPreset> _designPresetsCollection;
        private string _designNotes;
        private string _newsImage;
        private string _newsImage1;
        private string _newsImage2;
        private string _newsImage3;
        private string _newsImage4;
        private string _newsImage5;

        private List<byte[]> _newNewsImage;
        /// <summary>
        /// Byte images for the six news tiles. getLangBasedImages fills them from the first six
        /// news entries, in list order.
        /// </summary>
        private byte[] _newNewsImage1;
        private byte[] _newNewsImage2;
        private byte[] _newNewsImage3;
        private byte[] _newNewsImage4;
        private byte[] _newNewsImage5;
        private byte[] _newNewsImage6;
        private System.Collections.Generic.List<NewsData> _newsdata;
        /// <summary>
        /// Each flag shows or hides the marker of the news tile with the same number. LoadValues
        /// hides all six before the news loads.
        /// </summary>
        private Visibility _newImageAdded1;
        private Visibility _newImageAdded2;
        private Visibility _newImageAdded3;
        private Visibility _newImageAdded4;
        private Visibility _newImageAdded5;
        private Visibility _newImageAdded6;
        #endregion

        #region Properties
        /// <summary>
        /// Starts with an empty handler, so the DesignName setter and OnStartDesignClick can raise
        /// it without a null check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };

        /// <summary>
        /// Error list per property, as returned by GetErrors and checked by HasErrors. Only the
        /// list stored under the validator's "Values" key lands here, and keys are never removed.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Full validation result per property, keyed again by the validator's own section names.
        /// Only its "Values" section is copied into _PropertyErrors.
        /// </summary>
        private ConcurrentDictionary<string, Dictionary<string, List<string>>> _PropertyErrors1 = new ConcurrentDictionary<string, Dictionary<string, List<string>>>();
        #endregion

        /// <summary>
        /// The profile refresh runs only when the RemoveRegistration app setting is exactly the
        /// string "true" and a profile is loaded. After that the steps run in this order:
        /// LoadValues fills the lists, SelectedIndex is reset, the commands are created and the
        /// language-change handler is registered.
        /// </summary>
        public StartupProjectViewModel(IApplicationLogger logger) : base(logger)
        {
            if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true" && (Globals.Default.ProfileInformation != null))
            {
                string UserId = Globals.Default.ProfileInformation.Id;
                var requestHandler = new RequestHandler();
                // The web service is queried only for an active profile with a non-empty id. An
                // inactive or id-less profile goes straight to the language step.
                if (!string.IsNullOrEmpty(UserId) && Globals.Default.ProfileInformation.IsActive)
                {
                    ApplicationAccessToken authtoken = new ApplicationAccessToken();
                    // A token is fetched with the stored e-mail and password and set on the
                    // handler before the user lookup is sent through that same handler.
                    authtoken = requestHandler.GetAccessToken(Globals.Default.ProfileInformation.PrimaryEmail, Globals.Default.ProfileInformation.Password);
                    requestHandler.AccessToken = authtoken.access_token;
                    var userRes = requestHandler.GetUserInfoById(UserId);
                    // Each status code leads to its own outcome. OK with an active profile stores
                    // the fresh profile. OK with an inactive profile, or Unauthorized, shows the
                    // close prompt. BadRequest is logged only when the body contains "EC5002".
                    // PreconditionFailed logs the localized connection error, and any other code
                    // logs a generic failure. Only the close-prompt paths can end the application.
                    if (userRes.StatusCode == HttpStatusCode.OK)
                    {
                        // When the response content is null, nothing is updated or logged for an
                        // OK status.
                        if (userRes.Content != null)
                        {
                            ApplicationProfile profileinfo;
                            // The body is parsed as ApplicationProfile, and its IsActive decides
                            // between keeping the profile and showing the close prompt.
                            profileinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<ApplicationProfile>(userRes.Content);
                            if (profileinfo.IsActive)
                            {
                                requestHandler.SetApplicationProfileInformation(profileinfo);
                                logger.DebugAsync("Startup Design -Data is updated from API. UserId: " + UserId);
                            }
                            else
                            {
                                ClosingApplication();
                                logger.DebugAsync("Startup Design UserId check - UnAuthorized User,Application is closed. UserId: " + UserId);
                            }
                        }
                    }
                    else if (userRes.StatusCode == HttpStatusCode.BadRequest)
                    {
                        if (userRes.Content != null)
                        {
                            if (userRes.Content.Contains("EC5002"))
                            {
                                logger.DebugAsync("Startup Design UserId check  - GetUserInfoByID method BadRequest,  UserId: " + UserId);
                            }
                        }
                    }
                    else if (userRes.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        ClosingApplication();
                        logger.DebugAsync("Startup Design UserId check - UnAuthorized User,Application is closed. UserId: " + UserId);
                    }
                    else if (userRes.StatusCode == HttpStatusCode.PreconditionFailed)
                    {
                        logger.ErrorAsync(LocalizedTexts.LocalizedText.InternetConnectionError);
                    }
                    else
                    {
                        logger.ErrorAsync("Startup Design UserId check - GetUserInfoByID method , UserId :" + UserId);
                    }
                }
                // The language name comes from the profile, or from the current culture's enum
                // name when the profile has none.
                var profileLanguage = Globals.Default.ProfileInformation.PreferredLanguage == null ? Globals.Default.CurrentCulture.ToString() : Globals.Default.ProfileInformation.PreferredLanguage;
                // Enum.Parse is case-sensitive by default, so "French" would not match FRENCH;
                // these three names are therefore mapped by hand. Any other name must equal a
                // Cultures member name exactly, because Enum.Parse matches by name and throws when
                // nothing matches.
                switch (profileLanguage)
                {
                    case "French":
                        Currentculture = Cultures.FRENCH;
                        break;
                    case "Spanish":
                        Currentculture = Cultures.SPANISH;
                        break;
                    case "German":
                        Currentculture = Cultures.GERMAN;
                        break;
                    default:
                        Currentculture = (Cultures)Enum.Parse(typeof(Cultures), profileLanguage);
                        break;
                }

                // Only a change of culture updates the global, sets the language-selection flag
                // and broadcasts OnLanguageChange, so an unchanged language triggers no reload.
                if (Globals.Default.CurrentCulture != Currentculture)
                {
                    Globals.Default.CurrentCulture = Currentculture;
                    Globals.Default._langselectionFlag = true;
                    var options = LocalizedTexts.LocalizedText;
                    Messenger.Default.Send<bool>(true, "OnLanguageChange");
                }

                // The resulting culture is saved under the LangSettings key every time this branch
                // runs, whether it changed or not, with its enum name as LanguageName.
                string langSrialized = Newtonsoft.Json.JsonConvert.SerializeObject(new LanguageSettings { Culture = Globals.Default.CurrentCulture, LanguageName = Globals.Default.CurrentCulture.ToString() });
                var jsonRepo = new JsonDataRepository(false);
                jsonRepo.AddOrUpdateJson(langSrialized, "LangSettings");
                LoadValues();
            }
            // Runs for every construction, whether or not the profile branch above ran.
            LoadValues();

            // Reset to 0 only after the lists are loaded.
            SelectedIndex = 0;
            InitializeCommands();
            _repositoryViewModel = new RepositoryViewModel();
        }

        /// <summary>
        /// Shows an alert with a Register button and closes the application only when the dialog
        /// returns Ok. Any other answer returns with the application still running.
        /// </summary>
        private void ClosingApplication()
        {
            if (TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(LocalizedTexts.LocalizedText.ZalleVo,
                    LocalizedTexts.LocalizedText.AlertUser, WPFMessageBoxButtons.Register,
                    WPFMessageBoxImage.Alert) == WPFMessageBoxResult.Ok)
            {
                // RestCaller.xml sits in a fixed folder path under the local application data
                // folder.
                var restReqPath = Path.Combine(
                    Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        "Contoso Tools"),
                    "TORMEREX", "RestCaller.xml");
                // The file is deleted before shutdown. If deleting throws IOException, the method
                // returns without shutting down.
                if (System.IO.File.Exists(restReqPath))
                {
                    try
                    {
                        System.IO.File.Delete(restReqPath);
                    }
                    catch (IOException)
                    {
                        return;
                    }
                }
                // The flag is set before Shutdown is requested, so it is already true once closing
                // begins.
                Globals.Default.closeAnyway = true;
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Bound commands. InitializeCommands assigns all four during construction, and every
        /// can-execute check returns true.
        /// </summary>
        public ICommand StartDesignCommand { get; set; }
        public ICommand CloseButtonCommand { get; set; }
        public ICommand BrowseProjectCommand { get; set; }
        public ICommand OpenCommand { get; set; }


        /// <summary>
        /// The three parameterless commands go through the base class's CreateCommand together with
        /// a name. OpenCommand receives the clicked item as its parameter.
        /// </summary>
        void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for StartupProject", new Dictionary<string, object>
            {
                ["ViewModelType"] = GetType().FullName
            });

            StartDesignCommand = CreateCommand(() => OnStartDesignClick(), () => true, "StartDesignCommand");
            CloseButtonCommand = CreateCommand(() => OnCloseButtonClick(), () => true, "CloseButtonCommand");
            BrowseProjectCommand = CreateCommand(() => OnBrowseProjectClick(), () => true, "BrowseProjectCommand");

            OpenCommand = new CustomCommand(obj => OnOpenCommandClick(obj), obj => true);




            // Any handler held under the ChangeLanguageStartup name for OnLanguageChange is
            // removed before this instance's OnLanguageReload is registered under that name.
            Messenger.Default.Unregister("ChangeLanguageStartup", "OnLanguageChange");
            Messenger.Default.Register<bool>("ChangeLanguageStartup", OnLanguageReload, "OnLanguageChange");

            Logger.DebugAsync("Commands initialized successfully");
        }


        /// <summary>
        /// Rebuilds the stored preferences from freshly loaded method, unit, type and preset lists,
        /// picking each selection again by its Value so that the stored objects come from the
        /// reload. Does nothing when the message carries false or no preferences are stored. Only
        /// the field and Application.Current.Properties change; the bound lists and selections of
        /// this instance are not reassigned.
        /// </summary>
        private void OnLanguageReload(bool isLangChanged)
        {
            preferences = (StartupPreferences)Application.Current.Properties["StartupPreferences"];
            if (isLangChanged && preferences != null)
            {
                var localdesignMethods = GetDesignMethods.LoadDesignMethods();

                ObservableCollection<DesignUnit> localdesignUnits = new ObservableCollection<DesignUnit>();
                DesignUnit localdesignUnit = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<DesignUnit>();
                // With fewer than two stored units, the list is cut down to the reloaded unit
                // whose Value matches the first stored unit. For example, stored units [Value 2]
                // give a list holding only the reloaded Value 2 unit.
                if (preferences.designUnits.Count < 2)
                {
                    localdesignUnits = DesignUnit.LoadDesignUnits().Where(unit => preferences.designUnits[0].Value == unit.Value).ToList().ToObservableCollection();
                    localdesignUnit = localdesignUnits.FirstOrDefault(u => u.Value == preferences.designUnit.Value);
                }
                else
                {
                    localdesignUnits = DesignUnit.LoadDesignUnits();
                    localdesignUnit = localdesignUnits.FirstOrDefault(u => u.Value == preferences.designUnit.Value);
                }

                var localdesignTypes = new ObservableCollection<DesignType>();

                // Keeps each reloaded type whose Value appears among the stored types, in reload
                // order. A Value repeated in the stored list still adds the type only once.
                foreach (var designType in DesignType.LoadDesignTypes())
                    if (preferences.designTypes.Count(s => s.Value == designType.Value) >= 1)
                        localdesignTypes.Add(designType);
                // Presets are limited to the stored design type's Value. Each selection becomes
                // null when no reloaded item has the stored Value.
                var localdesignPresetsCollection = DesignPreset.LoadDesignPresets().Where(t => t.SelectedDesignType == preferences.designType.Value).ToList().ToObservableCollection();
                var localselectedDesignPreset = localdesignPresetsCollection.FirstOrDefault(p => p.Value == preferences.designPreset.Value);
                var localselectedDesignType = localdesignTypes.FirstOrDefault(p => p.Value == preferences.designType.Value);
                var localselectedDesignMethod = localdesignMethods.FirstOrDefault(p => p.Value == preferences.designMethod.Value);
                var localpreferences = new StartupPreferences();
                localpreferences.designUnit = localdesignUnit;
                localpreferences.designPreset = localselectedDesignPreset;
                localpreferences.designType = localselectedDesignType;
                localpreferences.designMethod = localselectedDesignMethod;
                localpreferences.designMethods = localdesignMethods;
                localpreferences.designPresets = localdesignPresetsCollection;
                localpreferences.designTypes = localdesignTypes;
                localpreferences.designUnits = localdesignUnits;


                Application.Current.Properties["StartupPreferences"] = preferences = localpreferences;
            }

        }

        /// <summary>
        /// Clears the CBP loading flag and then makes the same global start-design call the other
        /// buttons use. No name is validated and no file is opened.
        /// </summary>
        void OnCloseButtonClick()
        {
            Logger.DebugAsync("OnCloseButtonClick triggered - initiating close operation");
            Globals.Default.IsCbpLoading = false;
            Globals.OnStartDesignClick();
            Logger.DebugAsync("OnCloseButtonClick completed - CBP loading flag reset and StartDesign triggered.");
        }
        /// <summary>
        /// Validates the design name. For a valid name it opens the preset's default-values file on
        /// a background task and records the current lists as preferences. Exceptions on this
        /// thread are logged, not shown.
        /// </summary>
        void OnStartDesignClick()
        {
            MainWindow Form;

            Logger.LogEvent("Start-design clicked", null, new Dictionary<string, object>
            {
                ["DesignName"] = DesignName,
                ["DesignDate"] = DesignDate,
                ["DesignMethod"] = SelectedDesignMethod?.Name,
                ["DesignUnit"] = SelectedDesignUnit?.Name,
                ["DesignType"] = SelectedDesignType?.Name,
                ["DesignPreset"] = SelectedDesignPreset?.Name,
                ["IsNewDesign"] = Globals.Default.IsNewDesign,
                ["MainUnitSwitched"] = Globals.Default.MainUnitSwitched,
                ["IsSavedDesignLoad"] = Globals.Default.IsSavedDesignLoad,
            });

            Logger.InfoAsync("**************************Execution time Starts at******************: " + DateTime.Now);
            try
            {
                startupProjectMessageHelper = new StartupProjectMessageHelper();
                // Takes the first open window as the main window. Its model container is dimmed to
                // 0.20 here, and the background task restores it.
                Form = Application.Current.Windows[0] as MainWindow;
                Form.VisualModelContainer.Opacity = 0.20;
                // These flags are set before validation, so they change even when the name is
                // rejected.
                Globals.Default.IsNewDesign = true;
                Globals.Default.MainUnitSwitched = false;
                Globals.Default.IsSavedDesignLoad = false;
                // A name is rejected when it is empty, whitespace only or contains a character
                // that is invalid in a file name. For example, "Slab:1" is rejected on Windows
                // because ':' is in Path.GetInvalidFileNameChars.
                if (string.IsNullOrWhiteSpace(DesignName) || DesignName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    // The validator's "Values" section becomes the DesignName error list, and
                    // ErrorsChanged lets the bound view show it. No design is started on this
                    // path.
                    _PropertyErrors1["DesignName"] = PIRValidations.ValidateDesignName(DesignName);
                    foreach (var item in _PropertyErrors1["DesignName"])
                    {
                        if (item.Key == "Values")
                            _PropertyErrors[nameof(DesignName)] = item.Value;
                    }
                    ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(DesignName)));
                }
                else
                {
                    Globals.OnStartDesignClick();
                    Globals.Default.IsApplicationStart = false;
                    // The chosen preset sets the navigation bar layout before the file is opened,
                    // but only if the window's project condition is a ProjectInputInformation.
                    DesignPresets designPreset = (DesignPresets)SelectedDesignPreset.SelectedDesignPresetEnum;
                    (Form?._projectCondition as ProjectInputInformation)?.ApplyNavBarLayout(designPreset);
                    // This task runs off the UI thread and is not awaited, so the title and
                    // preferences below may be set while the file is still loading.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {


                            // Each preset number picks a sample or default-values file. Unit Value
                            // 1 selects the plain name and any other unit the Metric one; for
                            // example, preset 2 with unit 2 opens "SampleDataShearDowelsMetric".
                            if (SelectedDesignPreset.SelectedDesignPresetEnum == 1)
                            {
                                if (SelectedDesignUnit.Value == 1)
                                {
                                    startupProjectMessageHelper.FileOpen("SampleDataLapSplice", SelectedDesignUnit, true);
                                }
                                else
                                {
                                    startupProjectMessageHelper.FileOpen("SampleDataLapSpliceMetric", SelectedDesignUnit, true);
                                }
                            }
                            else if (SelectedDesignPreset.SelectedDesignPresetEnum == 2)
                            {
                                if (SelectedDesignUnit.Value == 1)
                                {
                                    startupProjectMessageHelper.FileOpen("SampleDataShearDowels", SelectedDesignUnit, true);
                                }
                                else
                                {
                                    startupProjectMessageHelper.FileOpen("SampleDataShearDowelsMetric", SelectedDesignUnit, true);
                                }
                            }
                            else if (SelectedDesignPreset.SelectedDesignPresetEnum == 3)
                            {

                                if (SelectedDesignUnit.Value == 1)
                                {
                                    startupProjectMessageHelper.FileOpen("SampleDataSpecialMomentFrame", SelectedDesignUnit, true);
                                }
                                else
                                {
                                    startupProjectMessageHelper.FileOpen("SampleDataSpecialMomentFrameMetric", SelectedDesignUnit, true);
                                }

                            }
                            else if (SelectedDesignPreset.SelectedDesignPresetEnum == 4)
                            {
                                if (SelectedDesignUnit.Value == 1)
                                {
                                    startupProjectMessageHelper.FileOpen("SampleDataSpecialStructuralWall", SelectedDesignUnit, true);
                                }
                                else
                                {
                                    startupProjectMessageHelper.FileOpen("SampleDataSpecialStructuralWallMetric", SelectedDesignUnit, true);
                                }


                            }
                            else if (SelectedDesignPreset.SelectedDesignPresetEnum == 0)
                            {
                                if (SelectedDesignUnit.Value == 1)
                                {
                                    startupProjectMessageHelper.FileOpen("SampleDataStarterBar", SelectedDesignUnit, true);
                                }
                                else
                                {
                                    startupProjectMessageHelper.FileOpen("SampleDataStarterBarMetric", SelectedDesignUnit, true);
                                }
                            }
                            else if (SelectedDesignPreset.SelectedDesignPresetEnum == 5)
                            {
                                // For preset 5, the method that the SelectedDesignMethod setter
                                // stored in Globals picks the file. With unit 1, methods 3 and 38
                                // share the CEN file. With another unit, 3 opens the CEN metric
                                // file, 38 the AS metric file and any other method the CBP metric
                                // file. For example, unit 2 with method 38 gives
                                // "DefaultValuesforASRectangularSlabMetric".
                                Globals.Default.IsTopoftheDeckSelected = false;
                                if (SelectedDesignUnit.Value == 1)
                                {
                                    if (Globals.Default.SelectedDesignMethod.Value == 3 || Globals.Default.SelectedDesignMethod.Value == 38)
                                    {
                                        startupProjectMessageHelper.FileOpen("DefaultValuesforCENRectangularSlab", SelectedDesignUnit, true);

                                    }
                                    else
                                    {
                                        startupProjectMessageHelper.FileOpen("DefaultValuesforCBPRectangularSlab", SelectedDesignUnit, true);
                                    }

                                }
                                else
                                {
                                    if (Globals.Default.SelectedDesignMethod.Value == 3)
                                    {
                                        startupProjectMessageHelper.FileOpen("DefaultValuesforCENRectangularSlabMetric", SelectedDesignUnit, true);
                                    }

                                    else if (Globals.Default.SelectedDesignMethod.Value == 38)
                                    {
                                        startupProjectMessageHelper.FileOpen("DefaultValuesforASRectangularSlabMetric", SelectedDesignUnit, true);
                                    }
                                    else
                                    {
                                        startupProjectMessageHelper.FileOpen("DefaultValuesforCBPRectangularSlabMetric", SelectedDesignUnit, true);
                                    }

                                }
                            }
                            else if (SelectedDesignPreset.SelectedDesignPresetEnum == 6)
                            {
                                if (SelectedDesignUnit.Value == 1)
                                {
                                    startupProjectMessageHelper.FileOpen("DefaultValuesforSoffitOfDeckMember", SelectedDesignUnit, true);
                                }
                                else
                                {
                                    startupProjectMessageHelper.FileOpen("DefaultValuesforSoffitOfDeckMemberMetric", SelectedDesignUnit, true);
                                }
                            }
                            else if (SelectedDesignPreset.SelectedDesignPresetEnum == 7)
                            {
                                // Preset 7 sets the top-of-deck flag before opening its file;
                                // preset 5 clears the same flag.
                                Globals.Default.IsTopoftheDeckSelected = true;
                                if (SelectedDesignUnit.Value == 1)
                                {
                                    startupProjectMessageHelper.FileOpen("DefaultValuesforTopOfDeckMember", SelectedDesignUnit, true);
                                }
                                else
                                {
                                    startupProjectMessageHelper.FileOpen("DefaultValuesforTopOfDeckMemberMetric", SelectedDesignUnit, true);
                                }
                            }
                            else if (SelectedDesignPreset.SelectedDesignPresetEnum == 8)
                            {
                                if (SelectedDesignUnit.Value == 1)
                                {
                                    startupProjectMessageHelper.FileOpen("DefaultValuesforBaseMounted", SelectedDesignUnit, true);
                                }
                                else
                                {
                                    startupProjectMessageHelper.FileOpen("DefaultValuesforBaseMountedMetric", SelectedDesignUnit, true);
                                }
                            }
                            else if (SelectedDesignPreset.SelectedDesignPresetEnum == 9)
                            {
                                if (SelectedDesignUnit.Value == 1)
                                {
                                    startupProjectMessageHelper.FileOpen("DefaultValuesforMasonryCMUWall", SelectedDesignUnit, true);
                                }
                                else
                                {
                                    startupProjectMessageHelper.FileOpen("DefaultValuesforMasonryCMUWallMetric", SelectedDesignUnit, true);
                                }
                            }
                            Logger.InfoAsync("**********************Execution time Ends at*******************: " + DateTime.Now);
                        }
                        catch (Exception ex)
                        {
                            // A failed open is reported in a message box, and the steps below
                            // still run afterwards.
                            WPFMessageBox.Show(LocalizedTexts.LocalizedText.ZalleVo, ex.Message,
                WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                        }


                        // Fills the shared message value with the screen's choices, a fresh GUID
                        // as file id and the current time as both created and updated date.
                        // Project name and address start empty.
                        Messenger.Default.Send<bool>(true, "IsCustomAnchorMenu");
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.DesignDate = DesignDate;
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.DesignName = DesignName;
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.DesignNotes = DesignNotes;
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.SelectedDesignMethod = SelectedDesignMethod;
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.SelectedDesignPreset = (DesignPresets)SelectedDesignPreset.SelectedDesignPresetEnum;
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.SelectedDesignType = SelectedDesignType;
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.SelectedDesignUnit = SelectedDesignUnit;
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.ProjectName = string.Empty;
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.ProjectAddress = string.Empty;
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.FileUniqueID = Guid.NewGuid().ToString();
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.FileCreatedDate = DateTime.Now;
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue.FileUpdatedDate = DateTime.Now;
                        // Sent with an empty path here; BrowseProject sends the opened file's path
                        // on the same message.
                        Messenger.Default.Send<string>(string.Empty, "SelectedFileOpenCompleted");
                        // Opacity is restored through the dispatcher because this code runs on a
                        // worker thread, and WPF elements may only be touched on the thread that
                        // owns them.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            Form.Opacity = 2;
                            Form.VisualModelContainer.Opacity = 2;
                        }));
                    });

                    // The title and the preferences are set on the UI thread right after the task
                    // starts.
                    _setTitle = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<BindDesignNameInTitle>();
                    _setTitle.start(DesignName);
                    // Stores the current lists and selections, so the next StartupProjectViewModel
                    // reads them in its field initializer and LoadValues takes the preferences
                    // branch. This local hides the field, which is not updated here.
                    StartupPreferences preferences = new StartupPreferences
                    {
                        designUnit = SelectedDesignUnit,
                        designPreset = SelectedDesignPreset,
                        designType = SelectedDesignType,
                        designMethod = SelectedDesignMethod,
                        designMethods = DesignMethods,
                        designPresets = DesignPresetsCollection,
                        designTypes = DesignTypes,
                        designUnits = DesignUnits
                    };
                    // Clears the CMU wall's previously chosen family type id when a new design
                    // starts.
                    MasonryCMUWall.Instance._CMUWallBusinessObject.SelectedPrevFamilyTypeId = 0;
                    Application.Current.Properties["StartupPreferences"] = preferences;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while start design click", ex);
            }
        }

        /// <summary>
        /// Clears the unit-switch and new-design flags, then makes the global start-design call.
        /// </summary>
        void OnBrowseProjectClick()
        {
            Logger.DebugAsync("Browse project clicked. Initializing project browse flow.");
            Globals.Default.MainUnitSwitched = false;
            Globals.Default.IsNewDesign = false;

            Globals.OnStartDesignClick();

            Logger.DebugAsync("OnStartDesignClick completed. Project browsing setup done.");
        }

        /// <summary>
        /// Acts only when the command parameter is a StartupProject; any other parameter just
        /// resets the two flags. Exceptions are logged and not shown.
        /// </summary>
        void OnOpenCommandClick(object obj)
        {
            try
            {
                Logger.DebugAsync("OnOpenCommandClick triggered");

                Globals.Default.IsNewDesign = false;
                Globals.Default.MainUnitSwitched = false;

                if (obj != null && obj is StartupProject)
                {
                    Globals.Default.IsNewDesign = false;
                    OpenProject((StartupProject)obj);
                }

                Logger.DebugAsync("OpenProject method called");
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while open command click", ex);
            }
        }

        /// <summary>
        /// Sets the application-start flag, which IsOnStartUp reads, and opens the selected recent
        /// file when the list selection is a RecentFileContent. Errors are logged and shown as a
        /// localized loading error.
        /// </summary>
        internal void OpenProject(StartupProject project)
        {
            try
            {
                Logger.DebugAsync("OpenProject called from StartupViewModel");

                Globals.Default.IsApplicationStart = true;

                if (project.listViewRecentFiles.SelectedItem != null && project.listViewRecentFiles.SelectedItem is RecentFileContent)
                {
                    BrowseProject(project.listViewRecentFiles.SelectedItem as RecentFileContent);
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while OpenProject in startupVM", ex);
                WPFMessageBox.Show(LocalizedTexts.LocalizedText.ZalleVo, LocalizedTexts.LocalizedText.LoadingError,
                                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Validates the path, reads the file on a thread-pool thread and hands the content to the
        /// message helper on a further background task. As an async void method, it tells callers
        /// nothing about when it ends. Each failure inside goes to ProjectFileOpenErrorHandler
        /// instead of being thrown. fromStartupScreen adds the top-of-deck flag and the global
        /// start-design call.
        /// </summary>
        internal async void BrowseProject(RecentFileContent fileContent, bool fromStartupScreen = true)
        {
            // A null fileContent gives a null path, which goes to the validator like any other
            // path.
            var filePath = fileContent?.FilePath;
            if (!TryValidateProjectFile(filePath))
            {
                return;
            }

            SerializedContent loadedContent;
            try
            {
                // Loading and the preset check share one try block, so an exception from either
                // one ends the method right after the error handler runs.
                loadedContent = await Task.Run(() =>
                {
                    using (Repository repository = new Repository())
                    {
                        var loaded = repository.Load(filePath);
                        FeatureFlags.ValidateDesignPreset(loaded.Presets);
                        return loaded;
                    }
                });
            }
            catch (Exception ex)
            {
                ProjectFileOpenErrorHandler.Handle(Logger, filePath, ex);
                return;
            }
            var content = loadedContent;

            try
            {
                Logger.DebugAsync("BrowseProject started");

                Globals.Default.IsApplicationStart = true;
                if (fromStartupScreen)
                {
                    // The file's preset decides the top-of-deck flag before the global start call
                    // runs.
                    if (fileContent.Presets == DesignPresets.TopoftheDeckMember)
                    {
                        Globals.Default.IsTopoftheDeckSelected = true;
                    }
                    else
                    {
                        Globals.Default.IsTopoftheDeckSelected = false;
                    }
                    Globals.OnStartDesignClick();


                }
                // The open runs off the UI thread, so dimming and restoring go through the
                // dispatcher.
                var Form = Application.Current.Windows[0] as MainWindow;
                Task.Factory.StartNew(() =>
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Form.VisualModelContainer.Opacity = 0.20;
                    }));
                    try
                    {


                        // Builds the shared message value from the file content. The preset it
                        // reports is written back into the recent-file entry before the insert, so
                        // the recent list holds the preset actually loaded.
                        StartupProjectMessageHelper.Instance.StartupProjectMessageValue = new StartupProjectMessageHelper().FileOpenContent(content, null, false);
                        Globals.Default.FilePathName = filePath;
                        fileContent.Presets = StartupProjectMessageHelper.Instance.StartupProjectMessageValue.SelectedDesignPreset;
                        _recentFileList.InsertFile(fileContent);
                        Logger.DebugAsync("StartupProjectMessage set and file inserted");
                        // The file path is sent twice: once on SelectedFileOpenCompleted and once
                        // as a menu-bar file path message.
                        Messenger.Default.Send<string>(filePath, "SelectedFileOpenCompleted");
                        Messenger.Default.Send<TORMEREXMenuBarFilePath>(new TORMEREXMenuBarFilePath { FilePath = filePath });
                    }
                    catch (Exception ex)
                    {
                        ProjectFileOpenErrorHandler.Handle(Logger, filePath, ex);
                    }

                    // Restored after both success and failure. This includes the result container,
                    // which the start-design path does not touch.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Form.Opacity = 2;
                        Form.VisualModelContainer.Opacity = 2;
                        Form.ResultContainer.Opacity = 2;
                    }));
                });

                // The title uses the file's display path rather than the design name.
                _setTitle = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<BindDesignNameInTitle>();
                _setTitle.start(fileContent.DisplayPath);
                Logger.DebugAsync("Title set with project name");
            }
            catch (Exception ex)
            {
                ProjectFileOpenErrorHandler.Handle(Logger, filePath, ex);
            }
        }

        /// <summary>
        /// Turns any exception from ProjectFilePathValidator into false after passing it to the
        /// error handler, so BrowseProject can stop without catching it.
        /// </summary>
        private bool TryValidateProjectFile(string filePath)
        {
            try
            {
                ProjectFilePathValidator.Validate(filePath);
                return true;
            }
            catch (Exception ex)
            {
                ProjectFileOpenErrorHandler.Handle(Logger, filePath, ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the live list from the recent-file store. Inserts made by BrowseProject raise no
        /// change notification for this property.
        /// </summary>
        public List<RecentFileContent> RecentFileContentList
        {
            get { return _recentFileList.RecentFiles; }
        }

        /// <summary>
        /// Like most plain setters here, it stores the value only when it differs but raises a
        /// notification on every assignment. SelectedDesignType sets it to 0 after reloading
        /// presets.
        /// </summary>
        public int SelectedIndexDesignPresets
        {
            get { return _selectedIndexDesignPresets; }
            set
            {
                if (value != _selectedIndexDesignPresets)
                    _selectedIndexDesignPresets = value;

                RaisePropertyChanged("SelectedIndexDesignPresets");
            }
        }
        /// <summary>
        /// True while Globals.Default.IsApplicationStart is false. OnStartDesignClick sets that
        /// flag to false; OpenProject and BrowseProject set it to true. This property raises no
        /// change notification of its own.
        /// </summary>
        public bool IsOnStartUp
        {
            get { return Globals.Default.IsApplicationStart == false; }
        }

        /// <summary>
        /// Localized label, read again on each get.
        /// </summary>
        public string NewImageInserted
        {
            get { return LocalizedTexts.LocalizedText.New; }

        }
        public int SelectedIndexDesignType
        {
            get { return _selectedIndexDesignType; }
            set
            {
                if (value != _selectedIndexDesignType)
                    _selectedIndexDesignType = value;

                RaisePropertyChanged("SelectedIndexDesignType");
            }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value != _selectedIndex)
                    _selectedIndex = value;

                RaisePropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Every assignment, even of the same text, validates the name, raises ErrorsChanged and
        /// copies the value to Globals.Default.DesignName. It also copies the value to the business
        /// object of the preset held in Globals; presets not listed keep their names.
        /// TopoftheDeckMember writes to the rectangular slab object, the same one RectangularSlab
        /// uses.
        /// </summary>
        public string DesignName
        {
            get { return _designName; }
            set
            {
                if (value != _designName)
                    _designName = value;
                // Validation reads the property after the store above. A result without a "Values"
                // section leaves the previous error list in place.
                _PropertyErrors1[nameof(DesignName)] = PIRValidations.ValidateDesignName(DesignName);
                foreach (var item in _PropertyErrors1["DesignName"])
                {
                    if (item.Key == "Values")
                        _PropertyErrors[nameof(DesignName)] = item.Value;
                }
                ErrorsChanged(this, new DataErrorsChangedEventArgs(nameof(DesignName)));
                Globals.Default.DesignName = value;

                switch (Globals.Default.SelectedDesignPreset)
                {
                    case DesignPresets.LapSplice:
                        LapSplice.Instance._lapspliceBusinessObject.DesignName = value;
                        break;
                    case DesignPresets.ShearDowels:
                        ShearDowels.Instance._shearDowelsBusinessObject.DesignName = value;
                        break;
                    case DesignPresets.SpecialStructuralWall:
                        SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.DesignName = value;
                        break;
                    case DesignPresets.SpecialMomentFrame:
                        SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.DesignName = value;
                        break;
                    case DesignPresets.StarterBar:
                        StarterBar.Instance._starterBarBusinessObject.DesignName = value;
                        break;
                    case DesignPresets.RectangularSlab:
                        RectangularSlab.Instance._rectangularSlabBusinessObject.DesignName = value;
                        break;
                    case DesignPresets.SoffitOfDeckMember:
                        SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.DesignName = value;
                        break;
                    case DesignPresets.TopoftheDeckMember:
                        RectangularSlab.Instance._rectangularSlabBusinessObject.DesignName = value;
                        break;
                    case DesignPresets.MasonaryCMUWall:
                        MasonryCMUWall.Instance._CMUWallBusinessObject.DesignName = value;
                        break;
                    default:
                        break;
                }
                RaisePropertyChanged("DesignName");
            }
        }

        /// <summary>
        /// Unlike the other setters, this one raises a notification only on an actual change.
        /// </summary>
        public DateTime? DesignDate
        {
            get { return _designDate; }
            set
            {
                if (_designDate != value)
                {
                    _designDate = value;
                    RaisePropertyChanged("DesignDate");
                }
            }
        }

        public ObservableCollection<DesignMethod> DesignMethods
        {
            get
            {
                return _designMethods;
            }
            set
            {
                if (value != _designMethods)
                    _designMethods = value;

                RaisePropertyChanged("DesignMethods");
            }
        }

        /// <summary>
        /// Expects a non-null value, because its Value and Name are copied into Globals.Default
        /// before any check. With no stored preferences, it rebuilds units, unit, types, type and
        /// preset for the chosen method. The globals are written first because the
        /// SelectedDesignUnit setter reads CurrentDesignMethodValue while this cascade runs.
        /// </summary>
        public DesignMethod SelectedDesignMethod
        {
            get
            {
                return _selectedDesignMethod;
            }
            set
            {


                if (value != _selectedDesignMethod)
                    _selectedDesignMethod = value;

                RaisePropertyChanged("SelectedDesignMethod");
                Globals.Default.SelectedDesignMethod = value;
                Globals.Default.CurrentDesignMethodValue = value.Value;
                Globals.Default.CurrentDesignMethodName = value.Name;
                if (preferences == null)
                {

                    // Method 4 keeps all units and selects unit 2, with types 1 and 2. Methods 3
                    // and 38 keep only unit 2 and type 1. Method 40 keeps all units and selects
                    // unit 1, with types 1, 2, 3 and 5. Method 57 selects unit 2 with types 1 and
                    // 2. Method 2 and any other method select unit 1 with types 1 to 4. Every
                    // branch ends on type 1 and the RectangularSlab preset.
                    if (value.Value == 4)
                    {
                        DesignUnits = DesignUnit.LoadDesignUnits().ToList().ToObservableCollection();
                        // Setting the unit runs its own setter, which rebuilds DesignTypes and
                        // picks type 1 and the RectangularSlab preset. Method 4 is the exception,
                        // since its unit setter skips that step. The lines below then set these
                        // values again from this method's list.
                        SelectedDesignUnit = DesignUnits.FirstOrDefault(t => t.Value == 2);
                        DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1 || t.Value == 2).ToList().ToObservableCollection();
                        SelectedDesignType = DesignTypes.FirstOrDefault(t => t.Value == 1);
                        SelectedDesignPreset = DesignPreset.LoadDesignPresets().FirstOrDefault(t => t.SelectedDesignPresetEnum == (int)DesignPresets.RectangularSlab);
                    }
                    else if (value.Value == 3 || value.Value == 38)
                    {
                        DesignUnits = DesignUnit.LoadDesignUnits().Where(t => t.Value == 2).ToList().ToObservableCollection();
                        SelectedDesignUnit = DesignUnits.FirstOrDefault(t => t.Value == 2);
                        DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1).ToList().ToObservableCollection();
                        SelectedDesignType = DesignTypes.FirstOrDefault(t => t.Value == 1);
                        SelectedDesignPreset = DesignPreset.LoadDesignPresets().FirstOrDefault(t => t.SelectedDesignPresetEnum == (int)DesignPresets.RectangularSlab);
                    }
                    else if (value.Value == 40)
                    {
                        DesignUnits = DesignUnit.LoadDesignUnits().ToList().ToObservableCollection();
                        SelectedDesignUnit = DesignUnits.FirstOrDefault(t => t.Value == 1);
                        // With the masonry flag off, the DesignTypes setter drops type 5, so for
                        // method 40 the list ends up holding types 1, 2 and 3.
                        DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1 || t.Value == 2 || t.Value == 3 || t.Value == 5).ToList().ToObservableCollection();
                        SelectedDesignType = DesignTypes.FirstOrDefault(t => t.Value == 1);
                        SelectedDesignPreset = DesignPreset.LoadDesignPresets().FirstOrDefault(t => t.SelectedDesignPresetEnum == (int)DesignPresets.RectangularSlab);
                    }
                    else if (value.Value == 57)
                    {
                        DesignUnits = DesignUnit.LoadDesignUnits().ToList().ToObservableCollection();
                        SelectedDesignUnit = DesignUnits.FirstOrDefault(t => t.Value == 2);
                        DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1 || t.Value == 2).ToList().ToObservableCollection();
                        SelectedDesignType = DesignTypes.FirstOrDefault(t => t.Value == 1);
                        SelectedDesignPreset = DesignPreset.LoadDesignPresets().FirstOrDefault(t => t.SelectedDesignPresetEnum == (int)DesignPresets.RectangularSlab);
                    }
                    else if (value.Value == 2)
                    {
                        DesignUnits = DesignUnit.LoadDesignUnits().ToList().ToObservableCollection();
                        SelectedDesignUnit = DesignUnits.FirstOrDefault(t => t.Value == 1);
                        DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 4 || t.Value == 1 || t.Value == 2 || t.Value == 3).ToList().ToObservableCollection();
                        SelectedDesignType = DesignTypes.FirstOrDefault(t => t.Value == 1);
                        SelectedDesignPreset = DesignPreset.LoadDesignPresets().FirstOrDefault(t => t.SelectedDesignPresetEnum == (int)DesignPresets.RectangularSlab);
                    }
                    else
                    {
                        DesignUnits = DesignUnit.LoadDesignUnits().ToList().ToObservableCollection();
                        SelectedDesignUnit = DesignUnits.FirstOrDefault(t => t.Value == 1);
                        DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 4 || t.Value == 1 || t.Value == 2 || t.Value == 3).ToList().ToObservableCollection();
                        SelectedDesignType = DesignTypes.FirstOrDefault(t => t.Value == 1);
                        SelectedDesignPreset = DesignPreset.LoadDesignPresets().FirstOrDefault(t => t.SelectedDesignPresetEnum == (int)DesignPresets.RectangularSlab);
                    }
                }

            }
        }

        public ObservableCollection<DesignUnit> DesignUnits
        {
            get
            {
                return _designUnits;
            }
            set
            {
                // Stored only when the reference differs, but the notification is raised on every
                // assignment.
                if (value != _designUnits)
                {
                    _designUnits = value;
                }

                RaisePropertyChanged("DesignUnits");
            }
        }

        /// <summary>
        /// Globals.Default.SelectedDesignUnit follows only a changed, non-null unit. With no stored
        /// preferences and a method other than 4, the type list is rebuilt from the unit and the
        /// current method, and then type 1 and the RectangularSlab preset are selected.
        /// </summary>
        public DesignUnit SelectedDesignUnit
        {
            get
            {
                return _selectedDesignUnit;
            }
            set
            {
                if (value != _selectedDesignUnit)
                {
                    _selectedDesignUnit = value;
                    if (value != null)
                    {
                        Globals.Default.SelectedDesignUnit = value.Value;
                    }
                }

                RaisePropertyChanged("SelectedDesignUnit");
                if (preferences == null && Globals.Default.CurrentDesignMethodValue != 4)
                {
                    if (SelectedDesignUnit != null)
                    {
                        // For methods 40, 2 and the default case, unit Value 1 allows more types
                        // than other units. For example, method 40 with unit 1 gives types 1, 2, 3
                        // and 5, while unit 2 gives 1, 2 and 5. Methods 3, 38 and 57 get the same
                        // list for every unit.
                        if (SelectedDesignUnit.Value == 1)
                        {
                            if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                            {
                                DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1).ToList().ToObservableCollection();
                            }
                            else if (Globals.Default.CurrentDesignMethodValue == 40)
                            {
                                DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1 || t.Value == 2 || t.Value == 3 || t.Value == 5 ).ToList().ToObservableCollection();

                            }
                            else if (Globals.Default.CurrentDesignMethodValue == 57)
                            {
                                DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1 || t.Value == 2).ToList().ToObservableCollection();

                            }
                            else if (Globals.Default.CurrentDesignMethodValue == 2)
                            {
                                DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1 || t.Value == 2 || t.Value == 3 || t.Value == 4).ToList().ToObservableCollection();
                            }
                            else
                            {
                                DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 4 || t.Value == 1 || t.Value == 2 || t.Value == 3).ToList().ToObservableCollection();
                            }
                        }
                        else if (Globals.Default.CurrentDesignMethodValue == 3 || Globals.Default.CurrentDesignMethodValue == 38)
                        {
                            DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1).ToList().ToObservableCollection();
                        }
                        else if (Globals.Default.CurrentDesignMethodValue == 40)
                        {
                            DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1 || t.Value == 2 || t.Value == 5).ToList().ToObservableCollection();
                        }
                        else if (Globals.Default.CurrentDesignMethodValue == 2)
                        {
                            DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1 || t.Value == 2 || t.Value == 4).ToList().ToObservableCollection();
                        }
                        else if (Globals.Default.CurrentDesignMethodValue == 57)
                        {
                            DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 1 || t.Value == 2 ).ToList().ToObservableCollection();
                        }
                        else
                        {
                            DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 4 || t.Value == 1 || t.Value == 2).ToList().ToObservableCollection();

                        }

                    }
                    // Runs even when the unit is null, and then selects type 1 from whatever
                    // DesignTypes already holds.
                    SelectedDesignType = DesignTypes.FirstOrDefault(t => t.Value == 1);
                    SelectedDesignPreset = DesignPreset.LoadDesignPresets().FirstOrDefault(t => t.SelectedDesignPresetEnum == (int)DesignPresets.RectangularSlab);
                }
            }
        }

        public ObservableCollection<DesignType> DesignTypes
        {
            get
            {
                return _designTypes;
            }
            set
            {
                // Every assigned list passes through FilterDesignTypesForMasonryFlag, which
                // returns a new collection, so the backing field is replaced on each set.
                ObservableCollection<DesignType> filteredTypes = FilterDesignTypesForMasonryFlag(value);
                if (filteredTypes != _designTypes)
                    _designTypes = filteredTypes;

                RaisePropertyChanged("DesignTypes");
            }
        }

        /// <summary>
        /// A non-null type is copied to Globals.Default.DesignType. With no stored preferences, its
        /// presets are also loaded into DesignPresetsCollection and the preset index is reset to 0.
        /// A null type only raises the notification.
        /// </summary>
        public DesignType SelectedDesignType
        {
            get
            {
                return _selectedDesigntype;
            }
            set
            {
                if (value != _selectedDesigntype)
                    _selectedDesigntype = value;

                RaisePropertyChanged("SelectedDesignType");

                if (value != null)
                {
                    Globals.Default.DesignType = SelectedDesignType.Value;


                    // LoadDesignPreset
                    if (preferences == null)
                    {
                        LoadDesignPresets(SelectedDesignType);
                        SelectedIndexDesignPresets = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Plain store. OnStartDesignClick uses the preset's SelectedDesignPresetEnum to pick the
        /// file to open.
        /// </summary>
        public DesignPreset SelectedDesignPreset
        {
            get
            {
                return _selectedDesignPreset;
            }
            set
            {
                if (value != _selectedDesignPreset)
                    _selectedDesignPreset = value;

                RaisePropertyChanged("SelectedDesignPreset");
            }
        }

        public ObservableCollection<DesignPreset> DesignPresetsCollection
        {
            get
            {
                return _designPresetsCollection;
            }
            set
            {
                if (value != _designPresetsCollection)
                    _designPresetsCollection = value;

                RaisePropertyChanged("DesignPresetsCollection");
            }
        }

        /// <summary>
        /// Copied into the shared message value when a design is started.
        /// </summary>
        public string DesignNotes
        {
            get
            {
                return _designNotes;
            }
            set
            {
                if (value != _designNotes)
                    _designNotes = value;

                RaisePropertyChanged("DesignNotes");
            }
        }

        public string NewsImage
        {
            get
            {
                return _newsImage;
            }
            set
            {
                if (value != _newsImage)
                    _newsImage = value;

                RaisePropertyChanged("NewsImage");
            }
        }

        public string NewsImage1
        {
            get
            {
                return _newsImage1;
            }
            set
            {
                if (value != _newsImage1)
                    _newsImage1 = value;

                RaisePropertyChanged("NewsImage1");
            }
        }
        public string NewsImage2
        {
            get
            {
                return _newsImage2;
            }
            set
            {
                if (value != _newsImage2)
                    _newsImage2 = value;

                RaisePropertyChanged("NewsImage2");
            }
        }
        public string NewsImage3
        {
            get
            {
                return _newsImage3;
            }
            set
            {
                if (value != _newsImage3)
                    _newsImage3 = value;

                RaisePropertyChanged("NewsImage3");
            }
        }
        public string NewsImage4
        {
            get
            {
                return _newsImage4;
            }
            set
            {
                if (value != _newsImage4)
                    _newsImage4 = value;

                RaisePropertyChanged("NewsImage4");
            }
        }
        public string NewsImage5
        {
            get
            {
                return _newsImage5;
            }
            set
            {
                if (value != _newsImage5)
                    _newsImage5 = value;

                RaisePropertyChanged("NewsImage5");
            }
        }

        public List<byte[]> NewNewsImage
        {
            get
            {
                return _newNewsImage;
            }
            set
            {
                if (value != _newNewsImage)
                    _newNewsImage = value;

                RaisePropertyChanged("NewNewsImage");
            }
        }

        /// <summary>
        /// Filled by getLangBasedImages from the first chosen news entry; the five properties after
        /// it take entries two to six.
        /// </summary>
        public byte[] NewNewsImage1
        {
            get
            {
                return _newNewsImage1;
            }
            set
            {
                if (value != _newNewsImage1)
                    _newNewsImage1 = value;

                RaisePropertyChanged("NewNewsImage1");
            }
        }
        public byte[] NewNewsImage2
        {
            get
            {
                return _newNewsImage2;
            }
            set
            {
                if (value != _newNewsImage2)
                    _newNewsImage2 = value;

                RaisePropertyChanged("NewNewsImage2");
            }
        }
        public byte[] NewNewsImage3
        {
            get
            {
                return _newNewsImage3;
            }
            set
            {
                if (value != _newNewsImage3)
                    _newNewsImage3 = value;

                RaisePropertyChanged("NewNewsImage3");
            }
        }
        public byte[] NewNewsImage4
        {
            get
            {
                return _newNewsImage4;
            }
            set
            {
                if (value != _newNewsImage4)
                    _newNewsImage4 = value;

                RaisePropertyChanged("NewNewsImage4");
            }
        }
        public byte[] NewNewsImage5
        {
            get
            {
                return _newNewsImage5;
            }
            set
            {
                if (value != _newNewsImage5)
                    _newNewsImage5 = value;

                RaisePropertyChanged("NewNewsImage5");
            }
        }

        public byte[] NewNewsImage6
        {
            get
            {
                return _newNewsImage6;
            }
            set
            {
                if (value != _newNewsImage6)
                    _newNewsImage6 = value;

                RaisePropertyChanged("NewNewsImage6");
            }
        }
        public List<NewsData> NewsImagedata
        {
            get
            {
                return _newsdata;
            }
            set
            {
                if (value != _newsdata)
                    _newsdata = value;

                RaisePropertyChanged("NewsImagedata");
            }
        }

        /// <summary>
        /// Visible only when the first chosen news entry's newsImageAdded is true; the five flags
        /// after it follow entries two to six in the same way.
        /// </summary>
        public Visibility NewImageAdded1
        {
            get
            {
                return _newImageAdded1;
            }
            set
            {
                if (value != _newImageAdded1)
                    _newImageAdded1 = value;

                RaisePropertyChanged("NewImageAdded1");
            }
        }
        public Visibility NewImageAdded2
        {
            get
            {
                return _newImageAdded2;
            }
            set
            {
                if (value != _newImageAdded2)
                    _newImageAdded2 = value;

                RaisePropertyChanged("NewImageAdded2");
            }
        }
        public Visibility NewImageAdded3
        {
            get
            {
                return _newImageAdded3;
            }
            set
            {
                if (value != _newImageAdded3)
                    _newImageAdded3 = value;

                RaisePropertyChanged("NewImageAdded3");
            }
        }
        public Visibility NewImageAdded4
        {
            get
            {
                return _newImageAdded4;
            }
            set
            {
                if (value != _newImageAdded4)
                    _newImageAdded4 = value;

                RaisePropertyChanged("NewImageAdded4");
            }
        }
        public Visibility NewImageAdded5
        {
            get
            {
                return _newImageAdded5;
            }
            set
            {
                if (value != _newImageAdded5)
                    _newImageAdded5 = value;

                RaisePropertyChanged("NewImageAdded5");
            }
        }
        public Visibility NewImageAdded6
        {
            get
            {
                return _newImageAdded6;
            }
            set
            {
                if (value != _newImageAdded6)
                    _newImageAdded6 = value;

                RaisePropertyChanged("NewImageAdded6");
            }
        }
        /// <summary>
        /// Returns the stored list for the property, or null when no list was ever stored under
        /// that name.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            return null;
        }

        /// <summary>
        /// True when at least one stored error list is non-null, whether or not it holds items. For
        /// example, a DesignName entry holding an empty list still counts as an error.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return PropertyErrorsPresent();
            }
        }

        private bool PropertyErrorsPresent()
        {
            bool present = false;
            // Stops at the first key whose list is non-null.
            foreach (string key in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[key] != null)
                {
                    present = true;
                    break;
                }
            }
            return present;
        }

        #region private methods
        /// <summary>
        /// Hides all six new-image markers before the news images load, then fills the lists. With
        /// stored preferences, the stored lists and selections are copied in. Without them,
        /// defaults are built, and selecting the method runs the cascade in SelectedDesignMethod.
        /// </summary>
        void LoadValues()
        {
            NewImageAdded1 = Visibility.Hidden;
            NewImageAdded2 = Visibility.Hidden;
            NewImageAdded3 = Visibility.Hidden;
            NewImageAdded4 = Visibility.Hidden;
            NewImageAdded5 = Visibility.Hidden;
            NewImageAdded6 = Visibility.Hidden;

            DynamicNewsImages();
            if (preferences != null)
            {
                // Lists are assigned before selections. With preferences set, none of these
                // setters rebuilds another list.
                DesignMethods = preferences.designMethods;

                DesignUnits = preferences.designUnits;

                DesignTypes = preferences.designTypes;
                DesignPresetsCollection = preferences.designPresets;

                SelectedDesignMethod = preferences.designMethod;
                SelectedDesignUnit = preferences.designUnit;
                SelectedDesignType = preferences.designType;
                SelectedDesignPreset = preferences.designPreset;
            }
            else
            {
                DesignMethods = GetDesignMethods.LoadDesignMethods();

                DesignUnits = DesignUnit.LoadDesignUnits();

                // Types 1 to 4 form the default list. Presets are first loaded for the first type
                // in that list, and selecting type 1 later loads them again.
                DesignTypes = DesignType.LoadDesignTypes().Where(t => t.Value == 4 || t.Value == 1 || t.Value == 2 || t.Value == 3).ToList().ToObservableCollection();
                int? SlctDesignType = DesignTypes.FirstOrDefault().Value;
                DesignPresetsCollection = DesignPreset.LoadDesignPresets().Where(t => t.SelectedDesignType == SlctDesignType).ToList().ToObservableCollection();
                int DefaultDesignMethodVal = 0;
                // The default method is 40 when the Environment app setting is exactly "Beta", and
                // 2 otherwise. A profile country can override this default.
                if (ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    DefaultDesignMethodVal = 40;
                }
                else
                {
                    DefaultDesignMethodVal = 2;
                }
                if (Globals.Default.ProfileInformation != null && !string.IsNullOrEmpty(Globals.Default.ProfileInformation.Country))
                {
                    // The country is upper-cased before matching, so "canada" becomes "CANADA" and
                    // selects method 4. Australia and New Zealand pick method 38, United States of
                    // America picks 40, and any other country picks the default.
                    switch (Globals.Default.ProfileInformation.Country.ToUpper())
                    {
                        case "AUSTRALIA":
                        case "NEW ZEALAND":
                            SelectedDesignMethod = DesignMethods.FirstOrDefault(t => t.Value == 38);
                            break;
                        case "CANADA":
                            SelectedDesignMethod = DesignMethods.FirstOrDefault(t => t.Value == 4);
                            break;
                        case "UNITED STATES OF AMERICA":
                            SelectedDesignMethod = DesignMethods.FirstOrDefault(t => t.Value == 40);
                            break;
                        default:
                            SelectedDesignMethod = DesignMethods.FirstOrDefault(t => t.Value == DefaultDesignMethodVal);
                            break;
                    }
                }
                else
                {
                    SelectedDesignMethod = DesignMethods.FirstOrDefault(t => t.Value == DefaultDesignMethodVal);
                }

                // Runs after the method cascade, so type 1 and the RectangularSlab preset are
                // selected again from the final list.
                SelectedDesignType = DesignTypes.FirstOrDefault(t => t.Value == 1);
                SelectedDesignPreset = DesignPreset.LoadDesignPresets().FirstOrDefault(t => t.SelectedDesignPresetEnum == (int)DesignPresets.RectangularSlab);
            }

        }


        /// <summary>
        /// Picks the source of the news images. The product-selector API is used only outside the
        /// Beta environment, with an active internet connection and the global connection flag set,
        /// and only when it returns at least one entry. Every other case reads the local database.
        /// Any exception is logged, and the tiles keep what they already had.
        /// </summary>
        private void DynamicNewsImages()
        {
            try
            {
                if (_analyticsRepository == null)
                {
                    // Resolved only once and kept in the static field for later instances.
                    _analyticsRepository = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<IAnalyticsRepository>();
                }
                RequestHandler requestHandler = new RequestHandler();

                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    _analyticsRepository.GetLatestNewsImages();

                    if (Utilities.IsActiveInternetConnection())
                    {
                        if (Globals.Default.IsPSConnectionAvailable)
                        {
                            var newsInfoFromAPI = requestHandler.GetNewsDataFromProductSelector();
                            if (newsInfoFromAPI != null && newsInfoFromAPI.Count > 0)
                            {
                                loadImages(newsInfoFromAPI);
                            }
                            else
                            {
                                loadImagesFromLocalSDF();
                            }
                        }
                        else
                        {
                            loadImagesFromLocalSDF();
                        }
                    }
                    else
                    {
                        loadImagesFromLocalSDF();
                    }
                }
                else
                {
                    loadImagesFromLocalSDF();
                }


            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while loading dynamic news images in startup page : DynamicImages()", ex);
            }
        }
        /// <summary>
        /// Reads the latest news rows through a new AnalyticsRepository, held in a local variable
        /// that hides the static field. The id, image, language, sequence, active flag and
        /// modification data are copied into NewsData, and the entries are passed on only when at
        /// least one row was read. newsImageAdded is not copied from the rows.
        /// </summary>
        private void loadImagesFromLocalSDF()
        {
            AnalyticsRepository _analyticsRepository = new AnalyticsRepository();
            List<NewsData> data = new List<NewsData>();
            List<GetLatestNewsImagesView> newsInfoFromLocalDB = _analyticsRepository.GetLatestNewsImages();
            foreach (var news in newsInfoFromLocalDB)
            {
                NewsData newsInfo = new NewsData();
                newsInfo.id = news.ID;
                newsInfo.image = news.Image;
                newsInfo.language = news.Language;
                newsInfo.sequence = news.Sequence;
                newsInfo.isActive = news.IsActive;
                newsInfo.modified = news.Modified;
                newsInfo.modifiedBy = news.ModifiedBy;
                data.Add(newsInfo);
            }
            if (data != null && newsInfoFromLocalDB.Count > 0)
            {
                loadImages(data);
            }
        }

        /// <summary>
        /// Uses only the entries in the current language when there are at least six of them, and
        /// otherwise the whole list. For example, 10 entries with 4 in the current language fall
        /// back to all 10, while 7 in the current language use just those 7.
        /// </summary>
        private void loadImages(List<NewsData> newsInfo)
        {
            try
            {
                // Cultures gives several names to one language, so the language is taken by its value.
                Languages lang = (Languages)(int)Globals.Default.CurrentCulture;
                // Each entry's language field is compared as an int with this value.
                int langData = (int)lang;
                List<NewsData> langFilteredData = newsInfo != null ? newsInfo.Where(x => x.language == langData).ToList() : null;

                if (langFilteredData.Count >= 6)
                {
                    getLangBasedImages(langFilteredData);
                }
                else
                {
                    getLangBasedImages(newsInfo);
                }

            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while loading News Images from API : loadImages()", ex);
            }
        }

        /// <summary>
        /// Sets the six markers first, then the six tile images from the first six entries in list
        /// order. An empty list changes nothing, so the markers stay hidden as LoadValues left
        /// them.
        /// </summary>
        private void getLangBasedImages(List<NewsData> langFilteredData)
        {
            try
            {
                if (langFilteredData.Count > 0)
                {
                    diplayNewImageIndicator(langFilteredData);
                    NewNewsImage1 = langFilteredData[0]?.image;
                    NewNewsImage2 = langFilteredData[1]?.image;
                    NewNewsImage3 = langFilteredData[2]?.image;
                    NewNewsImage4 = langFilteredData[3]?.image;
                    NewNewsImage5 = langFilteredData[4]?.image;
                    NewNewsImage6 = langFilteredData[5]?.image;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while loading images based on global language selection: getLangBasedImages()", ex);
            }
        }

        /// <summary>
        /// Each marker becomes Visible only when its entry exists and that entry's newsImageAdded
        /// is exactly true. A null entry, or a false or missing flag, hides the marker.
        /// </summary>
        private void diplayNewImageIndicator(List<NewsData> news)
        {
            if (news[0]?.newsImageAdded == true)
            {
                NewImageAdded1 = Visibility.Visible;
            }
            else
            {
                NewImageAdded1 = Visibility.Hidden;
            }
            if (news[1]?.newsImageAdded == true)
            {
                NewImageAdded2 = Visibility.Visible;
            }
            else
            {
                NewImageAdded2 = Visibility.Hidden;
            }
            if (news[2]?.newsImageAdded == true)
            {
                NewImageAdded3 = Visibility.Visible;
            }
            else
            {
                NewImageAdded3 = Visibility.Hidden;
            }
            if (news[3]?.newsImageAdded == true)
            {
                NewImageAdded4 = Visibility.Visible;
            }
            else
            {
                NewImageAdded4 = Visibility.Hidden;
            }
            if (news[4]?.newsImageAdded == true)
            {
                NewImageAdded5 = Visibility.Visible;
            }
            else
            {
                NewImageAdded5 = Visibility.Hidden;
            }
            if (news[5]?.newsImageAdded == true)
            {
                NewImageAdded6 = Visibility.Visible;
            }
            else
            {
                NewImageAdded6 = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Keeps the presets whose SelectedDesignType equals the type's Value. On failure the error
        /// is logged, a localized loading error is shown, and the collection keeps its previous
        /// value.
        /// </summary>
        void LoadDesignPresets(DesignType selectedDesignType)
        {
            try
            {
                DesignPresetsCollection = DesignPreset.LoadDesignPresets().Where(t => t.SelectedDesignType == selectedDesignType.Value).ToList().ToObservableCollection();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while load design preset -LoadDesignPresets()", ex);
                WPFMessageBox.Show(LocalizedTexts.LocalizedText.Error, LocalizedTexts.LocalizedText.LoadingError,
                WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);

            }
        }

        /// <summary>
        /// Always returns a new collection; with the masonry flag off, entries with Value 5 are
        /// left out. For example, values 1, 2, 3 and 5 give 1, 2 and 3 with the flag off, and all
        /// four with it on.
        /// </summary>
        private ObservableCollection<DesignType> FilterDesignTypesForMasonryFlag(IEnumerable<DesignType> source)
        {
            if (!FeatureFlags.IsMasonryModuleEnabled)
                return source.Where(t => t.Value != MasonryDesignType).ToList().ToObservableCollection();

            return source.ToList().ToObservableCollection();
        }
        #endregion

        /// <summary>
        /// This class's own PropertyChanged event, which RaisePropertyChanged raises with the given
        /// property name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
