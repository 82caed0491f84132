/*
 * Runs a three-step password reset dialog. First the user enters an email or user name, then
 * answers the secret question the server returns, and then sets a new password. Each step's button
 * starts a BackgroundWorker whose DoWork method calls a web API through RequestHandler, turns the
 * HTTP status and error codes in the response body into localized text in ErrorMessage, and
 * switches which panel is visible and highlighted. Data passes between steps through this view
 * model's own properties: the question and email from step one, the auth code from step two, and
 * UsernameCopy and SecurityAnswerCopy, which are kept apart from the fields that navigation
 * clears. Validation results go into a shared concurrent dictionary that backs
 * INotifyDataErrorInfo, and a successful reset sends a message that asks the host to show the
 * login panel.
 */
using RestSharp;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Services.Request;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Messages;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;


namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Bindable state for the forgot-password view. Every setter raises PropertyChanged even when
    /// the value is unchanged, and the validated setters also record error lists under
    /// property-name keys for GetErrors and HasErrors.
    /// </summary>
    public class TORMEREXForgotPasswordViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// Set only inside CloseActivationProcessDialog, from the "ActivationDialog" application
        /// resource.
        /// </summary>
        ICustomContentDialog dialogActivationProcess;
        /// <summary>
        /// Passed to every LoginValidations call. It is false from construction until the first
        /// callClear, and callClear holds it false while it empties the fields.
        /// </summary>
        bool _validationFlag;
        private IApplicationLogger applicationLogger;
        /// <summary>
        /// DoSendSavePassword sets this on the worker thread, and OnSendSavePasswordCompleted reads
        /// it to decide whether to navigate to login. It is reset to false each time a save starts.
        /// </summary>
        public bool CanCloseForgotPasswordWindow = false;
        /// <summary>
        /// Both events start with an empty handler, so the validation continuations can invoke
        /// ErrorsChanged directly without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (a, b) => { };
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };
        /// <summary>
        /// Maps a property name ("UserName", "SecurityAnswer" or "ConfirmPassword") to its latest
        /// validation messages. Task continuations write to it and may run off the UI thread, which
        /// is why a ConcurrentDictionary is used.
        /// </summary>
        ConcurrentDictionary<string, List<string>> _PropertyErrors =
                               new ConcurrentDictionary<string, List<string>>();
        string _errorMessage;
        /// <summary>
        /// Holds the email returned by the first step. It outlives callClear, so later requests
        /// still have it after UserName is emptied.
        /// </summary>
        string _usernameCopy;
        string _securityAnswerCopy;
        /// <summary>
        /// These three start true. Each one is hidden while its own step's request runs and shown
        /// again after the response is handled.
        /// </summary>
        private bool _cancelActivateBtnVisibility = true;
        private bool _backBtnVisibility = true;
        private bool _cancelBtnVisibility = true;


        #region PropertyDeclaration

        string _username;
        private ObservableCollection<SecretQuestion> _securityquestions;
        string _securityquestion;
        string _securityanswer;
        string _authcode;
        string _newPassword;
        string _confirmPassword;
        /// <summary>
        /// The three panel values together decide which step the view shows, and the three
        /// Highlight flags below mark the matching step.
        /// </summary>
        Visibility _emailpanelvisibility;
        Visibility _loadVisibility;
        Visibility _securityquestionpanelvisibility;
        Visibility _passwordpanelvisibility;
        bool _emailHighlight;
        bool _securityHighlight;
        bool _passwordHighlight;

        #endregion

        #region Constructor

        /// <summary>
        /// The commands are built before the starting state is set. The dialog opens on the email
        /// panel with the loading indicator hidden, the email step highlighted and no message.
        /// </summary>
        public TORMEREXForgotPasswordViewModel(IApplicationLogger logger) : base(logger)
        {
            applicationLogger = logger;
            InitializeCommands();
            LoadVisibility = Visibility.Collapsed;
            EmailPanelVisibility = Visibility.Visible;
            SecurityQuestionPanelVisibility = Visibility.Collapsed;
            PasswordPanelVisibility = Visibility.Collapsed;
            EmailHighlight = true;
            SecurityHighlight = false;
            PasswordHighlight = false;
            ErrorMessage = string.Empty;
        }

        #endregion

        #region Commands

        public ICommand CloseButtonCommand { get; set; }
        public ICommand DragCommand { get; set; }
        public ICommand SendUserNameButtonCommand { get; set; }
        public ICommand SendSecurityAnswerButtonCommand { get; set; }
        public ICommand SendSecurityAnswerBackButtonCommand { get; set; }
        public ICommand SendSavePasswordButtonCommand { get; set; }
        public ICommand NavigateLoginButtonCommand { get; set; }
        public ICommand NavigateUserNamePanelCommand { get; set; }
        public ICommand NavigateSecurityPanelCommand { get; set; }


        /// <summary>
        /// Often written from the BackgroundWorker thread. Because it always notifies, assigning
        /// string.Empty again still refreshes the binding.
        /// </summary>
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                if (value != _errorMessage)
                {
                    _errorMessage = value;
                }
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }
        public bool CancelActivateBtnVisibility
        {
            get => _cancelActivateBtnVisibility;
            set
            {
                if (value != _cancelActivateBtnVisibility)
                {
                    _cancelActivateBtnVisibility = value;
                }
                RaisePropertyChanged(nameof(CancelActivateBtnVisibility));
            }
        }
        public bool BackBtnVisibility
        {
            get => _backBtnVisibility;
            set
            {
                if (value != _backBtnVisibility)
                {
                    _backBtnVisibility = value;
                }
                RaisePropertyChanged(nameof(BackBtnVisibility));
            }
        }

        public bool CancelBtnVisibility
        {
            get => _cancelBtnVisibility;
            set
            {
                if (value != _cancelBtnVisibility)
                {
                    _cancelBtnVisibility = value;
                }
                RaisePropertyChanged(nameof(CancelBtnVisibility));
            }
        }
        /// <summary>
        /// Filled from the first response's Email and used as the request email in the answer and
        /// reset steps. clearFields never empties it.
        /// </summary>
        public string UsernameCopy
        {
            get => _usernameCopy;
            set
            {
                if (value != _usernameCopy)
                {
                    _usernameCopy = value;
                }
                RaisePropertyChanged(nameof(UsernameCopy));
            }
        }
        /// <summary>
        /// Captured just before the answer check so the reset request still has the answer after
        /// the back button clears SecurityAnswer.
        /// </summary>
        public string SecurityAnswerCopy
        {
            get => _securityAnswerCopy;
            set
            {
                if (value != _securityAnswerCopy)
                {
                    _securityAnswerCopy = value;
                }
                RaisePropertyChanged(nameof(SecurityAnswerCopy));
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// CreateCommand comes from the base class. Every CanExecute delegate given here returns
        /// true, so all buttons stay enabled, and the last argument is the command's name.
        /// </summary>
        private void InitializeCommands()
        {
            CloseButtonCommand = CreateCommand(() => OnCloseButtonClick(), () => CanClose(null), "CloseButtonCommand");
            DragCommand = CreateCommand(() => OnDragClick(), () => CanDrag(null), "DragCommand");
            SendUserNameButtonCommand = CreateCommand(() => OnSendUsernameButtonClick(), () => CanUsernameSend(null), "SendUserNameButtonCommand");
            SendSecurityAnswerButtonCommand = CreateCommand(() => OnSendSecurityAnswerButton(), () => CanSendSecurityAnswer(null), "SendSecurityAnswerButtonCommand");
            SendSecurityAnswerBackButtonCommand = CreateCommand(() => OnSendSecurityAnswerBackButton(), () => CanSendSecurityAnswerBack(null), "SendSecurityAnswerBackButtonCommand");
            SendSavePasswordButtonCommand = CreateCommand(() => OnSendSavePasswordButton(), () => CanSendSavePassword(null), "SendSavePasswordButtonCommand");
            NavigateLoginButtonCommand = CreateCommand(() => OnNavigateLoginButtonCommand(), () => CanNavigate(null), "NavigateLoginButtonCommand");
            NavigateUserNamePanelCommand = CreateCommand(() => OnNavigateUserNamePanelCommand(), () => CanNavigate(null), "NavigateUserNamePanelCommand");
            NavigateSecurityPanelCommand = CreateCommand(() => OnNavigateSecurityPanelCommand(), () => CanNavigate(null), "NavigateSecurityPanelCommand");
        }
        #region Close
        private bool CanClose(object obj)
        {
            return true;
        }
        /// <summary>
        /// Closes whichever application window is active. If none is active nothing happens, and
        /// any exception thrown while searching or closing is logged instead of reaching the UI.
        /// </summary>
        private void OnCloseButtonClick()
        {
            try
            {
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window is null)
                {
                    return;
                }
                window.Close();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while close forgotpwd", ex);
            }
        }
        #endregion
        #region Drag
        private bool CanDrag(object obj)
        {
            return true;
        }
        /// <summary>
        /// DragMove throws InvalidOperationException unless the left mouse button is down. That
        /// exception, like any other here, is caught and logged.
        /// </summary>
        private void OnDragClick()
        {
            try
            {
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window is null)
                {
                    return;
                }
                window.DragMove();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while drag forgotpwd", ex);
            }
        }
        #endregion
        #region Navigation
        private bool CanNavigate(object obj)
        {
            return true;
        }
        /// <summary>
        /// Jumps straight to the question panel and clears the inputs. SecurityQuestion, AuthCode
        /// and the two copies keep their values.
        /// </summary>
        private void OnNavigateSecurityPanelCommand()
        {
            try
            {
                EmailPanelVisibility = Visibility.Collapsed;
                SecurityQuestionPanelVisibility = Visibility.Visible;
                PasswordPanelVisibility = Visibility.Collapsed;
                EmailHighlight = false;
                SecurityHighlight = true;
                PasswordHighlight = false;
                callClear();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while navigateUserNamePanelCommand", ex);
            }
        }

        /// <summary>
        /// Returns to the first step. callClear empties UserName, SecurityAnswer, both passwords
        /// and the message, with validation told via the flag that this is a clear.
        /// </summary>
        private void OnNavigateUserNamePanelCommand()
        {
            try
            {
                EmailPanelVisibility = Visibility.Visible;
                SecurityQuestionPanelVisibility = Visibility.Collapsed;
                PasswordPanelVisibility = Visibility.Collapsed;
                EmailHighlight = true;
                SecurityHighlight = false;
                PasswordHighlight = false;
                callClear();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while navigateLoginButtonCommand", ex);
            }
        }

        /// <summary>
        /// Clears the inputs and then asks the host, through the messenger, for the login panel
        /// with the Delete_Activate button set. After a successful reset the Activate set is used
        /// instead.
        /// </summary>
        private void OnNavigateLoginButtonCommand()
        {
            try
            {
                ActivationProcessMessage objMessage = new ActivationProcessMessage();
                objMessage.panelVisibility = TORMEREX.Shared.VisibilePanel.Login;
                objMessage.buttonVisibility = ButtonVisibility.Delete_Activate;
                callClear();
                NavigateToLogin(objMessage);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while navigateloginbuttonCommand", ex);
            }
        }

        #endregion
        #region SendUsername
        private bool CanUsernameSend(object obj)
        {
            return true;
        }
        /// <summary>
        /// Runs on the UI thread. It shows the loading indicator, clears the old message and hides
        /// the cancel/activate button before the request starts.
        /// </summary>
        private void OnSendUsernameButtonClick()
        {
            try
            {
                LoadVisibility = Visibility.Visible;
                ErrorMessage = string.Empty;
                // The backing field is written first and then the property. The setter still
                // raises PropertyChanged because it notifies even when the value is the same.
                if (_cancelActivateBtnVisibility)
                {
                    _cancelActivateBtnVisibility = false;
                    CancelActivateBtnVisibility = _cancelActivateBtnVisibility;
                }
                // The worker starts only when the "Environment" app setting differs from "Beta". A
                // missing setting reads as null, which also differs, so the request still runs.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                    worker.DoWork += new System.ComponentModel.DoWorkEventHandler(DoSendUsername);
                    worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OnSendUsernameCompleted);
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                LoadVisibility = Visibility.Collapsed;
                applicationLogger.ErrorAsync("Error while sending username in ForgotPwd", ex);
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread, so every property written here raises PropertyChanged from
        /// that thread.
        /// </summary>
        private void DoSendUsername(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    //ForgotUserNameInformation: to call the web API passing the Email details.
                    RequestHandler ApIRequestHandler = new RequestHandler();
                    ForgotMessageRequestModel ForgetPasswordUsername = new ForgotMessageRequestModel();
                    //Assign textbox name to model
                    ForgetPasswordUsername.Email = UserName;
                    // Connectivity is checked before any request. When the check fails, the user
                    // sees the internet connection error and the failure is logged.
                    if (Utilities.IsActiveInternetConnection())
                    {
                        //call API to validate the ForgotUserName info
                        IRestResponse response = ApIRequestHandler.ForgotPassword(ForgetPasswordUsername);
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            if (response.Content != null)
                            {
                                //code to check success or failure of the call
                                var ResponseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<ResetPasswordSQAResponseModel>(response.Content);
                                // The question list is reloaded on every success. The server's
                                // question text is matched against either EngName or Name, and
                                // Name is what the panel displays; for example, if the server
                                // returns an item's EngName, the view shows that same item's Name.
                                // If no item matches, FirstOrDefault gives null, reading .Name
                                // throws, and the catch below sets ProcessError.
                                SecurityQuestions = SecretQuestion.GetSecretQuestion();
                                SecurityQuestion = SecurityQuestions.FirstOrDefault(x => x.EngName == ResponseObject.SecretQuestion || x.Name == ResponseObject.SecretQuestion).Name;
                                // UserName takes the email from the response, which may differ
                                // from what was typed. UsernameCopy keeps it because later
                                // navigation clears UserName.
                                UserName = ResponseObject.Email;
                                UsernameCopy = UserName;
                                EmailPanelVisibility = Visibility.Collapsed;
                                SecurityQuestionPanelVisibility = Visibility.Visible;
                                PasswordPanelVisibility = Visibility.Collapsed;
                                EmailHighlight = false;
                                SecurityHighlight = true;
                                PasswordHighlight = false;
                                LoadVisibility = Visibility.Collapsed;
                            }
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            // The error body is read as a string map. If it has no "Message" key
                            // the indexer throws KeyNotFoundException, which ends in the catch
                            // with ProcessError. Codes are found by substring search of the raw
                            // body: EC1004 gives UserNotExistError, EC1007 gives
                            // UserNameProcessError, and anything else gives ProcessError and is
                            // logged.
                            var results = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(response.Content);
                            if (results["Message"] != null && response.Content.Contains("EC1004"))
                            {
                                ErrorMessage = LocalizedText.UserNotExistError;
                            }
                            else if (results["Message"] != null && response.Content.Contains("EC1007"))
                            {
                                ErrorMessage = LocalizedText.UserNameProcessError;
                            }
                            else 
                            {
                                ErrorMessage = LocalizedText.ProcessError;
                                applicationLogger.ErrorAsync("Do Send User name for Forgot Password- failed- Bad request: " + response.Content);
                            }
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                        {
                            ErrorMessage = LocalizedText.InternetConnectionError;
                        }
                        else
                        {
                            ErrorMessage = LocalizedText.UserNameProcessError;
                            applicationLogger.ErrorAsync("Do Send User name for Forgot Password- failed" + response.Content);
                        }
                    }
                    else
                    {
                        ErrorMessage = LocalizedText.InternetConnectionError;
                        applicationLogger.ErrorAsync("Forgot Password process failed due to No Internet Connection");
                    }
                }
                else // for testing
                {
                    // With Environment set to Beta this branch makes no API call. It collapses all
                    // three panels and highlights only the security step.
                    EmailPanelVisibility = Visibility.Collapsed;
                    SecurityQuestionPanelVisibility = Visibility.Collapsed;
                    PasswordPanelVisibility = Visibility.Collapsed;
                    EmailHighlight = false;
                    SecurityHighlight = true;
                    PasswordHighlight = false;
                    LoadVisibility = Visibility.Collapsed;
                }
                // Shows the cancel/activate button again once the response has been handled. An
                // exception skips this, because the catch does not restore it.
                if (!_cancelActivateBtnVisibility)
                {
                    _cancelActivateBtnVisibility = true;
                    CancelActivateBtnVisibility = _cancelActivateBtnVisibility;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = LocalizedText.ProcessError;
                applicationLogger.ErrorAsync("Error while sending username in ForgotPwd", ex);
            }
        }
        /// <summary>
        /// A BackgroundWorker started from the UI thread raises RunWorkerCompleted on that thread.
        /// This hides the loading indicator for every outcome, including paths where DoWork left it
        /// visible.
        /// </summary>
        private void OnSendUsernameCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            LoadVisibility = Visibility.Collapsed;
        }
        #endregion
        #region SendSecurityAnswer
        private bool CanSendSecurityAnswer(object obj)
        {
            return true;
        }
        /// <summary>
        /// Same pattern as the username step, but it hides the Cancel button and has no try/catch
        /// of its own.
        /// </summary>
        private void OnSendSecurityAnswerButton()
        {
            LoadVisibility = Visibility.Visible;
            ErrorMessage = string.Empty;
            if (_cancelBtnVisibility)
            {
                _cancelBtnVisibility = false;
                CancelBtnVisibility = _cancelBtnVisibility;
            }
            if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
            {
                System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += new System.ComponentModel.DoWorkEventHandler(DoSendSecurityAnswer);
                worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OnSendSecurityAnswerCompleted);
                worker.RunWorkerAsync();
            }
        }
        private void DoSendSecurityAnswer(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    ErrorMessage = string.Empty;
                    //API call for SQA
                    //CheckSQAnswerInformation: to call the web API passing the user SQA details.
                    RequestHandler ApIRequestHandler = new RequestHandler();
                    CheckSQAnswerInformationModel checkSQAnswer = new CheckSQAnswerInformationModel();
                    //Assign textbox name to model
                    checkSQAnswer.Email = UserName;
                    // The second assignment overwrites the first, so the request carries
                    // UsernameCopy, the email from step one, even if UserName was cleared since.
                    checkSQAnswer.Email = UsernameCopy;
                    // Converts the displayed Name back to its EngName for the server. For example,
                    // if the selected text equals some item's Name, that item's EngName is sent.
                    checkSQAnswer.SecretQuestion = SecurityQuestions.FirstOrDefault(x => x.EngName == SecurityQuestion || x.Name == SecurityQuestion).EngName;
                    checkSQAnswer.Answer = SecurityAnswer;
                    SecurityAnswerCopy = SecurityAnswer;
                    if (Utilities.IsActiveInternetConnection())
                    {
                        //call API to validate the security answer
                        IRestResponse response = ApIRequestHandler.CheckSQAnswer(checkSQAnswer);
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            if (response.Content != null)
                            {
                                //code to check success or failure of the call
                                var ResponseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<SQAInformation>(response.Content);
                                // A response whose Code is not the empty string moves the view to
                                // the password panel and keeps Code in AuthCode for the reset
                                // request. An empty code leaves the view on the question panel
                                // with no message.
                                if (ResponseObject.Code != string.Empty)
                                {
                                    SecurityQuestion = SecurityQuestions.FirstOrDefault(x => x.EngName == ResponseObject.SecretQuestion || x.Name == ResponseObject.SecretQuestion).Name;
                                    AuthCode = ResponseObject.Code;
                                    UserName = ResponseObject.Email;
                                    EmailPanelVisibility = Visibility.Collapsed;
                                    SecurityQuestionPanelVisibility = Visibility.Collapsed;
                                    PasswordPanelVisibility = Visibility.Visible;
                                    EmailHighlight = false;
                                    SecurityHighlight = false;
                                    PasswordHighlight = true;
                                    LoadVisibility = Visibility.Collapsed;
                                }
                            }
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            // For every recognised bad-request body, the view stays on the
                            // question panel. EC1004 gives UserNotExistError, EC1008 gives
                            // SecretAnswerError, and anything else gives ProcessError and is
                            // logged.
                            var results = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, string>>(response.Content);
                            if (response.Content != null)
                            {
                                if (results["Message"] != null && response.Content.Contains("EC1004"))
                                {
                                    ErrorMessage = LocalizedText.UserNotExistError;
                                }
                                else if (results["Message"] != null && response.Content.Contains("EC1008"))
                                {
                                    ErrorMessage = LocalizedText.SecretAnswerError;
                                }
                                else
                                {
                                    ErrorMessage = LocalizedText.ProcessError;
                                    applicationLogger.ErrorAsync("Security Answer check - failed- Bad request: " + response.Content);
                                }
                                EmailPanelVisibility = Visibility.Collapsed;
                                SecurityQuestionPanelVisibility = Visibility.Visible;
                                PasswordPanelVisibility = Visibility.Collapsed;
                                EmailHighlight = false;
                                SecurityHighlight = true;
                                PasswordHighlight = false;
                                LoadVisibility = Visibility.Collapsed;
                            }
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                        {
                            ErrorMessage = LocalizedText.InternetConnectionError;
                            LoadVisibility = Visibility.Collapsed;
                        }
                        else
                        {
                            ErrorMessage = LocalizedText.ProcessError;
                            LoadVisibility = Visibility.Collapsed;
                            applicationLogger.ErrorAsync("Security Answer check - failed " + response.Content);
                        }
                    }
                    else
                    {
                        ErrorMessage = LocalizedText.InternetConnectionError;
                        LoadVisibility = Visibility.Collapsed;
                        applicationLogger.ErrorAsync("Security Answer check - failed due to No Internet Connection");
                    }
                }
                else  //For Local Test
                {
                    // In Beta this collapses every panel and highlights only the password step,
                    // without a request.
                    EmailPanelVisibility = Visibility.Collapsed;
                    SecurityQuestionPanelVisibility = Visibility.Collapsed;
                    PasswordPanelVisibility = Visibility.Collapsed;
                    EmailHighlight = false;
                    SecurityHighlight = false;
                    PasswordHighlight = true;
                    LoadVisibility = Visibility.Collapsed;
                }
                // Shows the Cancel button again after the answer has been handled, unless an
                // exception skipped this.
                if (!_cancelBtnVisibility)
                {
                    _cancelBtnVisibility = true;
                    CancelBtnVisibility = _cancelBtnVisibility;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = LocalizedText.ProcessError;
                applicationLogger.ErrorAsync("Error while check SQ answer in ForgotPwd", ex);
            }
        }
        private void OnSendSecurityAnswerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            LoadVisibility = Visibility.Collapsed;
        }
        #endregion
        #region SendSecurityAnswerBack
        private bool CanSendSecurityAnswerBack(object obj)
        {
            return true;
        }
        /// <summary>
        /// Returns from the password panel to the question panel. UserName, SecurityAnswer, both
        /// passwords and the message are emptied, while SecurityQuestion, AuthCode and the copies
        /// remain for a new attempt.
        /// </summary>
        private void OnSendSecurityAnswerBackButton()
        {            
            ErrorMessage = string.Empty;
            callClear();
            EmailPanelVisibility = Visibility.Collapsed;
            SecurityQuestionPanelVisibility = Visibility.Visible;
            PasswordPanelVisibility = Visibility.Collapsed;
            EmailHighlight = false;
            SecurityHighlight = true;
            PasswordHighlight = false;
        }
        #endregion
        #region SendSavePassword
        private bool CanSendSavePassword(object obj)
        {
            return true;
        }
        /// <summary>
        /// Resets CanCloseForgotPasswordWindow first so that only this save's result decides
        /// whether the window navigates to login. The Back button stays hidden while the request
        /// runs.
        /// </summary>
        private void OnSendSavePasswordButton()
        {
            try
            {
                LoadVisibility = Visibility.Visible;
                ErrorMessage = string.Empty;
                CanCloseForgotPasswordWindow = false;
                if (_backBtnVisibility)
                {
                    _backBtnVisibility = false;
                    BackBtnVisibility = _backBtnVisibility;
                }
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                    worker.DoWork += new System.ComponentModel.DoWorkEventHandler(DoSendSavePassword);
                    worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(OnSendSavePasswordCompleted);
                    worker.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                LoadVisibility = Visibility.Collapsed;
                applicationLogger.ErrorAsync("Error while sending pwdButton in ForgotPwd", ex);
                // If starting the worker throws, the user also gets a message box besides the log
                // entry.
                TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SendPwdError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// Builds the reset request from values gathered across all three steps, then reports the
        /// outcome through ErrorMessage and CanCloseForgotPasswordWindow.
        /// </summary>
        private void DoSendSavePassword(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    ErrorMessage = string.Empty;
                    //API call for SQA
                    //ResetPasswordSQAInformation: to call the web API passing the user reset pwd details.
                    RequestHandler ApIRequestHandler = new RequestHandler();
                    ResetPasswordSQARequestModel resetPwdSQA = new ResetPasswordSQARequestModel();
                    //Assign textbox name to model
                    resetPwdSQA.Email = UserName;
                    // In both pairs the second assignment wins, so the request uses UsernameCopy
                    // and SecurityAnswerCopy rather than the bound fields that callClear empties.
                    resetPwdSQA.Email = UsernameCopy;
                    resetPwdSQA.Answer = SecurityAnswer;
                    resetPwdSQA.Answer = SecurityAnswerCopy;
                    // AuthCode is the code returned by the answer check, and the two passwords
                    // come straight from the bound boxes.
                    resetPwdSQA.Code = AuthCode;
                    resetPwdSQA.Password = NewPassword;
                    resetPwdSQA.ConfirmPassword = ConfirmPassword;
                    if (Utilities.IsActiveInternetConnection())
                    {
                        //call API to send new pwd
                        IRestResponse response = ApIRequestHandler.ResetPasswordSQA(resetPwdSQA);
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            //code to check success or failure of the call
                            if (response.Content != null && response.Content.Contains("SC1002"))
                            {
                                // A Repository is constructed and not kept. The stored application
                                // profile then gets the new password and is saved through
                                // SetApplicationProfileInformation.
                                new Repository();
                                RequestHandler requestHandler = new RequestHandler();
                                ApplicationProfile _profileInformation = Globals.Default.ProfileInformation;
                                _profileInformation.Password = NewPassword;
                                requestHandler.SetApplicationProfileInformation(_profileInformation);
                                LoadVisibility = Visibility.Collapsed;
                                ErrorMessage = LocalizedText.PasswordSuccess;
                                // Read by OnSendSavePasswordCompleted on the UI thread, which then
                                // sends the navigate-to-login message.
                                CanCloseForgotPasswordWindow = true;
                            }
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            if (response.Content != null)
                            {
                                // Error codes are matched by substring in the raw body. EC1004
                                // gives UserNotExistError, EC1005 gives ResetPwdError, EC1008
                                // gives SecretAnswerError, and anything else gives ProcessError
                                // and is logged. Every one of these keeps the window open.
                                if (response.Content.Contains("EC1004"))
                                {
                                    ErrorMessage = LocalizedText.UserNotExistError;
                                }
                                else if (response.Content.Contains("EC1005"))
                                {
                                    ErrorMessage = LocalizedText.ResetPwdError;
                                }
                                else if (response.Content.Contains("EC1008"))
                                {
                                    ErrorMessage = LocalizedText.SecretAnswerError;
                                }
                                else
                                {
                                    ErrorMessage = LocalizedText.ProcessError;
                                    LoadVisibility = Visibility.Collapsed;
                                    applicationLogger.ErrorAsync("Send New Password - failed: " + response.Content);
                                }
                                CanCloseForgotPasswordWindow = false;
                                LoadVisibility = Visibility.Collapsed;
                            }
                            else
                            {
                                // A 400 response with no body still gives ProcessError; here the
                                // whole response object is logged.
                                ErrorMessage = LocalizedText.ProcessError;
                                LoadVisibility = Visibility.Collapsed;
                                applicationLogger.ErrorAsync("Send New Password - failed: " + response);
                            }
                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.PreconditionFailed)
                        {
                            ErrorMessage = LocalizedText.InternetConnectionError;
                            CanCloseForgotPasswordWindow = false;
                            LoadVisibility = Visibility.Collapsed;
                        }
                        else
                        {
                            ErrorMessage = LocalizedText.ProcessError;
                            CanCloseForgotPasswordWindow = false;
                            LoadVisibility = Visibility.Collapsed;
                            applicationLogger.ErrorAsync("Send New Password - failed: " + response.Content);
                        }
                    }
                    else
                    {
                        ErrorMessage = LocalizedText.InternetConnectionError;
                        CanCloseForgotPasswordWindow = false;
                        LoadVisibility = Visibility.Collapsed;
                        applicationLogger.ErrorAsync("Reset Password -  failed due to No Internet Connection");
                    }
                }
                else //For Local Test
                {
                    // In Beta no request is made and the window is just marked as ready to close.
                    CanCloseForgotPasswordWindow = true;
                }
                // Shows the Back button again once handling is done, unless an exception skipped
                // this.
                if (!_backBtnVisibility)
                {
                    _backBtnVisibility = true;
                    BackBtnVisibility = _backBtnVisibility;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = LocalizedText.ProcessError;
                applicationLogger.ErrorAsync("Error while sending pwd in ForgotPwd", ex);
            }
        }
        /// <summary>
        /// Hides the loading indicator, then navigates only when DoSendSavePassword marked success.
        /// The login panel is requested with just the Activate button set.
        /// </summary>
        private void OnSendSavePasswordCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                LoadVisibility = Visibility.Collapsed;
                if (CanCloseForgotPasswordWindow)
                {
                    ActivationProcessMessage objMessage = new ActivationProcessMessage();
                    objMessage.panelVisibility = TORMEREX.Shared.VisibilePanel.Login;
                    objMessage.buttonVisibility = ButtonVisibility.Activate;
                    NavigateToLogin(objMessage);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while sending pwd completed in ForgotPwd", ex);
            }
        }
        /// <summary>
        /// Sends the message through the shared Messenger. The receivers registered for
        /// ActivationProcessMessage decide what to show; this view model does not close any window
        /// itself.
        /// </summary>
        public void NavigateToLogin(ActivationProcessMessage ObjMessage)
        {
            DALRONO.TORMEREX.Shared.Utility.Messenger.Default.Send<ActivationProcessMessage>(ObjMessage);
        }
        /// <summary>
        /// Looks up the "ActivationDialog" application resource, closes it, and sets the entry to
        /// null so a later lookup finds no dialog.
        /// </summary>
        void CloseActivationProcessDialog()
        {
            var dialog = System.Windows.Application.Current.Resources["ActivationDialog"];
            if (dialog != null)
            {
                dialogActivationProcess = (ICustomContentDialog)dialog;
                if (dialogActivationProcess != null)
                {
                    dialogActivationProcess.Close();
                    System.Windows.Application.Current.Resources["ActivationDialog"] = null;
                }
            }
        }
        #endregion
        #region Clear
        /// <summary>
        /// The flag is false while the fields are emptied and is set true afterwards, so every
        /// validator called by the clearing setters receives false and later edits receive true.
        /// </summary>
        public void callClear()
        {
            _validationFlag = false;
            clearFields();
            _validationFlag = true;
        }
        /// <summary>
        /// Empties only the user-typed fields and the message. SecurityQuestion, SecurityQuestions,
        /// AuthCode and the two copies are not touched.
        /// </summary>
        public void clearFields()
        {
            UserName = string.Empty;
            SecurityAnswer = string.Empty;
            NewPassword = string.Empty;
            ConfirmPassword = string.Empty;
            ErrorMessage = string.Empty;
        }
        #endregion
        #endregion

        #region UsernamePropertiesPanel
        /// <summary>
        /// The setter starts an asynchronous validation and raises PropertyChanged right away,
        /// before validation finishes. The continuation later raises ErrorsChanged for "UserName"
        /// and then stores the returned list under that key.
        /// </summary>
        public string UserName
        {
            get => _username;
            set
            {
                if (value != _username)
                {
                    _username = value;
                }
                LoginValidations.ValidateStringValue(value, _validationFlag)
                     .ContinueWith(errors =>
                     {
                         ErrorsChanged(this, new DataErrorsChangedEventArgs("UserName"));
                         _PropertyErrors["UserName"] = errors.Result;
                     });
                RaisePropertyChanged(nameof(UserName));
            }
        }

        /// <summary>
        /// DoSendUsername replaces the whole collection; it is the lookup table used to switch a
        /// question between Name and EngName.
        /// </summary>
        public ObservableCollection<SecretQuestion> SecurityQuestions
        {
            get => _securityquestions;
            set
            {
                if (value != _securityquestions)
                {
                    _securityquestions = value;
                }
                RaisePropertyChanged(nameof(SecurityQuestions));
            }
        }
        public string SecurityQuestion
        {
            get => _securityquestion;
            set
            {
                if (value != _securityquestion)
                {
                    _securityquestion = value;
                }
                RaisePropertyChanged(nameof(SecurityQuestion));
            }
        }
        /// <summary>
        /// Validated like UserName, with results stored under the "SecurityAnswer" key.
        /// </summary>
        public string SecurityAnswer
        {
            get => _securityanswer;
            set
            {
                if (value != _securityanswer)
                {
                    _securityanswer = value;
                }
                LoginValidations.ValidateStringValue(value, _validationFlag)
                     .ContinueWith(errors =>
                     {
                         ErrorsChanged(this, new DataErrorsChangedEventArgs("SecurityAnswer"));
                         _PropertyErrors["SecurityAnswer"] = errors.Result;
                     });
                RaisePropertyChanged(nameof(SecurityAnswer));
            }
        }
        #endregion

        #region PasswordPropertiesPanel
        /// <summary>
        /// Set from the answer-check response and sent as the reset code. clearFields leaves it as
        /// is.
        /// </summary>
        public string AuthCode
        {
            get => _authcode;
            set
            {
                if (value != _authcode)
                {
                    _authcode = value;
                }
                RaisePropertyChanged(nameof(AuthCode));
            }
        }
        /// <summary>
        /// Validated together with ConfirmPassword, and the errors are stored under
        /// "ConfirmPassword", not under this property's name. Both password setters write that one
        /// key, so it holds whichever continuation finishes last.
        /// </summary>
        public string NewPassword
        {
            get => _newPassword;
            set
            {
                if (value != _newPassword)
                {
                    _newPassword = value;
                }
                LoginValidations.ValidatePassword(value, ConfirmPassword, _validationFlag)
                     .ContinueWith(errors =>
                     {
                         ErrorsChanged(this, new DataErrorsChangedEventArgs("ConfirmPassword"));
                         _PropertyErrors["ConfirmPassword"] = errors.Result;
                     });
                RaisePropertyChanged(nameof(NewPassword));
            }
        }
        /// <summary>
        /// Calls the same validator with its arguments in the opposite order to NewPassword,
        /// passing this value first and NewPassword second.
        /// </summary>
        public string ConfirmPassword
        {
            get => _confirmPassword;
            set
            {
                if (value != _confirmPassword)
                {
                    _confirmPassword = value;
                }
                LoginValidations.ValidatePassword(value, NewPassword, _validationFlag)
                     .ContinueWith(errors =>
                     {
                         ErrorsChanged(this, new DataErrorsChangedEventArgs("ConfirmPassword"));
                         _PropertyErrors["ConfirmPassword"] = errors.Result;
                     });
                RaisePropertyChanged(nameof(ConfirmPassword));
            }
        }
        #endregion

        #region Panel Visibilities
        public Visibility EmailPanelVisibility
        {
            get => _emailpanelvisibility;
            set
            {
                if (value != _emailpanelvisibility)
                {
                    _emailpanelvisibility = value;
                }
                RaisePropertyChanged(nameof(EmailPanelVisibility));
            }
        }

        /// <summary>
        /// Made visible when a step's request starts. Each worker's completed handler collapses it
        /// again.
        /// </summary>
        public Visibility LoadVisibility
        {
            get => _loadVisibility;
            set
            {
                if (value != _loadVisibility)
                {
                    _loadVisibility = value;
                }
                RaisePropertyChanged(nameof(LoadVisibility));
            }
        }
        public Visibility SecurityQuestionPanelVisibility
        {
            get => _securityquestionpanelvisibility;
            set
            {
                if (value != _securityquestionpanelvisibility)
                {
                    _securityquestionpanelvisibility = value;
                }
                RaisePropertyChanged(nameof(SecurityQuestionPanelVisibility));
            }
        }
        public Visibility PasswordPanelVisibility
        {
            get => _passwordpanelvisibility;
            set
            {
                if (value != _passwordpanelvisibility)
                {
                    _passwordpanelvisibility = value;
                }
                RaisePropertyChanged(nameof(PasswordPanelVisibility));
            }
        }
        public bool EmailHighlight
        {
            get => _emailHighlight;
            set
            {
                if (value != _emailHighlight)
                {
                    _emailHighlight = value;
                }
                RaisePropertyChanged(nameof(EmailHighlight));
            }
        }
        public bool SecurityHighlight
        {
            get => _securityHighlight;
            set
            {
                if (value != _securityHighlight)
                {
                    _securityHighlight = value;
                }
                RaisePropertyChanged(nameof(SecurityHighlight));
            }
        }
        public bool PasswordHighlight
        {
            get => _passwordHighlight;
            set
            {
                if (value != _passwordHighlight)
                {
                    _passwordHighlight = value;
                }
                RaisePropertyChanged(nameof(PasswordHighlight));
            }
        }
        #endregion
        #region Properties for Validation
        /// <summary>
        /// Raises PropertyChanged for the given name. Because the event starts with an empty
        /// handler, the null check matters only if that handler is removed.
        /// </summary>
        void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns the stored message list, or null for a property that has never been validated.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
                return _PropertyErrors[propertyName];
            else
                return null;
        }

        /// <summary>
        /// ErrorsPresent is called, but the value returned comes from PropertyErrorsPresent.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                ErrorsPresent();
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// True once any stored list holds at least one message. An empty dictionary, or one
        /// holding only null or empty lists, gives false.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool errorsPresent = false;
            foreach (var keys in _PropertyErrors.Values)
            {
                if (keys != null && keys.Count > 0)
                {
                    errorsPresent = true;
                    break;
                }
            }
            return errorsPresent;
        }

        /// <summary>
        /// True as soon as any key maps to a non-null list, and an empty list counts. For example,
        /// after one validation of UserName that returned an empty list, this already returns true.
        /// An empty dictionary gives false.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool errorsPresent = false;
            foreach (var propName in _PropertyErrors.Keys)
            {
                if (_PropertyErrors[propName] != null)
                {
                    errorsPresent = true;
                    break;
                }
            }
            return errorsPresent;
        }
        #endregion
    }
}
