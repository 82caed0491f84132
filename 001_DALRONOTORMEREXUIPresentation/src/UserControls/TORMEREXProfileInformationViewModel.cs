using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json;
using RestSharp;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.Models;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.TORMEREXUserDetails.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System.Windows.Threading;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Configuration;
using Language = DALRONO.TORMEREX.BusinessLogic.Models.Language;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// The class implements INotifyDataErrorInfo itself on top of LoggingViewModelBase. Depending
    /// on the method, failures are written either to applicationLogger, set from the constructor
    /// argument, or to the inherited Logger. Messages for the user go to ErrorMessage,
    /// SuccessMessage or a WPFMessageBox.
    /// </summary>
    public class TORMEREXProfileInformationViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Private Members
        /// <summary>
        /// Shared language-change flag. While it is true, the Countries, Titles, Languages and
        /// UserProfessions setters reselect the current item in a new list, the Country setter
        /// keeps the chosen state, and DoSaveProfile loads its messages for the culture being
        /// switched to. The Language setter and OnLanguageReload set it.
        /// </summary>
        bool isLangChange = false;
        /// <summary>
        /// Last title index other than -1 given to SelectedIndexTitle. A title lookup that finds
        /// nothing yields -1 and leaves this value unchanged.
        /// </summary>
        private int oldTitleIndex = 0;
        /// <summary>
        /// Set by DoSaveProfile on the worker thread when, in RemoveRegistration mode, the update
        /// is refused as Unauthorized. OnSaveProfileCompleted reads it after the worker ends and
        /// runs the close prompt from there.
        /// </summary>
        bool isUserUnAuthorized = false;
        private RequestHandler reqHandler = new RequestHandler();
        /// <summary>
        /// Logger passed to the constructor. Most catch blocks write to it, while some paths use
        /// the inherited Logger.
        /// </summary>
        private IApplicationLogger applicationLogger;

        /// <summary>
        /// Read by the can-execute predicate of DeleteButtonCommand. It starts true and is set
        /// false once DeleteUserNotification returns without throwing.
        /// </summary>
        private bool _canDeleteFlag = true;
        private string _Id;
        /// <summary>
        /// Backing flags for the Cancel, Save and Delete buttons. OnSaveButtonClick sets all three
        /// false before the save worker starts. DoSaveProfile sets them true again when it
        /// finishes, through its catch if it fails.
        /// </summary>
        private bool _cancelBtnVisibility = true;
        private bool _saveBtnVisibilityFlag = true;
        private bool _deleteBtnVisibility = true;
        private Title _title;
        /// <summary>
        /// Defaults to Visible, the zero value of Visibility. Only the DeletebuttonVisibility
        /// setter writes it.
        /// </summary>
        private Visibility _deletebuttonVisibility;
        private Int32 _selectedIndexTitle;
        private string _selectedtitle;
        private string _fname;
        private string _mI;
        private string _lastName;
        private string _addressLine1;
        private string _addressLine2;
        private string _city;
        private string _state;
        /// <summary>
        /// Starts as an empty collection so LoadUserInformation can read States.Count before any
        /// country has produced a state list.
        /// </summary>
        private ObservableCollection<StateModel> _states = new ObservableCollection<StateModel>();
        private Country _country;
        private StateModel _selectedState;
        private int _indexState;
        /// <summary>
        /// Holds the text Visible or Collapsed rather than a Visibility value. The States setter
        /// keeps it in step with the number of states.
        /// </summary>
        private string _stateComboboxVisibility;
        private Int32 _selectedIndexCountry;
        private Language _language;
        private int _selectedIndexLanguage;
        private string _selectedcountry;
        private string _zip;
        private string _phone;
        private string _mobile;
        private string _fax;
        private string _primaryEmail;
        private string _organizationName;
        private string _organizationType;
        private string _headCount;
        private string _industry;
        private string _preferredLanguage;
        private string _secretQuestion;
        private string _answer;
        private string _errorMessage;
        private string _successMessage;
        private string _username;
        /// <summary>
        /// Defaults to Visibility.Visible, the enum's zero value, until LoadUserInformation
        /// collapses it. Saving and deleting show it again while their workers run.
        /// </summary>
        private Visibility _processingVisibility;
        private ObservableCollection<Country> _countries;
        private ObservableCollection<UserProfession> _UserProfessions;
        /// <summary>
        /// Passed together with the chosen profession to ValidateUserProfession each time
        /// UserProfession is assigned.
        /// </summary>
        private bool isDropDownOpenProperty;
        private UserProfession _UserProfession;
        private int _indexUserProfession;
        private ObservableCollection<Language> _languages;
        private ObservableCollection<Title> _titles;
        private bool _isIAgree;


        #endregion


        /// <summary>
        /// Initialized with an empty handler, so raising the event needs no subscriber.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Raised from the continuations of the asynchronous validators started in the property
        /// setters.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        /// <summary>
        /// Current error list per property name. Setters store null to clear a property, and
        /// validator continuations store their results, possibly from other threads, hence the
        /// concurrent dictionary. GetErrors and HasErrors read it.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors
            = new ConcurrentDictionary<string, List<string>>();


        /// <summary>
        /// The order of calls matters. The messages start empty, and commands exist before any
        /// binding runs them. LoadValues fills Titles, Countries, Languages and UserProfessions
        /// before LoadUserInformation searches them; reversed, those searches would run over null
        /// lists, throw, and end in LoadUserInformation's catch with the loading error box.
        /// </summary>
        public TORMEREXProfileInformationViewModel(IApplicationLogger logger) : base(logger)
        {
            ErrorMessage = string.Empty;
            SuccessMessage = string.Empty;
            InitializeCommands();
            applicationLogger = logger;
            // The handler is first unregistered under the same key and token. OnLanguageReload is
            // then registered for bool messages with the OnLanguageChange token, the same token
            // OnSaveProfileCompleted sends after a language change.
            Messenger.Default.Unregister("ChangeLanguageProfileInformationRegister", "OnLanguageChange");
            Messenger.Default.Register<bool>("ChangeLanguageProfileInformationRegister", this.OnLanguageReload, "OnLanguageChange");
            LoadValues();
           
            LoadUserInformation();
        }

        #region Language Reload

        /// <summary>
        /// Messenger handler for language changes. With true it sets isLangChange before calling
        /// LoadValues, so each list setter in LoadValues reselects the current title, country,
        /// language and profession in the reloaded list. The flag is cleared afterwards so later
        /// edits are not treated as a reload. With false it only stores false.
        /// </summary>
        public void OnLanguageReload(bool isLang)
        {
            try
            {
                isLangChange = isLang;
                if (isLangChange)
                {
                    LoadValues();
                    isLangChange = false;
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error occured in OnLanguageReload method : ", ex);
            }
        }

        #endregion

        #region Load Values

        /// <summary>
        /// Fills the four lookup lists bound to the profile combo boxes, countries first. Any
        /// exception, such as a failing country request, is logged and leaves the lists after the
        /// failing step unassigned.
        /// </summary>
        private void LoadValues()
        {
            try
            {
                ObservableCollection<Country> countries = new ObservableCollection<Country>();
                RequestHandler requestHandler = new RequestHandler();
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    // Only an HTTP 200 is deserialized. Any other status, like Beta mode, falls
                    // back to the built-in Country.GetCountries list.
                    IRestResponse result = requestHandler.CountryInfo();
                    if (result.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        // A body that deserializes to null makes Countries null, and the RemoveAt
                        // below then throws into the catch.
                        countries = JsonConvert.DeserializeObject<ObservableCollection<Country>>(result.Content);
                        Countries = countries;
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
                // During a language reload each of these assignments reselects the current entry
                // through its setter.
                Titles = Title.Gettitles();
                Languages = Language.GetLanguages();
                // The first country is removed whichever source supplied the list. This happens
                // after the assignment, so the Countries setter's reselection has already searched
                // the full list. An empty list makes RemoveAt throw, and UserProfessions is then
                // never assigned.
                Countries.RemoveAt(0);
                UserProfessions = UserProfession.GetUserProfession();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occured in LoadValues method : ", ex);
            }
        }

        #endregion

        #region Commands Declarations

        public ICommand CloseButtonCommand { get; set; }
        public ICommand DragCommand { get; set; }
        public ICommand SaveButtonCommand { get; set; }

        public ICommand DeleteButtonCommand { get; set; }

        #endregion

        #region Commands Initialization

        /// <summary>
        /// CreateCommand comes from the base class and takes an execute action, a can-execute
        /// predicate and a name. Close, Save and Drag report that they can always run. Delete's
        /// predicate reads _canDeleteFlag each time it is evaluated, so it answers false after a
        /// delete request has gone through.
        /// </summary>
        private void InitializeCommands()
        {

            CloseButtonCommand = CreateCommand(
                () => OnCloseButtonClick(),
                () => true,
                "CloseButtonCommand"
                );
            SaveButtonCommand = CreateCommand(
                () => OnSaveButtonClick(),
                () => true,
                "SaveButtonCommand"
                );

            DragCommand = CreateCommand(
                () => OnDragClick(),
                () => true,
                "DragCommand"
                );
            DeleteButtonCommand = CreateCommand(
                () => OnDeleteButtonClick(),
                () => _canDeleteFlag,
                "DeleteButtonCommand"
            );
        }

        #endregion

        #region Load User Information
        /// <summary>
        /// Copies the signed-in profile into the form. Missing identity fields are first patched
        /// from the locally stored ApplicationProfile JSON. In RemoveRegistration mode the profile
        /// is then refreshed from the server and broadcast. Finally each field is mapped into a
        /// bound property, with title, country, language, state and profession picked from the
        /// lists LoadValues filled. Any exception is logged and reported with the loading error
        /// box.
        /// </summary>
        private void LoadUserInformation()
        {
            try
            {
                ErrorMessage = string.Empty;
                SuccessMessage = string.Empty;
                ProcessingVisibility = Visibility.Collapsed;
                ApplicationProfile ProfileInfo = Globals.Default.ProfileInformation;
                // Entered when email, first name, last name or country is null. The
                // null-conditional operators also let a null profile in; ProfileInfo.PrimaryEmail
                // below then throws into the catch.
                if (ProfileInfo?.PrimaryEmail == null || ProfileInfo?.FirstName == null || ProfileInfo?.LastName == null || ProfileInfo?.Country == null)
                {
                    // Reads the profile saved locally under the ApplicationProfile key. An absent
                    // or blank record leaves the current profile untouched.
                    JsonData JData = new JsonDataRepository(false).GetJsonData("ApplicationProfile");
                    if (JData != null && !string.IsNullOrWhiteSpace(JData.JsonDataString))
                    {
                        var appProfile = JsonConvert.DeserializeObject<ApplicationProfile>(JData.JsonDataString);
                        if (appProfile != null)
                        {
                            // The stored email is taken only when the current one is null. Inside
                            // this branch the mismatch test therefore compares null with the
                            // stored email and logs whenever the stored record has one.
                            if (ProfileInfo.PrimaryEmail == null)
                            {
                                if (ProfileInfo.PrimaryEmail != appProfile.PrimaryEmail)
                                {
                                    Logger.InfoAsync("Logged In User and Current User info mismatch Current User Primary Email :" + ProfileInfo.PrimaryEmail + " Initial Logged In User PrimaryEmail :" + appProfile.PrimaryEmail);
                                }
                                ProfileInfo.PrimaryEmail = appProfile.PrimaryEmail;
                            }
                            // When the stored record has a first name, its id, names, country,
                            // state, zip and profession overwrite the current values. This
                            // includes values that were already set, since this branch opens for
                            // any single missing field.
                            if (appProfile.FirstName != null)
                            {
                                Logger.InfoAsync("Logged In User and Current User info FirstName :" + ProfileInfo.FirstName + " Initial Logged In User FirstName :" + appProfile.FirstName);

                                ProfileInfo.Id = appProfile.Id;
                                ProfileInfo.FirstName = appProfile.FirstName;
                                ProfileInfo.LastName = appProfile.LastName;
                                ProfileInfo.Country = appProfile.Country;
                                ProfileInfo.State = appProfile.State;
                                ProfileInfo.Zip = appProfile.Zip;
                                ProfileInfo.UserProfession = appProfile.UserProfession;
                                ProfileInfo.UserProfessionID = appProfile.UserProfessionID;
                            }
                        }
                    }
                }
                Logger.DebugAsync("Profileinfo " + ProfileInfo.FirstName + " GLS " + ProfileInfo.LastName);
                // Id decides whether the server is asked below. It is later sent as the Id of the
                // update request.
                Id = ProfileInfo.Id;


                // Only in RemoveRegistration mode is the profile refreshed from the server and
                // broadcast. The title lookup is the same in both branches.
                if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true")
                {
                    RequestHandler requestHandler = new RequestHandler();
                    // The server is asked only for a profile that has an id and is marked active.
                    // Otherwise the in-memory profile is kept and still broadcast.
                    if (!string.IsNullOrEmpty(Id) && ProfileInfo.IsActive)
                    {
                        var accessToken = new ApplicationAccessToken();
                        // A token is requested with the stored email and password, and its
                        // access_token is set on the handler before GetUserInfoById is called.
                        accessToken = requestHandler.GetAccessToken(Globals.Default.ProfileInformation.PrimaryEmail, Globals.Default.ProfileInformation.Password);
                        requestHandler.AccessToken = accessToken.access_token;
                        var result = requestHandler.GetUserInfoById(Id);

                        if (result.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            if (result.Content != null)
                            {
                                ApplicationProfile appProfile = JsonConvert.DeserializeObject<ApplicationProfile>(result.Content);
                                // An active server profile replaces ProfileInfo with what
                                // SetApplicationProfileInformation returns. An inactive one starts
                                // the close prompt, as an Unauthorized answer does.
                                if (appProfile.IsActive)
                                {
                                    ProfileInfo = requestHandler.SetApplicationProfileInformation(appProfile);
                                    Logger.DebugAsync("LoadUserInformation -Data is updated from API. UserId: " + Id);
                                }
                                else
                                {
                                    ClosingApplication();
                                    Logger.DebugAsync("LoadUserInformation - UnAuthorized User, Application is closed. UserId: " + Id);
                                }
                            }
                        }
                        else if (result.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            // A BadRequest is logged only when the body contains EC5002. After any
                            // of these outcomes the profile loaded so far fills the form, unless
                            // the application shuts down.
                            if (result.Content != null && result.Content.Contains("EC5002"))
                            {
                                Logger.ErrorAsync("LoadUserInformation -GetUserInfoByID method BadRequest,  UserId: " + Id);
                            }
                        }
                        else if (result.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                           
                            // Unauthorized gets the same close prompt as an inactive account.
                            // PreconditionFailed and other statuses are only logged.
                            ClosingApplication();
                            Logger.DebugAsync("LoadUserInformation -UnAuthorized User, Application is closed. UserId: " + Id);
                        }
                        else if (result.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                        {
                          
                            Logger.ErrorAsync(LocalizedText.InternetConnectionError);
                        }
                        else
                        {
                            
                            Logger.ErrorAsync("LoadUserInformation - GetUserInfoByID method, UserId: " + Id);
                        }
                    }
                    else
                    {
                        // Without an id or active flag, the global profile is read again and used
                        // as is.
                        ProfileInfo = Globals.Default.ProfileInformation; 
                    }
                    
                    // Listeners of OnProfileChange receive the profile this branch settled on,
                    // before the form fields are filled from it.
                    Messenger.Default.Send(ProfileInfo, "OnProfileChange");


                    // Titles are matched on EngName, trimmed and upper-cased on both sides, and an
                    // empty or null profile title searches for TITLE. A profile title ' dr '
                    // becomes DR and matches an EngName Dr. No match gives IndexOf(null), which is
                    // -1. Title then falls back to the entry whose EngName is exactly Title, or to
                    // null if no entry has it.
                    var IndexTitle = Titles.FirstOrDefault(t => (t.EngName.Trim().ToUpper() == (String.IsNullOrEmpty(ProfileInfo.Title) ? "TITLE" : ProfileInfo.Title.Trim().ToUpper())));
                    SelectedIndexTitle = Titles.IndexOf(IndexTitle);

                    Title = (from a in Titles
                             where a.EngName == (IndexTitle != null ? IndexTitle.EngName : "Title")
                             select a).FirstOrDefault();
                }
                else
                {
                    // Same lookup as in the RemoveRegistration branch, run against the profile as
                    // patched above.
                    var IndexTitle = Titles.FirstOrDefault(t => (t.EngName.Trim().ToUpper() == (String.IsNullOrEmpty(ProfileInfo.Title) ? "TITLE" : ProfileInfo.Title.Trim().ToUpper())));
                    SelectedIndexTitle = Titles.IndexOf(IndexTitle);

                    Title = (from a in Titles
                             where a.EngName == (IndexTitle != null ? IndexTitle.EngName : "Title")
                             select a).FirstOrDefault();
                }

                // A stored '-' is shown as an empty box, undoing the '-' that DoSaveProfile sends
                // for a blank first name, last name, mobile or phone. Zip, email, secret question,
                // answer and preferred language are copied as stored.
                FirstName = string.IsNullOrEmpty(ProfileInfo.FirstName) || ProfileInfo.FirstName == "-" ? string.Empty : ProfileInfo.FirstName;
                MI = string.IsNullOrEmpty(ProfileInfo.Suffix) || ProfileInfo.Suffix == "-" ? string.Empty : ProfileInfo.Suffix;
                LastName = string.IsNullOrEmpty(ProfileInfo.LastName) || ProfileInfo.LastName == "-" ? string.Empty : ProfileInfo.LastName;
                AddressLine1 = string.IsNullOrEmpty(ProfileInfo.AddressLine1) || ProfileInfo.AddressLine1 == "-" ? string.Empty : ProfileInfo.AddressLine1;
                AddressLine2 = string.IsNullOrEmpty(ProfileInfo.AddressLine2) || ProfileInfo.AddressLine2 =="-" ? string.Empty : ProfileInfo.AddressLine2;
                City = string.IsNullOrEmpty(ProfileInfo.City) || ProfileInfo.City == "-" ? string.Empty : ProfileInfo.City;
                Zip = ProfileInfo.Zip;
                Phone = string.IsNullOrEmpty(ProfileInfo.Phone) || ProfileInfo.Phone == "-" ? string.Empty : ProfileInfo.Phone;
                Mobile = string.IsNullOrEmpty(ProfileInfo.Mobile) || ProfileInfo.Mobile == "-" ? string.Empty : ProfileInfo.Mobile;
                PrimaryEmail = ProfileInfo.PrimaryEmail;
                Fax = (string.IsNullOrEmpty(ProfileInfo.Fax) || ProfileInfo.Fax == "-") ? string.Empty : ProfileInfo.Fax;
                OrganizationName = string.IsNullOrEmpty(ProfileInfo.OrganizationName) || ProfileInfo.OrganizationName == "-" ? string.Empty : ProfileInfo.OrganizationName;
                OrganizationType = string.IsNullOrEmpty(ProfileInfo.OrganizationType) || ProfileInfo.OrganizationType == "-" ? string.Empty : ProfileInfo.OrganizationType;
                HeadCount = string.IsNullOrEmpty(ProfileInfo.HeadCount) || ProfileInfo.HeadCount == "-" ? string.Empty : ProfileInfo.HeadCount;
                Industry = string.IsNullOrEmpty(ProfileInfo.Industry) || ProfileInfo.Industry == "-" ? string.Empty : ProfileInfo.Industry;
                SecretQuestion = ProfileInfo.SecretQuestion;
                Answer = ProfileInfo.SecretQuestionAnswer;
                PreferredLanguage = ProfileInfo.PreferredLanguage;


                // Country is matched by trimmed, upper-cased EngName. A null profile country
                // matches nothing, and the search then falls back to an entry named Country.
                // Assigning Country runs its setter, which requests that country's states, so
                // States is filled by the time the state lookup below runs.
                var IndexCountry = Countries.FirstOrDefault(t => (t.EngName.Trim().ToUpper() == ProfileInfo.Country?.Trim().ToUpper()));
                SelectedIndexCountry = Countries.IndexOf(IndexCountry);
                Country = (from a in Countries
                           where a.EngName == (IndexCountry != null ? IndexCountry.EngName : "Country")
                           select a).FirstOrDefault();

                // The language box follows the application's current culture, not the profile's
                // PreferredLanguage. Cultures other than fr_CA, es_US and de_DE, zh_CN included,
                // select the entry named English. The Language setter sets isLangChange if the
                // entry's EngName differs from the culture's enum name.
                switch (Globals.Default.CurrentCulture)   
                {
                    case Cultures.fr_CA:
                        Language = Languages.FirstOrDefault(a => a.Name == "Français");
                        break;
                    case Cultures.es_US:
                        Language = Languages.FirstOrDefault(a => a.Name == "Español");
                        break;
                    case Cultures.de_DE:
                        Language = Languages.FirstOrDefault(a => a.Name == "Deutsch");
                        break;
                    default:
                        Language = Languages.FirstOrDefault(a => a.Name == "English");
                        break;
                }
                // Language is null when no entry carries the expected name, and the index is then
                // -1.
                SelectedIndexLanguage = Languages.IndexOf(Language);


                // The raw state text is kept alongside any list selection. DoSaveProfile falls
                // back to it when SelectedState is null, as for a country without a state list.
                State = ProfileInfo.State;

                // A state list exists only when the state request for the selected country
                // returned entries. Otherwise the state remains free text.
                if (States.Count > 0)
                {
                    // A stored state matches either the English name or the state code,
                    // case-insensitively. A profile holding "CA" still selects the state whose
                    // code is "CA". A null ProfileInfo.State matches no state.
                    var stateIndex = States.FirstOrDefault(t => t.EngName.Trim().ToUpper() == ProfileInfo.State?.Trim().ToUpper() || t.StateCode.Trim().ToUpper() == ProfileInfo.State?.Trim().ToUpper());
                    if (stateIndex != null)
                    {
                        // IndexState and SelectedState are set to the same entry, which is looked
                        // up again by EngName within States.
                        IndexState = States.IndexOf(stateIndex);

                        
                         SelectedState = (from a in States
                                          where a.EngName == stateIndex.EngName
                                          select a).FirstOrDefault();
                    }
                    else
                    {
                        // An unmatched state selects the first entry at index 0, so a state list
                        // always has a selection after loading. State still holds the stored text.
                        IndexState = 0;
                        SelectedState = States.FirstOrDefault();
                    }
                }
                IsIAgree = ProfileInfo.IsIAgree;

                // A profession id of 0 is treated as 1, so for UserProfessionID 0 the search looks
                // for ID 1. If no entry has the id, IndexOf(null) gives -1 and UserProfession
                // becomes null, which its setter still hands to ValidateUserProfession.
                var userIndexProfession = UserProfessions.FirstOrDefault(u => u.ID == (ProfileInfo.UserProfessionID == 0 ? 1 : ProfileInfo.UserProfessionID));
                IndexUserProfession = UserProfessions.IndexOf(userIndexProfession);

                UserProfession = (from a in UserProfessions
                                  where a.ID == (userIndexProfession != null ? userIndexProfession.ID : 1)
                                  select a).FirstOrDefault();

            }
            catch (Exception ex)
            {

                // A failure anywhere above is logged and reported with the loading error box.
                // Properties assigned before the failure keep their new values.
                Logger.ErrorAsync("Error while loading user info - LoadUserInformation()", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Asks the user with the Register-button dialog. Only when the dialog returns Ok does it
        /// delete RestCaller.xml from the application's local data folder, set closeAnyway and shut
        /// the application down. Because it shows a dialog and calls Application.Current.Shutdown,
        /// it has to run where dialogs can be shown; OnSaveProfileCompleted calls it after the save
        /// worker has ended.
        /// </summary>
        private void ClosingApplication()
        {
            try
            {
                if (WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.AlertUser, WPFMessageBoxButtons.Register, WPFMessageBoxImage.Alert) == WPFMessageBoxResult.Ok)
                {
                    
                    // The file sits in a fixed two-level folder under the user's
                    // LocalApplicationData.
                    string genericPath = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Pelratec Black and Mileno"), "TORMEREX");
                    String logFilePath = Path.Combine(genericPath, "RestCaller.xml");
                    if (File.Exists(logFilePath))
                    {
                        try
                        {
                            File.Delete(logFilePath);
                        }
                        catch (IOException)
                        {

                            // An IOException while deleting returns before closeAnyway is set, so
                            // the application keeps running. Other exceptions reach the outer
                            // catch and likewise skip the shutdown.
                            return;
                        }

                    }
                    Globals.Default.closeAnyway = true;

                    System.Windows.Application.Current.Shutdown();
                }

            }
            catch (Exception ex)
            {

                applicationLogger.ErrorAsync("Error occured in ClosingApplication method : ", ex);

            }


        }

        #endregion


        #region Close Button

        private bool CanClose(object obj)
        {
            return true;
        }

        /// <summary>
        /// Closes whichever application window is active, not a window bound to this view model. No
        /// active window means nothing happens; more than one makes SingleOrDefault throw, which is
        /// logged.
        /// </summary>
        private void OnCloseButtonClick()
        {
            try
            {
                var win = System.Windows.Application.Current.Windows.OfType<System.Windows.Window>().
                          SingleOrDefault(x => x.IsActive);
                if (win == null)
                    return;
                win.Close();
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync("Error while close profileInfo", e);
            }
        }
        #endregion

        #region Drag

        private bool CanDrag(object obj)
        {
            return true;
        }

        /// <summary>
        /// WPF's DragMove requires the left mouse button to be down and throws
        /// InvalidOperationException otherwise. That exception, like a second active window making
        /// SingleOrDefault throw, is logged and ignored.
        /// </summary>
        private void OnDragClick()
        {
            try
            {
                var win = System.Windows.Application.Current.Windows.OfType<System.Windows.Window>().
                          SingleOrDefault(x => x.IsActive);
                if (win != null)
                    win.DragMove();
            }
            catch (Exception e)
            {
                applicationLogger.ErrorAsync("Error while drag profileInfo", e);
            }
        }
        #endregion

        #region SaveButton Commands
        private bool CanSave(Object obj)
        {
            return true;
        }

        /// <summary>
        /// Starts a save: it shows the busy indicator, clears both messages, hides the three
        /// buttons and sets Globals.Default.IsLangChanged. Outside Beta it then runs DoSaveProfile
        /// on a BackgroundWorker. The worker is started from the command's thread, so
        /// OnSaveProfileCompleted is raised back on that thread.
        /// </summary>
        private void OnSaveButtonClick()
        {
            ProcessingVisibility = Visibility.Visible;

            ErrorMessage = string.Empty;
            SuccessMessage = string.Empty;

            // Each button is hidden by clearing its field and then assigning the property. The
            // setters raise PropertyChanged even when the value does not differ, so the view is
            // notified although the field already holds false.
            if (_cancelBtnVisibility != false)
            {
                _cancelBtnVisibility = false;
                CancelBtnVisibility = _cancelBtnVisibility;
            }

            if (_deleteBtnVisibility != false)
            {
                _deleteBtnVisibility = false;
                DeleteBtnVisibility = _deleteBtnVisibility;
            }

            if (SaveBtnVisibilityFlag != false)
            {
                _saveBtnVisibilityFlag = false;
                SaveBtnVisibilityFlag = _saveBtnVisibilityFlag;
            }
            try
            {
                // IsLangChanged stays true for the whole save and is cleared at the end of
                // OnSaveProfileCompleted.
                Globals.Default.IsLangChanged = true;

                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    // The catch below guards only creating and starting the worker. Exceptions
                    // inside DoSaveProfile are handled by its own catch.
                    BackgroundWorker saveBackgroundWorker = new BackgroundWorker();
                    saveBackgroundWorker.DoWork += new DoWorkEventHandler(DoSaveProfile);
                    saveBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnSaveProfileCompleted);
                    saveBackgroundWorker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                ProcessingVisibility = Visibility.Collapsed;
                applicationLogger.ErrorAsync("Error while save button click", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SavingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It builds the update request from the form and asks the
        /// server to validate country, state and zip. It sends UpdateUserInfo only after validation
        /// returns 200 with isSuccess. Outcomes are reported through ErrorMessage or
        /// SuccessMessage. Work on UI objects and messenger notifications after a successful update
        /// goes through Dispatcher.Invoke.
        /// </summary>
        private void DoSaveProfile(object sender, DoWorkEventArgs e)
        {
            ApplicationProfile ProfileInfo;
    
            try
            {
                
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    var accessToken = new ApplicationAccessToken();
                    RequestHandler requestHandler = new RequestHandler();
                    // GenerateAccessToken is used here, where LoadUserInformation calls
                    // GetAccessToken. The access_token is set on this handler, which then sends
                    // both the validation and the update request.
                    accessToken = requestHandler.GenerateAccessToken(Globals.Default.ProfileInformation.PrimaryEmail, Globals.Default.ProfileInformation.Password);
                    requestHandler.AccessToken = accessToken.access_token;

                    UpdateProfileRequestModel updateProfileRequestModel = new UpdateProfileRequestModel();

                    updateProfileRequestModel.Id = Id;


                    // Outside RemoveRegistration mode only names, mobile and preferred language
                    // are sent, and the other contact fields go out empty. In that mode the full
                    // contact set is sent, with '-' for a blank first name, last name, mobile or
                    // phone, and PreferredLanguage is filled in further down from the chosen
                    // culture.
                    if (ConfigurationManager.AppSettings["RemoveRegistration"] != "true")
                    {
                        updateProfileRequestModel.Title = String.Empty;
                        updateProfileRequestModel.FirstName =  FirstName;
                        updateProfileRequestModel.LastName = LastName;
                        updateProfileRequestModel.Mobile = String.IsNullOrEmpty(Mobile) ? "-" : Mobile;
                        updateProfileRequestModel.Phone = String.Empty;
                        updateProfileRequestModel.AddressLine1 = String.Empty;
                        updateProfileRequestModel.AddressLine2 = String.Empty;
                        updateProfileRequestModel.City = String.Empty;
                        updateProfileRequestModel.OrganizationName = String.Empty;
                        updateProfileRequestModel.PreferredLanguage = PreferredLanguage;
                    }
                    else
                    {
                        // A Title whose EngName is Title is sent as empty. Title must not be null;
                        // a null throws here and the save ends in the catch with the generic
                        // update error.
                        updateProfileRequestModel.Title = (Title.EngName != "Title" ? Title.EngName : String.Empty);
                        updateProfileRequestModel.FirstName =  !String.IsNullOrEmpty(FirstName) ? FirstName : "-";
                        updateProfileRequestModel.LastName = !String.IsNullOrEmpty(LastName) ? LastName : "-";
                        updateProfileRequestModel.Mobile = !String.IsNullOrEmpty(Mobile) ? Mobile : "-";
                        updateProfileRequestModel.Phone = !String.IsNullOrEmpty(Phone) ? Phone : "-";
                        updateProfileRequestModel.AddressLine1 = !String.IsNullOrEmpty(AddressLine1) ? AddressLine1 : String.Empty;
                        updateProfileRequestModel.AddressLine2 = !String.IsNullOrEmpty(AddressLine2) ? AddressLine2 : String.Empty;
                        updateProfileRequestModel.City = !String.IsNullOrEmpty(City) ? City : String.Empty;
                        updateProfileRequestModel.OrganizationName = !String.IsNullOrEmpty(OrganizationName) ? OrganizationName : String.Empty;
                    }



                    updateProfileRequestModel.SecretQuestion = SecretQuestion;
                    updateProfileRequestModel.Answer = Answer;
                    updateProfileRequestModel.Suffix = String.Empty;
                    updateProfileRequestModel.Fax =  String.Empty;
                    // Country falls back to empty when none is selected. The state sent is the
                    // selected entry's English name, or the free-text State when SelectedState is
                    // null.
                    updateProfileRequestModel.Country = Country != null ? Country.EngName : string.Empty; ;
                    updateProfileRequestModel.State = SelectedState == null ? State : SelectedState.EngName;
                    updateProfileRequestModel.Zip =  Zip;
                    updateProfileRequestModel.Industry = String.Empty; ;
                    updateProfileRequestModel.OrganizationType =  String.Empty;
                    updateProfileRequestModel.HeadCount = String.Empty;
                    updateProfileRequestModel.IsIAgree = IsIAgree;
                    // A null UserProfession throws here, ending the save in the catch with the
                    // generic update error.
                    updateProfileRequestModel.UserProfession = UserProfession.EngName;
                    UserDetailsValidationRequestModel requestModel = new UserDetailsValidationRequestModel();
                    requestModel.Country = updateProfileRequestModel.Country;
                    requestModel.State = updateProfileRequestModel.State;
                    // Zip is upper-cased only in the validation request; the update request keeps
                    // it as typed. A null Zip throws here and ends in the catch.
                    requestModel.Zip = updateProfileRequestModel.Zip.ToUpper();
                    // Connectivity is checked before validation and again before the update.
                    // Without a connection the connection error is shown and nothing is sent.
                    if (Utilities.IsActiveInternetConnection())
                    {
                        IRestResponse res = requestHandler.UserDetailsValidation(requestModel);
                        Cultures cult;
                        // Maps the chosen language's EngName to a culture; any name not listed,
                        // English included, maps to en_US. Deutsch gives Cultures.de_DE.
                        // OnSaveProfileCompleted repeats this mapping when it applies the culture.
                        switch (Language.EngName)
                        {
                            case "Español":
                                cult = Cultures.es_US;
                                break;
                            case "Deutsch":
                                cult = Cultures.de_DE;
                                break;
                            case "Chinese":
                                cult = Cultures.zh_CN;
                                break;
                            case "Français":
                                cult = Cultures.fr_CA;
                                break;
                            default:
                                cult = Cultures.en_US;
                                break;
                        }

                        if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true")
                        {
                            // The preferred language sent is the culture's enum name, de_DE for
                            // Deutsch. The form's PreferredLanguage takes the same value, so the
                            // local profile copy below stores what was sent.
                            updateProfileRequestModel.PreferredLanguage = cult.ToString();
                            PreferredLanguage = updateProfileRequestModel.PreferredLanguage;
                        }

                        // Validation must answer 200 and report isSuccess before the update is
                        // sent. The field engineer and territory ids from its result go into the
                        // update request.
                        if (res.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            var Result = new ActivationProcessViewModel.UserDetailsValidationResult();
                            Result = JsonConvert.DeserializeObject<ActivationProcessViewModel.UserDetailsValidationResult>(res.Content);
                            bool isSuccess = Result.isSuccess;
                            updateProfileRequestModel.FieldEngineerID = Result.FieldEngineerID;
                            updateProfileRequestModel.TerritoryID = Result.TerritoryID;
                            if (isSuccess)
                            {
                                if (Utilities.IsActiveInternetConnection())
                                {
                                    IRestResponse result = requestHandler.UpdateUserInfo(updateProfileRequestModel);
                                

                                    // A second handler, without the access token set above, is
                                    // used only for SetApplicationProfileInformation.
                                    RequestHandler requestHandler2 = new RequestHandler();

                                    if (result.StatusCode == System.Net.HttpStatusCode.OK)
                                    {
                                        // The update counts as successful only with status 200 and
                                        // SC5000 in the body. A 200 without it sets no message.
                                        if (result.Content != null && result.Content.Contains("SC5000"))
                                        {
                                            // The global profile object is changed in place,
                                            // passed to SetApplicationProfileInformation and
                                            // stored back in Globals.Default.ProfileInformation.
                                            // Its values come from the form, not from the request,
                                            // so fields blanked or sent as '-' keep their form
                                            // values locally. Title and Country must be non-null
                                            // here.
                                            ProfileInfo = Globals.Default.ProfileInformation;
                                            ProfileInfo.Title = Title.EngName;
                                            ProfileInfo.FirstName = FirstName;
                                            ProfileInfo.LastName = LastName;
                                            ProfileInfo.Suffix = MI;
                                            ProfileInfo.Mobile = Mobile;
                                            ProfileInfo.Phone = Phone;
                                            ProfileInfo.Fax = Fax;
                                            ProfileInfo.PrimaryEmail = PrimaryEmail;
                                            ProfileInfo.AddressLine1 = AddressLine1;
                                            ProfileInfo.AddressLine2 = AddressLine2;
                                            ProfileInfo.City = City;
                                            ProfileInfo.State = SelectedState == null ? State : SelectedState.EngName;
                                            ProfileInfo.Country = Country.EngName;
                                            ProfileInfo.Zip = Zip;
                                            ProfileInfo.Industry = Industry;
                                            ProfileInfo.OrganizationName = OrganizationName;
                                            ProfileInfo.OrganizationType = OrganizationType;
                                            ProfileInfo.HeadCount = HeadCount;
                                            ProfileInfo.PreferredLanguage = PreferredLanguage;
                                            ProfileInfo.SecretQuestion = SecretQuestion;
                                            ProfileInfo.SecretQuestionAnswer = Answer;
                                            ProfileInfo.IsIAgree = IsIAgree;
                                            ProfileInfo.UserProfession = UserProfession.EngName;
                                            ProfileInfo.UserProfessionID = UserProfession.ID;

                                            requestHandler2.SetApplicationProfileInformation(ProfileInfo);
                                            Globals.Default.ProfileInformation = ProfileInfo;

                                            // Invoke runs synchronously on the UI thread, so the
                                            // design preset object and messenger listeners are
                                            // updated before the success message below is set. Its
                                            // own catch logs failures without touching the
                                            // message.
                                            Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(delegate
                                            {
                                                try
                                                {
                                                    // Builds the contact line. Both numbers give 'M:
                                                    // <mobile> P: <phone>', only a mobile gives 'M:
                                                    // <mobile>', only a phone gives ' P: <phone>' with a
                                                    // leading space, and two empty strings leave it
                                                    // empty. This local hides the Phone property inside
                                                    // the delegate.
                                                    string Phone = string.Empty;
                                                    if (Globals.Default.ProfileInformation.Mobile != string.Empty && Globals.Default.ProfileInformation.Phone != string.Empty)
                                                    {
                                                        Phone = "M: " + Globals.Default.ProfileInformation.Mobile + " P: " + Globals.Default.ProfileInformation.Phone;
                                                    }
                                                    else if (Globals.Default.ProfileInformation.Mobile != string.Empty && Globals.Default.ProfileInformation.Phone == string.Empty)
                                                    {
                                                        Phone = "M: " + Globals.Default.ProfileInformation.Mobile;
                                                    }
                                                    else if (Globals.Default.ProfileInformation.Mobile == string.Empty && Globals.Default.ProfileInformation.Phone != string.Empty)
                                                    {
                                                        Phone = " P: " + Globals.Default.ProfileInformation.Phone;
                                                    }
                                                    // Copies contact details into the singleton business
                                                    // object of the active design preset: the phone
                                                    // line, first and last name as project engineer, the
                                                    // address parts joined by single spaces, and the
                                                    // organization as company. Presets not listed are
                                                    // left unchanged. For example, AddressLine1 '1 Main
                                                    // St', an empty AddressLine2, City 'Springfield',
                                                    // State 'Ohio' and Zip '45501' give '1 Main St
                                                    // Springfield Ohio 45501', with two spaces where the
                                                    // empty part sits.
                                                    switch (Globals.Default.SelectedDesignPreset)
                                                    {
                                                        case DALRONO.TORMEREX.Shared.DesignPresets.StarterBuildingRetrofit:
                                                            {
                                                                BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Phone = Phone;
                                                                BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.ProjectEngineer = ProfileInfo.FirstName + " " + ProfileInfo.LastName;
                                                                BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Address = ProfileInfo.AddressLine1 + " " +
                                                                                                                                                                   ProfileInfo.AddressLine2 + " " +
                                                                                                                                                                   ProfileInfo.City + " " +
                                                                                                                                                                   ProfileInfo.State + " " +
                                                                                                                                                                   ProfileInfo.Zip;
                                                                BusinessLogic.BusinessLogic.PIR.StarterBar.StarterBar.Instance._starterBarBusinessObject.Company = ProfileInfo.OrganizationName;
                                                            }
                                                            break;
                                                        case DALRONO.TORMEREX.Shared.DesignPresets.LapSpliceEndConection:
                                                            {
                                                                BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Phone = Phone;
                                                                BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.ProjectEngineer = ProfileInfo.FirstName + " " + ProfileInfo.LastName;
                                                                BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Address = ProfileInfo.AddressLine1 + " " +
                                                                                                                                                   ProfileInfo.AddressLine2 + " " +
                                                                                                                                                   ProfileInfo.City + " " +
                                                                                                                                                   ProfileInfo.State + " " +
                                                                                                                                                   ProfileInfo.Zip;
                                                                BusinessLogic.BusinessLogic.PIR.LapSplice.LapSplice.Instance._lapspliceBusinessObject.Company = ProfileInfo.OrganizationName;
                                                            }
                                                            break;
                                                        case DALRONO.TORMEREX.Shared.DesignPresets.PlatePerpendicularToWebPIR877:
                                                            {
                                                                BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Phone = Phone;
                                                                BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.ProjectEngineer = ProfileInfo.FirstName + " " + ProfileInfo.LastName;
                                                                BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Address = ProfileInfo.AddressLine1 + " " +
                                                                                                                   ProfileInfo.AddressLine2 + " " +
                                                                                                                   ProfileInfo.City + " " +
                                                                                                                   ProfileInfo.State + " " +
                                                                                                                   ProfileInfo.Zip;
                                                                BusinessLogic.BusinessLogic.PIR.ShearDowels.ShearDowels.Instance._shearDowelsBusinessObject.Company = ProfileInfo.OrganizationName;
                                                            }
                                                            break;
                                                        case DALRONO.TORMEREX.Shared.DesignPresets.SpecialMomentFrame:
                                                            {
                                                                BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Phone = Phone;
                                                                BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.ProjectEngineer = ProfileInfo.FirstName + " " + ProfileInfo.LastName;
                                                                BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Address = ProfileInfo.AddressLine1 + " " +
                                                                                                                   ProfileInfo.AddressLine2 + " " +
                                                                                                                   ProfileInfo.City + " " +
                                                                                                                   ProfileInfo.State + " " +
                                                                                                                   ProfileInfo.Zip;
                                                                BusinessLogic.BusinessLogic.PIR.SpecialMomentFrame.SpecialMomentFrame.Instance._specialMomentFrameBusinessObject.Company = ProfileInfo.OrganizationName;
                                                            }
                                                            break;
                                                        case DALRONO.TORMEREX.Shared.DesignPresets.PartialJointPenetrationWelds:
                                                            {
                                                                BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Phone = Phone;
                                                                BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.ProjectEngineer = ProfileInfo.FirstName + " " + ProfileInfo.LastName;
                                                                BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Address = ProfileInfo.AddressLine1 + " " +
                                                                                                                   ProfileInfo.AddressLine2 + " " +
                                                                                                                   ProfileInfo.City + " " +
                                                                                                                   ProfileInfo.State + " " +
                                                                                                                   ProfileInfo.Zip;
                                                                BusinessLogic.BusinessLogic.PIR.SpecialStructuralWall.SpecialStructuralWall.Instance._specialStructuralWallBusinessObject.Company = ProfileInfo.OrganizationName;
                                                            }
                                                            break;
                                                        // This preset and STAXFoundationReinforcement both
                                                        // write to the RectangularSlab business object.
                                                        case DALRONO.TORMEREX.Shared.DesignPresets.CompositeReinforcementFactor:
                                                            {
                                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Phone = Phone;
                                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectEngineer = ProfileInfo.FirstName + " " + ProfileInfo.LastName;
                                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Address = ProfileInfo.AddressLine1 + " " +
                                                                                                                   ProfileInfo.AddressLine2 + " " +
                                                                                                                   ProfileInfo.City + " " +
                                                                                                                   ProfileInfo.State + " " +
                                                                                                                   ProfileInfo.Zip;
                                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Company = ProfileInfo.OrganizationName;
                                                            }
                                                            break;
                                                        case DALRONO.TORMEREX.Shared.DesignPresets.SoffitAnchors:
                                                            {
                                                                BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Phone = Phone;
                                                                BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.ProjectEngineer = ProfileInfo.FirstName + " " + ProfileInfo.LastName;
                                                                BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Address = ProfileInfo.AddressLine1 + " " +
                                                                                                                                                                              ProfileInfo.AddressLine2 + " " +
                                                                                                                                                                              ProfileInfo.City + " " +
                                                                                                                                                                              ProfileInfo.State + " " +
                                                                                                                                                                              ProfileInfo.Zip;
                                                                BusinessLogic.BusinessLogic.AnchorageIntoDeckMembers.SoffitOfDeckMember.SoffitOfDeckMember.Instance._soffitOfDeckMemberBusinessObject.Company = ProfileInfo.OrganizationName;
                                                            }
                                                            break;
                                                        case DALRONO.TORMEREX.Shared.DesignPresets.STAXFoundationReinforcement:
                                                            {
                                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Phone = Phone;
                                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.ProjectEngineer = ProfileInfo.FirstName + " " + ProfileInfo.LastName;
                                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Address = ProfileInfo.AddressLine1 + " " +
                                                                                                                   ProfileInfo.AddressLine2 + " " +
                                                                                                                   ProfileInfo.City + " " +
                                                                                                                   ProfileInfo.State + " " +
                                                                                                                   ProfileInfo.Zip;
                                                                BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab.Instance._rectangularSlabBusinessObject.Company = ProfileInfo.OrganizationName;
                                                            }
                                                            break;
                                                        case DALRONO.TORMEREX.Shared.DesignPresets.BaseMountedEquipment:
                                                            {
                                                                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.Phone = Phone;
                                                                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.ProjectEngineer = ProfileInfo.FirstName + " " + ProfileInfo.LastName;
                                                                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.Address = ProfileInfo.AddressLine1 + " " +
                                                                                                                                                                 ProfileInfo.AddressLine2 + " " +
                                                                                                                                                                 ProfileInfo.City + " " +
                                                                                                                                                                 ProfileInfo.State + " " +
                                                                                                                                                                 ProfileInfo.Zip;
                                                                BusinessLogic.BusinessLogic.BaseMountedEquipment.BaseMounted.BaseMounted.Instance._baseMountedBusinessObject.Company = ProfileInfo.OrganizationName;
                                                            }
                                                            break;
                                                        case DALRONO.TORMEREX.Shared.DesignPresets.MasonryCMUWall:
                                                            {
                                                                BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Phone = Phone;
                                                                BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.ProjectEngineer = ProfileInfo.FirstName + " " + ProfileInfo.LastName;
                                                                BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Address = ProfileInfo.AddressLine1 + " " +
                                                                                                                                                                 ProfileInfo.AddressLine2 + " " +
                                                                                                                                                                 ProfileInfo.City + " " +
                                                                                                                                                                 ProfileInfo.State + " " +
                                                                                                                                                                 ProfileInfo.Zip;
                                                                BusinessLogic.BusinessLogic.Masonry.CMUWall.MasonryCMUWall.Instance._CMUWallBusinessObject.Company = ProfileInfo.OrganizationName;
                                                            }
                                                            break;
                                                    }
                                                    // The saved profile and then a true flag go out on
                                                    // the OnSaveProfileCompleted token.
                                                    // SaveProfileTriggered also sets IsFEAStatusChange.
                                                    UserDetailsTriggered(ProfileInfo);
                                                    SaveProfileTriggered(true);
                                                }
                                                catch (Exception ex)
                                                {
                                                    Logger.ErrorAsync("Error occured in DoSaveProfile():" + ex.Message, ex);
                                                }
                                            }));

                                            // CurrentCulture still holds the old culture here,
                                            // since OnSaveProfileCompleted switches it only after
                                            // this worker returns. During a language change the
                                            // text is therefore loaded explicitly for cult, the
                                            // culture being switched to, as in the localized error
                                            // branches below.
                                            if (isLangChange)
                                            {

                                                SuccessMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "Profileupdatesuccessmessage");
                                            }
                                            else
                                            {
                                                SuccessMessage = LocalizedText.Profileupdatesuccessmessage;
                                            }
                                        }
                                    }
                                    else if (result.StatusCode == System.Net.HttpStatusCode.BadRequest)
                                    {

                                        // With a body, only EC5004 leads to a message and a log
                                        // entry; other bodies set nothing. A null body gets the
                                        // generic message. Here and below, ErrorException is
                                        // passed to the log only when RestSharp captured one.
                                        if (result.Content != null)
                                        {
                                            if (result.Content.Contains("EC5004"))
                                            {

                                                if (isLangChange)
                                                {
                                                    ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "ProfileUpdate");
                                                }
                                                else
                                                {
                                                    ErrorMessage = LocalizedText.ProfileUpdate;
                                                }

                                                if (result.ErrorException != null)
                                                {
                                                    Logger.ErrorAsync("BadRequest while updating user profile : Unable to update user profile information, " +
                                                                  "Result from Content: " + result.Content +
                                                                  " Error Message from Result: " + result.ErrorMessage, result.ErrorException);
                                                }
                                                else
                                                {
                                                    Logger.ErrorAsync("BadRequest while updating user profile : Unable to update user profile information, " +
                                                                 "Result from Content: " + result.Content +
                                                                 " Error Message from Result: " + result.ErrorMessage);
                                                }

                                            }

                                        }
                                        else
                                        {
                                            if (isLangChange)
                                            {
                                                ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "ProfileUpdate");
                                            }
                                            else
                                            {
                                                ErrorMessage = LocalizedText.ProfileUpdate;
                                            }



                                            if (result.ErrorException != null)
                                            {
                                                Logger.ErrorAsync("BadRequest while updating user profile: Unable to update user profile information., " +
                                                                 "Result from Content: " + result.Content +
                                                                 " Error Message from Result: " + result.ErrorMessage +
                                                                 " Status Code from Result: " + result.StatusCode.ToString(), result.ErrorException);
                                            }
                                            else
                                            {
                                                Logger.ErrorAsync("BadRequest while updating user profile: Unable to update user profile information., " +
                                                                 "Result from Content: " + result.Content +
                                                                 " Error Message from Result: " + result.ErrorMessage +
                                                                 " Status Code from Result: " + result.StatusCode.ToString());
                                            }




                                        }

                                    }
                                    else if (result.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                                    {
                                        // Missing credentials get an extra log line. In
                                        // RemoveRegistration mode no message is set; instead,
                                        // isUserUnAuthorized makes OnSaveProfileCompleted run the
                                        // close prompt. Otherwise the unauthorized text is shown,
                                        // loaded for cult during a language change.
                                        if (Globals.Default.ProfileInformation.PrimaryEmail == null || Globals.Default.ProfileInformation.Password == null)
                                        {
                                            Logger.ErrorAsync("Unauthorized while updating user profile because Primary Email or Password is null, Email: " + Globals.Default.ProfileInformation.PrimaryEmail +
                                                ", Result from Content: " + result.Content +
                                                            ", Error Message from Result: " + result.ErrorMessage +
                                                            ", User ID from Token: " + accessToken.Id);
                                        }
                                        if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true")
                                        {
                                            isUserUnAuthorized = true;
                                        }
                                       else if (isLangChange)
                                        {
                                         
                                            ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "UnauthorizedError");
                                        }
                                        else
                                        {
                                            ErrorMessage = LocalizedText.UnauthorizedError;
                                        }


                                        if (result.ErrorException != null)
                                        {
                                            Logger.ErrorAsync("Unauthorized while updating user profile: Unauthorized Access. Please try again!, " +
                                                                 "Result from Content: " + result.Content +
                                                                 ", Error Message from Result: " + result.ErrorMessage +
                                                                 ", Status Code from Result: " + result.StatusCode.ToString() +
                                                                 ", User ID from Token: " + accessToken.Id, result.ErrorException);
                                        }
                                        else
                                        {
                                            Logger.ErrorAsync("Unauthorized while updating user profile: Unauthorized Access. Please try again!, " +
                                                                 "Result from Content: " + result.Content +
                                                                 ", Error Message from Result: " + result.ErrorMessage +
                                                                 ", Status Code from Result: " + result.StatusCode.ToString() +
                                                                 ", User ID from Token: " + accessToken.Id);
                                        }


                                        

                                    }
                                    else if (result.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                                    {

                                        // PreconditionFailed is reported as a connection problem.
                                        if (isLangChange)
                                        {

                                            ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "InternetConnectionError");
                                        }
                                        else
                                        {
                                            ErrorMessage = LocalizedText.InternetConnectionError;
                                        }
                                        if (result.ErrorException != null)
                                        {
                                            Logger.ErrorAsync("PreconditionFailed while updating user profile: No Internet connection available!, " +
                                                               "Result from Content: " + result.Content +
                                                               " Error Message from Result: " + result.ErrorMessage +
                                                               " Status Code from Result: " + result.StatusCode.ToString(), result.ErrorException);
                                        }
                                        else
                                        {
                                            Logger.ErrorAsync("PreconditionFailed while updating user profile: No Internet connection available!, " +
                                                  "Result from Content: " + result.Content +
                                                  " Error Message from Result: " + result.ErrorMessage +
                                                  " Status Code from Result: " + result.StatusCode.ToString());
                                        }

                                    }
                                    else if (result.StatusCode == System.Net.HttpStatusCode.Forbidden)
                                    {
                                        // Forbidden uses the fixed LocalizedText message, even
                                        // during a language change.
                                        ErrorMessage = LocalizedText.ForbiddenError;

                                        if (result.ErrorException != null)
                                        {
                                            Logger.ErrorAsync("Forbidden while updating user profile: Unable to establish connection with Registration server. Please contact support., " +
                                                               "Result from Content: " + result.Content +
                                                               " Error Message from Result: " + result.ErrorMessage +
                                                               " Status Code from Result: " + result.StatusCode.ToString(), result.ErrorException);
                                        }
                                        else
                                        {
                                            Logger.ErrorAsync("Forbidden while updating user profile: Unable to establish connection with Registration server. Please contact support., " +
                                                              "Result from Content: " + result.Content +
                                                              " Error Message from Result: " + result.ErrorMessage +
                                                              " Status Code from Result: " + result.StatusCode.ToString());
                                        }

                                    }
                                    else
                                    {
                                        // Any other update status gets the generic update message
                                        // and a log entry.
                                        if (isLangChange)
                                        {

                                            ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "ProfileUpdate");
                                        }
                                        else
                                        {
                                            ErrorMessage = LocalizedText.ProfileUpdate;
                                        }

                                        if (result.ErrorException != null)
                                        {
                                            Logger.ErrorAsync("Error while updating user profile: Unable to update user profile information., " +
                                                             "Result from Content: " + result.Content +
                                                             " Error Message from Result: " + result.ErrorMessage +
                                                             " Status Code from Result: " + result.StatusCode.ToString(), result.ErrorException);
                                        }
                                        else
                                        {
                                            Logger.ErrorAsync("Error while updating user profile: Unable to update user profile information., " +
                                                             "Result from Content: " + result.Content +
                                                             " Error Message from Result: " + result.ErrorMessage +
                                                             " Status Code from Result: " + result.StatusCode.ToString());
                                        }


                                    }
                                }
                                else
                                {
                                    // The connection was lost between validation and update, so
                                    // the update is not sent.
                                    if (isLangChange)
                                    {
                                        ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "InternetConnectionError");
                                    }
                                    else
                                    {
                                        ErrorMessage = LocalizedText.InternetConnectionError;
                                    }
                                    Logger.ErrorAsync("UpdateUserInfo - failed due to No Internet Connection");
                                }
                            }
                            else
                            {
                                // Validation answered 200 but without isSuccess, so the generic
                                // update message is shown and nothing is logged.
                                if (isLangChange)
                                {
                                    ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "ProfileUpdate");
                                }
                                else
                                {
                                    ErrorMessage = LocalizedText.ProfileUpdate;
                                }
                            }
                        }
                        else if (res.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            // A validation BadRequest body is searched for EC1003, EC1004 and
                            // EC1005 in that order, giving the state, state-and-zip and zip
                            // messages. The first code found wins, and other bodies get the
                            // generic message. A null body throws here and ends in the catch.
                            if (res.Content.Contains("EC1003"))
                            {

                                if (isLangChange)
                                {
                                    ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "StateError");
                                }
                                else
                                {
                                    ErrorMessage = LocalizedText.StateError;
                                }               
                            }
                            else if (res.Content.Contains("EC1004"))
                            {
                                if (isLangChange)
                                {
                                    ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "StateAndZipCodeError");
                                }
                                else
                                {
                                    ErrorMessage = LocalizedText.StateAndZipCodeError;
                                }                                  
                            }
                            else if (res.Content.Contains("EC1005"))
                            {
                                if (isLangChange)
                                {
                                    ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "ZipCodeError");
                                }
                                else
                                {
                                    ErrorMessage = LocalizedText.ZipCodeError;
                                }        
                            }
                            else
                            {
                                if (isLangChange)
                                {
                                   
                                    ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "ProfileUpdate");
                                }
                                else
                                {
                                    ErrorMessage = LocalizedText.ProfileUpdate;
                                }


                                if (res.ErrorException != null)
                                {
                                    Logger.ErrorAsync("BadRequest while validating user profile: Unable to update user profile information., " +
                                                             "Result from Content: " + res.Content +
                                                         " Error Message from Result: " + res.ErrorMessage +
                                                         " Status Code from Result: " + res.StatusCode.ToString(), res.ErrorException);
                                }
                                else
                                {
                                    Logger.ErrorAsync("BadRequest while validating user profile: Unable to update user profile information., " +
                                                            "Result from Content: " + res.Content +
                                                        " Error Message from Result: " + res.ErrorMessage +
                                                        " Status Code from Result: " + res.StatusCode.ToString());
                                }
                                
                               

                            }

                        }
                        else if (res.StatusCode == System.Net.HttpStatusCode.Forbidden)
                        {
                            // Forbidden, ServiceUnavailable and RequestTimeout from validation use
                            // fixed LocalizedText messages, not ones loaded for cult.
                            ErrorMessage = LocalizedText.ForbiddenError;
                            if (res.ErrorException != null)
                            {
                                Logger.ErrorAsync("Error while validating user profile in Profile Update due to Forbidden Error, " +
                                                "Result from Content: " + res.Content +
                                                " Error Message from Result: " + res.ErrorMessage +
                                                " Status Code from Result: " + res.StatusCode.ToString(), res.ErrorException);
                            }
                            else
                            {
                                Logger.ErrorAsync("Error while validating user profile in Profile Update due to Forbidden Error, " +
                                                    "Result from Content: " + res.Content +
                                                    " Error Message from Result: " + res.ErrorMessage +
                                                    " Status Code from Result: " + res.StatusCode.ToString());
                            }
                            
                        }
                        else if (res.StatusCode == System.Net.HttpStatusCode.ServiceUnavailable)
                        {
                            ErrorMessage = LocalizedText.ServerError;
                            if(res.ErrorException != null)
                            {
                                Logger.ErrorAsync("Error while validating user profile in Profile Update due to Server Error, " +
                                                "Result from Content: " + res.Content +
                                                " Error Message from Result: " + res.ErrorMessage +
                                                " Status Code from Result: " + res.StatusCode.ToString(), res.ErrorException);
                            }
                            else
                            {
                                Logger.ErrorAsync("Error while validating user profile in Profile Update due to Server Error, " +
                                                "Result from Content: " + res.Content +
                                                " Error Message from Result: " + res.ErrorMessage +
                                                " Status Code from Result: " + res.StatusCode.ToString());
                            }
                            

                        }
                        else if (res.StatusCode == System.Net.HttpStatusCode.RequestTimeout)
                        {
                            ErrorMessage = LocalizedText.RequestTimeoutEror;
                            if(res.ErrorException != null)
                            {
                                Logger.ErrorAsync("Error while validating user profile in Profile Update due to Request Timeout Error, " +
                                                "Result from Content: " + res.Content +
                                                " Error Message from Result: " + res.ErrorMessage +
                                                " Status Code from Result: " + res.StatusCode.ToString(), res.ErrorException);
                            }
                            else
                            {
                                Logger.ErrorAsync("Error while validating user profile in Profile Update due to Request Timeout Error, " +
                                                 "Result from Content: " + res.Content +
                                                 " Error Message from Result: " + res.ErrorMessage +
                                                 " Status Code from Result: " + res.StatusCode.ToString());
                            }
                            

                        }
                        else if (res != null && res.ErrorMessage != null && res.ErrorMessage.Contains("azurewebsites"))
                        {

                            // Reached for other statuses when RestSharp's ErrorMessage contains
                            // the host fragment tested above. The codes are mapped as for
                            // BadRequest, but only the generic fallback is loaded for cult.
                            if (res.Content.Contains("EC1003"))
                            {
                                ErrorMessage = LocalizedText.StateError;
                            }
                            else if (res.Content.Contains("EC1004"))
                            {
                                ErrorMessage = LocalizedText.StateAndZipCodeError;
                            }
                            else if (res.Content.Contains("EC1005"))
                            {
                                ErrorMessage = LocalizedText.ZipCodeError;
                            }
                            else
                            {

                                if (isLangChange)
                                {
                                    ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "ProfileUpdate");
                                }
                                else
                                {
                                    ErrorMessage = LocalizedText.ProfileUpdate;
                                }

                                if (res.ErrorException != null)
                                {
                                    Logger.ErrorAsync("Error while validating user profile and error message contains azure websites, " +
                                                             "Result from Content: " + res.Content +
                                                         " Error Message from Result: " + res.ErrorMessage +
                                                         " Status Code from Result: " + res.StatusCode.ToString(), res.ErrorException);
                                }
                                else
                                {
                                    Logger.ErrorAsync("Error while validating user profile and error message contains azure websites, " +
                                                            "Result from Content: " + res.Content +
                                                        " Error Message from Result: " + res.ErrorMessage +
                                                        " Status Code from Result: " + res.StatusCode.ToString());
                                } 
                            }

                        }
                        else
                        {

                            // Any remaining validation status gets the generic update message and
                            // a log entry.
                            if (isLangChange)
                            {
                                ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(cult, "ProfileUpdate");
                            }
                            else
                            {
                                ErrorMessage = LocalizedText.ProfileUpdate;
                            }

                            if (res.ErrorException != null)
                            {
                                Logger.ErrorAsync("Error while validating user profile: Unable to update user profile information., " +
                                                 "Result from Content: " + res.Content +
                                                 " Error Message from Result: " + res.ErrorMessage +
                                                 " Status Code from Result: " + res.StatusCode.ToString(), res.ErrorException);
                            }
                            else
                            {
                                Logger.ErrorAsync("Error while validating user profile: Unable to update user profile information., " +
                                                 "Result from Content: " + res.Content +
                                                 " Error Message from Result: " + res.ErrorMessage +
                                                 " Status Code from Result: " + res.StatusCode.ToString());
                            }
                            
                        }
                    }
                    else
                    {
                        // There was no connection at the start, so nothing is sent and the message
                        // is not loaded for cult.
                        ErrorMessage = LocalizedText.InternetConnectionError;
                        Logger.ErrorAsync("SaveProfile - User Validation failed due to No Internet Connection");
                    }
                }

                // The buttons are restored on the worker thread. If an exception reaches the catch
                // below, it restores them.
                if (_cancelBtnVisibility != true)
                {
                    _cancelBtnVisibility = true;
                    CancelBtnVisibility = _cancelBtnVisibility;
                }
                if (_deleteBtnVisibility != true)
                {
                    _deleteBtnVisibility = true;
                    DeleteBtnVisibility = _deleteBtnVisibility;
                }
                if (SaveBtnVisibilityFlag != true)
                {
                    _saveBtnVisibilityFlag = true;
                    SaveBtnVisibilityFlag = _saveBtnVisibilityFlag;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown as the generic update error. The busy indicator
                // is still cleared by OnSaveProfileCompleted, which always runs.
                applicationLogger.ErrorAsync("Error while updating user profile: ErrorMessage: " + ex.Message + " Stack Trace: " + ex.StackTrace, ex);
                ErrorMessage = LocalizedText.ProfileUpdate;
                CancelBtnVisibility = true;
                DeleteBtnVisibility = true;
                SaveBtnVisibilityFlag = true;
            }
        }

        /// <summary>
        /// Runs after DoSaveProfile returns, on the thread that started the worker, whatever the
        /// save's outcome. It runs the close prompt for an unauthorized user, applies the chosen
        /// language as the current culture and broadcasts a language change. It then stores the
        /// culture in the LangSettings record, hides the busy indicator and sets the user details
        /// popup's DataContext.
        /// </summary>
        private void OnSaveProfileCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // If the user declines the close prompt, the rest of this method still runs.
                if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true" && isUserUnAuthorized)
                {
                    ProcessingVisibility = Visibility.Collapsed;
                    ClosingApplication();
                    Logger.DebugAsync("OnSaveProfileCompleted - UnAuthorized User, Application is closed. UserId: " + Id);
                }

                // Uses the same mapping as cult in DoSaveProfile. It runs whatever the server
                // answered, so a chosen language is applied even when the save failed.
                switch (Language.EngName)
                {
                    case "Español":
                        Globals.Default.CurrentCulture = Shared.Cultures.es_US;
                        break;
                    case "Deutsch":
                        Globals.Default.CurrentCulture = Shared.Cultures.de_DE;
                        break;
                    case "Chinese":
                        Globals.Default.CurrentCulture = Shared.Cultures.zh_CN;
                        break;
                    case "Français":
                        Globals.Default.CurrentCulture = Shared.Cultures.fr_CA;
                        break;
                    default:
                        Globals.Default.CurrentCulture = Shared.Cultures.en_US;
                        break;
                }
                var loc = LocalizedText;
                // isLangChange still holds what the Language setter set. When it is true, the flag
                // is sent with the OnLanguageChange token, under which the constructor registered
                // OnLanguageReload.
                if (isLangChange)
                {
                    Messenger.Default.Send(isLangChange, "OnLanguageChange");
                }

                // The culture settings folder is created when missing, before the record is
                // written.
                string statusFilePath = Globals.Default.CultureSettingsLocalPathName;
                if (!Directory.Exists(statusFilePath))
                {
                    Directory.CreateDirectory(statusFilePath);
                }
                LanguageSettings LS = new LanguageSettings
                {
                    Culture = Globals.Default.CurrentCulture,
                    LanguageName = Globals.Default.CurrentCulture.ToString()

                };
                string JsonString = JsonConvert.SerializeObject(LS);
                JsonDataRepository repository = new JsonDataRepository(false);
                JsonData jData = repository.GetJsonData("LangSettings");
                // An existing non-blank LangSettings record is updated by its id and type;
                // otherwise a new record is added. LanguageName holds the culture's enum name,
                // such as de_DE after choosing Deutsch.
                if (jData != null && !string.IsNullOrEmpty(jData.JsonDataString))
                {
                    repository.UpdateJsonDataForLangSettings(jData.Id, jData.Type, JsonString, "TORMEREX");
                }
                else
                {
                    repository.AddOrUpdateJson(JsonString, "LangSettings");
                }
                ProcessingVisibility = Visibility.Collapsed;
                // Sets the DataContext of the DetailsPopup element in the main window's top menu
                // to the view model from ServiceLocator. A main window of another type or a
                // missing element throws here. The catch logs it, and IsLangChanged stays true
                // because it is reset last.
                var viewModel = ServiceLocator.GetRequiredService<TORMEREXUserDetailsViewModel>();
                var view = (System.Windows.Application.Current.MainWindow as MainWindow)._topMenu.FindName("DetailsPopup") as TORMEREXUserDetails.View.TORMEREXUserDetails;
                view.DataContext = viewModel;
                Globals.Default.IsLangChanged = false;
            }
            catch (Exception ex)
            {

                applicationLogger.ErrorAsync("Error occured in OnSaveProfileCompleted method : ", ex);
            }
        }

        /// <summary>
        /// Sets IsFEAStatusChange and sends the flag on the OnSaveProfileCompleted token.
        /// DoSaveProfile calls it with true from the UI thread after a successful update.
        /// </summary>
        public void SaveProfileTriggered(bool canReportPreviewClose)
        {
            try
            {
                Globals.Default.IsFEAStatusChange = true;
                Messenger.Default.Send(canReportPreviewClose, "OnSaveProfileCompleted");
            }
            catch (Exception ex)
            {

                applicationLogger.ErrorAsync("Error occured in SaveProfileTriggered method : ", ex);
            }
        }

        /// <summary>
        /// Sends the saved profile on the same token as SaveProfileTriggered, with an
        /// ApplicationProfile payload instead of a bool. It has no catch of its own, but its caller
        /// in DoSaveProfile wraps it in one.
        /// </summary>
        public void UserDetailsTriggered(ApplicationProfile UserInfo)
        {
            Messenger.Default.Send(UserInfo, "OnSaveProfileCompleted");
        }

        #endregion

        #region Delete Button Commands

        private bool CanDelete(Object obj)
        {
            return true;
        }

        /// <summary>
        /// Shows the busy indicator, clears both messages and runs DoDeleteProfile on a
        /// BackgroundWorker whose completion handler hides the indicator.
        /// </summary>
        private void OnDeleteButtonClick()
        {
            ProcessingVisibility = Visibility.Visible;

            ErrorMessage = string.Empty;
            SuccessMessage = string.Empty;
            


            try
            {
                BackgroundWorker deleteBackgroundWorker = new BackgroundWorker();
                deleteBackgroundWorker.DoWork += new DoWorkEventHandler(DoDeleteProfile);
                deleteBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnDeleteProfileCompleted);
                deleteBackgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ProcessingVisibility = Visibility.Collapsed;
                applicationLogger.ErrorAsync("Error while delete button click", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SavingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        private void OnDeleteProfileCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProcessingVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Outside Beta it starts a second worker for the confirmation and returns. The outer
        /// worker therefore completes at once, and OnDeleteProfileCompleted hides the busy
        /// indicator without waiting for the user's answer.
        /// </summary>
        private void DoDeleteProfile(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker confirmationBackgroundWorker = new BackgroundWorker();
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    confirmationBackgroundWorker.DoWork += new DoWorkEventHandler(DeleteConfirmationWindow);
                    confirmationBackgroundWorker.RunWorkerAsync();
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while updating user profile", ex);
            }
        }

        /// <summary>
        /// Runs on the inner worker and shows the Yes/No dialog through Dispatcher.Invoke, which
        /// blocks the worker until the user answers. Yes sends DeleteUserNotification with the
        /// profile's id and email, confirms with a message and sets _canDeleteFlag false. If the
        /// request throws, the error is logged and the delete error message is shown instead. No
        /// and Close change nothing.
        /// </summary>
        private void DeleteConfirmationWindow(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        var result = WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.DeleteConfirmation, WPFMessageBoxButtons.YesNo);

                        switch (result)
                        {
                            case WPFMessageBoxResult.Yes:
                                {   
                                    //Call API

                                    try
                                    {
                                        RequestHandler requestHandler = new RequestHandler();
                                        requestHandler.DeleteUserNotification(Globals.Default.ProfileInformation.Id,Globals.Default.ProfileInformation.PrimaryEmail);
                                        WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.DeleteButtonMessage, WPFMessageBoxButtons.OK);
                                        _canDeleteFlag = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        applicationLogger.ErrorAsync("Error calling DeleteUserNotification: ", ex);
                                        
                                        WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.DeleteButtonErrorMessage, WPFMessageBoxButtons.OK);
                                    }
                                    e.Cancel = true;
                                    break;
                                }
                            case WPFMessageBoxResult.No:
                            case WPFMessageBoxResult.Close:
                                {
                                    e.Cancel = true;
                                    break;
                                }
                            case WPFMessageBoxResult.Ok:
                                {
                                    break;
                                }


                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error occurred in DeleteConfirmationWindow method: ", ex);
            }
        }

        #endregion





        private string OldLanguage { get; set; }
        public int DefaultIndex { get; set; }
        /// <summary>
        /// Like most setters here, it stores only a changed value but raises PropertyChanged on
        /// every assignment.
        /// </summary>
        public string Id
        {
            get => _Id; set

            {
                if (value != _Id)
                {
                    _Id = value;
                }
                RaisePropertyChanged("Id");
            }
        }

        public Title Title
        {
            get => _title; set
            {
                if (value != _title)
                {
                    _title = value;
                }
                RaisePropertyChanged("Title");
            }
        }
        /// <summary>
        /// A bool despite its name. OnSaveButtonClick sets it false for the duration of a save.
        /// </summary>
        public bool CancelBtnVisibility
        {
            get => _cancelBtnVisibility; set
            {

                if (value != _cancelBtnVisibility)
                {
                    _cancelBtnVisibility = value;
                }
                RaisePropertyChanged("CancelBtnVisibility");
            }
        }


        public bool SaveBtnVisibilityFlag
        {
            get => _saveBtnVisibilityFlag; set
            {

                if (value != _saveBtnVisibilityFlag)

                {
                    _saveBtnVisibilityFlag = value;
                }
                RaisePropertyChanged("SaveBtnVisibilityFlag");
            }
        }

        public bool DeleteBtnVisibility
        {
            get => _deleteBtnVisibility; set
            {

                if (value != _deleteBtnVisibility)

                {
                    _deleteBtnVisibility = value;
                }
                RaisePropertyChanged("DeleteBtnVisibility");
            }
        }

        /// <summary>
        /// The getter ignores the stored field and reads configuration on every call, returning
        /// Collapsed in RemoveRegistration mode and Visible otherwise. Setting the property raises
        /// PropertyChanged but does not change what the getter returns.
        /// </summary>
        public Visibility DeletebuttonVisibility
        {
            get {
                if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true")
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
            set
            {
                if (value != _deletebuttonVisibility)
                {
                    _deletebuttonVisibility = value;
                }
                RaisePropertyChanged("DeletebuttonVisibility");

            }
        }

        /// <summary>
        /// An index of -1, which IndexOf gives when no title matched, is stored but does not
        /// replace oldTitleIndex.
        /// </summary>
        public int SelectedIndexTitle
        {
            get => _selectedIndexTitle; set
            {
                if (value != _selectedIndexTitle)
                {
                    _selectedIndexTitle = value;
                }
                if (value != -1)
                {
                    oldTitleIndex = value;
                }

                RaisePropertyChanged("SelectedIndexTitle");
            }
        }

        public string SelectedTitle
        {
            get => _selectedtitle; set
            {
                if (value != _selectedtitle)
                {
                    _selectedtitle = value;
                }
                RaisePropertyChanged("SelectedTitle");
            }
        }

        /// <summary>
        /// A non-empty value is stored and clears the error. An empty value is stored and validated
        /// with ValidateStringValue only when a name is already held. An empty value while the
        /// field is still null is not stored and records no error, as on a first load of a blank
        /// name. A null value is stored and clears the error.
        /// </summary>
        public string FirstName
        {
            get => _fname; set
            {
                if (value != _fname && value != string.Empty)
                {
                    _fname = value;

                }
                RaisePropertyChanged("FirstName");
                if (_fname!=null && value == string.Empty)
                {
                    _fname = value;
                    LoginValidations.ValidateStringValue(value, LocalizedText.FirstNametooltip).ContinueWith(errors =>
                    {
                        ErrorsChanged(this, new DataErrorsChangedEventArgs("FirstName"));
                        _PropertyErrors["FirstName"] = errors.Result;
                    });
                }
                else
                    _PropertyErrors["FirstName"] = null;
                
            }
        }

        public string MI
        {
            get => _mI; set
            {
                if (value != _mI)

                {
                    _mI = value;
                }
                RaisePropertyChanged("MI");
            }
        }

        /// <summary>
        /// Follows FirstName's rule for empty and non-empty values, validating an empty value with
        /// the last-name tooltip text.
        /// </summary>
        public string LastName
        {
            get => _lastName; set
            {
                if (value != _lastName && value != string.Empty)
                {
                    _lastName = value;

                }
                if (_lastName!=null && value == string.Empty)
                {
                    _lastName = value;
                    RaisePropertyChanged("LastName");
                    LoginValidations.ValidateStringValue(value, LocalizedText.LastNametooltip).ContinueWith(errors =>

                    {

                        ErrorsChanged(this, new DataErrorsChangedEventArgs("LastName"));

                        _PropertyErrors["LastName"] = errors.Result;

                    });
                }
                else
                    _PropertyErrors["LastName"] = null;
            }
        }

        public string AddressLine1
        {
            get => _addressLine1; set
            {
                if (value != _addressLine1)
                {
                    _addressLine1 = value;
                }
                RaisePropertyChanged("AddressLine1");
            }
        }

        public string AddressLine2
        {
            get => _addressLine2; set
            {
                if (value != _addressLine2)
                {
                    _addressLine2 = value;
                }
                RaisePropertyChanged("AddressLine2");
            }
        }




        public string City
        {
            get => _city; set
            {
                if (value != _city)

                {
                    _city = value;
                }

                RaisePropertyChanged("City");
            }
        }



        /// <summary>
        /// Follows FirstName's rule for empty values, validating with ValidateState.
        /// LoadUserInformation assigns the stored text before picking a list entry.
        /// </summary>
        public string State
        {
            get => _state;


            set
            {
                if (value != _state && value != string.Empty)
                {
                    _state = value;
                   
                }
                if (_state != null && value == string.Empty)
                {
                    _state = value;
                    RaisePropertyChanged("State");
                    LoginValidations.ValidateState(value).ContinueWith(errors =>

                    {

                        ErrorsChanged(this, new DataErrorsChangedEventArgs("State"));

                        _PropertyErrors["State"] = errors.Result;

                    });
                }
                else
                    _PropertyErrors["State"] = null;
            }

        }

        /// <summary>
        /// Assigning a country replaces the state list. Outside Beta and with a connection,
        /// StateInfo is requested for the country's CountryID. Any other route, a failed request or
        /// an empty result leaves States empty and the state box collapsed. The new country is
        /// stored before the request, so a null value throws at value.CountryID on that route; the
        /// catch logs it and no change notifications are raised for the assignment.
        /// </summary>
        public Country Country
        {
            get => _country; set
            {
                try
                {


                    if (value != _country)
                    {
                        _country = value;
                    }

                    ObservableCollection<StateModel> stateModel = new ObservableCollection<StateModel>();

                    RequestHandler requestHandler = new RequestHandler();

                    if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                    {
                        if (Utilities.IsActiveInternetConnection())
                        {
                            IRestResponse result = requestHandler.StateInfo(value.CountryID);

                            if (result.StatusCode == System.Net.HttpStatusCode.OK)
                            {
                                StateModel obj = new StateModel();
                                stateModel = JsonConvert.DeserializeObject<ObservableCollection<StateModel>>(result.Content);
                                // For a non-empty result the first state is selected at index 0.
                                // During a language reload the previous selection is instead
                                // looked up again by English name, and its earlier index is kept.
                                // LoadUserInformation later overrides either choice with the
                                // profile's state.
                                if (stateModel.Count > 0)
                                {
                                    var tempState = SelectedState != null ? SelectedState.EngName : string.Empty;
                                    var index = IndexState;
                                    States = stateModel;
                                    if (!isLangChange)
                                    {
                                        SelectedState = States.FirstOrDefault();
                                        IndexState = 0;
                                    }
                                    else
                                    {
                                        SelectedState = States.FirstOrDefault(x => x.EngName == tempState);
                                        IndexState = index;
                                    }

                                }
                                else
                                {
                                    States = new ObservableCollection<StateModel>();
                                    StateComboboxVisibility = "Collapsed";
                                }
                            }
                            else if (result.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                            {
                                States = new ObservableCollection<StateModel>();
                                StateComboboxVisibility = "Collapsed";
                                // Reported as a connection problem. During a reload the text is
                                // loaded for the current culture through LocalizationMessages.
                                if (isLangChange)
                                {
                                    ErrorMessage = LocalizationMessages.LoadSelectedLocalizedErrorMessages(Globals.Default.CurrentCulture, "InternetConnectionError");
                                }
                                else
                                {
                                    ErrorMessage = LocalizedText.InternetConnectionError;
                                }
                               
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
                            applicationLogger.ErrorAsync("StateInfo in User profile failed due to No Internet Connection");
                        }
                    }
                    else
                    {
                        States = new ObservableCollection<StateModel>();
                        StateComboboxVisibility = "Collapsed";
                    }

                    // Notifications are raised once States and the state selection are final.
                    RaisePropertyChanged("Country");
                    RaisePropertyChanged("States");
                    RaisePropertyChanged("SelectedState");
                    RaisePropertyChanged("IndexState");
                    RaisePropertyChanged("Country");
                  
                    
                }
                catch (Exception ex)
                {

                    applicationLogger.ErrorAsync("Error occured in Country property : ", ex);
                }

            }

        }

        public StateModel SelectedState
        {
            get => _selectedState; set
            {
                if (value != _selectedState)
                {
                    _selectedState = value;
                }
                RaisePropertyChanged("SelectedState");
            }
        }

        public Int32 IndexState
        {
            get => _indexState; set
            {
                if (value != _indexState)
                {
                    _indexState = value;
                }
                RaisePropertyChanged("IndexState");
            }
        }

        public string StateComboboxVisibility
        {
            get => _stateComboboxVisibility; set
            {
                if (value != _stateComboboxVisibility)
                {
                    _stateComboboxVisibility = value;
                }
                RaisePropertyChanged("IndexState");
            }
        }

        /// <summary>
        /// StateComboboxVisibility follows the count: Visible for one or more states, Collapsed for
        /// none. The value must not be null, because its Count is read.
        /// </summary>
        public ObservableCollection<StateModel> States
        {
            get => _states; set
            {
                if (value != _states)
                {
                    _states = value;
                }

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

        public Int32 SelectedIndexCountry
        {
            get => _selectedIndexCountry; set
            {
                if (value != _selectedIndexCountry)
                {
                    _selectedIndexCountry = value;
                }
                RaisePropertyChanged("SelectedIndexCountry");
            }
        }

        /// <summary>
        /// A different, non-null language whose EngName differs from CurrentCulture.ToString() sets
        /// isLangChange. Assigning the same instance again clears it. A different language whose
        /// EngName matches, or null, leaves the flag as it was.
        /// </summary>
        public Language Language
        {
            get => _language; set

            {
                if (value != _language)
                {
                    _language = value;
                    if (value != null)
                    {
                        if (value.EngName != Globals.Default.CurrentCulture.ToString())
                        {
                            isLangChange = true;
                        }
                    }

                }
                else
                {
                    isLangChange = false;
                }
                RaisePropertyChanged("Language");
            }
        }

        public Int32 SelectedIndexLanguage
        {
            get => _selectedIndexLanguage; set
            {
                if (value != _selectedIndexLanguage)
                {
                    _selectedIndexLanguage = value;
                }
                RaisePropertyChanged("SelectedIndexLanguage");

            }
        }



        public string SelectedCountry
        {
            get => _selectedcountry; set
            {
                if (_selectedcountry != value)
                {
                    _selectedcountry = value;
                }

                RaisePropertyChanged("SelectedCountry");
            }
        }



        /// <summary>
        /// A non-empty change is stored first. Then, whenever a zip is held or the value is empty,
        /// the value is stored and checked with ValidateZip(value, true), so re-entering the same
        /// zip validates again. Assigning null stores null and clears the error without validating.
        /// </summary>
        public string Zip
        {
            get => _zip; set
            {

                if (value != _zip && value !=string.Empty)
                {
                    _zip = value;
                }
                if (_zip != null || value == string.Empty)
                {
                    _zip = value;
                    RaisePropertyChanged("Zip");
                    LoginValidations.ValidateZip(value, true).ContinueWith(errors =>

                    {

                        ErrorsChanged(this, new DataErrorsChangedEventArgs("Zip"));

                        _PropertyErrors["Zip"] = errors.Result;

                    });
                }
                else
                    _PropertyErrors["Zip"] = null;
            }
        }

        public string Phone
        {
            get => _phone; set
            {
                if (value != _phone)
                {
                    _phone = value;
                }
                RaisePropertyChanged("Phone");
            }
        }

        /// <summary>
        /// A non-empty change is stored first. Once a number is held, any value, empty included, is
        /// stored and checked with ValidatePhoneNumber. An empty value while none is held is
        /// neither stored nor validated, and null leaves the field null and clears the error.
        /// </summary>
        public string Mobile
        {
            get => _mobile; set
            {
                if (value != _mobile && value != string.Empty)
                {
                    _mobile = value;

                }
                if (_mobile != null)
                {
                    _mobile = value;
                    RaisePropertyChanged("Mobile");
                    LoginValidations.ValidatePhoneNumber(value).ContinueWith(errors =>

                    {

                        ErrorsChanged(this, new DataErrorsChangedEventArgs("Mobile"));

                        _PropertyErrors["Mobile"] = errors.Result;

                    });
                }
                else
                    _PropertyErrors["Mobile"] = null;
            }
        }

        public string Fax
        {
            get => _fax; set
            {
                if (value != _fax)
                {
                    _fax = value;

                }
                RaisePropertyChanged("Fax");
            }
        }

        /// <summary>
        /// Every assignment, changed or not, starts ValidateStringValue with the user-name tooltip
        /// text. Its result replaces the stored errors when the task completes.
        /// </summary>
        public string PrimaryEmail
        {
            get => _primaryEmail; set
            {
                if (value != _primaryEmail)
                {
                    _primaryEmail = value;

                }
                RaisePropertyChanged("PrimaryEmail");
                LoginValidations.ValidateStringValue(value, LocalizedText.ValidateUserName).ContinueWith(errors =>

                {

                    ErrorsChanged(this, new DataErrorsChangedEventArgs("PrimaryEmail"));

                    _PropertyErrors["PrimaryEmail"] = errors.Result;

                });
            }
        }

        /// <summary>
        /// Validation applies only in RemoveRegistration mode, using FirstName's empty-value rule
        /// with the organization tooltip. In every mode the value is then stored if different and
        /// PropertyChanged is raised, so an empty name is stored even when the rule above skipped
        /// it.
        /// </summary>
        public string OrganizationName
        {
            get => _organizationName; set
            {
                try
                {
                    if (ConfigurationManager.AppSettings["RemoveRegistration"] == "true")
                    {
                        if (value != _organizationName && value != string.Empty)
                        {
                            _organizationName = value;

                        }
                        if (_organizationName != null && value == string.Empty)
                        {
                            _organizationName = value;
                            RaisePropertyChanged("OrganizationName");
                            LoginValidations.ValidateStringValue(value, LocalizedText.OrganizationNametooltip).ContinueWith(errors =>

                            {
                                ErrorsChanged(this, new DataErrorsChangedEventArgs("OrganizationName"));
                                _PropertyErrors["OrganizationName"] = errors.Result;
                            });
                        }
                        else
                            _PropertyErrors["OrganizationName"] = null;
                    }
                    if (value != _organizationName)
                    {
                        _organizationName = value;
                    }
                    RaisePropertyChanged("OrganizationName");
                }
                catch (Exception ex)
                {

                    applicationLogger.ErrorAsync("Error occured in OrganizationName property : ", ex);
                }

            }
        }

        public string OrganizationType
        {
            get => _organizationType; set
            {
                if (value != _organizationType)
                {
                    _organizationType = value;
                }
                RaisePropertyChanged("OrganizationType");
            }
        }

        public string HeadCount
        {
            get => _headCount; set
            {
                if (value != _headCount)
                {
                    _headCount = value;
                }
                RaisePropertyChanged("HeadCount");
            }
        }

        public string Industry
        {
            get => _industry; set
            {
                if (value != _industry)
                {
                    _industry = value;

                }
                RaisePropertyChanged("Industry");
            }
        }

        public string PreferredLanguage
        {
            get => _preferredLanguage; set
            {
                if (value != _preferredLanguage)
                {
                    _preferredLanguage = value;
                }
                RaisePropertyChanged("PreferredLanguage");
            }
        }

        public string SecretQuestion
        {
            get => _secretQuestion; set
            {
                if (value != _secretQuestion)
                {
                    _secretQuestion = value;
                }
                RaisePropertyChanged("SecretQuestion");
            }
        }

        /// <summary>
        /// Validated on every assignment exactly like PrimaryEmail, with the same tooltip text.
        /// </summary>
        public string Answer
        {
            get => _answer; set
            {
                if (value != _answer)
                {
                    _answer = value;

                }
                RaisePropertyChanged("Answer");
                LoginValidations.ValidateStringValue(value, LocalizedText.ValidateUserName).ContinueWith(errors =>

                {

                    ErrorsChanged(this, new DataErrorsChangedEventArgs("Answer"));

                    _PropertyErrors["Answer"] = errors.Result;

                });
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage; set
            {
                if (value != _errorMessage)
                {
                    _errorMessage = value;
                }
                RaisePropertyChanged("ErrorMessage");
            }
        }

        public string SuccessMessage
        {
            get => _successMessage; set
            {
                if (value != _successMessage)
                {
                    _successMessage = value;
                }
                RaisePropertyChanged("SuccessMessage");
            }
        }

        /// <summary>
        /// Validated on every assignment like PrimaryEmail.
        /// </summary>
        public string Username
        {
            get => _username; set
            {
                if (value != _username)
                {
                    _username = value;

                }
                RaisePropertyChanged("Username");
                LoginValidations.ValidateStringValue(value, LocalizedText.ValidateUserName).ContinueWith(errors =>

                {

                    ErrorsChanged(this, new DataErrorsChangedEventArgs("Username"));

                    _PropertyErrors["Username"] = errors.Result;

                });

            }

        }

        public Visibility ProcessingVisibility
        {
            get => _processingVisibility; set
            {
                if (value != _processingVisibility)
                {
                    _processingVisibility = value;

                }
                RaisePropertyChanged("ProcessingVisibility");
            }
        }


        /// <summary>
        /// During a language reload the current Country is re-chosen from the new list by English
        /// name, which runs the Country setter and its state request. With no current country the
        /// search looks for an entry named Country.
        /// </summary>
        public ObservableCollection<Country> Countries
        {

            get => _countries; set
            {
                if (value != _countries)
                {
                    _countries = value;
                }
                if (isLangChange && _countries != null)
                {
                    Country = (from a in _countries
                               where a.EngName == (Country != null ? Country.EngName : "Country")
                               select a).FirstOrDefault();
                }
                RaisePropertyChanged("Countries");
            }
        }

        /// <summary>
        /// During a language reload the current profession is re-chosen by ID, or by ID 1 when none
        /// is set.
        /// </summary>
        public ObservableCollection<UserProfession> UserProfessions
        {
            get => _UserProfessions;
            set
            {
                if (value != _UserProfessions)
                {
                    _UserProfessions = value;
                }
                if (isLangChange && _UserProfessions != null)
                {
                    UserProfession = (from a in _UserProfessions
                                      where a.ID == (UserProfession != null ? UserProfession.ID : 1)
                                      select a).FirstOrDefault();
                }
                RaisePropertyChanged("UserProfessions");
            }
        }
        /// <summary>
        /// Stored and announced without change detection. This view model reads it only when
        /// validating UserProfession.
        /// </summary>
        public bool IsDropDownOpenProperty
        {
            get { return isDropDownOpenProperty; }
            set
            {
                isDropDownOpenProperty = value;
                RaisePropertyChanged("IsDropDownOpenProperty");
            }
        }
        /// <summary>
        /// Every assignment starts ValidateUserProfession with the value, null included, and with
        /// IsDropDownOpenProperty.
        /// </summary>
        public UserProfession UserProfession
        {
            get => _UserProfession; set
            {
                if (value != _UserProfession)
                {
                    _UserProfession = value;

                }
                RaisePropertyChanged("UserProfession");
                LoginValidations.ValidateUserProfession(value, IsDropDownOpenProperty).ContinueWith(errors =>

                {

                    ErrorsChanged(this, new DataErrorsChangedEventArgs("UserProfession"));

                    _PropertyErrors["UserProfession"] = errors.Result;

                });
            }


        }

        public Int32 IndexUserProfession
        {
            get => _indexUserProfession; set
            {
                if (value != _indexUserProfession)
                {
                    _indexUserProfession = value;
                }
                RaisePropertyChanged("IndexUserProfession");
            }
        }

        /// <summary>
        /// During a language reload the current Language is re-chosen by EngName, which runs the
        /// Language setter and may update isLangChange. With no language set the search looks for
        /// an entry named Language.
        /// </summary>
        public ObservableCollection<Language> Languages
        {

            get => _languages;
            set
            {
                if (value != _languages)
                {
                    _languages = value;
                }
                if (isLangChange && _languages != null)
                {
                    Language = (from a in _languages
                                where a.EngName == (Language != null ? Language.EngName : "Language")
                                select a).FirstOrDefault();
                }
                RaisePropertyChanged("Languages");
            }
        }

        /// <summary>
        /// During a language reload the current Title is re-chosen by EngName, or the entry named
        /// Title when none is set.
        /// </summary>
        public ObservableCollection<Title> Titles
        {
            get => _titles; set
            {
                if (value != _titles)
                {
                    _titles = value;
                }
                if (isLangChange && _titles != null)
                {
                    Title = (from a in _titles
                             where a.EngName == (Title != null ? Title.EngName : "Title")
                             select a).FirstOrDefault();
                }
                RaisePropertyChanged("Titles");
            }
        }

        public bool IsIAgree
        {
            get => _isIAgree; set
            {
                if (value != _isIAgree)
                {
                    _isIAgree = value;
                }

                RaisePropertyChanged("IsIAgree");
            }
        }

        /// <summary>
        /// Empty when Globals.Default.ApplicationVersion is null.
        /// </summary>
        public string Version
        {
            get => Globals.Default.ApplicationVersion != null? Globals.Default.ApplicationVersion : string.Empty;
            
        }

        #region INotifyPropertyChanged Event

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region INotifyDataErrorInfo Event

        /// <summary>
        /// Returns the list stored for the property, or null for a property never validated or
        /// cleared by its setter.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            return null;
        }

        /// <summary>
        /// Answers from PropertyErrorsPresent, so any property with a non-null entry counts as an
        /// error.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                ErrorsPresent();
                return PropertyErrorsPresent();
            }
        }
        #endregion




        #region OnErrorsPresent&PropertyErrorsPresent

        /// <summary>
        /// True when at least one property's list holds an entry; null and empty lists do not
        /// count.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool HasErrors = false;
            foreach (var error in _PropertyErrors.Values)
            {
                if (error != null && error.Count > 0)
                {
                    HasErrors = true;
                    break;
                }
            }

            return HasErrors;
        }

        /// <summary>
        /// True as soon as any key maps to a non-null list, whatever its length. Setters store null
        /// to clear a property, so only those entries count as free of errors.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool HasErrors = false;
            foreach (var error in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[error] != null)
                {
                    HasErrors = true;
                    break;
                }
            }

            return HasErrors;
        } 
        #endregion
    }
}
