/*
 * Hosts the menu bar's code-behind and wires it to the rest of the application when it is
 * constructed. Construction resolves the logger, repositories and view model, registers messenger
 * handlers for file paths, the custom anchor form, language reloads, the heat-map window and the
 * analytics version, and binds the New, Open, Save and Save As commands. Outside the Beta
 * environment it also starts a 15-minute timer. Each tick uploads locally queued design analytics,
 * retries stored failed registrations, refreshes an encrypted logging key and uploads usage
 * counts, deleting each local record only after its upload succeeds. The file state (Filepath,
 * _IsFileNamed, _IsFileLoaded) is shared between the file-path message handler, FileNew and the
 * Save command guards.
 */
using DevExpress.Xpf.Docking;
using Newtonsoft.Json;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Services.Request;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Interaction logic for TORMEREXMenuBar.xaml
    /// </summary>
    public partial class TORMEREXMenuBar : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Indicates whether the language change is in progress to prevent language changes during critical operations
        /// </summary>
        private bool isLangChange = false;

        /// <summary>
        /// Holds reference to the current visual model control for processing and analysis
        /// </summary>
        private System.Windows.Controls.Control _visualModel;

        /// <summary>
        /// Contains the report summary information or control object for design documentation
        /// </summary>
        private System.Windows.Controls.Control _reportSummary;
        /// <summary>
        /// Constant string used to represent when no file path is available
        /// </summary>
        const string NoFile = "No file";

        /// <summary>
        /// Default file name used for new projects without a saved file
        /// </summary>
        const string NewFile = "Project1";

        /// <summary>
        /// Indicates whether a file has been named and saved to disk
        /// </summary>
        private bool _IsFileNamed;

        /// <summary>
        /// Indicates whether a file has been successfully loaded into the application
        /// </summary>
        private bool _IsFileLoaded;

        /// <summary>
        /// Represents a custom dialog for displaying information or prompting user input
        /// </summary>
        private DALRONO.TORMEREX.UIPresentation.Utility.ICustomContentDialog dialog = null;

        /// <summary>
        /// Stores the version information of the currently installed application or assembly
        /// </summary>
        public System.Version CurrentVersion;

        /// <summary>
        /// Stores the version information of the latest available application update
        /// </summary>
        public System.Version LatestVersion;

        /// <summary>
        /// Specifies the delay in seconds between automatic update checks
        /// </summary>
        public const int UpdateCheckDealyinSec = 10; // seconds

        /// <summary>
        /// Specifies the interval in days for license validation checks
        /// </summary>
        public const int LicCheckIntervalinDays = 30;// Days

        /// <summary>
        /// Indicates whether an application update is available and ready for installation
        /// </summary>
        static bool _isUpdateAvailable = false;

        /// <summary>
        /// Rectangular slab business object used by the custom anchor form
        /// </summary>
        public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.RectangularSlabBusinessObject _rectangularSlabBusinessObject;

        /// <summary>
        /// Provides access to local storage for JSON data persistence and retrieval operations
        /// </summary>
        private static DALRONO.TORMEREX.DataAccess.IRepository.IJsonDataRepository _jsonDataRepository;

        /// <summary>
        /// Provides access to localized text resources for multi-language support
        /// </summary>
        public static DALRONO.TORMEREX.DataAccess.IRepository.ILocalizationRepository _localizationRepository;

        /// <summary>
        /// Holds the content object for heat map visualization or analysis display
        /// </summary>
        private object HeatMapContent;

        /// <summary>
        /// Resolved from the service locator in the constructor and set as the control's
        /// DataContext, so XAML bindings resolve against it.
        /// </summary>
        private DALRONO.TORMEREX.UIPresentation.ViewModels.TORMEREXMenuBarViewModel _viewModel;

        /// <summary>
        /// Provides application-level logging capabilities for diagnostic and error tracking
        /// </summary>
        private readonly DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger _applicationLogger;


        /// <summary>
        /// Path of the currently loaded design file
        /// </summary>
        public string Filepath { get; set; }

        /// <summary>
        /// Window showing the loading progress
        /// </summary>
        public System.Windows.Window LoadingProgressBar { get; private set; }

        /// <summary>
        /// Evaluated when the instance is created: it takes the first window in the application's
        /// window collection and is null if that window is not a MainWindow.
        /// </summary>
        private MainWindow Form = System.Windows.Application.Current.Windows[0] as MainWindow;

        /// <summary>
        /// Locally stored software usage counts waiting to be uploaded
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<DALRONO.TORMEREX.Services.Request.SoftwareUsageCount> DesignsCountInformation = new System.Collections.ObjectModel.ObservableCollection<DALRONO.TORMEREX.Services.Request.SoftwareUsageCount>();

        /// <summary>
        /// Runs its setup steps in order inside one try block, so an exception stops every later
        /// step. For example, if a service cannot be resolved, no messenger handlers, command
        /// bindings or timer are set up. The error is then only logged through the logger
        /// parameter.
        /// </summary>
        public TORMEREXMenuBar(DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger logger)
        {
            try
            {
                _applicationLogger = logger; // Initialize the logger
                
                // Log workflow step
                _applicationLogger.DebugAsync("Initializing MenuBar", new Dictionary<string, object> { 
                    ["DesignPreset"] = DALRONO.TORMEREX.Shared.Globals.Default.SelectedDesignPreset 
                });

                // Must run before the command bindings and before RecentFileList and
                // ImportCustomAnchorMenuItem are used below, because those named elements are
                // created by the XAML load.
                InitializeComponent();

                // These two repositories are static fields, so every new menu bar replaces the
                // references that all instances share.
                _jsonDataRepository = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<DALRONO.TORMEREX.DataAccess.IRepository.IJsonDataRepository>();
                _localizationRepository = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<DALRONO.TORMEREX.DataAccess.IRepository.ILocalizationRepository>();
                _viewModel = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.ViewModels.TORMEREXMenuBarViewModel>();

                // Binding the view model here makes it the source for every binding in the control
                // that has no explicit source.
                this.DataContext = _viewModel;

                // Starting with true makes the Save and Save As commands executable from the first
                // moment, before any file path arrives.
                _IsFileLoaded = true;
                AddCommandBindings();

                // listen for file path coming from Ribbon Bar
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<DALRONO.TORMEREX.UIPresentation.ViewModels.TORMEREXMenuBarFilePath>("TORMEREXMenuBarFilePath", TORMEREXMenuBarFilePath);
                // Unlike the registrations that follow, this one and the file-path one above are
                // not preceded by an Unregister call with the same token and key.
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.RectangularSlabBusinessObject>("TORMEREXMenuBar", this.SetCustomAnchorForm, "SetCustomAnchorForm");
                // Each Unregister/Register pair below uses the same token and key, so the Register
                // follows the removal of whatever the messenger holds under that key.
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("ChangeLanguageMenuBarRegister", "OnLanguageChange");
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<bool>("ChangeLanguageMenuBarRegister", this.OnLanguageReload, "OnLanguageChange");
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("InitialFEAPopupLoad", "InitialFEAPopupLoad");
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<System.Windows.Window>("InitialFEAPopupLoad", this.OnInitialFEAPopupLoad, "InitialFEAPopupLoad");
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("OnLoginUpdateAnalyticsApplicationVersion", "AnalyticsApplicationVersion");
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<bool>("OnLoginUpdateAnalyticsApplicationVersion", this.OnAnalyticsApplicationVersion, "AnalyticsApplicationVersion");
                // A design opened from a file turns the custom-anchor import off unless it is a
                // custom-anchor design; a new design turns it on.
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("IsCustomAnchorMenu", "IsCustomAnchorMenu");
                // The incoming flag is written straight to the menu item, so a true message
                // enables the import item and a false message disables it.
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Register<bool>("IsCustomAnchorMenu", isOn => ImportCustomAnchorMenuItem.IsEnabled = isOn, "IsCustomAnchorMenu");
                
                // Menu_RecentFiles
                RecentFileList.MenuClick +=
                    (s, e) =>
                    {
                        // The recent file opens only when the dirty-data check returns false,
                        // that is, not cancelled and any save it started completed.
                        if (DirtyDataValidation()) return;
                        // Receives the content carried by the clicked recent-file entry, not a
                        // path chosen through a dialog.
                        FileOpenCore(e.FileContent);
                    };
                // Copies the current values of the user resources from the application into this
                // control's resources. Replacing the application entries later does not change
                // these copies.
                this.Resources["userName"] = System.Windows.Application.Current.Resources["userName"];
                this.Resources["userEmailID"] = System.Windows.Application.Current.Resources["userEmailID"];
                this.Resources["userToolTip"] = System.Windows.Application.Current.Resources["userToolTip"];

                // The assembly version is converted to text and parsed back, which gives a
                // separate Version instance built from the same four parts.
                CurrentVersion = new System.Version(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

                // this code lines added to handle scenarios when eyeshot/FlexNet uses incorrect string as current version.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(https://urldefense.com/v3/__http://)([0-9].[0-9].[0-9].[0-9])([^/]*)$");
                // When the pattern matches and has more than three groups, the second capture
                // group becomes the version. Otherwise the assembly version stands.
                System.Text.RegularExpressions.Match match = regex.Match(CurrentVersion.ToString());
                if (match.Success && match.Groups.Count > 3)
                {
                    CurrentVersion = new System.Version(match.Groups[2].Value);
                }

                // In the Beta environment the keeper call, the product selector call and the timer
                // are all skipped, so no periodic upload runs at all.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    ApplicationGetKeeper();
                    // The product selector call is made only while the global flag says no
                    // connection to it is available.
                    if (!DALRONO.TORMEREX.Shared.Globals.Default.IsPSConnectionAvailable)
                        this.TriggerProductSelectorAPI();
                    System.Windows.Threading.DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
                    dispatcherTimer.Tick += new System.EventHandler(dispatcherTimer_Tick);
                    // A DispatcherTimer raises its first Tick only after one full interval, so the
                    // first upload pass runs 15 minutes after construction, not at once.
                    dispatcherTimer.Interval = new System.TimeSpan(0, 15, 0); // 15 minutes
                    dispatcherTimer.Dispatcher.Thread.IsBackground = true;
                    dispatcherTimer.Start();
                }
            }
            catch (Exception ex)
            {
                // The logger parameter is used here, and it is the same object that was assigned
                // to _applicationLogger as the first step.
                logger.ErrorAsync($"Error in TORMEREXMenuBar(): ", ex);
            }
        }

        /// <summary>
        /// Looks up three layout items by name in the main window's document container and removes
        /// those that are present. An item that is not found is skipped. If the container is not a
        /// LayoutGroup, the cast yields null, the member access throws, and the catch logs the
        /// error.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                _applicationLogger.DebugAsync("Processing language reload for PIR Shear Dowels", new Dictionary<string, object> 
                { 
                    ["IsLanguageChange"] = isLang 
                });

                isLangChange = isLang;
                
                // A fresh lookup that hides the Form field for this method, so the method uses
                // whatever window is first at the time of the call.
                MainWindow Form = System.Windows.Application.Current.Windows[0] as MainWindow;
                

                // FirstOrDefault matches by Name and returns only the first match, so if two items
                // share a name only one of them is removed per call.
                var AnchorBinder = (Form.DocumentConatainer as LayoutGroup).Items.FirstOrDefault(p => p.Name == "AnchorSpecificationText");
                var chkSpecification = (Form.DocumentConatainer as LayoutGroup).Items.FirstOrDefault(p => p.Name == "ReleaseNotes");
                var chkSpecification1 = (Form.DocumentConatainer as LayoutGroup).Items.FirstOrDefault(p => p.Name == "GeneralNotes");

                if (AnchorBinder != null)
                    (Form.DocumentConatainer as LayoutGroup).Remove(AnchorBinder);
                if (chkSpecification != null)
                    (Form.DocumentConatainer as LayoutGroup).Remove(chkSpecification);

                if (chkSpecification1 != null)
                    (Form.DocumentConatainer as LayoutGroup).Remove(chkSpecification1);


                // The flag is set to false whatever value arrived. If anything above throws, this
                // line is skipped and isLangChange keeps the value that was passed in.
                isLangChange = false;
                _applicationLogger.DebugAsync("Language reload completed for MenuBar");
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error in OnLanguageReload", ex);
            }
        }
        /// <summary>
        /// Retries the registrations that failed earlier and were stored locally
        /// </summary>
        private void RetryFailedRegistrations()
        {
            // Each stored record is processed on its own. A record that fails to parse or retry is
            // logged and the loop moves to the next one. Retries are called without an id, so
            // DoRegistrationSync finds the record to delete by email.
            DALRONO.TORMEREX.BusinessLogic.Utility.AzureIDPProcessLogic azureIDPProcessLogic = new DALRONO.TORMEREX.BusinessLogic.Utility.AzureIDPProcessLogic();

            // Get all failed registrations from local DB
            List<DALRONO.TORMEREX.DataAccess.Entities.JsonData> failedRegistrations = azureIDPProcessLogic.GetAllFailedRegistrations();
            if (failedRegistrations != null)
            {
                foreach (var registration in failedRegistrations)
                {
                    try
                    {
                        // Parse the stored record and read the failed request from it
                        dynamic storedData = JsonConvert.DeserializeObject<object>(registration.JsonDataString);
                        // FailedData is read from the stored JSON and turned back into JSON text,
                        // which is then parsed into the request model. If the property is missing,
                        // the call on the null value throws and the catch below logs that record.
                        dynamic attempts = JsonConvert.DeserializeObject<CreateAccountRequestModel>(storedData.FailedData.ToString());

                        // Retry DoRegistrationSync for each failed registration
                        DoRegistrationSync(attempts);

                    }
                    catch (Exception ex)
                    {
                        // Log error and continue with the next registration
                        _applicationLogger.ErrorAsync("Error retrying failed registration: " + ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Performs the API registration synchronously for the retry utility
        /// </summary>
        /// <param name="model">The registration attempt model containing registration data</param>
        private void DoRegistrationSync(CreateAccountRequestModel model, int? jsonDataId = null)
        {

            // Sends the registration synchronously. On an OK response with content, it posts an
            // application profile and deletes the matching local failed record. On any other
            // response, or on an exception, the record stays and is tried again at the next timer
            // tick.
            try
            {
                // Synchronous API call for registration retries
                DALRONO.TORMEREX.Services.RequestHandler objRequestHandler = new DALRONO.TORMEREX.Services.RequestHandler();
                // Blocks the calling thread until the response arrives. On the timer path that is
                // the UI thread.
                RestSharp.IRestResponse registrationResponse = objRequestHandler.Register(model);
                _applicationLogger.InfoAsync($"Register API call completed with status: {registrationResponse.StatusCode}, at : {DateTime.Now}");

                // check re-status
                if (registrationResponse.StatusCode == System.Net.HttpStatusCode.OK && registrationResponse.Content != null)
                {
                    // Parse the registration response
                    DALRONO.TORMEREX.Shared.RegistrationProfile registrationProfile = Newtonsoft.Json.JsonConvert.DeserializeObject<DALRONO.TORMEREX.Shared.RegistrationProfile>(registrationResponse.Content);

                    // Create an application profile
                    DALRONO.TORMEREX.Shared.ApplicationProfile applicationProfile = new DALRONO.TORMEREX.Shared.ApplicationProfile
                    {
                        Id = registrationProfile.claims[0].m_value,
                        Title = string.Empty,
                        FirstName = "-",
                        Suffix = string.Empty,
                        LastName = "-",
                        Phone = string.Empty,
                        Mobile = "-",
                        PrimaryEmail = registrationProfile.email,
                        PreferredLanguage = model.PreferredLanguage,
                        AddressLine1 = model.AddressLine1,
                        AddressLine2 = model.AddressLine2,
                        City = model.City,
                        State = model.State,
                        Country = model.Country,
                        Zip = model.Zip,
                        CurrentApplicationVersion = DALRONO.TORMEREX.Shared.Globals.Default.ApplicationVersion,
                        SoftwareName = model.SoftwareName,
                        IsIAgree = model.IsIAgree,
                        UserProfession = model.UserProfession,
                        AppInstallDate = System.DateTime.Now,
                        MachineCPUId = DALRONO.TORMEREX.Shared.Utilities.GetCpuId(),
                        ApplicationId = DALRONO.TORMEREX.Shared.Utilities.NewGuid().ToString(),
                        NoOfLaunches = 1,
                        LastDateOfUse = System.DateTime.Now,
                        LastUpdateInstalled = System.DateTime.Now
                    };
                    // The profile takes its Id from the first claim of the response, its email
                    // from the response and its address fields from the model. If the response has
                    // no claims, building it throws and the catch logs the error, so the local
                    // record is not deleted.
                    objRequestHandler.SetApplicationProfileInformation(applicationProfile);

                    // Remove the failed registration from local DB
                    DALRONO.TORMEREX.BusinessLogic.Utility.AzureIDPProcessLogic azureIDPProcessLogic = new DALRONO.TORMEREX.BusinessLogic.Utility.AzureIDPProcessLogic();
                    // With an id, the record is deleted directly. Without one, it is looked up by
                    // email under the registration key name, and if no record matches, nothing is
                    // deleted.
                    if (jsonDataId.HasValue)
                    {
                        azureIDPProcessLogic.DeleteJsonbyId(jsonDataId.Value);
                        _applicationLogger.InfoAsync("Removed failed registration record by Id from local DB after successful registration: " + model.Email);
                    }
                    else
                    {
                        DALRONO.TORMEREX.DataAccess.Entities.JsonData failedJsonData = azureIDPProcessLogic.GetJsonDataByEmail("IDPRegistrationInfo", model.Email);
                        if (failedJsonData != null)
                        {
                            azureIDPProcessLogic.DeleteJsonbyId(failedJsonData.Id);
                            _applicationLogger.InfoAsync("Removed failed registration record by Email from local DB after successful registration: " + model.Email);
                        }
                    }
                }
                else
                {
                    // A non-OK status or a null body leaves the stored record in place for the
                    // next retry pass.
                    _applicationLogger.WarningAsync($"Registration retry failed for {model.Email}, Status: {registrationResponse.StatusCode}");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than rethrown, so one failed retry does not stop
                // the caller's loop.
                _applicationLogger.ErrorAsync("Exception in DoRegistrationSync: " + ex.Message, ex);
            }
        }
        /// <summary>
        /// Receives a value to check if the login was successful to update Analytics Application Version
        /// </summary>
        /// <param name="isLoginSuccessful"></param>
        public void OnAnalyticsApplicationVersion(bool isLoginSuccessful)
        {
            // The bool is not read, so a false value triggers the same ApplicationGetKeeper call
            // as true.
            ApplicationGetKeeper();
        }
        private void OnInitialFEAPopupLoad(System.Windows.Window obj)
        {
            // Only the reference is kept, typed as object, and no other member shown here reads
            // it.
            HeatMapContent = obj;
        }        
        /// <summary>
        /// This method will called on periodically to check the update availability
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private async void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Runs the Beta check again and calls ShowAppUpdateIndicator while no update is
            // flagged. When online, it uploads analytics, retries failed registrations and fetches
            // the key. It then checks the connection again and uploads usage counts. Because the
            // handler is async void, the outer try is the only place where its exceptions are
            // caught.
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    if (!_isUpdateAvailable)
                    {
                        // Runs on every tick until _isUpdateAvailable becomes true. Nothing in
                        // this method sets that flag.
                        ShowAppUpdateIndicator();
                    }
                    // The connection is checked separately here and again before the usage-count
                    // block, so a connection lost in between skips only the second block.
                    if (DALRONO.TORMEREX.Shared.Utilities.IsActiveInternetConnection())
                    {
                        try
                        {

                            if (!DALRONO.TORMEREX.Shared.Globals.Default.IsPSConnectionAvailable)
                                this.TriggerProductSelectorAPI();
                            var analyticsDataList = _jsonDataRepository.GetDesignAnalyticsData();
                           
                            if (analyticsDataList != null)
                            {
                                foreach (var item in analyticsDataList)
                                {
                                    var models = new DesignAnalyticsRequest();
                                    models.DesignFile = item.DesignFile;
                                    // Null id, name and application name become empty strings. A
                                    // TriggerPoint of 0 becomes 1, and a null or empty language
                                    // becomes "English". For example, a record with TriggerPoint 0
                                    // and no language is sent as 1 and "English".
                                    models.DesignFileId = item.DesignFileId ?? string.Empty;
                                    models.DesignFileName = item.DesignFileName ?? string.Empty;
                                    // .Date drops the time of day before conversion, so 14:35 on a
                                    // given day is sent as midnight of that day.
                                    models.CreatedOn = ConvertData(item.CreatedOn.Date);
                                    models.UpdatedOn = ConvertData(item.UpdatedOn.Date);
                                    models.IsRead = null;
                                    models.IsTesting = item.IsTesting;
                                    models.FileAnalyticsID = null;
                                    models.ApplicationName = item.ApplicationName ?? string.Empty;
                                    models.TriggerPoint = item.TriggerPoint != 0 ? item.TriggerPoint : 1;
                                    models.DesignLanguage = !string.IsNullOrEmpty(item.DesignLanguage) ? item.DesignLanguage : "English";

                                    DesignAnalyticsRequest postDesignAnalyticsModel = models;

                                    // A "1" sends an update and a "0" sends an insert. Any other
                                    // reply sends neither, so both flags stay false and the local
                                    // record is kept for the next tick.
                                    var analyticsResponse = GetDesignFileDetails(postDesignAnalyticsModel);

                                    bool isFileUpdated = false, isFileAdded = false;

                                    if (analyticsResponse == "1")
                                    {
                                        isFileUpdated = UpdateDesignAnalyticsData(postDesignAnalyticsModel);
                                    }
                                    else if (analyticsResponse == "0")
                                    {
                                        isFileAdded = SendDesignAnalyticsData(postDesignAnalyticsModel);
                                    }

                                    if (isFileAdded || isFileUpdated)
                                    {
                                        // The local copy is removed only after the server accepted
                                        // it, so a failed send is retried at the next tick.
                                        _jsonDataRepository.DeleteFromDesignAnalytics(postDesignAnalyticsModel.DesignFileId);
                                    }

                                }
                            }
                            //Retry failed registrations
                            if (new DALRONO.TORMEREX.BusinessLogic.Utility.AzureIDPProcessLogic().GetAllFailedRegistrations() != null)
                                this.RetryFailedRegistrations();

                            #region FetchKeyFromApiAsync
                            // This separate try means a failure to fetch the key is logged on its
                            // own. Failed registrations above are loaded once for the null check
                            // and again inside RetryFailedRegistrations.
                            try
                            {                               
                                // After the await, the rest of the handler continues on the UI
                                // thread. The key is stored locally only in encrypted form, while
                                // the logging configuration receives the plain value in memory.
                                string datadogApiKey = await new DALRONO.TORMEREX.Services.RequestHandler().FetchKeyFromApiAsync("SecretValue");
                                if (!string.IsNullOrEmpty(datadogApiKey))
                                {
                                    var encrapiKey = DALRONO.TORMEREX.Shared.CryptInformation.EncryptInfo(datadogApiKey);
                                    _jsonDataRepository.AddOrUpdateJson(Newtonsoft.Json.JsonConvert.SerializeObject(new { ApiKey = encrapiKey }), "DataDog-API-Key");
                                    DALRONO.TORMEREX.Logging.DataDogConfig.ApiKey = datadogApiKey;
                                }
                            }
                            catch (Exception ex)
                            {
                                _applicationLogger.ErrorAsync("Error fetching DataDog key from API:", ex);
                            }
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // An exception in the analytics loop stops the remaining items and
                            // skips the registration retry and key fetch for this tick, but the
                            // usage-count block below still runs.
                            _applicationLogger.ErrorAsync("Error in Saving the data from Local SDF to database :", ex);
                        }
                    }

                    #region update count of App use from 15 minutes to 15 minutes
                    if (DALRONO.TORMEREX.Shared.Utilities.IsActiveInternetConnection())
                    {
                        // A separate repository instance reads the stored counts, rather than the
                        // shared _jsonDataRepository.
                        DALRONO.TORMEREX.DataAccess.Repository.JsonDataRepository JsonDataRepository = new DALRONO.TORMEREX.DataAccess.Repository.JsonDataRepository(false);
                        DALRONO.TORMEREX.DataAccess.Entities.JsonData dataJson = JsonDataRepository.GetJsonData("DesignsCount");
                        if (dataJson != null && !string.IsNullOrEmpty(dataJson.JsonDataString))
                        {

                            // Replaces the whole public collection with the stored list. If the
                            // stored JSON is the literal null, the Count check below throws and
                            // the outer catch logs it.
                            DesignsCountInformation = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.ObjectModel.ObservableCollection<DALRONO.TORMEREX.Services.Request.SoftwareUsageCount>>(dataJson.JsonDataString);

                            if (DesignsCountInformation.Count > 0)
                            {
                                // Only a successful upload resets the global counter and deletes
                                // the stored record. On failure both are kept and sent again at
                                // the next tick.
                                if (UpdateSoftwareOpenCount(DesignsCountInformation))
                                {
                                    try
                                    {
                                        DALRONO.TORMEREX.Shared.Globals.Default.SoftwareOpenCount = 0;
                                        // An IOException here is ignored. Any other exception
                                        // reaches the outer catch after the counter has already
                                        // been reset to zero.
                                        JsonDataRepository.DeleteJsonDataById(dataJson.Id);
                                    }
                                    catch (System.IO.IOException)
                                    {
                                        // Already Deleted
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes the inner blocks ends this tick, and the timer still
                // fires the next one.
                _applicationLogger.ErrorAsync($"Error in Update Timer. :", ex);
            }
        }

        /// <summary>
        /// To Trigger ProductSelector API
        /// </summary>
        private void TriggerProductSelectorAPI()
        {
            // When offline, it marks the product selector connection as unavailable. When online,
            // it requests the news data. This method never sets the flag back to true.
            try
            {
                if (DALRONO.TORMEREX.Shared.Utilities.IsActiveInternetConnection())
                {
                    DALRONO.TORMEREX.Services.RequestHandler objRequestHandler = new DALRONO.TORMEREX.Services.RequestHandler();
                    objRequestHandler.GetNewsDataFromProductSelector();
                }
                else
                {
                    DALRONO.TORMEREX.Shared.Globals.Default.IsPSConnectionAvailable = false;
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while loading dynamic news images in TORMEREXMenuBar : TriggerProductSelectorAPI()", ex);
            }
        }

        /// <summary>
        /// Acts only when the message box returns Ok. It then deletes the file at
        /// RestCallerLocalPathName if that file exists. If the delete throws an IOException, the
        /// method returns without shutting down. Otherwise it sets closeAnyway before calling
        /// Shutdown.
        /// </summary>
        private void ClosingApplication()
        {
            if (DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.AlertUser, DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxButtons.Register, DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxImage.Alert) == DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBoxResult.Ok)
            {
                string FilePath = DALRONO.TORMEREX.Shared.Globals.Default.RestCallerLocalPathName;
                if (System.IO.File.Exists(FilePath))
                {
                    try
                    {
                        System.IO.File.Delete(FilePath);
                    }
                    catch (System.IO.IOException)
                    {
                        return;
                    }
                }
                DALRONO.TORMEREX.Shared.Globals.Default.closeAnyway = true;
                System.Windows.Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Both flags become true, so after a path arrives the design counts as named and the Save
        /// and Save As commands stay executable.
        /// </summary>
        private void TORMEREXMenuBarFilePath(DALRONO.TORMEREX.UIPresentation.ViewModels.TORMEREXMenuBarFilePath filePath)
        {
            Filepath = filePath.FilePath;
            _IsFileNamed = true;
            _IsFileLoaded = true;
        }

        /// <summary>
        /// Save and Save As carry a CanExecute handler tied to _IsFileLoaded, while New and Open
        /// have none. The numeric arguments are passed on unchanged to FileSave and FileSaveAs.
        /// </summary>
        private void AddCommandBindings()
        {
            _ = CommandBindings.Add(new System.Windows.Input.CommandBinding(System.Windows.Input.ApplicationCommands.New, (target, e) => FileNew()));
            _ = CommandBindings.Add(new System.Windows.Input.CommandBinding(System.Windows.Input.ApplicationCommands.Open, (target, e) => FileOpen()));
            _ = CommandBindings.Add(new System.Windows.Input.CommandBinding(System.Windows.Input.ApplicationCommands.Save, (target, e) => FileSave(3), (s, e) => e.CanExecute = _IsFileLoaded));
            _ = CommandBindings.Add(new System.Windows.Input.CommandBinding(System.Windows.Input.ApplicationCommands.SaveAs, (target, e) => FileSaveAs(2), (s, e) => e.CanExecute = _IsFileLoaded));
        }

        /// <summary>
        /// Loads a new design from the Home tab.
        /// </summary>
        public void FileNew()
        {
            // The two load flags and the cleared error list are set before the dirty-data check,
            // so they stay set even when the check stops the method.
            try
            {
                _applicationLogger.LogEvent("Loading a new design from the Home tab", null);
                DALRONO.TORMEREX.Shared.Globals.Default.ErrorList3D = null;
                // Set flags
                DALRONO.TORMEREX.Shared.Globals.Default.IsNewOrSavedDesignLoad = true;
                DALRONO.TORMEREX.Shared.Globals.Default.IsNewDesignLoad = true;

                // The method stops when the check asks to stop: a cancel or a failed save.
                if (DirtyDataValidation()) return;

                // The panel is closed before the path and the named flag are reset, which leaves
                // the design with an empty path that counts as unnamed.
                closePanel();

                _IsFileNamed = false;
                Filepath = string.Empty;
                // A new subscription to the static event is added on every call. The handler
                // closes whichever dialog the field holds when the start-design event fires.
                DALRONO.TORMEREX.Shared.Globals.StartDesignClick += Globals_StartDesignClick;
                DALRONO.TORMEREX.UIPresentation.UserControls.StartupProject startupProject = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<DALRONO.TORMEREX.UIPresentation.UserControls.StartupProject>();
                // The dialog is owned by the first application window and uses this control's
                // Dispatcher.
                DALRONO.TORMEREX.UIPresentation.Utility.IDialogManager dialogManager = new DALRONO.TORMEREX.UIPresentation.Utility.DialogManager(System.Windows.Application.Current.Windows[0], Dispatcher);
                // The returned dialog is kept in a field so that Globals_StartDesignClick can
                // close it later.
                dialog = dialogManager.CreateCustomContentDialog(startupProject, DALRONO.TORMEREX.UIPresentation.Utility.DialogMode.Cancel);
                dialog.Show();
                // Removes the messenger registrations under these view-model tokens and under the
                // startup message token after the dialog is shown.
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("PIR_LapSplice_UCGeometricConditionsViewModel");
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("PIR_ShearDowels_UCGeometricConditionsViewModel1");
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("PIR_SMF_UCGeometricConditionsViewModel1");
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("PIR_SSW_UCGeometricConditionsViewModel");
                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("PIR_StarterBars_UCGeometricConditionsViewModel1");


                DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Unregister("StartUpProjectMessageData");
                _applicationLogger.DebugAsync("Creating new file completed");
            }
            catch (Exception ex) 
            {
                _applicationLogger.ErrorAsync("Error while creating new project", ex);
            }
        }

        /// <summary>
        /// Closes the stored dialog whenever the event fires. The field is not cleared, so a later
        /// event calls Close on the same instance again.
        /// </summary>
        private void Globals_StartDesignClick(object sender, EventArgs e)
        {
            if (dialog != null)
                dialog.Close();
        }
    }
}
