/*
 * Drives the crash-report dialog: the user may add text, choose whether crash reports are always
 * sent, and then either close the dialog or send. Sending saves the checkbox choice to application
 * settings, writes the user text plus dump data to a log file in the crash-report folder, and
 * uploads through RequestHandler on a BackgroundWorker. The worker leaves its outcome in
 * ErrorMessage, which the completion handler reads to pick a success or alert message box before
 * closing the active window. The _isSending flag is set on send and cleared on failure or
 * completion, and blocks a second upload while one runs.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Implements property-change notification itself through RaisePropertyChanged, and
    /// INotifyDataErrorInfo over a per-property error dictionary.
    /// </summary>
    public class CrashReportViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Constructor

        /// <summary>
        /// Passes the logger to LoggingViewModelBase and then creates the commands, which also
        /// resets the processing indicator and loads the saved send preference.
        /// </summary>
        public CrashReportViewModel(IApplicationLogger logger):base(logger)
        {
            Logger.DebugAsync("Initializing Crash report view model", new Dictionary<string, object>
            {
                { "DesignPreset", Globals.Default.SelectedDesignPreset }
            });
            InitializeCommands();
        }

        #endregion Constructor

        #region Commands
        public System.Windows.Input.ICommand CloseButtonCommand { get; set; }
        public System.Windows.Input.ICommand SendButtonCommand { get; set; }
        public System.Windows.Input.ICommand DragCommand { get; set; }
        /// <summary>
        /// Besides the commands, sets the initial view state: the processing indicator starts
        /// collapsed, and the checkbox starts from the persisted SEND_CRASH_REPORT setting, so the
        /// user's last choice is shown.
        /// </summary>
        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for CrashReport", new Dictionary<string, object>
            {
                { "ViewModelType", GetType().FullName }
            });

            CloseButtonCommand = CreateCommand(() =>
            {
                OnCloseButtonClick();
            }, () => true, "CloseButtonCommand");

            
            DragCommand = new CustomCommand(OnDragClick, CanDrag);
            
            SendButtonCommand = CreateCommand(() =>
            {
                OnSendButtonClick();
            }, () => true, "SendButtonCommand");
            Logger.DebugAsync("Commands initialized successfully", null);
            ProcessingVisibility = Visibility.Collapsed;
            isSendCarshReport = Properties.Settings.Default.SEND_CRASH_REPORT;
        }
        /// <summary>
        /// Closing sends nothing. It logs the choice and closes whichever window currently has
        /// activation; if no window is active, nothing happens.
        /// </summary>
        private void OnCloseButtonClick() {
            try
            {
                Logger.LogEvent("CrashReport: User opted not to send the crash report and closed the dialog.", null, null);
                // SingleOrDefault throws if more than one window reports IsActive; that exception
                // lands in the catch and is only logged.
                Window windowsInFocus = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (windowsInFocus == null)
                {
                    return;
                }
                windowsInFocus.Close();
            }
            catch (Exception e)
            {
                Logger.ErrorAsync($"Error while close crash report", e, null);
            }
        }
        private bool CanDrag(object obj)
        {
            return true;
        }

        /// <summary>
        /// Starts a mouse drag of the active window. DragMove needs the left mouse button pressed,
        /// otherwise it throws and the error is logged.
        /// </summary>
        private void OnDragClick(object obj)
        {
            try
            {
                Window windowsInFocus = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (windowsInFocus == null)
                {
                    return;
                }
                windowsInFocus.DragMove();
            }
            catch (Exception e)
            {
                Logger.ErrorAsync($"Error while drag crash report", e, null);
            }
        }

        /// <summary>
        /// True from the moment a send starts until the worker completes or setup fails; repeated
        /// clicks while it is true are ignored.
        /// </summary>
        private bool _isSending;

        private void OnSendButtonClick() {
            if (_isSending)
            {
                return;
            }
            _isSending = true;
            try
            {
                Logger.DebugAsync("CrashReport: Send button clicked Initializing to send the report  in CrashReport page", new Dictionary<string, object>
                {
                    { "DesignPreset", Globals.Default.SelectedDesignPreset }
                });
                // Shows the processing indicator and clears ErrorMessage so that a result from an
                // earlier attempt cannot be mistaken for this one.
                ProcessingVisibility = Visibility.Visible;
                ErrorMessage = string.Empty;

                // The checkbox choice is saved only when the user sends, not when closing.
                Properties.Settings.Default.SEND_CRASH_REPORT = isSendCarshReport;
                Properties.Settings.Default.Save();
                // Returns the full path of the new log file, or null if writing failed; the send
                // continues either way.
                var filename = CreateCarshDumpFile();

                // DoWork runs on a thread-pool thread so the upload does not block the UI.
                // RunWorkerCompleted is raised back on the UI thread because the worker is started
                // from it, which lets the completion handler show message boxes and close windows.
                BackgroundWorker bgWorker = new BackgroundWorker();
                bgWorker.DoWork += DoSendCarshReport;
                bgWorker.RunWorkerCompleted += OnSendCarshReportCompleted;
                bgWorker.RunWorkerAsync(filename);
                Logger.DebugAsync("CrashReport sent completed.", null);
            }
            catch (Exception e)
            {
                // Setup failed before the worker started, so the completion handler will not run
                // to clear the flag; it is cleared here so the user can try again.
                _isSending = false;
                Logger.ErrorAsync("Error while send button click", e, null);
                WPFMessageBox.Show(DataAccess.Helper.LocalizedTexts.LocalizedText.ZalleVo, DataAccess.Helper.LocalizedTexts.LocalizedText.LoadingError, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }
        /// <summary>
        /// Runs off the UI thread and reports its outcome only through ErrorMessage, whose exact
        /// text the completion handler compares against. Exceptions are logged and leave
        /// ErrorMessage as it was, which is empty after the send click.
        /// </summary>
        private void DoSendCarshReport(object sender, DoWorkEventArgs e)
        {
            try
            {
                RequestHandler requestHandler = new RequestHandler();
                // Without a connection no request is made, and the localized connection error is
                // set.
                if (Shared.Utilities.IsActiveInternetConnection())
                {
                    var response = requestHandler.SendCarshData();
                    // Status mapping: 200 with content gives the Success! marker, 400 with content
                    // a fixed upload error, 412 the localized connection error, and any other
                    // status a generic failure. A 200 or 400 with null content leaves ErrorMessage
                    // empty.
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        if (response.Content != null)
                        {
                            ErrorMessage = "Success!";
                        }
                    }
                    else if (response.StatusCode == HttpStatusCode.BadRequest)
                    {
                        if (response.Content != null)
                        {
                            ErrorMessage = "Unable to upload crash data!";
                        }
                    }
                    else if (response.StatusCode == HttpStatusCode.PreconditionFailed)
                    {
                        ErrorMessage = DataAccess.Helper.LocalizedTexts.LocalizedText.InternetConnectionError;
                    }
                    else
                    {
                        ErrorMessage = "Fail to upload crash data!";
                    }
                    // The file path given to RunWorkerAsync is passed through as the worker
                    // result; on the offline path Result stays null.
                    var fileName = (string)e.Argument;
                    e.Result = fileName;
                }
                else
                {
                    ErrorMessage = DataAccess.Helper.LocalizedTexts.LocalizedText.InternetConnectionError;
                    Logger.ErrorAsync("SendCrashReport- failed due to No Internet Connection", null, null);
                }
                
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while sending crash report process", ex, null);
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends, whether it succeeded or not. It clears the
        /// sending flag, hides the indicator, reports the outcome and closes the active window.
        /// </summary>
        private void OnSendCarshReportCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                _isSending = false;
                var result = e.Result;
                ProcessingVisibility = Visibility.Collapsed;
                // Success is detected by the exact marker text set in DoWork, so changing that
                // string in one place but not the other turns every success into an alert.
                if (ErrorMessage == "Success!")
                {
                    WPFMessageBox.Show("ZalleVo", DataAccess.Helper.LocalizedTexts.LocalizedText.CrashReportMessageSuccess, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
                }
                else
                {
                    // An empty ErrorMessage falls back to the localized failure text. For example,
                    // a 200 response with null content leaves ErrorMessage as the empty string set
                    // on click, so the user sees that failure text.
                    WPFMessageBox.Show("ZalleVo", string.IsNullOrEmpty(ErrorMessage) ? DataAccess.Helper.LocalizedTexts.LocalizedText.CrashReportMessageFailure : ErrorMessage, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                }
                // As in the close command, only the single active window is closed, and none if no
                // window is active.
                Window windowInFocus = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (windowInFocus == null)
                {
                    return;
                }
                windowInFocus.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while report sending completed", ex, null);
            }
        }
        /// <summary>
        /// Writes the user's text and the dump data, under a separator header, to a new .log file
        /// in the configured crash-report folder. It creates the folder first if needed and returns
        /// the full path.
        /// </summary>
        private string CreateCarshDumpFile()
        {
            try
            {
                string crashReportFolder = Globals.Default.CrashReportsLocalPathName;
                string moveFileName = string.Empty;
                if (!System.IO.Directory.Exists(crashReportFolder))
                {
                    System.IO.Directory.CreateDirectory(crashReportFolder);
                }

                StringBuilder errorMessage = new StringBuilder();
                errorMessage.Append(Environment.NewLine);
                errorMessage.Append("-----------------------Custom Input from User-----------------------");
                errorMessage.Append(Environment.NewLine);
                errorMessage.Append(CustomInfo);
                errorMessage.Append(Environment.NewLine);
                errorMessage.Append(CrashDump);
                errorMessage.Append(Environment.NewLine);
                ApplicationProfile profileInformation = Globals.Default.ProfileInformation;
                if (profileInformation != null && profileInformation.LicenseKey != null)
                {
                    // The name is the first eight characters of the licence key in upper case plus
                    // an upper-cased random name; a key starting abcd1234 gives
                    // ABCD1234_CrashData_<RANDOM>.log. A key shorter than eight characters makes
                    // Substring throw, which ends in the catch and a null return.
                    moveFileName = string.Format("{0}_CrashData_{1}.log", profileInformation.LicenseKey.Substring(0, 8).ToUpper(), System.IO.Path.GetRandomFileName().ToUpper());

                }
                else
                {
                    moveFileName = string.Format("{0}_CrashData.log", System.IO.Path.GetRandomFileName().ToUpper());

                }

                System.IO.File.WriteAllText(crashReportFolder + "\\" + moveFileName, errorMessage.ToString());
                return crashReportFolder + "\\" + moveFileName;
            }
            catch (Exception e)
            {
                Logger.ErrorAsync("Error while creating crash dump file", e, null);
                return null;
            }
        }

        #endregion Commands

        #region Text Boxes

        private string _customInfo;
        /// <summary>
        /// Every setter in this class stores only changed values but raises PropertyChanged on
        /// every assignment, even when the value is unchanged.
        /// </summary>
        public string CustomInfo
        {
            get { return _customInfo; }
            set
            {
                if (value != _customInfo)
                {
                    _customInfo = value;
                }
                RaisePropertyChanged("CustomInfo");
            }
        }
        private String _crashDump;
        public String CrashDump
        {
            // Each read fetches fresh data from Utilities.GetDumpData rather than returning the
            // stored field, so the dump written to the file reflects the moment the file is
            // created.
            get { return global::DALRONO.TORMEREX.Shared.Utilities.GetDumpData(); }
            set
            {
                if (value != _crashDump)
                {
                    _crashDump = value;
                }
                RaisePropertyChanged("CrashDump");
            }
        }

        
        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (value != _errorMessage)
                {
                    _errorMessage = value;
                }
                RaisePropertyChanged("ErrorMessage");
            }
        }


        private bool _isSendCarshReport;
        /// <summary>
        /// Holds the always-send checkbox state. It is loaded from settings when the commands are
        /// initialized and written back on send.
        /// </summary>
        public bool isSendCarshReport
        {
            get { return _isSendCarshReport; }
            set
            {
                if (value != _isSendCarshReport)
                {
                    _isSendCarshReport = value;
                }
                RaisePropertyChanged("isSendCarshReport");
            }
        }
        private System.Windows.Visibility _processingVisibility;
        public System.Windows.Visibility ProcessingVisibility
        {
            get { return _processingVisibility; }
            set
            {
                if (value != _processingVisibility)
                {
                    _processingVisibility = value;
                }
                RaisePropertyChanged("ProcessingVisibility");
            }
        }

        #endregion

        #region CrashLine
        private string _crashLine;
        public string CrashLine
        {
            get { return _crashLine; }
            set
            {
                if (value != _crashLine)
                {
                    _crashLine = value;
                }
                RaisePropertyChanged("CrashLine");
            }
        }
        #endregion

        #region CrashLine1
        private string _crashLine1;
        public string CrashLine1
        {
            get { return _crashLine1; }
            set
            {
                if (value != _crashLine1)
                {
                    _crashLine1 = value;
                }
                RaisePropertyChanged("CrashLine1");
            }
        }
        #endregion

        #region TellMore
        private string _tellMore;
        public string TellMore
        {
            get { return _tellMore; }
            set
            {
                if (value != _tellMore)
                {
                    _tellMore = value;
                }
                RaisePropertyChanged("TellMore");
            }
        }
        #endregion


        #region CrashChkVisibility
        private System.Windows.Visibility _crashChkVisibility;
        public System.Windows.Visibility CrashChkVisibility
        {
            get { return _crashChkVisibility; }
            set
            {
                if (value != _crashChkVisibility)
                {
                    _crashChkVisibility = value;
                }
                RaisePropertyChanged("CrashChkVisibility");
            }
        }
        #endregion


        #region CrashHeading
        private string _crashHeading;
        public string CrashHeading
        {
            get { return _crashHeading; }
            set
            {
                if (value != _crashHeading)
                {
                    _crashHeading = value;
                }
                RaisePropertyChanged("CrashHeading");
            }
        }
        #endregion
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        #region NotifydataErrorInfo Members & Declarations
        /// <summary>
        /// Both events start with an empty handler, so raising them needs no subscriber.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();
        /// <summary>
        /// Returns the stored list for the property, or null when the name has no entry.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (this._PropertyErrors.ContainsKey(propertyName))
                return this._PropertyErrors[propertyName];
            else
                return null;
        }
        /// <summary>
        /// Reports the result of PropertyErrorsPresent, which counts a key as an error once its
        /// list is non-null, even when that list is empty.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                this.ErrorsPresent();
                return this.PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// True as soon as one property has a non-empty error list; an empty dictionary gives
        /// false.
        /// </summary>
        private bool ErrorsPresent()
        {
            bool result = false;
            foreach (var propertyErrors in this._PropertyErrors.Values)
            {
                if (propertyErrors != null && propertyErrors.Count > 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// True as soon as any key maps to a non-null list, regardless of how many messages it
        /// holds.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool result = false;
            foreach (string propertyName in this._PropertyErrors.Keys)
            {
                if (this._PropertyErrors[propertyName] != null)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        #endregion NotifydataErrorInfo Members & Declarations
    }
}
