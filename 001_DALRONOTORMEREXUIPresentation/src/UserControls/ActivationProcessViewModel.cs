/*
 * Drives the activation window. It chooses which panel is visible and finds the user's email from
 * the in-memory profile, a one-time encrypted file or a token store. After the sign-in link is
 * clicked, it reads the published version, asks the server for the user's status, and branches
 * into Azure AD B2C sign-in, sign-up or a registration form. Registration runs on a
 * BackgroundWorker that validates country, state and zip with the server, posts the account and
 * then starts the application's startup flow. Several methods overwrite the shared
 * Globals.Default.ProfileInformation and the static intialEmail in turn. The constructor must call
 * SetLanguageExists before anything reads _isLanguageAlreadySet.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    #region Using directives
    using Microsoft.Identity.Client;
    using Newtonsoft.Json;
    using RestSharp;
    using DALRONO.TORMEREX.BusinessLogic;
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
    using DALRONO.TORMEREX.BusinessLogic.Models;
    using Language = DALRONO.TORMEREX.BusinessLogic.Models.Language;
    using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
    using DALRONO.TORMEREX.BusinessLogic.Utility;
    using DALRONO.TORMEREX.DataAccess.Entities;
    using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
    using DALRONO.TORMEREX.DataAccess.Repository;
    using DALRONO.TORMEREX.Logging.Interfaces;
    using DALRONO.TORMEREX.Services;
    using DALRONO.TORMEREX.Services.Request;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
    using DALRONO.TORMEREX.Shared.Utility;
    using DALRONO.TORMEREX.UIPresentation.Base;
    using DALRONO.TORMEREX.UIPresentation.Messages;
    using DALRONO.TORMEREX.UIPresentation.UserControls.Activation;
    using DALRONO.TORMEREX.UIPresentation.UserControls.Activation.View;
    using DALRONO.TORMEREX.UIPresentation.UserControls.TORMEREXUserDetails.View;
    using DALRONO.TORMEREX.UIPresentation.UserControls.EULAScreen.View;
    using DALRONO.TORMEREX.UIPresentation.UserControls.LoadingProgressBar;
    using DALRONO.TORMEREX.UIPresentation.Utility;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Runtime.CompilerServices;
    using System.Text.Json;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using System.Xml.Serialization;
    #endregion

    /// <summary>
    /// Class for handling the activation process viewmodel
    /// </summary>
    public class ActivationProcessViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region private Variables
        /// <summary>
        /// Receives the activation dialog taken from the application resource "ActivationDialog" in
        /// closeActivationProcessDialog, just before that dialog is closed.
        /// </summary>
        private ICustomContentDialog dialogActivationProcess;
        /// <summary>
        /// Holds the most recent custom dialog opened by EULAOnFirstStart or NavigateToStartUp;
        /// Globals_StartDesignClick closes whichever one is stored, so opening a second dialog
        /// replaces the reference to the first.
        /// </summary>
        private ICustomContentDialog dialog;
        private Window startWindow;
        /// <summary>
        /// Shared by most property setters: each recomputes it from its own value just before
        /// queuing validation, so it only reflects the last setter that ran; callClear sets it
        /// false before clearing and true afterwards.
        /// </summary>
        private bool _validationFlag = false;
        /// <summary>
        /// One-shot switch set by the registration and back buttons; the next Zip assignment
        /// validates with the flag off and then resets this to false.
        /// </summary>
        private bool resetValidation = false;
        private Cultures Currentculture;
        /// <summary>
        /// Version of the executing assembly, compared with LatestVersion after sign-in and sent to
        /// the server in UserVersionUpdateAsync.
        /// </summary>
        public Version CurrentVersion;
        /// <summary>
        /// Filled from the update feed in HandleUserFlowAfterLoginAsync; while it is null the
        /// comparison CurrentVersion &lt; LatestVersion yields false, so the running build is not
        /// treated as obsolete.
        /// </summary>
        public Version LatestVersion;
        private IApplicationLogger applicationLogger;
        /// <summary>
        /// Set by SetLanguageExists when a saved language is found in the local database or the
        /// legacy XML file; the constructor and InitializeCommands branch on it.
        /// </summary>
        private bool _isLanguageAlreadySet;
        public bool CanCloseActivationWindow = false;
        /// <summary>
        /// Version string the server returned with the user details; only written to the log when a
        /// version update is refused.
        /// </summary>
        public string UserCurrentVersion = string.Empty;
        private RequestHandler reqHandler = new RequestHandler();
        /// <summary>
        /// Loading animation bytes, read once for each instance when the view model is created.
        /// </summary>
        public byte[] _loadingImage = Utilities.LoadImage("\\Images\\Loading.gif");
        /// <summary>
        /// Named mutex guarding the legacy language XML file; the Global prefix shares the name
        /// across every session on the machine, so other processes of the application wait on the
        /// same object.
        /// </summary>
        private static readonly string GlobalMutexName = @"Global\LangSettingsFileMutex";
        /// <summary>
        /// How long SetLanguageExists waits for that mutex: ten seconds, after which it logs and
        /// gives up without reading the file.
        /// </summary>
        private static readonly TimeSpan MutexTimeout = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Static, so every instance shares it. It holds the email present when the sign-in link
        /// was clicked; sign-up paths compare it case-insensitively with the email in the returned
        /// token, and DoRegistration uses it as a fallback address.
        /// </summary>
        private static string intialEmail = string.Empty;
        /// <summary>
        /// Serializes PrepopulateEmail across threads of this process; the named mutex used inside
        /// it covers other processes.
        /// </summary>
        private static readonly object FileLock = new object();
        /// <summary>
        /// One client per view model, used for the Microsoft identity token request and the Graph
        /// user lookup; the bearer header set in UserExistsInAzureAsync stays on it for every later
        /// request sent through it.
        /// </summary>
        private readonly HttpClient _httpClient = new HttpClient();
        private string _statusMessage;
        private Brush _statusMessageColor;
        #endregion

        #region Public Events
        /// <summary>
        /// Initialised with an empty handler so the setters can raise it without a null check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };
        /// <summary>
        /// Maps a property name to its latest validation errors. Validation continuations write it
        /// from thread-pool threads, hence the concurrent dictionary; GetErrors and HasErrors read
        /// it.
        /// </summary>
        ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        #endregion

        #region Constructor
        /// <summary>
        /// Activation Process View Model
        /// </summary>
        public ActivationProcessViewModel(IApplicationLogger logger) : base(logger)
        {
            //initialze version number
            CurrentVersion = new Version(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // Must run before InitializeCommands and the panel setup below, because both read
            // _isLanguageAlreadySet, which this call sets.
            SetLanguageExists();
            // Creates the bound commands and, when no saved language exists, defaults Language to
            // English.
            InitializeCommands();  //intialize the commands        
            // Assigned only after the two calls above, which log through the base Logger rather
            // than this field.
            applicationLogger = logger;
            ErrorMessage = string.Empty;
            SuccessMessage = string.Empty;
            BackVisibility = Visibility.Visible;
            // The language popup is shown only when no saved language was found; otherwise the
            // email panel is the first thing the user sees.
            LangPopUpPanelVisibility = _isLanguageAlreadySet ? Visibility.Collapsed : Visibility.Visible;

            // Both branches fill Email from stored sources and collapse the registration, country
            // and login panels; they differ only in whether the email panel starts visible.
            if (_isLanguageAlreadySet)
            {
                PrepopulateEmail();
                NewEmailPanelVisibility = Visibility.Visible;
                UserRegistrationPanelVisibility = Visibility.Collapsed;
                CountryNewPanelVisibility = Visibility.Collapsed;
                UserLoginPanelVisibility = Visibility.Collapsed;
            }
            else
            {
                LangPopUpPanelVisibility = Visibility.Visible;
                PrepopulateEmail();
                NewEmailPanelVisibility = Visibility.Collapsed;
                UserRegistrationPanelVisibility = Visibility.Collapsed;
                CountryNewPanelVisibility = Visibility.Collapsed;
                UserLoginPanelVisibility = Visibility.Collapsed;
            }

            // A second lookup for an email, reached when PrepopulateEmail left Email blank because
            // no profile email, one-time file or token email was available then.
            if (string.IsNullOrWhiteSpace(Email))
            {
                string token = "IDPToken";
                // Asks TokenValidator for an email tied to the fixed name held in token; a blank
                // answer leaves Email unchanged.
                string idpEmail = TokenValidator.GetUserEmail(token);
                if (!string.IsNullOrWhiteSpace(idpEmail))
                {
                    Email = idpEmail;
                }
            }

            // Failures here are only logged, so the view model is still created, possibly with
            // Languages null and without the panel-switch subscription.
            try
            {
                Languages = DALRONO.TORMEREX.BusinessLogic.Models.Language.GetLanguages();
                // Subscribes OnSwitchPanel to ActivationProcessMessage instances sent with the
                // token "ActivationProcessMessageFP".
                Messenger.Default.Register<ActivationProcessMessage>("ActivationProcessMessageFP", OnSwitchPanel);
            }
            catch (Exception ex)
            {
                this.Logger.ErrorAsync("Error while ActivationProcessViewModel Construtor", ex);
            }
        }

        /// <summary>
        /// LoadValues
        /// </summary>
        public void LoadValues()
        {
            // Fills the profession and country lists and selects the first entry of each. It runs
            // on the back button and lazily in the new-user paths when Countries is still null.
            try
            {
                ObservableCollection<Country> objCountry = new ObservableCollection<Country>();

                UserProfessions = UserProfession.GetUserProfession();
                // First throws on an empty list; the catch below logs it and leaves the country
                // list unset.
                UserProfession = UserProfessions.First();

                // Outside the Beta environment the country list comes from the API; a non-OK
                // response, or the Beta environment, falls back to Country.GetCountries.
                var _requestObj = new RequestHandler();
                //Getting country details from API
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    var response = _requestObj.CountryInfo();
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        // The response body is read as a JSON array of Country objects; if it is
                        // not one, deserialization throws and the catch leaves Countries as it
                        // was.
                        objCountry = JsonConvert.DeserializeObject<ObservableCollection<Country>>(response.Content);
                        Countries = objCountry;
                    }
                    else
                    {
                        Countries = Country.GetCountries();
                    }
                }
                else
                {
                    Countries = Country.GetCountries();
                }

                // Drops the entry at index 1 from whichever list was loaded; with fewer than two
                // entries this throws ArgumentOutOfRangeException, which the catch logs before
                // Country is set.
                Countries.RemoveAt(1);
                // Assigning Country runs its setter, which may fetch the first country's states
                // over the network.
                Country = Countries.FirstOrDefault();
                // Zeroed indexes select the first item in each bound combo box.
                IndexCountry = 0;
                IndexSecretQuestion = 0;
                IndexUserProfession = 0;
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while LoadValues method : ", ex);
            }
        }

        /// <summary>
        /// OnSwitchPanel
        /// </summary>
        /// <param name="ObjMessage"></param>
        public void OnSwitchPanel(ActivationProcessMessage ObjMessage)
        {
            // Only the UserRegistrationPanel message changes anything: every listed panel is
            // collapsed, and the back button is shown when AddBackButton is also requested;
            // without it BackVisibility keeps its previous value.
            if (ObjMessage.panelVisibility == VisibilePanel.UserRegistrationPanel)
            {
                ActivateKeyPanelVisibility = Visibility.Collapsed;                
                UserRegistrationPanelVisibility = Visibility.Collapsed;
                NewEmailPanelVisibility = Visibility.Collapsed;
                LangPopUpPanelVisibility = Visibility.Collapsed;
                CountryNewPanelVisibility = Visibility.Collapsed;
                ForgotPasswordPanelVisibility = Visibility.Collapsed;

                if (ObjMessage.buttonVisibility == ButtonVisibility.AddBackButton)
                {
                    BackVisibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Prepopulate Email
        /// </summary>
        public void PrepopulateEmail()
        {
            // The in-memory profile email is the first choice; the file and token lookups below
            // run only when it leaves Email blank.
            if (Globals.Default?.ProfileInformation != null)
            {
                if (Globals.Default?.ProfileInformation?.PrimaryEmail != null)
                {
                    Email = Globals.Default.ProfileInformation.PrimaryEmail;
                }
            }            

            // Returning here keeps the one-time profile file on disk when an email is already
            // known, so the file is consumed only when it is needed.
            if (!string.IsNullOrWhiteSpace(Email))
            {
                return;
            }
            try
            {
                // The process lock keeps two threads here apart, and the named mutex, waited on
                // for two seconds, keeps another process from reading or deleting the same file;
                // if that wait times out the file is left untouched.
                lock (FileLock)
                {
                    if (File.Exists(Globals.Default.RestCallerLocalPathName))
                    {
                        const string restCallMutexName = @"Global\PrepopulateEmailFileMutex";
                        using var restCallMutex = new System.Threading.Mutex(false, restCallMutexName);

                        if (restCallMutex.WaitOne(TimeSpan.FromSeconds(2), false))
                        {
                            try
                            {
                                var serializedData = new Repository();
                                // Decrypts the stored ApplicationProfile from the one-time file; a
                                // null result or a blank email leaves Email and the global profile
                                // as they were.
                                var decryptedProfile = serializedData.DecryptProfile<ApplicationProfile>(Globals.Default.RestCallerLocalPathName);

                                if (decryptedProfile != null && !string.IsNullOrWhiteSpace(decryptedProfile.PrimaryEmail))
                                {
                                    Email = decryptedProfile.PrimaryEmail;
                                    // Writes into Globals.Default.ProfileInformation; if that
                                    // object is null the exception reaches the outer catch and is
                                    // only logged, after the finally block has already deleted the
                                    // file.
                                    Globals.Default.ProfileInformation.PrimaryEmail = Email;
                                    Globals.Default.ProfileInformation.FirstName = decryptedProfile.FirstName;
                                    Globals.Default.ProfileInformation.LastName = decryptedProfile.LastName;
                                    Logger.InfoAsync("Existing User rest caller user info Email : " + Email + ", FirstName : " + decryptedProfile.FirstName + ", LastName : " + decryptedProfile.LastName);
                                }
                            }
                            finally
                            {
                                try
                                {
                                    // Deleting in finally means the file is read at most once,
                                    // whether decryption succeeded or not; a deletion failure is
                                    // logged and the mutex is still released below.
                                    File.Delete(Globals.Default.RestCallerLocalPathName);
                                    Logger.InfoAsync("Rest caller file deleted from : " + Globals.Default.RestCallerLocalPathName);
                                }
                                catch (IOException ioEx)
                                {
                                    Logger.ErrorAsync(" Rest caller file deletion failed (possibly in use): ", ioEx);
                                }
                                catch (Exception ex)
                                {
                                    Logger.ErrorAsync("Unexpected error during Rest caller file delete: ", ex);
                                }
                                // Released only after the delete, so another process cannot open
                                // the file between this read and its removal.
                                restCallMutex.ReleaseMutex();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while prepopulating email: ", ex);
            }

            // Runs whenever Email was blank on entry, even if the file just supplied an address: a
            // non-blank email from the token store replaces it.
            var idpEmail = TokenValidator.GetUserEmail("IDPToken");
            if (!string.IsNullOrWhiteSpace(idpEmail))
            {
                Email = idpEmail;
            }

        }

        /// <summary>
        /// To add language settings if it already exists
        /// </summary>
        public void SetLanguageExists()
        {
            // The local JSON record named LangSettings takes priority; when it holds text the
            // legacy XML file is never touched.
            var jsondatarepository = new JsonDataRepository();
            var dbLangSettings = jsondatarepository.GetJsonData("LangSettings");

            if (dbLangSettings != null && !string.IsNullOrEmpty(dbLangSettings.JsonDataString))
            {
                // DB exists on old file but in new folder structure
                var dbDataLangSettings = JsonConvert.DeserializeObject<LanguageSettings>(dbLangSettings.JsonDataString);
                // This path sets the culture and the language name but, unlike the XML path,
                // leaves Globals.Default._langselectionFlag untouched.
                Globals.Default.CurrentCulture = dbDataLangSettings.Culture;
                Language = dbDataLangSettings.LanguageName;
                _isLanguageAlreadySet = true;
                return;
            }

            // Legacy XML settings file, read once and deleted after its content has been moved
            // into the JSON record.
            string filePath = Path.Combine(Globals.Default.CultureSettingsLocalPathName, "LangSettings.xml");

            using Mutex mutex = new Mutex(false, GlobalMutexName);
            // Tracks ownership so the finally block releases the mutex only when WaitOne returned
            // true; releasing a mutex the thread does not own throws.
            bool acquiredLock = false;

            try
            {
                // Returns false after ten seconds; _isLanguageAlreadySet then keeps its default
                // false and the language popup is shown.
                acquiredLock = mutex.WaitOne(MutexTimeout);
                if (!acquiredLock)
                {
                    Logger.InfoAsync("Could not acquire mutex. Another process may be using the file.");
                    return;
                }

                if (!File.Exists(filePath))
                {
                    _isLanguageAlreadySet = false;
                    return;
                }

                LanguageSettings ObjLang = null;
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(LanguageSettings));
                    // FileShare.None keeps other handles off the file while it is read. The file
                    // is deleted only after it deserializes, so an IO or format error returns and
                    // leaves it for the next start.
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        ObjLang = (LanguageSettings)serializer.Deserialize(fs);
                    }
                    File.Delete(filePath);
                }
                catch (IOException ioEx)
                {
                    Logger.ErrorAsync("IO error: " + ioEx.Message);
                    return;
                }
                catch (InvalidOperationException invEx)
                {
                    Logger.ErrorAsync("Language settings file could not be read: " + invEx.Message);
                    return;
                }

                // Only a settings object with a language name counts: it sets the culture, marks
                // the language as chosen and writes the JSON record, so the next start takes the
                // database path.
                if (ObjLang != null && ObjLang.LanguageName != null)
                {
                    Globals.Default.CurrentCulture = ObjLang.Culture;
                    Globals.Default._langselectionFlag = true;
                    _isLanguageAlreadySet = true;
                    // The JSON record written below stores the culture's string form as
                    // LanguageName, rather than the name read from the file.
                    Language = ObjLang.LanguageName;

                    // Save in current folder structure / DB
                    var tempObj = new LanguageSettings()
                    {
                        Culture = Globals.Default.CurrentCulture,
                        LanguageName = Globals.Default.CurrentCulture.ToString(),
                    };
                    string serializedObject = JsonConvert.SerializeObject(tempObj);
                    jsondatarepository.AddOrUpdateJson(serializedObject, "LangSettings");
                }
            }
            catch (AbandonedMutexException)
            {
                Logger.ErrorAsync("Mutex was abandoned by another process.");
            }
            finally
            {
                if (acquiredLock)
                {
                    mutex.ReleaseMutex();
                }
            }
        }
        #endregion

        #region ICommand
        /// <summary>
        /// Close Button Command
        /// </summary>
        public ICommand CloseButtonCommand { get; set; }

        /// <summary>
        /// Drag Command
        /// </summary>
        public ICommand DragCommand { get; set; }

        /// <summary>
        /// Registartion Button Command
        /// </summary>
        public ICommand RegistartionbuttonCommand { get; set; }

        /// <summary>
        /// Registartion Button Command
        /// </summary>
        public ICommand EnterlicensebuttonCommand { get; set; }

        /// <summary>
        /// Continue Button Command
        /// </summary>
        public ICommand ContinuebuttonCommand { get; set; }

        /// <summary>
        /// Activate Button Command
        /// </summary>
        public ICommand ActivatebuttonCommand { get; set; }

        /// <summary>
        /// Back Button Command
        /// </summary>
        public ICommand BackbuttonCommand { get; set; }

        /// <summary>
        /// Register Command
        /// </summary>
        public ICommand RegisterCommand { get; set; }

        /// <summary>
        /// Cancel Button Command
        /// </summary>
        public ICommand CancelButtonCommand { get; set; }

        /// <summary>
        /// Login Button Command
        /// </summary>
        public ICommand LoginButtonCommand { get; set; }

        /// <summary>
        /// Sign-IN Link Command
        /// </summary>
        public ICommand SignInLinkCommand { get; set; }

        /// <summary>
        /// Forgot Password Command
        /// </summary>
        public ICommand ForgotPasswordCommand { get; set; }

        /// <summary>
        /// Generate New Key Command
        /// </summary>
        public ICommand GenerateNewKeyCommand { get; set; }

        /// <summary>
        /// Initialize Commands
        /// </summary>
        private void InitializeCommands()
        {
            // Keeps the processing indicator hidden until a command needs it.
            ProcessingVisibility = Visibility.Collapsed;
            // Every command gets a can-execute that returns true, so the bound buttons never
            // disable themselves; the string is the name passed to CreateCommand.
            CloseButtonCommand = CreateCommand(OnCloseButtonClick, () => { return true; }, "CloseButtonCommand");
            DragCommand = CreateCommand(OnDragClick, () => { return true; }, "DragCommand");
            ContinuebuttonCommand = CreateCommand(OnContinuebuttonClick, () => { return true; }, "ContinuebuttonCommand");
            RegisterCommand = CreateCommand(OnRegisterClick, () => { return true; }, "RegisterCommand");
            CancelButtonCommand = CreateCommand(OnCancelButtonClick, () => { return true; }, "CancelButtonCommand");
            SignInLinkCommand = CreateCommand(OnSignInLinkClick, () => { return true; }, "SignInLinkCommand");
            RegistartionbuttonCommand = CreateCommand(OnRegistartionbuttonClick, () => { return true; }, "RegistartionbuttonCommand");
            BackbuttonCommand = CreateCommand(OnBackbuttonClick, () => { return true; }, "BackbuttonCommand");

            // Without a saved language the form starts in English; SetLanguageExists has already
            // run by now, so this fires only on a first start.
            if (!_isLanguageAlreadySet)
            {
                this.Language = "English";
            }
        }

        /// <summary>
        /// CanClose
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanClose(object obj)
        {
            return true;
        }

        /// <summary>
        /// On Close Button Click
        /// </summary>        
        private void OnCloseButtonClick()
        {
            try
            {
                // Closes the active window only when no activation dialog is registered in the
                // application resources; while one is registered this click does nothing here.
                if (Application.Current.Resources["ActivationDialog"] == null)
                {
                    // SingleOrDefault throws if more than one window reports IsActive; the catch
                    // logs it and nothing is closed.
                    var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                    if (window == null)
                    {
                        return;
                    }
                    window.Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while close , ActivationVM", ex);
            }
        }

        /// <summary>
        /// CanDrag
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanDrag(object obj)
        {
            return true;
        }

        /// <summary>
        /// OnDragClick
        /// </summary>        
        private void OnDragClick()
        {
            try
            {
                // Moves whichever window is active; with none active the click is ignored.
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window == null)
                {
                    return;
                }
                // DragMove throws InvalidOperationException unless the left mouse button is down;
                // the catch logs it.
                window.DragMove();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while drag ActivationVM", ex);
            }
        }

        /// <summary>
        /// CanLogin
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanLogin(object obj)
        {
            return true;
        }

        /// <summary>
        /// CanSignIn
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanSignIn(object obj)
        {
            return true;
        }
        /// <summary>
        /// OnSignInLinkClick
        /// </summary>        
        private async void OnSignInLinkClick()
        {
            try
            {
                // Captured before any flow rewrites Email; sign-up paths later compare it with the
                // email inside the returned token to detect that the user signed up under another
                // address.
                intialEmail = Email;
                applicationLogger?.InfoAsync("Initial OnSignInLinkClick Email - " + Email);
                // Without internet the flow stops with a localized message and a log line, and no
                // server or identity call is made.
                if (!Utilities.IsActiveInternetConnection())
                {
                    await ShowErrorAsync(LocalizedText.InternetConnectionError, "Login - failed due to No Internet Connection");
                    return;
                }
                // The returned status is not used here; each branch of the flow reports its own
                // outcome through ErrorMessage or by opening the next window.
                await HandleUserFlowAfterLoginAsync();
                return;
            }
            catch (Exception ex)
            {
                await applicationLogger.ErrorAsync("Error while login from AD B2C", ex);
                await ShowErrorAsync("Unexpected error occurred.");
            }
        }

        private async Task<UserStatus> HandleUserFlowAfterLoginAsync()
        {
            try
            {
                
                CreateAccountRequestModel model = new CreateAccountRequestModel();              
                var xmlDoc = new System.Xml.XmlDocument();
                // Loads the update feed synchronously from the configured address; any network or
                // XML failure jumps to the catch and the whole flow returns CheckFailed.
                xmlDoc.Load(ConfigurationManager.AppSettings["UpdateCheckURL"]);
                // The path is evaluated against the document node, so it matches only a root
                // element named item; the last version child found sets LatestVersion.
                foreach (System.Xml.XmlNode task in xmlDoc.SelectNodes("item"))
                {
                    var activationNode = task.SelectSingleNode("version");
                    if (activationNode != null)
                    {
                        LatestVersion = new Version(activationNode.InnerText);

                    }
                }

                // For a known user this also overwrites Email, the name fields and
                // Globals.Default.ProfileInformation with the server's data.
                var userStatus = await GetUserStatusAsync();

                // Case-insensitive substring match of the profile email against a fixed list of
                // address fragments; a match lets IDPRegistered users past the version check and
                // has no effect on the other statuses.
                bool isAlphaDevDept = !string.IsNullOrWhiteSpace(Globals.Default.ProfileInformation.PrimaryEmail) &&
                  (Globals.Default.ProfileInformation.PrimaryEmail.ToLower().Contains("testvendor") ||
                   Globals.Default.ProfileInformation.PrimaryEmail.ToLower().Contains("tester.one@company.example") ||
                   Globals.Default.ProfileInformation.PrimaryEmail.ToLower().Contains("tester.two@company.example") ||
                   Globals.Default.ProfileInformation.PrimaryEmail.ToLower().Contains("tester.three@company.example") ||
                   Globals.Default.ProfileInformation.PrimaryEmail.ToLower().Contains("tester.four@company.example") ||
                   Globals.Default.ProfileInformation.PrimaryEmail.ToLower().Contains("tester.five@company.example") ||
                   Globals.Default.ProfileInformation.PrimaryEmail.ToLower().Contains("tester.six@company.example"));

                bool isVersionObsolete = CurrentVersion < LatestVersion ? true : false;

                applicationLogger?.InfoAsync($"User Current Version - {CurrentVersion} and User Latest Version - {LatestVersion}, isVersionObsolete-{isVersionObsolete}");
                applicationLogger?.InfoAsync($"Assembly Version -{System.Reflection.Assembly.GetExecutingAssembly().GetName().Version}");
                applicationLogger?.InfoAsync($"User Email - {Email} and User Status - {userStatus}");
                // Switch on all user status
                switch (userStatus)
                {
                    // The Graph lookup decides between signing in an existing identity account and
                    // creating one; an obsolete build stops in the else branch unless the email
                    // matched the list above.
                    case UserStatus.IDPRegistered:
                        if (!isVersionObsolete || isAlphaDevDept)
                        {
                            applicationLogger?.InfoAsync($"HandleIDPRegistered User Email - " + Email);
                            var doesValidUserExist = await GetUserAzureStatus(Email);

                            if (doesValidUserExist)
                            {
                                applicationLogger?.InfoAsync("User azure account already exists for this Email - :" + Email);
                                await HandleIDPRegisteredUser(true);
                            }
                            else
                            {
                                applicationLogger?.InfoAsync("User azure account not exists for this Email - :" + Email);
                                await AzureSignupHandle();
                            }
                        }
                        else
                        {
                            string errorMsg = $"{(LocalizedText.OldVersion ?? "is obsolete. Please update.")}";
                            string versionInfo = CurrentVersion?.ToString() ?? "Unknown Version";
                            ErrorMessage = $"{versionInfo} {errorMsg}";
                            await ShowErrorAsync(ErrorMessage);
                            return UserStatus.CheckFailed;
                        }
                        break;

                    // Existing users without an identity account go through the Graph check and,
                    // if needed, sign-up in HandleExistingNonIDPUser.
                    case UserStatus.ExistingNonIDP:
                        if (!isVersionObsolete)
                        {
                            var result = await HandleExistingNonIDPUser();

                            if (!result)
                            {
                                // A failed attempt stores the Firewallallowed record; later
                                // failure branches look that record up and, when found, continue
                                // instead of stopping.
                                JsonDataRepository jsondatarepository = new JsonDataRepository();
                                // updating the dababase with flrewallcheck
                                jsondatarepository.AddOrUpdateJson("True", "Firewallallowed");
                                await applicationLogger.WarningAsync("Error HandleExistingNonIDPUser status CheckFailed - " + Email);
                                return UserStatus.CheckFailed;
                            }
                        }
                        else
                        {
                            string errorMsg = $"{(LocalizedText.OldVersion ?? "is obsolete. Please update.")}";
                            string versionInfo = CurrentVersion?.ToString() ?? "Unknown Version";
                            ErrorMessage = $"{versionInfo} {errorMsg}";
                            await ShowErrorAsync(ErrorMessage);
                            return UserStatus.CheckFailed;
                        }
                        break;

                    // New users get a resumed partial registration, a sign-up or the country form;
                    // a false result ends the flow with CheckFailed.
                    case UserStatus.NewUser:
                        if (!isVersionObsolete)
                        {
                            var result = await HandleNewUser();
                            if (!result)
                            {
                                await applicationLogger.ErrorAsync("Error HandleNewUser status CheckFailed - " + Email);
                                return UserStatus.CheckFailed;
                            }
                        }
                        else
                        {
                            string errorMsg = $"{(LocalizedText.OldVersion ?? "is obsolete. Please update.")}";
                            string versionInfo = CurrentVersion?.ToString() ?? "Unknown Version";
                            ErrorMessage = $"{versionInfo} {errorMsg}";
                            await ShowErrorAsync(ErrorMessage);
                            return UserStatus.CheckFailed;
                        }
                        break;

                    // GetUserStatusAsync has already shown the message for this case.
                    case UserStatus.CheckFailed:
                        // Already informed the user; just return here
                        return UserStatus.CheckFailed;
                }
                //Common final steps for all status cases
                FinalizeUIState();
                // Reached only after a branch breaks, once FinalizeUIState has emptied the fields,
                // Email included, and collapsed most panels; the country and login panels keep
                // whatever the branch set.
                return userStatus;
            }
            catch (Exception ex)
            {
                // Any exception from the feed read, the status check or the branch handlers is
                // logged and shown as a generic message.
                await applicationLogger.ErrorAsync($"Error handling user status ex - {ex.Message}", ex);
                await ShowErrorAsync("Unexpected error occurred, Please try again.");
                return UserStatus.CheckFailed;
            }
        }

        private async Task<bool> HandleNewUser(string successMessage = null)
        {
            // A green message is shown before the long identity calls, so the user sees progress
            // rather than an error colour.
            ErrorMessageColor = Brushes.Green;
            ErrorMessage = successMessage ?? LocalizedText.AzureSignUpMessage;

            // Reset here; the Email setter sets it true again only after validation succeeds.
            IsEmailValid = false;
            AzureIDPProcessLogic logic = new();

            // A saved IDPRegistrationInfo record for this email means an earlier sign-up stored
            // its claims but registration never finished; the stored profile is restored and the
            // user goes straight to the country form.
            var savedData = logic.GetJsonDataByEmail("IDPRegistrationInfo", Email);

            if (savedData != null)
            {
                var savedInfo = JsonConvert.DeserializeObject<ApplicationProfile>(savedData.JsonDataString);
                await applicationLogger.InfoAsync("User Partial Registration Info resumed for Email - " + Email).ConfigureAwait(continueOnCapturedContext: false);
                Globals.Default.ProfileInformation = savedInfo;
            }
            //Checking to see if this user sign up in azure b2c but our sytem call failed such situations
            else if (await GetUserAzureStatus(Email))
            {
                // The server has no record, but the identity tenant already holds the account, as
                // when sign-up succeeded and the server call did not; the sign-in path runs
                // without navigating, and the country form follows.
                applicationLogger?.InfoAsync($"User Db status is new but azure status is exists for this email - " + Email);
                await HandleIDPRegisteredUser(false);
            }
            else
            {
                // Interactive sign-up for the current email; a result without an account counts as
                // failure.
                AuthenticationResult result = await AuthService.SignUpAsync(Email);
                if (result?.Account == null)
                {
                    await applicationLogger.ErrorAsync("Azure IDP Sign up failed, user email - " + Email).ConfigureAwait(continueOnCapturedContext: false);
                    IsEmailValid = false;

                    // A stored Firewallallowed record lets the flow continue despite the failed
                    // sign-up; without it the method returns false and the caller reports
                    // CheckFailed.
                    var firewallCheck = logic.GetJsonDataByEmail("Firewallallowed", Email);

                    if (firewallCheck != null)
                    {
                        applicationLogger?.WarningAsync("Sign up firewall allowed and continued - " + Email);
                        // The server is asked again; only if the email is still unknown does the
                        // method wait and then open the country form.
                        var userStatus = await GetUserStatusAsync();
                        if (userStatus == UserStatus.NewUser)
                        {
                            if (Countries == null)
                            {
                                LoadValues();
                            }

                            // Waits 30,000 ms, that is 30 seconds, before showing the country
                            // form.
                            await Task.Delay(30000);
                            CountryNewPanelVisibility = Visibility.Visible;
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Check if old user
                    var claims = result.ClaimsPrincipal;
                    // Identity-provider tokens carry the address in the "emails" claim; the
                    // standard email claim is the fallback.
                    var tokenEmail = claims.Claims.FirstOrDefault(c => c.Type == "emails")?.Value
                                  ?? claims.Claims.FirstOrDefault(c => c.Type == System.Security.Claims.ClaimTypes.Email)?.Value;

                    if (!string.Equals(tokenEmail, intialEmail, StringComparison.OrdinalIgnoreCase))
                    {
                        await applicationLogger.ErrorAsync("Azure IDP Sign up email and initial email changed, intital Email - " + intialEmail + ", IDP Regsitered Email - " + tokenEmail).ConfigureAwait(continueOnCapturedContext: false);

                        var requestHandler = new RequestHandler();
                        // Looks up the token's email on the server; when it belongs to an existing
                        // or identity-registered user, the claims are stored as a sign-in and the
                        // user goes to the startup window.
                        IRestResponse result1 = requestHandler.CheckUserEmail(tokenEmail);

                        if (result1.StatusCode == HttpStatusCode.OK && result1.Content != null)
                        {
                            var userStatus = UserInfoSaveInJsonDataDb(result1);
                            await applicationLogger.ErrorAsync($"Azure IDP Sign up email status in our DB is - {userStatus}").ConfigureAwait(continueOnCapturedContext: false);
                            if (userStatus == UserStatus.ExistingNonIDP || userStatus == UserStatus.IDPRegistered)
                            {
                                await IDPClaimsInfoAsync(result, isSignUp: false);
                                RequestHandler _requestObj = new RequestHandler();
                                // Empty names become "-" so the server update receives non-empty
                                // values.
                                FirstName = string.IsNullOrEmpty(FirstName) ? "-" : FirstName;
                                LastName = string.IsNullOrEmpty(LastName) ? "-" : LastName;
                                _requestObj.UpdateUserIDPRegisterStatus(Email, FirstName, LastName);
                                NavigateToStartUp();
                                return true;
                            }
                        }
                    }
                }

                // Reached by every other sign-up result: the claims and tokens are stored as a new
                // sign-up before the country form is shown.
                await IDPClaimsInfoAsync(result, isSignUp: true);
            }

            //Always reaching here for new user
            if (Countries == null)
            {
                // Loads the lists only once; later visits reuse the ones already bound.
                LoadValues();
            }

            // The country form collects the remaining details, which OnRegisterClick submits.
            CountryNewPanelVisibility = Visibility.Visible;

            return true;
        }

        /// <summary>
        /// To verify offline access and SignIn silently
        /// </summary>        
        private async Task<bool> HandleOfflineSessionExpiry()
        {
            // Without internet no sign-in is attempted and false is returned.
            if (!Utilities.IsActiveInternetConnection())
            {
                await ShowErrorAsync("Internet connection is still not available. Cannot proceed.");
                return false;
            }
            // Returns true once a sign-in has been attempted, whatever its outcome;
            // AttemptSignInAsync shows its own message on failure.
            await AttemptSignInAsync(LocalizedText.AzureSignInMessage);
            return true;
        }

        public async Task<bool> GetUserAzureStatus(string email)
        {
            // Tenant ID, tenant name and client ID come from configuration; the client secret is
            // fetched by name from the API on every call.
            string tenantId = ConfigurationManager.AppSettings["Tenant"];
            string b2cTenantName = ConfigurationManager.AppSettings["TenantName"];
            string clientId = ConfigurationManager.AppSettings["ClientId"];
            RequestHandler requestObj = new RequestHandler();
            string clientSecret = await requestObj.FetchKeyFromApiAsync("ClientSecretValue");

            // Client-credentials token for Graph. A failure returns false, so callers treat "could
            // not check" like "no account"; exceptions from the token request are not caught here
            // and reach the caller.
            string token = await GetAccessTokenAsync(tenantId, clientId, clientSecret);
            if (string.IsNullOrEmpty(token))
            {
                applicationLogger?.InfoAsync("Failed to acquire token from azure");
                return false;
            }

            // True only when Graph lists at least one user with this sign-in name in the tenant.
            return await UserExistsInAzureAsync(email, b2cTenantName, token);
        }

        private async Task<string> GetAccessTokenAsync(string tenantId, string clientId, string clientSecret)
        {
            // Microsoft identity platform v2 token endpoint for the tenant; the client_credentials
            // grant with the Graph .default scope requests the application permissions granted to
            // this client.
            var url = $"https://login.microsoftonline.com/{tenantId}/oauth2/v2.0/token";

            var content = new FormUrlEncodedContent(new[]
            {
            new KeyValuePair<string, string>("client_id", clientId),
            new KeyValuePair<string, string>("scope", "https://graph.microsoft.com/.default"),
            new KeyValuePair<string, string>("client_secret", clientSecret),
            new KeyValuePair<string, string>("grant_type", "client_credentials")
        });

            // Sent on the shared client, so a bearer header left by an earlier Graph lookup
            // travels with this request too.
            var response = await _httpClient.PostAsync(url, content);
            if (!response.IsSuccessStatusCode)
            {
                // A non-success status returns null; the status goes to the console rather than
                // the application log.
                Console.WriteLine($"Token request failed: {response.StatusCode}");
                return null;
            }

            var json = await response.Content.ReadAsStringAsync();
            var doc = System.Text.Json.JsonDocument.Parse(json);
            // GetProperty throws KeyNotFoundException when the response has no access_token; that
            // exception reaches the caller.
            var accessToken = doc.RootElement.GetProperty("access_token").GetString();

            return accessToken;
        }

        private async Task<bool> UserExistsInAzureAsync(string email, string b2cTenantName, string accessToken)
        {
            try
            {
                // Filter by sign-in name
                var filterEmail = Uri.EscapeDataString(email?.Replace("'", "''") ?? string.Empty);
                var url = $"https://graph.microsoft.com/v1.0/users?$filter=identities/any(c:c/issuerAssignedId eq '{filterEmail}' and c/issuer eq '{b2cTenantName}.onmicrosoft.com')&$select=id,displayName,mail";

                // Setting the default header changes the client for every later request made
                // through it, not just this one.
                _httpClient.DefaultRequestHeaders.Authorization =
                    new AuthenticationHeaderValue("Bearer", accessToken);

                var response = await _httpClient.GetAsync(url);
                if (!response.IsSuccessStatusCode)
                {
                    // A failed Graph call counts as "user not found".
                    applicationLogger?.InfoAsync($"Graph API error while user exists check: {response.StatusCode}");
                    return false;
                }

                var json = await response.Content.ReadAsStringAsync();
                var doc = System.Text.Json.JsonDocument.Parse(json);
                var users = doc.RootElement.GetProperty("value");
                // Graph lists matches under "value"; one element or more means the account exists.
                return users.GetArrayLength() > 0;
            }
            catch (Exception ex)
            {
                applicationLogger?.ErrorAsync("Error: " + ex.Message);
            }
            // Reached only after an exception, which is logged with its message alone.
            return false;
        }

        /// <summary>
        /// To check status of the user by calling API
        /// </summary>        
        private async Task<UserStatus> GetUserStatusAsync()
        {
            try
            {
                // Cleared before the server call so the email is not treated as valid while its
                // status is unknown.
                IsEmailValid = false;
                RequestHandler requestHandler = new RequestHandler();
                // Synchronous REST call with the current Email, which at this point normally
                // equals the address captured in intialEmail.
                IRestResponse result = requestHandler.CheckUserEmail(Email);

                // A 200 with a body means a known user, classified by the IDP flag in the details;
                // those details are also copied into the form and the global profile.
                if (result.StatusCode == HttpStatusCode.OK && result.Content != null)
                {
                    return UserInfoSaveInJsonDataDb(result);
                }

                // 404 is the only answer that means a new user; every other status shows a server
                // error.
                if (result.StatusCode == HttpStatusCode.NotFound)
                {
                    return UserStatus.NewUser;
                }

                await ShowErrorAsync(LocalizedText.ServerError,
                    $"CheckUserEmail failed: {result.StatusCode}, {result.Content}");
                return UserStatus.CheckFailed;
            }
            catch (Exception ex)
            {
                await applicationLogger.ErrorAsync("GetUserStatusAsync failed", ex);
                await ShowErrorAsync("Failed while checking user status.");
                return UserStatus.CheckFailed;
            }
        }

        private UserStatus UserInfoSaveInJsonDataDb(IRestResponse result)
        {
            // Deserializes the server's user details with Json.NET.
            UserDetailModel details = JsonConvert.DeserializeObject<UserDetailModel>(result.Content);
            // Dereferences the result so a body that deserializes to null throws here, before any
            // form field or global profile changes; the calling flows end in CheckFailed.
            _ = details.Id;

            #region Creating these objects to avoid null ref while calling FP windows. These will be updated with correct data in FP
            // Creating a placeholder runs the Country setter, which may fetch states for the
            // default CountryID, and keeps the EngName assignment below from throwing.
            if (Country == null)
            {
                Country = new Country();
            }
            #endregion

            #region For CBP
            // Mirrored into the global profile only when one exists; ApplicationProfileMapping
            // below replaces that profile anyway.
            if (Globals.Default?.ProfileInformation != null)
            {
                Globals.Default.ProfileInformation.PrimaryEmail = details.PrimaryEmail;
                Globals.Default.ProfileInformation.FirstName = details.FirstName;
                Globals.Default.ProfileInformation.LastName = details.LastName;
                Globals.Default.ProfileInformation.Country = details.Country;
                Globals.Default.ProfileInformation.State = details.State;
                Globals.Default.ProfileInformation.Zip = details.Zip;
                Globals.Default.ProfileInformation.UserProfession = details.UserFunction;
            }
            #endregion

            // A missing country becomes an empty string rather than null.
            Country.EngName = details.Country == null ? string.Empty : details.Country;
            State = details.State;
            Zip = details.Zip;
            FirstName = details.FirstName;
            LastName = details.LastName;
            // The Email setter queues validation, whose result can replace or clear ErrorMessage
            // when it completes.
            Email = details.PrimaryEmail;
            UserCurrentVersion = details.Version;

            if (UserProfession == null)
            {
                UserProfession = new UserProfession();
            }

            UserProfession.EngName = details.UserFunction;
            // The server's profession text is matched against UserProfessionEnum: "Engineer" gives
            // 4, while null or an unknown text such as "Pilot" gives 1, the placeholder. TryParse
            // also accepts numeric text, so "3" gives 3.
            UserProfession.ID = Enum.TryParse(details.UserFunction, out UserProfessionEnum professionEnum)
                            ? (int)professionEnum
                            : (int)UserProfessionEnum.ProfessionPlaceholder;

            // Replaces Globals.Default.ProfileInformation with a new profile built from the fields
            // above, the server ID and a fresh ApplicationId, and sends it to
            // SetApplicationProfileInformation.
            ApplicationProfileMapping(details.Id.ToString());

            // Only an explicit true marks the user as identity-registered; false or null gives
            // ExistingNonIDP.
            if (details.IsAzureIDPRegister == true)
            {
                return UserStatus.IDPRegistered;
            }
            return UserStatus.ExistingNonIDP;
        }

        private async Task HandleIDPRegisteredUser(bool isIdpStatusUpdated)
        {

            // Uses the email in the global profile, which GetUserStatusAsync has just refreshed,
            // rather than the Email field.
            string email = Globals.Default.ProfileInformation?.PrimaryEmail;
            AzureIDPProcessLogic azureLogic = new AzureIDPProcessLogic();

            LoginPolicyHelper loginPolicyHelper = new LoginPolicyHelper();
            applicationLogger?.InfoAsync($"Handle IDP Registered User Email :" + email);
            // A silent refresh shows whether the stored refresh token is still usable; together
            // with a valid stored profile, it lets the interactive sign-in be skipped.
            bool isOfflineValid = !await loginPolicyHelper.IsRefreshTokenExpiredAsync(email, silentRefresh: true);
            bool isProfileValid = azureLogic.IsApplicationProfileValid();

            if (isOfflineValid && isProfileValid)
            {
                applicationLogger?.InfoAsync("Offline session and token are valid. Skipping SignIn.");
                // Starts the startup flow on the UI dispatcher. Awaiting InvokeAsync with an async
                // lambda waits only until the lambda hands back its task, so this method can
                // return before the startup flow finishes.
                await Application.Current.Dispatcher.InvokeAsync(
                   async () => await (Application.Current as App).InvokeStartupFlowAfterRegistration());
                return;
            }

            // Without internet, or when the caller passed false, the method stops after the
            // sign-in attempt; only callers passing true get navigation here, and the others
            // navigate or continue on their own.
            if (!await HandleOfflineSessionExpiry() || !isIdpStatusUpdated)
            {
                return;
            }

            // Opens the startup dialog and removes any leftover partial-registration record for
            // Email.
            NavigateToStartUp();
        }

        private async Task<bool> HandleExistingNonIDPUser(string successMessage = null)
        {
            applicationLogger?.InfoAsync($"HandleExistingNonIDPUser Email - " + Email);
            ErrorMessageColor = Brushes.Green;
            ErrorMessage = successMessage ?? LocalizedText.AzureSignUpMessage;
            IsEmailValid = false;
            // The Graph check decides whether the user already has an identity account or must
            // sign up first.
            var doesValidUserExist = await GetUserAzureStatus(Email);

            if (doesValidUserExist)
            {
                applicationLogger?.InfoAsync("User azure account already exists for this Email - :" + Email);
                // Signs in without navigating; UpdateIDPStatus then marks the server record as
                // identity-registered and opens the startup dialog.
                await HandleIDPRegisteredUser(false);
                return UpdateIDPStatus();
            }
            else
            {
                // No account in the tenant, so the user goes through interactive sign-up.
                return await AzureSignupHandle();
            }
        }
        private async Task<bool> AzureSignupHandle()
        {
            // Interactive sign-up for the current email; its result carries the claims used below.
            AuthenticationResult result = await AuthService.SignUpAsync(Email);

            // On failure a localized error is shown. A stored Firewallallowed record makes the
            // method wait 30 seconds and then mark the server record anyway; otherwise it returns
            // false, which in the existing-user path makes the caller store that record.
            if (result?.Account == null)
            {
                await ShowErrorAsync(LocalizedText.IDPSignUpFailed, "Sign-up failed for existing non-IDP user.");
                applicationLogger?.InfoAsync("Azure Sign Up accounts not found - " + Email);

                AzureIDPProcessLogic logic = new();
                var firewallCheck = logic.GetJsonDataByEmail("Firewallallowed", Email);

                if (firewallCheck != null)
                {
                    await Task.Delay(30000);
                    return UpdateIDPStatus();
                }
                return false;
            }

            var claimsPrincipal = result.ClaimsPrincipal;
            // Takes the address from the "emails" claim, falling back to the standard email claim.
            var tokenEmail = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == "emails")?.Value
                          ?? claimsPrincipal.Claims.FirstOrDefault(c => c.Type == System.Security.Claims.ClaimTypes.Email)?.Value;

            // Lower-cased comparison; a null on one side matches only a null on the other.
            if (intialEmail?.ToLower() != tokenEmail?.ToLower())
            {
                RequestHandler requestHandler = new RequestHandler();
                // Asks the server whether the token's address is already known.
                IRestResponse result1 = requestHandler.CheckUserEmail(tokenEmail);

                // Known address: its server details replace the form fields and the profile before
                // the claims are stored as a sign-in.
                if (result1.StatusCode == HttpStatusCode.OK && result1.Content != null)
                {
                    UserInfoSaveInJsonDataDb(result1);
                }
                else if (result1.StatusCode == HttpStatusCode.NotFound)
                {
                    // Unknown address: the claims are stored as a new sign-up and the country form
                    // is shown, without marking any server record.
                    await IDPClaimsInfoAsync(result, isSignUp: true);

                    if (Countries == null)
                    {
                        LoadValues();
                    }

                    CountryNewPanelVisibility = Visibility.Visible;
                    return true;
                }
            }

            // Stores the claims and tokens, then marks the server record as identity-registered
            // and opens the startup dialog.
            await IDPClaimsInfoAsync(result, isSignUp: false);
            return UpdateIDPStatus();
        }

        private bool UpdateIDPStatus()
        {
            RequestHandler _requestObj = new RequestHandler();
            // Empty names become "-" so the server update receives values.
            FirstName = string.IsNullOrEmpty(FirstName) ? "-" : FirstName;
            LastName = string.IsNullOrEmpty(LastName) ? "-" : LastName;
            // The server response is not checked; the method returns true on every path that does
            // not throw.
            _requestObj.UpdateUserIDPRegisterStatus(Email, FirstName, LastName);
            NavigateToStartUp();
            return true;
        }
        /// <summary>
        /// To try sign in with user credentials
        /// </summary>
        /// <param name="successMessage"></param>
        /// <returns></returns>
        private async Task<bool> AttemptSignInAsync(string successMessage = null)
        {
            // Shows the sign-in message in green before the identity call.
            ErrorMessageColor = Brushes.Green;
            ErrorMessage = successMessage ?? LocalizedText.AzureSignInMessage;
            IsEmailValid = false;
            // Calls AuthService.SignInOrSilentAsync for the current email; a result without an
            // account counts as failure.
            AuthenticationResult result = await AuthService.SignInOrSilentAsync(Email);
            if (result?.Account == null)
            {
                // A stored Firewallallowed record turns a failed sign-in into success, with no
                // claims stored.
                var firewallCheck = new JsonDataRepository().GetJsonData("Firewallallowed");
                if (firewallCheck != null)
                {
                    applicationLogger?.InfoAsync("Sign In firewall allowed user email - " + Email);
                    return true;
                }

                await ShowErrorAsync(LocalizedText.SignInFailed, "Sign-in failed.");
                return false;
            }

            // Successful sign-in: claims, tokens and profile are saved through IDPClaimsInfoAsync.
            await IDPClaimsInfoAsync(result, isSignUp: false);
            return true;
        }
        /// <summary>
        ///Error methods
        /// </summary>
        /// <param name="message"></param>
        /// <param name="logMessage"></param>
        /// <returns></returns>
        private async Task ShowErrorAsync(string message, string logMessage = null)
        {
            // Screen text and log text are separate: the log is written only when logMessage is
            // given, so callers pass localized text for the user and technical detail for the log.
            ErrorMessageColor = Brushes.Red;
            ErrorMessage = message;
            if (!string.IsNullOrEmpty(logMessage))
                await applicationLogger.ErrorAsync(logMessage);
        }

        private void FinalizeUIState()
        {
            // Clears the message, empties every form field through callClear, and collapses the
            // key, registration, language, email and forgot-password panels; the country and login
            // panels stay as the flow left them.
            ErrorMessage = string.Empty;
            callClear();
            ActivateKeyPanelVisibility = Visibility.Collapsed;
            UserRegistrationPanelVisibility = Visibility.Collapsed;
            LangPopUpPanelVisibility = Visibility.Collapsed;
            NewEmailPanelVisibility = Visibility.Collapsed;
            ForgotPasswordPanelVisibility = Visibility.Collapsed;

        }

        /// <summary>
        /// To validate register status of the IDP
        /// </summary>
        /// <param name="result"></param>
        /// <param name="isSignUp"></param>
        /// <returns></returns>
        private async Task IDPClaimsInfoAsync(AuthenticationResult result, bool isSignUp)
        {
            RequestHandler _requestHandler = new RequestHandler();
            var claimsPrincipal = result.ClaimsPrincipal;
            
            // The address comes from the "emails" claim, falling back to the standard email claim.
            var emailAddress = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == "emails")?.Value
                     ?? claimsPrincipal.Claims.FirstOrDefault(c => c.Type == System.Security.Claims.ClaimTypes.Email)?.Value;
            
            // Each chained assignment also runs the property setter, so Email, LastName and
            // FirstName queue validation as the claims are read.
            string email = Email = emailAddress;
            string lastName = LastName = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == "extension_LastName")?.Value;
            string firstName = FirstName = claimsPrincipal.Claims.FirstOrDefault(c => c.Type == "extension_FirstName")?.Value;
            var idToken = result.IdToken;

            // Requests the server API token for this email with no password; a null result leaves
            // the handler's token null.
            var accessToken = _requestHandler.GetAccessToken(email, null);
            _requestHandler.AccessToken = accessToken?.access_token;

            // Extract expiration values
            DateTime? tokenExpiryDate = null;
            // Both stay null when the identity response has no numeric refresh_token_expires_in
            // value.
            int? tokenValidTillDays = null;

            if (result.AdditionalResponseParameters.TryGetValue("refresh_token_expires_in", out string refreshIn))
            {
                if (long.TryParse(refreshIn?.ToString(), out long seconds))
                {
                    tokenExpiryDate = DateTime.UtcNow.AddSeconds(seconds);
                    // Seconds become whole days: 7,776,000 s gives 90. Math.Round rounds halves to
                    // even by default, so 1,252,800 s, which is 14.5 days, gives 14.
                    tokenValidTillDays = (int)Math.Round(seconds / 86400.0);
                }
            }

            applicationLogger?.InfoAsync($"User IDP claims email - {email}, firstname - {firstName}, lastname - {LastName} and token expiry date - {tokenExpiryDate}, Lifetime days - {tokenValidTillDays}");
            // The profile is updated only when the token supplied an email; empty name claims keep
            // the names already in the profile.
            if (!string.IsNullOrEmpty(email))
            {
                Globals.Default.ProfileInformation.PrimaryEmail = Email = email;

                if (!string.IsNullOrEmpty(firstName))
                {
                    Globals.Default.ProfileInformation.FirstName = FirstName = firstName;
                }

                if (!string.IsNullOrEmpty(lastName))
                {
                    Globals.Default.ProfileInformation.LastName = LastName = lastName;
                }
                // The ID token is stored in the profile's Password field, and DoRegistration later
                // sends it as the account password.
                Globals.Default.ProfileInformation.Password = idToken;
                Globals.Default.ProfileInformation.access_token = accessToken.access_token;

                JsonDataRepository repo = new JsonDataRepository();
                var data = JsonConvert.SerializeObject(Globals.Default?.ProfileInformation);
                // The same profile JSON is written twice: as the ApplicationProfile record, and as
                // the IDPRegistrationInfo record that HandleNewUser resumes from until a
                // successful registration or NavigateToStartUp deletes it.
                repo.AddOrUpdateJson(data, "ApplicationProfile");

                applicationLogger?.InfoAsync($"User ApplicationProfile info stored in local db with Email - " + email);

                AzureIDPProcessLogic azureIDPProcessLogic = new AzureIDPProcessLogic();
                string dbData = JsonConvert.SerializeObject(Globals.Default?.ProfileInformation);
                azureIDPProcessLogic.InsertIDPRegistration(dbData, "IDPRegistrationInfo");
                applicationLogger?.InfoAsync("User Sign up info stored in local db with Email - " + email);
            }

            // Tokens and the computed refresh expiry are saved even when no email was found.
            IDPTokenUtility.SaveTokenToLocalDb(email, idToken, accessToken?.access_token, refreshTokenExpiryUtc: tokenExpiryDate, refreshTokenLifetimeDays: tokenValidTillDays);

            // Not awaited: this method returns while the entry check and version update go on, and
            // their exceptions are logged inside ApplicationEntryCheckAsync.
            ApplicationEntryCheckAsync(_requestHandler);
        }
                
        /// <summary>
        /// To notify user with status of the Service
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private async Task ApplicationEntryCheckAsync(RequestHandler request)
        {
            try
            {
                // Builds the check-point from the global profile: application ID, version, launch
                // count, user ID and email, plus the current time and system information.
                var applicationEntryRequestModel = new ApplicationRequestCheckPointModel()
                {
                    ApplicationId = Globals.Default.ProfileInformation.ApplicationId,
                    CurrentApplicationVerison = Globals.Default.ProfileInformation.CurrentApplicationVersion,
                    NumberOfLaunches = Globals.Default.ProfileInformation.NoOfLaunches,
                    LastDateOfUse = DateTime.Now,
                    Email = Globals.Default.ProfileInformation.PrimaryEmail,
                    UserId = Globals.Default.ProfileInformation.Id,
                    SystemInformation = SystemInfo.BuildSystemInformation()
                };
                applicationLogger?.InfoAsync("ApplicationEntryCheck API call started, version: " + applicationEntryRequestModel?.CurrentApplicationVerison);
                // The response is only logged; its status does not change what follows.
                var resule = await request.ApplicationEntryCheckAsync(applicationEntryRequestModel);
                applicationLogger?.InfoAsync($"ApplicationEntryCheck API call completed with {resule?.StatusCode}");
                // The version update runs after the entry check whatever its result; its
                // exceptions land in the catch below.
                await UserVersionUpdateAsync(request);
            }
            catch (Exception ex)
            {
                applicationLogger?.ErrorAsync($"Error in ApplicationEntryCheck: {ex}");
            }
        }

        private async Task UserVersionUpdateAsync(RequestHandler request)
        {
            // Sends the running assembly version, the profile email, the fixed software name and
            // the current time.
            var objUpdateUserVersionRequestModel = new UpdateUserVersionRequestModel
            {
                CurrentApplicationVerison =
                CurrentVersion?.ToString(),
                UserEmail = Globals.Default.ProfileInformation.PrimaryEmail,
                SoftwareName = "TORMEREX",
                VersionUpdateDate = System.DateTime.Now
            };

            var result = await request.UpdateUserVersionAsync(objUpdateUserVersionRequestModel);

            // A 200 means the server stored the version; a 400 body is searched for the two known
            // codes, and any other status is ignored.
            if (result.StatusCode == HttpStatusCode.OK)
            {
                applicationLogger?.InfoAsync("UpdateUserVersion method :: User Version is updated");
            }
            else if (result.StatusCode == HttpStatusCode.BadRequest && !string.IsNullOrEmpty(result.Content))
            {
                // The log text ties this code to a server that already holds a higher version for
                // the user, so nothing changed.
                if (result.Content.Contains("EC5001"))
                {
                    applicationLogger?.InfoAsync($"UpdateUserVersion method :: User current version < DB User Version, so not updated. User Current: {CurrentApplicationVersion}, DB: {UserCurrentVersion}");
                }
                else if (result.Content.Contains("EC5004"))
                {
                    applicationLogger?.InfoAsync($"BadRequest - UpdateUserVersion method :: User Version is not updated");
                }
            }
        }
        /// <summary>
        /// CanRegistartion
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegistartion(object obj)
        {
            return true;
        }

        /// <summary>
        /// On Registartion button Click
        /// </summary>
        private void OnRegistartionbuttonClick()
        {
            // Clears the message before switching panels.
            ErrorMessage = string.Empty;
            // The next Zip assignment, made by callClear below, validates with the flag off, so
            // emptying the zip is checked without the flag.
            resetValidation = true;
            // Unless configuration removes registration, the email panel is shown in-app;
            // otherwise the registration web page opens, and resetValidation stays set until the
            // next Zip change.
            if (ConfigurationManager.AppSettings["RemoveRegistration"] != "true")
            {
                callClear();
                // Both branches show the email panel in English; the license-key entry appears
                // only when the profile already holds a license key.
                if (Globals.Default.ProfileInformation.LicenseKey == null)
                {
                    ActivateKeyPanelVisibility = Visibility.Collapsed;
                    UserRegistrationPanelVisibility = Visibility.Collapsed;
                    NewEmailPanelVisibility = Visibility.Visible;
                    CountryNewPanelVisibility = Visibility.Collapsed;
                    LangPopUpPanelVisibility = Visibility.Collapsed;
                    UserLoginPanelVisibility = Visibility.Collapsed;
                    ForgotPasswordPanelVisibility = Visibility.Collapsed;
                    CancelVisibility = Visibility.Collapsed;
                    LicensekeyenterVisibility = Visibility.Collapsed;
                    Language = "English";
                }
                else
                {
                    ActivateKeyPanelVisibility = Visibility.Collapsed;
                    CountryNewPanelVisibility = Visibility.Collapsed;
                    UserRegistrationPanelVisibility = Visibility.Collapsed;
                    NewEmailPanelVisibility = Visibility.Visible;
                    LangPopUpPanelVisibility = Visibility.Collapsed;
                    UserLoginPanelVisibility = Visibility.Collapsed;
                    ForgotPasswordPanelVisibility = Visibility.Collapsed;
                    CancelVisibility = Visibility.Collapsed;
                    this.LicensekeyenterVisibility = Visibility.Visible;
                    Language = "English";
                }


            }
            else
            {
                string LinkData = string.Empty;

                // The culture's string form is upper-cased and matched against three names;
                // anything else, English included, opens the English registration address.
                switch (Globals.Default.CurrentCulture.ToString().ToUpper())
                {
                    case "FRENCH":
                        LinkData = ConfigurationManager.AppSettings["FrenchWebRegisterURL"];
                        break;
                    case "SPANISH":
                        LinkData = ConfigurationManager.AppSettings["SpanishWebRegisterURL"];
                        break;
                    case "GERMAN":
                        LinkData = ConfigurationManager.AppSettings["GermanWebRegisterURL"];
                        break;
                    default:
                        LinkData = ConfigurationManager.AppSettings["EngWebRegisterURL"];
                        break;
                }

                // Hands the configured address to Process.Start; nothing in this method catches a
                // failure, so it reaches whatever executed the command.
                Process.Start(LinkData);
            }
        }

        /// <summary>
        /// CanEnterlicense
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanEnterlicense(object obj)
        {
            return true;
        }

        /// <summary>
        /// CanContinue
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanContinue(object obj)
        {
            return true;
        }

        /// <summary>
        /// On Continue button Click
        /// </summary>
        private void OnContinuebuttonClick()
        {
            // Same rule as the close button: the active window closes only when no activation
            // dialog is registered in the resources.
            ErrorMessage = string.Empty;
            try
            {
                if (Application.Current.Resources["ActivationDialog"] == null)
                {
                    var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                    if (window == null)
                    {
                        return;
                    }
                    window.Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while continue button click", ex);
            }
        }

        /// <summary>
        /// CanActivate
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanActivate(object obj)
        {
            return true;
        }

        /// <summary>
        /// CanBack
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanBack(object obj)
        {
            return true;
        }

        /// <summary>
        /// OnBackbuttonClick
        /// </summary>
        private void OnBackbuttonClick()
        {
            ErrorMessage = string.Empty;
            SuccessMessage = string.Empty;
            // Prepares the next Zip assignment, made by callClear, to validate with the flag off.
            resetValidation = true;
            callClear();
            // Reloads professions and countries, which outside Beta calls the country API from the
            // UI thread.
            LoadValues();
            this.ActivateKeyPanelVisibility = Visibility.Collapsed;
            // With in-app registration the email panel comes back; when configuration removes
            // registration only the registration and license panels are hidden.
            if (ConfigurationManager.AppSettings["RemoveRegistration"] != "true")
            {
                this.ActivateKeyPanelVisibility = Visibility.Collapsed;
                this.UserRegistrationPanelVisibility = Visibility.Collapsed;
                this.NewEmailPanelVisibility = Visibility.Visible;
                this.UserLoginPanelVisibility = Visibility.Collapsed;
                this.LicensekeyenterVisibility = Visibility.Collapsed;
            }
            else
            {
                this.UserRegistrationPanelVisibility = Visibility.Collapsed;
                this.LicensekeyenterVisibility = Visibility.Collapsed;
            }
            this.LangPopUpPanelVisibility = Visibility.Collapsed;
            this.ForgotPasswordPanelVisibility = Visibility.Collapsed;
            this.CancelVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// CanRegister
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegister(object obj)
        {
            return true;
        }

        /// <summary>
        /// Status Message
        /// </summary>
        public string StatusMessage
        {
            // Raised through OnPropertyChanged rather than this class's RaisePropertyChanged,
            // unlike most properties here.
            get => _statusMessage;
            set
            {
                _statusMessage = value;
                OnPropertyChanged("StatusMessage");
            }
        }

        /// <summary>
        /// Status Message Color
        /// </summary>
        public Brush StatusMessageColor
        {
            get => _statusMessageColor;
            set
            {
                _statusMessageColor = value;
                OnPropertyChanged("StatusMessageColor");
            }
        }

        /// <summary>
        /// On Register Click
        /// </summary>
        private void OnRegisterClick()
        {
            try
            {
                // Cleared while registration runs; the failure branches in DoRegistration set it
                // back to true so the user can retry.
                AllowSave = false;
                // The license link, sign-in link and create button are hidden while registration
                // runs; DoRegistration restores the last two when it reaches its end.
                if (_enterlicensekeyVisibility)
                {
                    _enterlicensekeyVisibility = false;
                    EnterLicensekeyVisibility = _enterlicensekeyVisibility;
                }
                if (_signInLinkVisibility)
                {
                    _signInLinkVisibility = false;
                    SignInLinkVisibility = _signInLinkVisibility;
                }
                if (_createBtnVisibilityFlag)
                {
                    _createBtnVisibilityFlag = false;
                    CreateBtnVisibilityFlag = _createBtnVisibilityFlag;
                }

                // In the Beta environment nothing is started, so the flags above stay hidden and
                // AllowSave stays false.
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    // DoWork runs on a thread-pool thread. DoRegistration is async void, so
                    // RunWorkerCompleted fires at its first await or return, which after a
                    // successful post is the three-second pause; OnRegistrationCompleted can
                    // therefore run before registration finishes.
                    var worker = new BackgroundWorker();
                    worker.DoWork += DoRegistration;
                    worker.RunWorkerCompleted += OnRegistrationCompleted;
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                // Only failures in setting up the worker land here; failures inside DoRegistration
                // are handled there.
                AllowSave = true;
                ProcessingVisibility = Visibility.Collapsed;
                ErrorMessageColor = Brushes.Red;
                ErrorMessage = "An error occurred while registering.";
                applicationLogger.ErrorAsync("Error while user register click", ex);
            }
        }

        /// <summary>
        /// Validates the user location and registers the user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void DoRegistration(object sender, DoWorkEventArgs e)
        {
            // Assigned on the UI thread inside the dispatcher call, and closed once the startup
            // flow has completed.
            Window loadingWindow = null;
            try
            {
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    // Every required field the form does not collect gets "-". Names and email
                    // prefer the form fields over the global profile, the password is the stored
                    // ID token, and a new GUID becomes the confirmation code when the profile has
                    // none.
                    var model = new CreateAccountRequestModel
                    {
                        Title = string.Empty,
                        FirstName = string.IsNullOrEmpty(FirstName) ? Globals.Default?.ProfileInformation?.FirstName ?? "-" : FirstName,
                        Suffix = "-",
                        LastName = string.IsNullOrEmpty(LastName) ? Globals.Default?.ProfileInformation?.LastName ?? "-" : LastName,
                        Phone = "-",
                        Email = !string.IsNullOrEmpty(Email) ? Email : Globals.Default?.ProfileInformation?.PrimaryEmail,
                        Username = !string.IsNullOrEmpty(Email) ? Email : Globals.Default?.ProfileInformation?.PrimaryEmail,
                        Mobile = "-",
                        SecretQuestion = "-",
                        Answer = "-",
                        Password = Globals.Default.ProfileInformation.Password ?? "-",
                        ConfirmPassword = Globals.Default.ProfileInformation.Password ?? "-",
                        PreferredLanguage = Language,
                        AddressLine1 = "-",
                        AddressLine2 = "-",
                        City = "-",
                        State = SelectedState == null ? State : SelectedState.EngName,
                        Country = Country.EngName,
                        Zip = Zip,
                        ConfirmationCode = string.IsNullOrEmpty(Globals.Default.ProfileInformation.ConfirmationCode) ? Utilities.NewGuid().ToString() : Globals.Default.ProfileInformation.ConfirmationCode,
                        SoftwareName = "TORMEREX",
                        Version = Globals.Default.ApplicationVersion,
                        IsIAgree = IsIAgree,
                        UserProfession = UserProfession.EngName,
                        IsAzureIDPRegister = true
                    };

                    var requestHandler = new RequestHandler();
                    // The zip is upper-cased only for validation, so "k1a 0b1" is checked as "K1A
                    // 0B1" while the model keeps the typed form.
                    var validationRequest = new UserDetailsValidationRequestModel
                    {
                        Country = model.Country,
                        State = model.State,
                        Zip = model.Zip.ToUpper()
                    };

                    // Internet is checked here and again just before the register call.
                    if (Utilities.IsActiveInternetConnection())
                    {
                        applicationLogger.InfoAsync($"User Zip Validation API call with {model.Country},{model.State},{model.Zip} started at : {DateTime.Now}");
                        IRestResponse validationResponse = requestHandler.UserDetailsValidation(validationRequest);
                        applicationLogger.InfoAsync($"User Zip Validation API call completed with {validationResponse.StatusCode}, at : {DateTime.Now}");
                        string validationDetails = "Result from Content: " + validationResponse.Content + " Error Message from Result: " + validationResponse.ErrorMessage + " Status Code from Result: " + validationResponse.StatusCode;

                        // A 200 means the server answered; isSuccess then decides whether
                        // registration goes ahead, and the returned field-engineer and territory
                        // IDs are copied into the model either way.
                        if (validationResponse.StatusCode == HttpStatusCode.OK)
                        {
                            var validationResult = JsonConvert.DeserializeObject<UserDetailsValidationResult>(validationResponse.Content);
                            model.FieldEngineerID = validationResult.FieldEngineerID;
                            model.TerritoryID = validationResult.TerritoryID;

                            // When isSuccess is false no branch runs: nothing is posted and no
                            // message is set here.
                            if (validationResult.isSuccess)
                            {
                                if (Utilities.IsActiveInternetConnection())
                                {
                                    // When the model carries no PrimaryEmail, the address captured
                                    // at the sign-in click fills PrimaryEmail, Email and Username,
                                    // and the Email property too if it is blank.
                                    if (string.IsNullOrEmpty(model.PrimaryEmail))
                                    {
                                        model.PrimaryEmail = intialEmail;
                                        model.Email = intialEmail;
                                        model.Username = intialEmail;
                                        if (string.IsNullOrEmpty(Email))
                                        {
                                            Email = intialEmail;
                                        }
                                    }

                                    // Synchronous call; everything up to the first await below
                                    // runs on the worker thread.
                                    IRestResponse registerResponse = requestHandler.Register(model);
                                    applicationLogger?.InfoAsync($"Register API call completed with {registerResponse.StatusCode}, at : {DateTime.Now}");
                                    string registerDetails = "Result from Content: " + registerResponse.Content + " Error Message from Result: " + registerResponse.ErrorMessage + " Status Code from Result: " + registerResponse.StatusCode;

                                    // Only a 200 with a body completes registration; a 200 without
                                    // a body leaves every panel as it is.
                                    if (registerResponse.StatusCode == HttpStatusCode.OK)
                                    {
                                        if (registerResponse.Content != null)
                                        {
                                            // The first claim's value in the response becomes the
                                            // profile ID for ApplicationProfileMapping, which
                                            // replaces the global profile.
                                            var registrationProfile = JsonConvert.DeserializeObject<RegistrationProfile>(registerResponse.Content);
                                            ApplicationProfile profile = ApplicationProfileMapping(registrationProfile.claims[0].m_value);

                                            var logic = new AzureIDPProcessLogic();
                                            // The partial-registration record is removed so the
                                            // next sign-in does not resume a registration that has
                                            // now finished.
                                            var registrationRecord = logic.GetJsonDataByEmail("IDPRegistrationInfo", model.Email);
                                            if (registrationRecord != null)
                                            {
                                                logic.DeleteJsonbyId(registrationRecord.Id);
                                                applicationLogger?.InfoAsync("Removed failed registration record from local DB after successful registration: " + model.Email);
                                            }

                                            // With a profile returned, the application moves on to
                                            // the startup flow; without one only the panels below
                                            // are collapsed.
                                            if (profile != null)
                                            {
                                                ErrorMessageColor = Brushes.Green;
                                                ErrorMessage = LocalizedText.AzureSavingMessage;
                                                // Shows the saving message for three seconds; this
                                                // first await is where the BackgroundWorker
                                                // considers its work done.
                                                await Task.Delay(3000);

                                                string applicationFolder = Utilities.GetApplicationFolder();
                                                // This runs off the UI thread, so the loading window
                                                // is created and shown through the dispatcher,
                                                // centred and owned by the main window.
                                                await Application.Current.Dispatcher.InvokeAsync(() =>
                                                {
                                                    loadingWindow = new Window
                                                    {
                                                        Content = new LoadingProgressBar.LoadingProgressBar("NavigatingToDisclaimer"),
                                                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                                                        WindowStyle = WindowStyle.None,
                                                        SizeToContent = SizeToContent.WidthAndHeight,
                                                        ResizeMode = ResizeMode.NoResize,
                                                        Owner = Application.Current.MainWindow,
                                                        Icon = new BitmapImage(new Uri(applicationFolder + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                                                        Title = "Loading..."
                                                    };
                                                    loadingWindow.Show();
                                                });

                                                // Hides the activation view found anywhere in the
                                                // main window's visual tree, if there is one.
                                                await Application.Current.Dispatcher.InvokeAsync(() =>
                                                {
                                                    var activationView = FindChild<Activation.View.ActivationProcess>(Application.Current.MainWindow);
                                                    if (activationView != null)
                                                    {
                                                        activationView.Visibility = Visibility.Collapsed;
                                                    }
                                                });

                                                // Short pause before the startup flow starts.
                                                await Task.Delay(500);
                                                // The startup flow runs on the dispatcher and the
                                                // loading window closes once that flow completes;
                                                // awaiting InvokeAsync does not wait for the flow,
                                                // so the panel changes below can run first.
                                                await Application.Current.Dispatcher.InvokeAsync(async () =>
                                                {
                                                    ProcessingVisibility = Visibility.Collapsed;
                                                    await (Application.Current as App).InvokeStartupFlowAfterRegistration();
                                                    loadingWindow?.Close();
                                                });
                                            }

                                            CountryNewPanelVisibility = Visibility.Collapsed;
                                            UserRegistrationPanelVisibility = Visibility.Collapsed;
                                            LangPopUpPanelVisibility = Visibility.Collapsed;
                                            UserLoginPanelVisibility = Visibility.Collapsed;
                                            ForgotPasswordPanelVisibility = Visibility.Collapsed;
                                            // Notifies subscribers of the
                                            // "AnalyticsApplicationVersion" token.
                                            Messenger.Default.Send<bool>(true, "AnalyticsApplicationVersion");
                                        }
                                    }
                                    else if (registerResponse.StatusCode == HttpStatusCode.BadRequest)
                                    {
                                        // The server rejected the account; each branch below sets
                                        // a localized message, and most set AllowSave back to
                                        // true.
                                        ErrorMessageColor = Brushes.Red;
                                        if (registerResponse.Content != null)
                                        {
                                            // The body must be a flat JSON object of strings;
                                            // anything else throws, and the outer catch only logs
                                            // it.
                                            var responseObject = JsonConvert.DeserializeObject<Dictionary<string, string>>(registerResponse.Content);

                                            // The codes are tested by substring in order and the
                                            // first match wins, so a body containing both EC1000
                                            // and EC1003 shows the email-exists message.
                                            if (registerResponse.Content.Contains("EC1000"))
                                            {
                                                ErrorMessageColor = Brushes.Red;
                                                ErrorMessage = LocalizedText.EmailExistError;
                                                AllowSave = true;
                                                applicationLogger?.ErrorAsync("Given email id is already register in our system!, " + registerDetails, registerResponse.ErrorException);
                                            }
                                            else if (registerResponse.Content.Contains("EC1001"))
                                            {
                                                ErrorMessage = LocalizedText.CreateFailError;
                                                AllowSave = true;
                                                applicationLogger?.ErrorAsync("Country is Invalid, " + registerDetails, registerResponse.ErrorException);
                                            }
                                            else if (registerResponse.Content.Contains("EC1002"))
                                            {
                                                // Shows the model's version followed by the obsolete
                                                // text; this branch and the next two leave AllowSave
                                                // false, so saving stays disabled.
                                                if (!string.IsNullOrEmpty(model.Version))
                                                {
                                                    ErrorMessage = model.Version + " " + LocalizedText.OldVersion;
                                                    applicationLogger?.ErrorAsync("User version: " + model.Version + " This version is obselete. " + registerDetails, registerResponse.ErrorException);
                                                }
                                                else
                                                {
                                                    ErrorMessage = "Version " + LocalizedText.OldVersion;
                                                    applicationLogger?.ErrorAsync("User version is NULL, " + registerDetails, registerResponse.ErrorException);
                                                }
                                            }
                                            else if (registerResponse.Content.Contains("EC1003"))
                                            {
                                                ErrorMessage = LocalizedText.CreateFailError;
                                                applicationLogger?.ErrorAsync("Failed to create user in AspNet Users table, " + registerDetails, registerResponse.ErrorException);
                                            }
                                            else if (registerResponse.Content.Contains("EC1004"))
                                            {
                                                ErrorMessage = LocalizedText.CreateFailError;
                                                applicationLogger?.ErrorAsync("UserID is not generated for this user in API, " + registerDetails, registerResponse.ErrorException);
                                            }
                                            else if (registerResponse.Content.Contains("EC1005"))
                                            {
                                                ErrorMessage = LocalizedText.CreateFailError;
                                                AllowSave = true;
                                                applicationLogger?.ErrorAsync("Catch exception in Register API, check error mails., " + registerDetails, registerResponse.ErrorException);
                                            }
                                            else if (registerResponse.ErrorMessage != null && registerResponse.ErrorMessage.Contains("closed by the server"))
                                            {
                                                ErrorMessage = LocalizedText.InternetConnectionError;
                                                AllowSave = true;
                                                applicationLogger?.ErrorAsync("closed by the server, " + registerDetails, registerResponse.ErrorException);
                                            }
                                            else if (responseObject != null && responseObject.Count > 0)
                                            {
                                                // Any other non-empty body is shown as invalid
                                                // credentials, and the local partial-registration
                                                // and ApplicationProfile records for this email are
                                                // deleted, so a new attempt starts without them.
                                                ErrorMessage = LocalizedText.InvalidCredentialsError;
                                                AllowSave = true;

                                                var logic = new AzureIDPProcessLogic();
                                                var registrationRecord = logic.GetJsonDataByEmail("IDPRegistrationInfo", model.Email);
                                                if (registrationRecord != null)
                                                {
                                                    logic.DeleteJsonbyId(registrationRecord.Id);
                                                    applicationLogger?.InfoAsync("Removed failed registration record from local DB");
                                                }

                                                var profileRecord = logic.GetJsonDataByEmail("ApplicationProfile", model.Email);
                                                if (profileRecord != null)
                                                {
                                                    logic.DeleteJsonbyId(profileRecord.Id);
                                                    applicationLogger?.InfoAsync("Removed ApplicationProfile record from local DB");
                                                }

                                                applicationLogger?.ErrorAsync("Account creation failed due to InvalidCredentialsError: " + responseObject.ToString() + " Bad Request, " + registerDetails, registerResponse.ErrorException);
                                            }
                                            else
                                            {
                                                ErrorMessage = LocalizedText.CreateFailError;
                                                AllowSave = true;
                                                applicationLogger.ErrorAsync("Account creation failed due to ResponseObject: " + responseObject.ToString() + " Bad Request, " + registerDetails, registerResponse.ErrorException);
                                            }
                                        }
                                        else
                                        {
                                            ErrorMessage = LocalizedText.CreateFailError;
                                            AllowSave = true;
                                            applicationLogger?.ErrorAsync("Account creation failed due to InvalidCredentialsError: " + registerResponse + " Bad Request, " + registerDetails, registerResponse.ErrorException);
                                        }

                                        // Every BadRequest outcome is saved locally without
                                        // passwords, after its message has been chosen.
                                        LogFailedRegistration(model, ErrorMessage);
                                    }
                                    else if (registerResponse.StatusCode == HttpStatusCode.Unauthorized)
                                    {
                                        // Unauthorized, PreconditionFailed and any other status
                                        // each set a message, re-enable saving and save the failed
                                        // attempt.
                                        ErrorMessageColor = Brushes.Red;
                                        ErrorMessage = LocalizedText.UnauthorizedError;
                                        AllowSave = true;
                                        LogFailedRegistration(model, ErrorMessage);
                                        applicationLogger?.ErrorAsync("Account creation failed due to Unauthorized Access: " + registerResponse + registerDetails, registerResponse.ErrorException);
                                    }
                                    else if (registerResponse.StatusCode == HttpStatusCode.PreconditionFailed)
                                    {
                                        ErrorMessage = LocalizedText.CreateFailError;
                                        AllowSave = true;
                                        LogFailedRegistration(model, ErrorMessage);
                                        applicationLogger?.ErrorAsync("Account creation failed due to PreconditionFailed: " + registerResponse + registerDetails, registerResponse.ErrorException);
                                    }
                                    else
                                    {
                                        ErrorMessage = LocalizedText.CreateFailError;
                                        AllowSave = true;
                                        LogFailedRegistration(model, ErrorMessage);
                                        applicationLogger?.ErrorAsync("Account creation failed due to Result / ResultInfo Error: " + registerResponse + registerDetails, registerResponse.ErrorException);
                                    }

                                    // Logged for every register response, success or not.
                                    applicationLogger?.InfoAsync("User Email:" + model.Email);
                                }
                                else
                                {
                                    // The connection dropped between validation and registration,
                                    // so the account is not posted.
                                    ErrorMessage = LocalizedText.InternetConnectionError;
                                    AllowSave = true;
                                    applicationLogger?.ErrorAsync("Account creation failed due to No Internet Connection");
                                }
                            }
                        }
                        else if (validationResponse.StatusCode == HttpStatusCode.BadRequest)
                        {
                            // Among validation errors, EC1003 falls through to the end and
                            // restores the sign-in link and create button; EC1004, EC1005 and
                            // unknown codes return at once and leave them hidden.
                            if (validationResponse.Content.Contains("EC1003"))
                            {
                                ErrorMessage = LocalizedText.StateError;
                                AllowSave = true;
                            }
                            else if (validationResponse.Content.Contains("EC1004"))
                            {
                                ErrorMessage = LocalizedText.StateAndZipCodeError;
                                AllowSave = true;
                                return;
                            }
                            else if (validationResponse.Content.Contains("EC1005"))
                            {
                                ErrorMessageColor = Brushes.Red;
                                ErrorMessage = LocalizedText.ZipCodeError;
                                AllowSave = true;
                                return;
                            }
                            else
                            {
                                ErrorMessage = LocalizedText.CreateFailError;
                                AllowSave = true;
                                applicationLogger?.ErrorAsync("Error while validating user profile in Registration due to ResponseObject: " + validationResponse + " Bad Request, " + validationDetails, validationResponse.ErrorException);
                                return;
                            }
                        }
                        else if (validationResponse.StatusCode == HttpStatusCode.Forbidden)
                        {
                            // Forbidden, unavailable and timeout answers each set their message,
                            // re-enable saving and fall through to the end of the method.
                            ErrorMessage = LocalizedText.ForbiddenError;
                            AllowSave = true;
                            applicationLogger?.ErrorAsync("Error while validating user profile in Registration due to Forbidden Error, " + validationDetails, validationResponse.ErrorException);
                        }
                        else if (validationResponse.StatusCode == HttpStatusCode.ServiceUnavailable)
                        {
                            ErrorMessage = LocalizedText.ServerError;
                            AllowSave = true;
                            applicationLogger?.ErrorAsync("Error while validating user profile in Registration due to Server Error, " + validationDetails, validationResponse.ErrorException);
                        }
                        else if (validationResponse.StatusCode == HttpStatusCode.RequestTimeout)
                        {
                            ErrorMessage = LocalizedText.RequestTimeoutEror;
                            AllowSave = true;
                            applicationLogger?.ErrorAsync("Error while validating user profile in Registration due to Request Timeout Error, " + validationDetails, validationResponse.ErrorException);
                        }
                        else if (validationResponse.ErrorMessage != null && validationResponse.ErrorMessage.Contains("azurewebsites"))
                        {
                            // When the client error message names the host, the body is searched
                            // for the same codes as a BadRequest, but every branch here continues
                            // to the end.
                            if (validationResponse.Content.Contains("EC1003"))
                            {
                                ErrorMessage = LocalizedText.StateError;
                                AllowSave = true;
                            }
                            else if (validationResponse.Content.Contains("EC1004"))
                            {
                                ErrorMessage = LocalizedText.StateAndZipCodeError;
                                AllowSave = true;
                            }
                            else if (validationResponse.Content.Contains("EC1005"))
                            {
                                ErrorMessageColor = Brushes.Red;
                                ErrorMessage = LocalizedText.ZipCodeError;
                                AllowSave = true;
                            }
                            else
                            {
                                ErrorMessage = LocalizedText.CreateFailError;
                                AllowSave = true;
                                applicationLogger?.ErrorAsync("Error while validating user profile in Registration due to: " + validationResponse + validationDetails, validationResponse.ErrorException);
                            }
                        }
                        else
                        {
                            // Any other status is shown as a generic creation failure.
                            ErrorMessage = LocalizedText.CreateFailError;
                            AllowSave = true;
                            applicationLogger?.ErrorAsync("Error while validating user profile in Registration due to: " + validationResponse + validationDetails, validationResponse.ErrorException);
                        }
                    }
                    else
                    {
                        // No connection at all: nothing is validated or posted.
                        ErrorMessage = LocalizedText.InternetConnectionError;
                        AllowSave = true;
                        applicationLogger?.ErrorAsync("User Validation for Account creation failed due to No Internet Connection");
                    }

                    // An empty message here, as after a validation whose isSuccess was false, ends
                    // the method with the sign-in link and create button still hidden.
                    if (string.IsNullOrEmpty(ErrorMessage))
                    {
                        return;
                    }
                }
                else
                {
                    // Beta environment: every registration panel and the login button are hidden
                    // without calling the server.
                    ActivateKeyPanelVisibility = Visibility.Collapsed;
                    UserRegistrationPanelVisibility = Visibility.Collapsed;
                    NewEmailPanelVisibility = Visibility.Collapsed;
                    LangPopUpPanelVisibility = Visibility.Collapsed;
                    UserLoginPanelVisibility = Visibility.Collapsed;
                    ForgotPasswordPanelVisibility = Visibility.Collapsed;
                    LoginBtnVisibility = Visibility.Collapsed;
                }

                // Restores the sign-in link and create button hidden by OnRegisterClick whenever
                // the method reaches this point.
                if (!_signInLinkVisibility)
                {
                    _signInLinkVisibility = true;
                    SignInLinkVisibility = _signInLinkVisibility;
                }
                if (!_createBtnVisibilityFlag)
                {
                    _createBtnVisibilityFlag = true;
                    CreateBtnVisibilityFlag = _createBtnVisibilityFlag;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the message and AllowSave keep whatever values they
                // had when the exception occurred.
                applicationLogger?.ErrorAsync("Error while validating user profile in Registration due to: " + ex.InnerException?.ToString() + " Error Message from Result: " + ex.Message + " Stack Trace: " + ex.StackTrace, ex);
            }
        }

        /// <summary>
        /// Finds the first child of the given type in the visual tree
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <returns></returns>
        public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            // A null parent yields null; the parent itself is never tested.
            if (parent == null)
            {
                return default(T);
            }

            // Depth-first and pre-order: each child is tested before its descendants, and a whole
            // subtree is searched before the next sibling. For a grid holding A then B, where B
            // matches and A contains a match, the match inside A is returned.
            int childCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int index = 0; index < childCount; index++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, index);
                if (child is T match)
                {
                    return match;
                }

                // The recursion goes as deep as the visual tree below the parent.
                T descendant = FindChild<T>(child);
                if (descendant != null)
                {
                    return descendant;
                }
            }
            // No match anywhere below the parent gives null.
            return default(T);
        }

        /// <summary>
        /// Maps the entered user details to the application profile
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private ApplicationProfile ApplicationProfileMapping(string id)
        {
            // Form fields win over the existing global profile for names and email, and Country
            // and UserProfession must be non-null or the initializer throws. Every call generates
            // a new ApplicationId GUID, reads the machine CPU ID and restarts the launch count at
            // 1.
            var profile = new ApplicationProfile
            {
                Id = id,
                FirstName = !string.IsNullOrEmpty(FirstName) ? FirstName : Globals.Default?.ProfileInformation?.FirstName,
                LastName = !string.IsNullOrEmpty(LastName) ? LastName : Globals.Default?.ProfileInformation?.LastName,
                PrimaryEmail = !string.IsNullOrEmpty(Email) ? Email : Globals.Default?.ProfileInformation?.PrimaryEmail,
                PreferredLanguage = Language,
                State = SelectedState == null ? State : SelectedState.EngName,
                Country = Country.EngName,
                Zip = Zip,
                CurrentApplicationVersion = Globals.Default.ApplicationVersion,
                SoftwareName = SoftwareName,
                IsIAgree = IsIAgree,
                UserProfession = UserProfession.EngName,
                UserProfessionID = UserProfession.ID,
                AppInstallDate = DateTime.Now,
                MachineCPUId = Utilities.GetCpuId(),
                ApplicationId = Utilities.NewGuid().ToString(),
                NoOfLaunches = 1,
                LastDateOfUse = DateTime.Now,
                LastUpdateInstalled = DateTime.Now
            };

            var requestHandler = new RequestHandler();
            // The global profile is replaced before the server call, so the new values are in
            // place even if that call fails.
            Globals.Default.ProfileInformation = profile;
            // Returns whatever SetApplicationProfileInformation returns; DoRegistration treats
            // null as no profile.
            return requestHandler.SetApplicationProfileInformation(profile);
        }

        /// <summary>
        /// Saves a failed registration without the password to the local DB
        /// </summary>
        /// <param name="model"></param>
        /// <param name="errorMessage"></param>
        private void LogFailedRegistration(CreateAccountRequestModel model, string errorMessage)
        {
            try
            {
                var logic = new AzureIDPProcessLogic();
                // Clears the passwords on the caller's model itself, not on a copy, before it is
                // saved.
                model.Password = null;
                model.ConfirmPassword = null;
                // A failure to save is logged and does not reach the registration flow.
                logic.SaveFailedRegistration(model, errorMessage);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Failed to save registration failure to local DB: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// On Registration Completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRegistrationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Runs when the worker's DoWork handler returns, on the thread that started the
                // worker when that thread had a synchronization context, as the UI thread running
                // the register command has.
                ProcessingVisibility = Visibility.Collapsed;
                // The user-details view model comes from the service locator and becomes the data
                // context of the popup named DetailsPopup in the main window's top menu, when both
                // exist.
                var userDetailsViewModel = Core.ServiceLocator.GetRequiredService<TORMEREXUserDetailsViewModel>();
                if (Application.Current.MainWindow is MainWindow mainWindow)
                {
                    var detailsPopup = (TORMEREXUserDetails.View.TORMEREXUserDetails)mainWindow._topMenu.FindName("DetailsPopup");
                    if (detailsPopup != null)
                    {
                        detailsPopup.DataContext = userDetailsViewModel;
                    }
                }
            }
            catch (Exception ex)
            {
                AllowSave = true;
                applicationLogger.ErrorAsync("Error occured in OnRegistrationCompleted method : ", ex);
            }
        }

        /// <summary>
        /// CanCancel
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanCancel(object obj)
        {
            return true;
        }

        /// <summary>
        /// On Cancel Button Click
        /// </summary>
        private void OnCancelButtonClick()
        {
            try
            {
                // Closes the active window only when no activation dialog is stored in the
                // resources; with more than one active window SingleOrDefault throws and the catch
                // logs it.
                if (Application.Current.Resources["ActivationDialog"] == null)
                {
                    var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                    if (window == null)
                    {
                        return;
                    }
                    window.Close();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in OnCancelButtonClick method : ", ex);
            }
        }

        #endregion

        #region Private methods
        private bool _isReturningFromSignup;
        /// <summary>
        /// The email panel's getter reads this flag, so the setter also raises a change for
        /// NewEmailPanelVisibility to refresh that binding.
        /// </summary>
        public bool IsReturningFromSignup
        {
            get => _isReturningFromSignup;
            set
            {
                _isReturningFromSignup = value;
                OnPropertyChanged(nameof(IsReturningFromSignup));
                OnPropertyChanged(nameof(NewEmailPanelVisibility));
            }
        }
        /// <summary>
        /// Get Access Token
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        private void GetAccessToken(string username, string password)
        {
            // Cleared first so an earlier message does not outlive a successful call.
            ErrorMessage = string.Empty;
            try
            {
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    // Outside the Beta environment, requests a token with LoginUserName and
                    // LoginPassword; only the response's error text is examined, and any error
                    // becomes the localized process message.
                    var response = new RequestHandler().GetAccessToken(LoginUserName, LoginPassword);
                    if (!string.IsNullOrEmpty(response.ErrorMessage))
                    {
                        ErrorMessage = LocalizedText.ProcessError;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while getting access token", ex);
            }
        }

        /// <summary>
        /// To clear all fields.
        /// </summary>
        public void callClear()
        {
            // Clears every field through its setter, then leaves the shared validation flag set to
            // true.
            _validationFlag = false;
            this.clearFields();
            _validationFlag = true;
        }

        /// <summary>
        /// To clear all fields.
        /// </summary>
        public void clearFields()
        {
            // Each assignment goes through the property setter, so validation is queued for the
            // validated fields; the empty Email clears its errors and IsEmailValid, and the Zip
            // setter consumes a pending resetValidation.
            this.FirstName = string.Empty;
            this.LastName = string.Empty;
            this.Email = string.Empty;
            this.LoginPassword = string.Empty;
            this.LoginUserName = string.Empty;
            this.Mobile = string.Empty;
            this.Phone = string.Empty;
            this.Password = string.Empty;
            this.ConfirmPassword = string.Empty;
            this.SecurityQuestionAnswer = string.Empty;
            this.KeyPart1 = string.Empty;
            this.KeyPart2 = string.Empty;
            this.KeyPart3 = string.Empty;
            this.KeyPart4 = string.Empty;
            this.KeyPart5 = string.Empty;
            this.MI = string.Empty;
            // Title becomes null rather than empty; Language returns to English and the three
            // combo indexes go back to the first item.
            this.Title = null;
            this.Language = "English";
            this.IndexSecretQuestion = 0;
            this.IndexUserProfession = 0;
            this.IndexCountry = 0;
            this.Address1 = string.Empty;
            this.Address2 = string.Empty;
            this.City = string.Empty;
            this.State = string.Empty;
            this.Zip = string.Empty;
            // Also resets the flag that UserProfession passes to its validator.
            this.IsDropDownOpenProperty = false;
        }

        /// <summary>
        /// To close EULA window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Globals_StartDesignClick(object sender, EventArgs e)
        {
            // Fired by the static Globals.StartDesignClick event; each call to EULAOnFirstStart or
            // NavigateToStartUp adds another subscription, so this handler can run more than once
            // per click.
            if (dialog != null)
            {
                // Closes the stored dialog first, then the activation dialog kept in the
                // application resources.
                dialog.Close();
                this.closeActivationProcessDialog();
            }
        }

        /// <summary>
        /// To open EULA screen.
        /// </summary>
        public void EULAOnFirstStart()
        {
            try
            {
                // The main window is read on the dispatcher thread and becomes the owner of the
                // dialog.
                Window objWindow = System.Windows.Application.Current.Dispatcher.Invoke(() => System.Windows.Application.Current.MainWindow);

                Application.Current.Dispatcher.Invoke(() =>
                {
                    // The license document is expected under Resources\Documents in the
                    // application folder.
                    string eulaPath = $"{Utilities.GetApplicationFolder()}\\Resources\\Documents\\LicenseE.pdf";
                    var objValue = new EULAScreen.View.EULAScreen(true, eulaPath);
                    IDialogManager dialogManager = new DialogManager(objWindow, objValue.Dispatcher);
                    dialog = dialogManager.CreateCustomContentDialog(objValue, DialogMode.Cancel);
                    // Stored in the application resources so other code can find and close the
                    // EULA dialog.
                    Application.Current.Resources["EULAScreenDialog"] = dialog;
                    Globals.StartDesignClick += Globals_StartDesignClick;
                    dialog.Show();
                    // Invoking an empty action at Render priority is a common WPF idiom that lets
                    // queued render work run, so the dialog is drawn before the method returns.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Render, new Action(delegate { }));
                });
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while opening the EULA window", ex);
            }
        }

        /// <summary>
        /// NavigateToStartUp
        /// </summary>
        public void NavigateToStartUp()
        {
            try
            {
                // Any partial-registration record for Email is deleted, since the user is now
                // moving on to the startup window.
                AzureIDPProcessLogic logic = new();
                var firewallCheck = logic.GetJsonDataByEmail("IDPRegistrationInfo", Email);

                if (firewallCheck != null)
                {
                    logic.DeleteJsonbyId(firewallCheck.Id);
                    applicationLogger?.InfoAsync("Removed failed registration record from local DB after successful registration: " + Email);

                }

                this.applicationLogger?.InfoAsync("Started NavigateToStartUp()");
                // The green message stays on the activation view while the startup project dialog
                // opens.
                ErrorMessageColor = Brushes.Green;
                ErrorMessage = "Loading application please wait ...."; //// Get the singleton instance of the Dispatcher even if there is no current visible window. This is obtained through the Application since it exists even when there are no visible windows.
                // Application.Current.Dispatcher exists even when no window is visible, so the
                // main window is read through it.
                Window objWindow = System.Windows.Application.Current.Dispatcher.Invoke(() => System.Windows.Application.Current.MainWindow);
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    // The startup project view is resolved from the service locator and shown as a
                    // custom dialog in Cancel mode.
                    var objValue = Core.ServiceLocator.GetRequiredService<StartupProject>();
                    IDialogManager dialogManager = new DialogManager(objWindow, objValue.Dispatcher);
                    dialog = dialogManager.CreateCustomContentDialog(objValue, DialogMode.Cancel);
                    // Adds another subscription each time this runs, like EULAOnFirstStart.
                    Globals.StartDesignClick += Globals_StartDesignClick;
                    dialog.Show();
                });
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while opening the startup project window", ex);
            }
        }

        /// <summary>
        /// To close activation process dialog.
        /// </summary>
        private void closeActivationProcessDialog()
        {
            try
            {
                // Reads the dialog stored under "ActivationDialog"; the cast throws if the stored
                // object is not an ICustomContentDialog, and the catch logs it.
                object objActivationDialog = Application.Current.Resources["ActivationDialog"];
                if (objActivationDialog != null)
                {
                    dialogActivationProcess = (ICustomContentDialog)objActivationDialog;
                    if (dialogActivationProcess != null)
                    {
                        dialogActivationProcess.Close();
                        // Clearing the entry lets the close, continue and cancel buttons close the
                        // active window again.
                        Application.Current.Resources["ActivationDialog"] = null;
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in closeActivationProcessDialog method : ", ex);
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Default Index
        /// </summary>
        public int DefaultIndex { get; set; }

        /// <summary>
        /// Remaining Days
        /// </summary>
        private string _remainingdays;
        public string RemainingDays
        {
            get => _remainingdays;
            set
            {
                if (value != _remainingdays)
                {
                    _remainingdays = value;
                }

                // Raised on every assignment, changed or not; most setters below follow the same
                // pattern, so the UI refreshes even for an equal value.
                RaisePropertyChanged("RemainingDays");
            }
        }

        /// <summary>
        /// Pre trial Message
        /// </summary>
        private string _pretrialexpMessage;
        public string PreTrialMessage
        {
            get
            {
                string message = LocalizedText.PreTrialMessage;
                // The getter rebuilds the text from the localized template and RemainingDays on
                // each read, so a template "{0} days left" with "5" gives "5 days left", and a
                // value assigned through the setter is replaced at the next read.
                _pretrialexpMessage = string.Format(message, this.RemainingDays);
                return _pretrialexpMessage;
            }
            set
            {
                if (value != _pretrialexpMessage)
                {
                    _pretrialexpMessage = value;
                }
                RaisePropertyChanged("PreTrialMessage");
            }
        }

        /// <summary>
        /// Error Message
        /// </summary>
        private string _errorMessage;
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                if (value != _errorMessage)
                {
                    _errorMessage = value;
                }
                // Written from the UI thread, the registration worker and the Email validation
                // continuation; whichever writes last is what the user sees.
                RaisePropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// Languages
        /// </summary>
        private ObservableCollection<Language> _languages;
        public ObservableCollection<Language> Languages
        {
            get => _languages;
            set
            {
                if (value != _languages)
                {
                    _languages = value;
                }
                RaisePropertyChanged("Languages");
            }
        }

        /// <summary>
        /// Success Message
        /// </summary>
        private string _successMessage;
        public string SuccessMessage
        {
            get => _successMessage;
            set
            {
                if (value != _successMessage)
                {
                    _successMessage = value;
                }
                RaisePropertyChanged("SuccessMessage");
            }
        }

        /// <summary>
        /// Primary Title
        /// </summary>
        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                if (value != _title)
                {
                    _title = value;
                }
                RaisePropertyChanged("Title");
            }
        }

        /// <summary>
        /// First Name
        /// </summary>
        private string _fname;
        public string FirstName
        {
            get => _fname;
            set
            {
                if (value != _fname)
                {
                    _fname = value;
                }
                RaisePropertyChanged("FirstName");
                // The flag passed to validation is true only for a non-empty name.
                if (_fname != null && _fname != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }

                // Setting IsValid properties
                LoginValidations.ValidateStringValue(value, _validationFlag).ContinueWith(errors =>
                {
                    // The continuation runs on a thread-pool thread and raises ErrorsChanged
                    // before storing the new list; the Email setter stores first and raises
                    // second, on the dispatcher.
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("FirstName"));
                    this._PropertyErrors["FirstName"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// Middle Name
        /// </summary>
        private string _mI;
        public string MI
        {
            get => _mI;
            set
            {
                if (value != _mI)
                {
                    _mI = value;
                }
                RaisePropertyChanged("MI");
            }
        }

        /// <summary>
        /// Last Name
        /// </summary>
        private string _lastName;
        public string LastName
        {
            get => _lastName;
            set
            {
                if (value != _lastName)
                {
                    _lastName = value;
                }
                RaisePropertyChanged("LastName");
                if (_lastName != null && _lastName != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }

                // Setting IsValid properties
                LoginValidations.ValidateStringValue(value, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("LastName"));
                    this._PropertyErrors["LastName"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// loginClick
        /// </summary>
        private string _loginPassword;
        public string LoginPassword
        {
            get => _loginPassword;
            set
            {
                if (value != _loginPassword)
                {
                    _loginPassword = value;
                }
                // Unlike the name setters, this raises PropertyChanged only after validation has
                // been queued.
                if (_loginPassword != null && _loginPassword != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }
                // Setting IsValid properties
                LoginValidations.ValidateStringValue(value, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("LoginPassword"));
                    this._PropertyErrors["LoginPassword"] = errors.Result;
                });
                RaisePropertyChanged("LoginPassword");

            }
        }

        /// <summary>
        /// CreateButton Visibility Flag
        /// </summary>
        private bool _createBtnVisibilityFlag = true;
        public bool CreateBtnVisibilityFlag
        {
            get => _createBtnVisibilityFlag;
            set
            {
                if (value != _createBtnVisibilityFlag)
                {
                    _createBtnVisibilityFlag = value;
                }
                RaisePropertyChanged("CreateBtnVisibilityFlag");
            }
        }


        /// <summary>
        /// Login UserName
        /// </summary>
        private string _loginUserName;
        public string LoginUserName
        {
            get => _loginUserName;
            set
            {
                if (value != _loginUserName)
                {
                    _loginUserName = value;
                }

                if (_loginUserName != null && _loginUserName != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }

                // Setting IsValid properties
                LoginValidations.ValidateStringValue(value, this._validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("LoginUserName"));
                    this._PropertyErrors["LoginUserName"] = errors.Result;
                });
                RaisePropertyChanged("LoginUserName");
            }
        }

        /// <summary>
        /// Address1
        /// </summary>
        private string _address1;
        public string Address1
        {
            get => _address1;
            set
            {
                if (value != _address1)
                {
                    _address1 = value;
                }
                RaisePropertyChanged("Address1");
            }
        }

        /// <summary>
        /// Address2
        /// </summary>
        private string _address2;
        public string Address2
        {
            get => _address2;
            set
            {
                if (value != _address2)
                {
                    _address2 = value;
                }
                RaisePropertyChanged("Address2");
            }
        }

        /// <summary>
        /// City
        /// </summary>
        private string _city;
        public string City
        {
            get => _city;
            set
            {
                if (value != _city)
                {
                    _city = value;

                }
                RaisePropertyChanged("City");
                // Any change to City, State, Zip or Country re-enables saving.
                AllowSave = true;
            }
        }

        /// <summary>
        /// State
        /// </summary>
        private string _state;
        public string State
        {
            get => _state;
            set
            {
                if (value != _state)
                {
                    _state = value;

                }
                RaisePropertyChanged("State");
                AllowSave = true;
            }
        }

        /// <summary>
        /// Language
        /// </summary>
        private string _language;
        public string Language
        {
            get => _language;
            set
            {
                if (value != _language)
                {
                    _language = value;
                }
                RaisePropertyChanged("Language");
            }
        }

        /// <summary>
        /// Zip
        /// </summary>
        private string _zip;
        public string Zip
        {
            get => _zip;
            set
            {
                if (value != _zip)
                {
                    _zip = value;
                }
                RaisePropertyChanged("Zip");
                // resetValidation decides the flag: right after a reset the next assignment
                // validates with false and clears the reset, and later assignments validate with
                // true.
                if (_zip != null || _zip != string.Empty)
                {
                    if (!resetValidation)
                    {
                        _validationFlag = true;
                    }
                    else
                    {
                        _validationFlag = false;
                        resetValidation = false;
                    }
                }
                else
                {
                    _validationFlag = false;
                    resetValidation = false;
                }
                // Setting IsValid properties
                LoginValidations.ValidateZip(value, _validationFlag).ContinueWith(errors =>
                {
                    // The zip check goes through ValidateZip; as in the name setters,
                    // ErrorsChanged is raised before the new list is stored.
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("Zip"));
                    this._PropertyErrors["Zip"] = errors.Result;
                });
                AllowSave = true;

            }
        }

        /// <summary>
        /// Country
        /// </summary>
        private Country _country;
        public Country Country
        {
            get => _country;
            set
            {
                try
                {
                    // A null country is ignored, although AllowSave is still set at the end.
                    if (value != null)
                    {
                        int id = value.CountryID;
                        if (value != _country)
                        {
                            _country = value;
                        }

                        ObservableCollection<StateModel> objState = new ObservableCollection<StateModel>();
                        //Getting state information from API
                        var _requestObj = new RequestHandler();
                        // States are refreshed only while Globals.Default._statesFlag is set;
                        // otherwise the state combo box is shown and the list stays as it was.
                        if (Globals.Default._statesFlag)
                        {
                            if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                            {
                                // Synchronous API call for the chosen country's states, run on
                                // whatever thread assigned Country.
                                var response = _requestObj.StateInfo(value.CountryID);
                                if (response.StatusCode == HttpStatusCode.OK)
                                {
                                    var objStateModel = new StateModel();
                                    objState = JsonConvert.DeserializeObject<ObservableCollection<StateModel>>(response.Content);
                                    States = objState;
                                    // The first state is selected and the index reset to match it.
                                    SelectedState = States.FirstOrDefault();
                                    IndexState = 0;
                                }
                                else if (response.StatusCode == HttpStatusCode.PreconditionFailed)
                                {
                                    // A PreconditionFailed answer is shown as a connection error;
                                    // other failures clear the state list without a message.
                                    States = new ObservableCollection<StateModel>();
                                    StateComboboxVisibility = "Collapsed";
                                    ErrorMessage = LocalizedText.InternetConnectionError;
                                }
                                else
                                {
                                    States = new ObservableCollection<StateModel>();
                                    StateComboboxVisibility = "Collapsed";
                                }
                            }
                            else
                            {
                                States = new ObservableCollection<StateModel>();
                                StateComboboxVisibility = "Collapsed";
                            }
                            RaisePropertyChanged("Country");
                            RaisePropertyChanged("States");
                            RaisePropertyChanged("SelectedState");
                            RaisePropertyChanged("IndexState");
                        }
                        else
                        {
                            StateComboboxVisibility = "Visible";
                        }
                    }
                }
                catch (Exception ex)
                {
                    applicationLogger.ErrorAsync("Error occured in Country property : ", ex);
                }
                // Set even when the setter threw, so saving is enabled after any country
                // assignment.
                AllowSave = true;
            }
        }

        /// <summary>
        /// SelectedIndexCountries
        /// </summary>
        private Country _selectedIndexCountries;
        public Country SelectedIndexCountries
        {
            get => _selectedIndexCountries;
            set
            {
                if (value != _selectedIndexCountries)
                {
                    _selectedIndexCountries = value;
                }
                RaisePropertyChanged("SelectedIndexCountries");
            }
        }

        /// <summary>
        /// SelectedState
        /// </summary>
        private StateModel _selectedState;
        public StateModel SelectedState
        {
            get => _selectedState;
            set
            {
                if (value != _selectedState)
                {
                    _selectedState = value;
                }
                RaisePropertyChanged("SelectedState");
            }
        }

        /// <summary>
        /// Index State
        /// </summary>
        private int _indexState;
        public int IndexState
        {
            get => _indexState;
            set
            {
                if (value != _indexState)
                {
                    _indexState = value;
                }
                RaisePropertyChanged("IndexState");
            }
        }

        /// <summary>
        /// StateComboboxVisibility
        /// </summary>
        private string _stateComboboxVisibility;
        public string StateComboboxVisibility
        {
            get => _stateComboboxVisibility;
            set
            {
                if (value != _stateComboboxVisibility)
                {
                    _stateComboboxVisibility = value;
                }
                RaisePropertyChanged("IndexState");
            }
        }

        /// <summary>
        /// Phone
        /// </summary>
        private string _phone;
        public string Phone
        {
            get => _phone;
            set
            {
                if (value != _phone)
                {
                    _phone = value;
                }
                RaisePropertyChanged("Phone");
            }
        }

        /// <summary>
        /// Mobile
        /// </summary>
        private string _mobile;
        public string Mobile
        {
            get => _mobile;
            set
            {
                if (value != _mobile)
                {
                    _mobile = value;
                }
                RaisePropertyChanged("Mobile");
                // The phone validator receives the flag true only for a non-empty number.
                if (_mobile != null && _mobile != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }
                // Setting IsValid properties
                LoginValidations.ValidatePhoneNumber(value, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("Mobile"));
                    this._PropertyErrors["Mobile"] = errors.Result;
                });

            }
        }

        /// <summary>
        /// Determine if allow the user to save
        /// </summary>
        private bool _allowSave = true;
        public bool AllowSave
        {
            get => _allowSave;
            set
            {
                // Raised only on an actual change, unlike most setters here.
                if (_allowSave != value)
                {
                    _allowSave = value;
                    this.RaisePropertyChanged("AllowSave");
                }
            }
        }

        /// <summary>
        /// Email
        /// </summary>
        private string _email;
        public string Email
        {
            get => _email;
            set
            {
                // Acts only when the value changes: assigning the same email again neither
                // validates nor raises a change.
                if (value != _email)
                {
                    _email = value;
                    this.RaisePropertyChanged("Email");
                    _validationFlag = !string.IsNullOrWhiteSpace(_email);

                    // A blank email clears ErrorMessage, resets any stored Email errors to an
                    // empty list, raises ErrorsChanged and marks the address invalid without
                    // calling the validator.
                    if (!_validationFlag)
                    {
                        this.ErrorMessage = string.Empty;
                        if (_PropertyErrors.ContainsKey("Email"))
                        {
                            this._PropertyErrors["Email"] = new List<string>();
                        }
                        ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("Email"));
                        this.IsEmailValid = false;
                        return;
                    }

                    // Setting IsValid properties
                    LoginValidations.ValidateEmail(value, _validationFlag).ContinueWith(errors =>
                    {
                        // The validation result is applied on the UI dispatcher and overwrites
                        // ErrorMessage, so a message set by the sign-in flow can be replaced when
                        // a pending validation completes.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            _PropertyErrors["Email"] = errors.Result;
                            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs("Email"));

                            if (errors.Result?.Any() == true)
                            {
                                // Several errors are joined one per line, so two messages appear
                                // on two lines.
                                ErrorMessage = string.Join(Environment.NewLine, errors.Result);
                                this.IsEmailValid = false;
                            }
                            else
                            {
                                ErrorMessage = string.Empty;
                                this.IsEmailValid = true;
                            }
                        });
                    });
                }
            }
        }

        /// <summary>
        /// determines whether smaill address entered is valid or not
        /// </summary>
        private bool _isEmailValid = false;
        public bool IsEmailValid
        {
            get => _isEmailValid;
            set
            {
                // Raised only on change.
                if (_isEmailValid != value)
                {
                    _isEmailValid = value;
                    this.RaisePropertyChanged("IsEmailValid");
                }
            }
        }

        /// <summary>
        /// red for error,white for success
        /// </summary>
        private System.Windows.Media.Brush _errorMessageColor = Brushes.Red;
        public Brush ErrorMessageColor
        {
            get => _errorMessageColor;
            set
            {
                if (_errorMessageColor != value)
                {
                    _errorMessageColor = value;
                    this.RaisePropertyChanged("ErrorMessageColor");
                }
            }
        }

        /// <summary>
        /// SecurityQuestion
        /// </summary>
        private SecretQuestion _securityQuestion;
        public SecretQuestion SecurityQuestion
        {
            get => _securityQuestion;
            set
            {
                if (value != _securityQuestion)
                {
                    _securityQuestion = value;

                }
                RaisePropertyChanged("SecurityQuestion");
            }
        }

        /// <summary>
        /// IndexSecurityQuestion
        /// </summary>
        private int _indexsecretquestion;
        public int IndexSecretQuestion
        {
            get => _indexsecretquestion;
            set
            {
                if (value != _indexsecretquestion)
                {
                    _indexsecretquestion = value;
                }
                RaisePropertyChanged("IndexSecretQuestion");
            }
        }

        /// <summary>
        /// Index Country
        /// </summary>
        private int _indexCountry;
        public int IndexCountry
        {
            get => _indexCountry;
            set
            {
                if (value != _indexCountry)
                {
                    _indexCountry = value;
                }
                RaisePropertyChanged("IndexCountry");
            }
        }

        /// <summary>
        /// SecurityQuestionAnswer
        /// </summary>
        private string _securityQuestionAnswer;
        public string SecurityQuestionAnswer
        {
            get => _securityQuestionAnswer;
            set
            {
                if (value != _securityQuestionAnswer)
                {
                    _securityQuestionAnswer = value;
                }
                RaisePropertyChanged("SecurityQuestionAnswer");
                // This local variable hides the shared field, so this setter leaves
                // _validationFlag unchanged; validation is enabled only when a question is
                // selected and its index is not 0.
                bool _validationFlag = true;
                if (SecurityQuestion == null || IndexSecretQuestion == 0)
                {
                    _validationFlag = false;
                }
                // Setting IsValid properties
                LoginValidations.ValidateStringValueforSecretQuestion(value, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("SecurityQuestionAnswer"));
                    this._PropertyErrors["SecurityQuestionAnswer"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// Password
        /// </summary>
        private string _password = string.Empty;
        public string Password
        {
            get => _password;
            set
            {
                if (value != _password)
                {
                    _password = value;
                }
                RaisePropertyChanged("Password");
                // Password and ConfirmPassword validate the pair together and store the same error
                // list under both keys, so either field shows a mismatch.
                if (_password != null && _password != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }
                // Setting IsValid properties
                LoginValidations.ValidatePassword(value, ConfirmPassword, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("ConfirmPassword"));
                    this._PropertyErrors["ConfirmPassword"] = errors.Result;
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("Password"));
                    this._PropertyErrors["Password"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// ConfirmPassword
        /// </summary>
        private string _confirmPassword = string.Empty;
        public string ConfirmPassword
        {
            get => _confirmPassword;
            set
            {
                if (value != _confirmPassword)
                {
                    _confirmPassword = value;
                }
                RaisePropertyChanged("ConfirmPassword");
                if (_confirmPassword != null && _confirmPassword != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }
                // Setting IsValid properties
                LoginValidations.ValidatePassword(value, Password, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("ConfirmPassword"));
                    this._PropertyErrors["ConfirmPassword"] = errors.Result;
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("Password"));
                    this._PropertyErrors["Password"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// UserName
        /// </summary>
        private string _userName;
        public string UserName
        {
            get => _userName;
            set
            {
                if (value != _userName)
                {
                    _userName = value;
                }
                RaisePropertyChanged("UserName");
                if (_userName != null && _userName != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }

                // Setting IsValid properties
                LoginValidations.ValidateStringValue(value, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("UserName"));
                    this._PropertyErrors["UserName"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// Gets or sets the UserProfession.
        /// </summary>
        /// <value>
        ///UserProfession
        /// </value>
        private ObservableCollection<UserProfession> _UserProfessions;
        public ObservableCollection<UserProfession> UserProfessions
        {
            get => _UserProfessions;
            set
            {
                if (value != _UserProfessions)
                {
                    _UserProfessions = value;
                }
                RaisePropertyChanged("UserProfessions");
            }
        }

        /// <summary>
        /// Gets or sets the UserProfession.
        /// </summary>
        /// <value>
        ///UserProfession
        /// </value>
        private UserProfession _UserProfession;
        public UserProfession UserProfession
        {
            get => _UserProfession;
            set
            {
                if (value != _UserProfession)
                {
                    _UserProfession = value;
                }
                // Validation uses IsDropDownOpenProperty as its flag instead of the shared
                // _validationFlag.
                RaisePropertyChanged("UserProfession");

                // Setting IsValid properties
                LoginValidations.ValidateUserProfession(value, IsDropDownOpenProperty).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("UserProfession"));
                    this._PropertyErrors["UserProfession"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// IndexUserProfession
        /// </summary>
        private int _indexUserProfession;
        public int IndexUserProfession
        {
            get => _indexUserProfession;
            set
            {
                if (value != _indexUserProfession)
                {
                    _indexUserProfession = value;
                }
                RaisePropertyChanged("IndexUserProfession");
            }
        }

        /// <summary>
        /// Gets or sets IsDropDownOpenProperty.
        /// </summary>
        /// <value>
        ///IsDropDownOpenProperty
        /// </value>
        private bool isDropDownOpenProperty = false;
        /// <summary>
        /// clearFields sets this false, which also changes how the next UserProfession assignment
        /// is validated.
        /// </summary>
        public bool IsDropDownOpenProperty
        {
            get => isDropDownOpenProperty;
            set
            {
                isDropDownOpenProperty = value;
                RaisePropertyChanged("IsDropDownOpenProperty");
            }
        }

        /// <summary>
        /// Country panel visibility
        /// </summary>
        private Visibility _countryNewPanelVisibility = Visibility.Collapsed;
        public Visibility CountryNewPanelVisibility
        {
            get => _countryNewPanelVisibility;
            set
            {
                // Raised on every assignment.
                _countryNewPanelVisibility = value;
                RaisePropertyChanged("CountryNewPanelVisibility");
            }
        }

        /// <summary>
        /// Allow email key input visibility(Panel - 0)
        /// </summary>
        private Visibility _activateKeyPanellvisibility;
        public Visibility ActivateKeyPanelVisibility
        {
            get => _activateKeyPanellvisibility;

            set
            {
                if (value != _activateKeyPanellvisibility)
                {
                    _activateKeyPanellvisibility = value;
                }

                RaisePropertyChanged("ActivateKeyPanelVisibility");
            }
        }

        /// <summary>
        /// User Email panel visibility
        /// </summary>
        private Visibility _newEmailPanelvisibility;
        public Visibility NewEmailPanelVisibility
        {
            get
            {
                // When configuration removes registration this panel stays collapsed whatever is
                // stored; otherwise IsReturningFromSignup forces it visible.
                if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true")
                {
                    return Visibility.Collapsed;
                }
                if (IsReturningFromSignup)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return _newEmailPanelvisibility;

                }
            }
            set
            {
                // The change is raised only when the stored value changes, so assigning the
                // current value does not refresh the binding.
                if (value != _newEmailPanelvisibility)
                {
                    _newEmailPanelvisibility = value;
                    RaisePropertyChanged("NewEmailPanelVisibility");
                }
            }

        }

        /// <summary>
        /// User Registration panel visibility
        /// </summary>
        private Visibility _userRegistrationPanelvisibility;
        public Visibility UserRegistrationPanelVisibility
        {
            get
            {
                // Registration removal by configuration also keeps this panel collapsed whatever
                // value is stored.
                if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true")
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return _userRegistrationPanelvisibility;
                }
            }

            set
            {
                if (value != _userRegistrationPanelvisibility)
                {
                    _userRegistrationPanelvisibility = value;
                }
                RaisePropertyChanged("UserRegistrationPanelVisibility");

            }
        }

        /// <summary>
        /// User login panel visibility
        /// </summary>
        private Visibility _userLoginPanelVisibility;
        public Visibility UserLoginPanelVisibility
        {
            get => _userLoginPanelVisibility;

            set
            {
                if (value != _userLoginPanelVisibility)
                {
                    _userLoginPanelVisibility = value;
                }
                RaisePropertyChanged("UserLoginPanelVisibility");
            }
        }

        /// <summary>
        /// Language popup panel visibility
        /// </summary>
        private Visibility _languagePopUpPanelvisibility;
        public Visibility LangPopUpPanelVisibility
        {
            get
            {
                // Follows the same configuration rule as the email panel, and its setter raises a
                // change only on a real change.
                if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true")
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return _languagePopUpPanelvisibility;
                }
            }
            set
            {
                if (value != _languagePopUpPanelvisibility)
                {
                    _languagePopUpPanelvisibility = value;
                    RaisePropertyChanged("LangPopUpPanelVisibility");
                }
            }
        }

        /// <summary>
        /// ForgetPassword panel visibility
        /// </summary>
        private Visibility _forgotPasswordPanelVisibility;
        public Visibility ForgotPasswordPanelVisibility
        {
            get => _forgotPasswordPanelVisibility;

            set
            {
                if (value != _forgotPasswordPanelVisibility)
                {
                    _forgotPasswordPanelVisibility = value;
                }
                RaisePropertyChanged("ForgotPasswordPanelVisibility");
            }
        }

        /// <summary>
        /// Processing - Please Wait panel visibility
        /// </summary>
        private Visibility _processingVisibility;
        public Visibility ProcessingVisibility
        {
            get => _processingVisibility;

            set
            {
                if (value != _processingVisibility)
                {
                    _processingVisibility = value;
                }
                RaisePropertyChanged("ProcessingVisibility");
            }
        }

        /// <summary>
        /// Read from configuration on every access.
        /// </summary>
        public string emailkeyurl
        {
            get
            {
                string strURL = string.Empty;
                strURL = ConfigurationManager.AppSettings["DefaultWebLicenseKeyURL"];
                return strURL;
            }
        }
        /// <summary>
        /// Enter LicenseKey Visibility flag
        /// </summary>
        private Visibility _licensekeyenterVisibility;
        public Visibility LicensekeyenterVisibility
        {
            get => _licensekeyenterVisibility;
            set
            {
                if (value != _licensekeyenterVisibility)
                {
                    _licensekeyenterVisibility = value;
                }
                RaisePropertyChanged("LicensekeyenterVisibility");
            }
        }

        /// <summary>
        /// Enter LicenseKey Visibility flag
        /// </summary>
        private bool _enterlicensekeyVisibility = true;
        public bool EnterLicensekeyVisibility
        {
            get => _enterlicensekeyVisibility;
            set
            {
                if (value != _enterlicensekeyVisibility)
                {
                    _enterlicensekeyVisibility = value;
                }
                RaisePropertyChanged("EnterLicensekeyVisibility");
            }
        }

        /// <summary>
        /// SignIn Link Visibility flag
        /// </summary>
        private bool _signInLinkVisibility = true;
        public bool SignInLinkVisibility
        {
            get => _signInLinkVisibility;
            set
            {
                if (value != _signInLinkVisibility)
                {
                    _signInLinkVisibility = value;
                }
                RaisePropertyChanged("SignInLinkVisibility");
            }
        }

        /// <summary>
        /// Back button Visibility flag
        /// </summary>
        private bool _backbtnVisibility = true;
        public bool BackbtnVisibility
        {
            get => _backbtnVisibility;
            set
            {
                if (value != _backbtnVisibility)
                {
                    _backbtnVisibility = value;
                }
                RaisePropertyChanged("BackbtnVisibility");
            }
        }

        /// <summary>
        /// RgistrationbuttonVisibility flag
        /// </summary>
        private bool _rgistrationbutton3Visibility = true;
        public bool Rgistrationbutton3Visibility
        {
            get => _rgistrationbutton3Visibility;
            set
            {
                if (value != _rgistrationbutton3Visibility)
                {
                    _rgistrationbutton3Visibility = value;
                }
                RaisePropertyChanged("Rgistrationbutton3Visibility");
            }
        }

        /// <summary>
        /// LogInBtnFlag flag
        /// </summary>
        private bool _logInBtnFlag = true;
        public bool LogInBtnFlag
        {
            get => _logInBtnFlag;
            set
            {
                if (value != _logInBtnFlag)
                {
                    _logInBtnFlag = value;
                }
                RaisePropertyChanged("LogInBtnFlag");
            }
        }

        /// <summary>
        /// Email Key Visibility flag
        /// </summary>
        private bool _emailKeyVisibility = true;
        public bool EmailKeyVisibility
        {
            get => _emailKeyVisibility;
            set
            {
                if (value != _emailKeyVisibility)
                {
                    _emailKeyVisibility = value;
                }
                RaisePropertyChanged("EmailKeyVisibility");
            }
        }


        /// <summary>
        /// Activate Key Visibility flag
        /// </summary>
        private bool _activateVisibilityFlag = true;
        public bool ActivateVisibilityFlag
        {
            get => _activateVisibilityFlag;
            set
            {
                if (value != _activateVisibilityFlag)
                {
                    _activateVisibilityFlag = value;
                }
                RaisePropertyChanged("ActivateVisibilityFlag");
            }
        }

        /// <summary>
        /// This property is to set the currVisibility of Cancel
        /// </summary>
        private Visibility _cancelVisibility;
        public Visibility CancelVisibility
        {
            get => _cancelVisibility;

            set
            {
                if (value != _cancelVisibility)
                {
                    _cancelVisibility = value;
                }
                RaisePropertyChanged("CancelVisibility");
            }
        }

        /// <summary>
        /// Back Visibilty 
        /// </summary>
        private Visibility _backVisibility;
        public Visibility BackVisibility
        {
            get
            {
                // The back button is hidden only when registration is removed and the login panel
                // is visible; otherwise the stored value applies.
                if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true" &&
                 this.UserLoginPanelVisibility == System.Windows.Visibility.Visible)
                {
                    return System.Windows.Visibility.Collapsed;
                }
                else
                {
                    return _backVisibility;
                }
            }
            set
            {
                if (value != _backVisibility)
                {
                    _backVisibility = value;
                }

                RaisePropertyChanged("BackVisibility");
            }
        }

        /// <summary>
        /// Registration button Visibility
        /// </summary>
        private Visibility _registrationButtonVisibility;
        public Visibility RegistrationButtonVisibility
        {
            get
            {
                // The getter depends only on configuration; the value passed to the setter is
                // stored but never returned.
                if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true")
                {
                    return System.Windows.Visibility.Collapsed;
                }
                return System.Windows.Visibility.Visible;
            }
            set
            {
                if (value != _registrationButtonVisibility)
                {
                    _registrationButtonVisibility = value;
                }

                RaisePropertyChanged("RegistrationButtonVisibility");
            }
        }

        /// <summary>
        /// Login button Visibility Visibilty
        /// </summary>
        private Visibility _loginBtnVisibility;
        public Visibility LoginBtnVisibility
        {
            get => _loginBtnVisibility;
            set
            {
                if (value != _loginBtnVisibility)
                {
                    _loginBtnVisibility = value;
                }

                RaisePropertyChanged("LoginBtnVisibility");
            }
        }

        /// <summary>
        /// KeyPart1
        /// </summary>
        private string _keyPart1;
        public string KeyPart1
        {
            get => _keyPart1;
            set
            {
                if (value != _keyPart1)
                {
                    _keyPart1 = value;
                }
                RaisePropertyChanged("KeyPart1");

                // Each license-key part is validated on its own, with a flag that is true only
                // when that part is non-empty.
                if (_keyPart1 != null && _keyPart1 != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }

                // Setting IsValid properties
                LoginValidations.ValidateStringValue(value, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("KeyPart1"));
                    this._PropertyErrors["KeyPart1"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// KeyPart2
        /// </summary>
        private string _keyPart2;
        public string KeyPart2
        {
            get => _keyPart2;
            set
            {
                if (value != _keyPart2)
                {
                    _keyPart2 = value;
                }
                RaisePropertyChanged("KeyPart2");

                if (_keyPart2 != null && _keyPart2 != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }

                // Setting IsValid properties
                LoginValidations.ValidateStringValue(value, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("KeyPart2"));
                    this._PropertyErrors["KeyPart2"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// KeyPart3
        /// </summary>
        private string _keyPart3;
        public string KeyPart3
        {
            get => _keyPart3;
            set
            {
                if (value != _keyPart3)
                {
                    _keyPart3 = value;
                }
                RaisePropertyChanged("KeyPart3");

                if (_keyPart3 != null && _keyPart3 != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }

                // Setting IsValid properties
                LoginValidations.ValidateStringValue(value, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("KeyPart3"));
                    this._PropertyErrors["KeyPart3"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// KeyPart4
        /// </summary>
        private string _keyPart4;
        public string KeyPart4
        {
            get => _keyPart4;
            set
            {
                if (value != _keyPart4)
                {
                    _keyPart4 = value;
                }
                RaisePropertyChanged("KeyPart4");

                if (_keyPart4 != null && _keyPart4 != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }

                // Setting IsValid properties
                LoginValidations.ValidateStringValue(value, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("KeyPart4"));
                    this._PropertyErrors["KeyPart4"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// KeyPart5
        /// </summary>
        private string _keyPart5;
        public string KeyPart5
        {
            get => _keyPart5;
            set
            {
                if (value != _keyPart5)
                {
                    _keyPart5 = value;
                }
                RaisePropertyChanged("KeyPart5");

                if (_keyPart5 != null && _keyPart5 != string.Empty)
                {
                    _validationFlag = true;
                }
                else
                {
                    _validationFlag = false;
                }

                // Setting IsValid properties
                LoginValidations.ValidateStringValue(value, _validationFlag).ContinueWith(errors =>
                {
                    this.ErrorsChanged(this, new DataErrorsChangedEventArgs("KeyPart5"));
                    this._PropertyErrors["KeyPart5"] = errors.Result;
                });
            }
        }

        /// <summary>
        /// CurrentApplicationVerison
        /// </summary>       
        private string _currentApplicationVersion;
        public string CurrentApplicationVersion
        {
            get => _currentApplicationVersion;
            set
            {
                // Any assignment stores Globals.Default.ApplicationVersion and ignores the
                // assigned value; until something assigns it, the getter returns null.
                _currentApplicationVersion = Globals.Default.ApplicationVersion;
            }
        }

        /// <summary>
        /// SoftwareName
        /// </summary>
        private string _softwareName;
        public string SoftwareName
        {
            get => _softwareName;
            set
            {
                // Any assignment stores the fixed software name and ignores the assigned value;
                // before that the getter returns null, which ApplicationProfileMapping copies into
                // the profile.
                _softwareName = "TORMEREX";
            }
        }

        /// <summary>
        /// SecretQuestions
        /// </summary>
        private ObservableCollection<SecretQuestion> _secretquestions;
        public ObservableCollection<SecretQuestion> SecretQuestions
        {
            get => _secretquestions;
            set
            {
                if (value != _secretquestions)
                {
                    _secretquestions = value;
                }
                RaisePropertyChanged("SecretQuestions");
            }
        }

        /// <summary>
        /// Country List
        /// </summary>
        private ObservableCollection<Country> _countries;
        public ObservableCollection<Country> Countries
        {
            get => _countries;
            set
            {
                if (value != _countries)
                {
                    _countries = value;
                }
                RaisePropertyChanged("Countries");
            }
        }

        /// <summary>
        /// State List
        /// </summary>
        private ObservableCollection<StateModel> _states;
        public ObservableCollection<StateModel> States
        {
            get => _states;
            set
            {
                if (value != _states)
                {
                    _states = value;
                }
                // Assigning null throws on Count; a list with at least one state shows the state
                // combo box, and an empty list hides it.
                if (_states.Count > 0)
                {
                    StateComboboxVisibility = "Visible";
                }
                else
                {
                    StateComboboxVisibility = "Collapsed";
                }
                RaisePropertyChanged("States");
                RaisePropertyChanged("StateComboboxVisibility");
            }
        }

        /// <summary>
        /// IsIAgree
        /// </summary>
        private bool _isIAgree = false;
        public bool IsIAgree
        {
            get => _isIAgree;
            set
            {
                if (value != _isIAgree)
                {
                    _isIAgree = value;
                }
                RaisePropertyChanged("IsIAgree");
            }
        }

        /// <summary>
        /// APPLICATION VERSION
        /// </summary>
        public string Version
        {
            get
            {
                // Returns an empty string rather than null when no application version is set.
                return Globals.Default.ApplicationVersion == null ? string.Empty : Globals.Default.ApplicationVersion;
            }
        }
        #endregion

        #region Public events
        /// <summary>
        /// Property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region OnPropertyChanged
        /// <summary>
        /// Raise property changed
        /// </summary>
        /// <param name="propertyName"></param>
        private void RaisePropertyChanged(string propertyName)
        {
            // Raises this class's own PropertyChanged event, which most properties in this class
            // use.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// PropertyErrors
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public System.Collections.IEnumerable GetErrors(string propertyName)
        {
            // Returns null for a property that has never been validated.
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }
            return null;
        }

        public bool HasErrors
        {
            get
            {
                // Recomputed from the error dictionary on every read.
                return this.PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// PropertyErrors Present
        /// </summary>
        /// <returns></returns>
        private bool PropertyErrorsPresent()
        {
            bool errorsPresent = false;
            foreach (String property in _PropertyErrors.Keys)
            {
                // Any non-null list counts, including an empty one.
                if (_PropertyErrors[property] != null)
                {
                    errorsPresent = true;
                    break;
                }
            }
            return errorsPresent;
        }
        #endregion

        #region Offline Session
        /// <summary>
        /// Outcome of the server status check that HandleUserFlowAfterLoginAsync switches on;
        /// CheckFailed also marks every path that stopped after its message was shown.
        /// </summary>
        private enum UserStatus
        {
            IDPRegistered,
            ExistingNonIDP,
            NewUser,
            CheckFailed
        }
        #endregion


        #region Enum
        private enum UserProfessionEnum
        {
            /// <summary>
            /// Numbering starts at 1, so the placeholder is 1 and the rest follow, Architect 2
            /// through Other 7; UserInfoSaveInJsonDataDb matches the server's profession text
            /// against these names.
            /// </summary>
            ProfessionPlaceholder = 1,
            Architect,
            Contractor,
            Engineer,
            Manufacturer,
            Salesperson,
            Other
        }
        #endregion

        /// <summary>
        /// Shape of the validation response that Json.NET fills through public fields; the two
        /// nullable IDs are copied into the account request.
        /// </summary>
        public class UserDetailsValidationResult
        {
            public bool isSuccess;
            public int? FieldEngineerID;
            public int? TerritoryID;
        }
    }
}
