/*
 * Merges locally stored license data into a user profile, opens custom anchor files and release
 * notes as document tabs in the main window's DevExpress layout group, reports the running version
 * and usage counts to a web service, and restarts the app after a hardware acceleration change.
 * The profile merge reads an encrypted local file first, so its license and launch values replace
 * the token's before everything is copied to the profile. Both anchor entry points end in
 * LoadCustomAnchor, which adds a panel named CustomAnchor only when none is present. The two
 * network methods do nothing when the Environment app setting is Beta or no connection is found,
 * and they report success only for specific server responses.
 */
using DevExpress.Xpf.Docking;
using Newtonsoft.Json;
using RestSharp;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML;
using DALRONO.TORMEREX.UIPresentation.UserControls.PDFViewer;
using DALRONO.TORMEREX.UIPresentation.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WPFMessageBoxLocalized = DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox.WPFMessageBox;


namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    using UIPresentation = global::DALRONO.TORMEREX.UIPresentation;
    /// <summary>
    /// Interaction logic for TORMEREXMenuBar.xaml
    /// </summary>
    public partial class TORMEREXMenuBar : UserControl
    {
        #region GetProfileData
        /// <summary>
        /// this is to get profile data
        /// </summary>
        /// <param name="appToken"></param>application Access Token object
        /// <param name="appProfile"></param>application Profile object
        public void getProfileData(ApplicationAccessToken appToken, ApplicationProfile appProfile)
        {
            // Any exception, including one from a null appProfile or a file that fails to decrypt,
            // is logged, and both objects stay updated only up to the step that failed.
            try
            {
                // With a null token nothing is copied, and appProfile keeps the values it already
                // had.
                if (appToken != null)
                {
                    Repository serializationHelper = new Repository();
                    // The local profile path comes from global settings; when no file is there,
                    // the token's own values are copied to the profile unchanged.
                    string encryptedFilePath = Globals.Default.RestCallerLocalPathName;
                    if (File.Exists(encryptedFilePath))
                    {

                        // Values read from the file overwrite the token's launch count, CPU id,
                        // last use, license key, activation date, application id and version, so
                        // the locally stored license state takes priority over what the token
                        // carried.
                        ApplicationProfile appObj = (ApplicationProfile)serializationHelper.DecryptProfile<ApplicationProfile>(encryptedFilePath);
                        appToken.NoOfLaunches = appObj.NoOfLaunches;
                        appToken.MachineCPUId = appObj.MachineCPUId;
                        appToken.LastDateOfUse = appObj.LastDateOfUse;
                        appToken.LicenseKey = appObj.LicenseKey;
                        appToken.ActivationDate = appObj.ActivationDate;
                        appToken.ApplicationId = appObj.ApplicationId;
                        appToken.CurrentApplicationVersion = appObj.CurrentApplicationVersion;
                        // DateTime.MinValue marks a license check that never ran, and the stored
                        // activation date is then used as the last check date.
                        if (appToken.LastLicenseKeyCheck == DateTime.MinValue)
                        {
                            appToken.LastLicenseKeyCheck = appObj.ActivationDate;
                        }
                    }
                    // From here every field goes from the token to the profile, so the token must
                    // already hold the merged values set above.
                    appProfile.AppInstallDate = appToken.AppInstallDate;
                    appProfile.MachineCPUId = appToken.MachineCPUId;
                    appProfile.ApplicationId = appToken.ApplicationId;
                    appProfile.NoOfLaunches = appToken.NoOfLaunches;
                    appProfile.LastDateOfUse = appToken.LastDateOfUse;
                    appProfile.LastUpdateInstalled = appToken.LastUpdateInstalled;
                    appProfile.access_token = appToken.access_token;
                    appProfile.LicenseKey = appToken.LicenseKey;
                    appProfile.ActivationDate = appToken.ActivationDate;
                    appProfile.Id = appToken.Id;
                    // Password, primary email, secret answer and remaining days are copied only
                    // when non-blank, so an empty value from the token never wipes a value the
                    // profile already holds.
                    if (!string.IsNullOrWhiteSpace(appToken.Password))
                    {
                        appProfile.Password = appToken.Password;
                    }
                    if (!string.IsNullOrWhiteSpace(appToken.PrimaryEmail))
                    {
                        appProfile.PrimaryEmail = appToken.PrimaryEmail;
                    }
                    appProfile.IsIAgree = appToken.IsIAgree;
                    appProfile.RegistrationDate = appToken.RegistrationDate;
                    appProfile.VersionUpdateDate = appToken.VersionUpdateDate;
                    appProfile.IsActive = appToken.IsActive;
                    appProfile.Title = appToken.Title;
                    appProfile.FirstName = appToken.FirstName;
                    appProfile.LastName = appToken.LastName;
                    appProfile.Suffix = appToken.Suffix;
                    appProfile.Phone = appToken.Phone;
                    appProfile.Mobile = appToken.Mobile;
                    appProfile.SecondaryEmail = appToken.SecondaryEmail;
                    appProfile.Fax = appToken.Fax;
                    appProfile.AddressLine1 = appToken.AddressLine1;
                    appProfile.AddressLine2 = appToken.AddressLine2;
                    appProfile.City = appToken.City;
                    appProfile.State = appToken.State;
                    appProfile.Zip = appToken.Zip;
                    appProfile.Country = appToken.Country;
                    appProfile.SecretQuestion = appToken.SecretQuestion;
                    if (!string.IsNullOrWhiteSpace(appToken.SecretQuestionAnswer))
                    {
                        appProfile.SecretQuestionAnswer = appToken.SecretQuestionAnswer;
                    }
                    appProfile.PreferredLanguage = appToken.PreferredLanguage;
                    appProfile.OrganizationName = appToken.OrganizationName;
                    appProfile.Industry = appToken.Industry;
                    appProfile.HeadCount = appToken.HeadCount;
                    appProfile.OrganizationType = appToken.OrganizationType;
                    appProfile.RegistrationDate = appToken.RegistrationDate;
                    appProfile.IsActive = appToken.IsActive;
                    if (!string.IsNullOrWhiteSpace(appToken.RemainingDays))
                    {
                        appProfile.RemainingDays = appToken.RemainingDays;
                    }
                    // When the encrypted file existed, this value already includes the MinValue
                    // fallback to the activation date.
                    appProfile.LastLicenseKeyCheck = appToken.LastLicenseKeyCheck;
                    appProfile.IsUnAuthorizedAccess = appToken.IsUnAuthorizedAccess;
                    appProfile.CurrentApplicationVersion = appToken.CurrentApplicationVersion;
                    appProfile.SoftwareName = appToken.SoftwareName;
                }
            }
            catch (Exception exp)
            { 
                _applicationLogger.ErrorAsync("Error while executing getProfileData() method", exp);
            }
            
        }
        #endregion

        #region ImportCustomAnchor_Click Event Handler to import a Custom Anchor file
        /// <summary>
        /// This method is to import a Custom Anchor File
        /// </summary>
        /// <param name="sender"></param>CustomAnchor_Click
        /// <param name="e"></param>
        private void ImportCustomAnchor_Click(object sender, RoutedEventArgs e)
        {
            // The helper is created outside the try so the finally block can dispose it even when
            // reading or parsing the file fails.
            Serialize serializationHelper = new Serialize();
            try
            {
                this._applicationLogger.LogEvent("Import custom anchor button clicked.");
                var dlg = new Microsoft.Win32.OpenFileDialog();
                dlg.InitialDirectory = Globals.Default.CAAppSettingsFolderPath;
                // Only .ddac files are offered, and the dialog starts in the configured custom
                // anchor settings folder.
                dlg.Filter = "TORMEREX files(.ddac) | *.ddac";
                // If the dialog is cancelled, FileName is empty, so File.ReadAllText throws and
                // the catch below logs it before any tab has been removed.
                dlg.ShowDialog(Window.GetWindow(this));
                string serializedAnchorMsg = File.ReadAllText(dlg.FileName);
                // The file text is turned back into a RectangularSlabBusinessObject, and a parse
                // failure also stops before the tabs are touched.
                var customAnchorObj = serializationHelper.DeserializeObject<RectangularSlabBusinessObject>(serializedAnchorMsg);
                // The anchors tab is found by its localized name and the custom anchor tab by the
                // fixed name; FirstOrDefault gives null when either one is absent.
                var anchors = ((LayoutGroup)Form.DocumentConatainer).Items.FirstOrDefault(p => p.Name == LocalizedText.AnchorsTab);
                var customAnchor = ((LayoutGroup)Form.DocumentConatainer).Items.FirstOrDefault(p => p.Name == "CustomAnchor");
                ((LayoutGroup)Form.DocumentConatainer).Items.Remove(anchors);
                ((LayoutGroup)Form.DocumentConatainer).Items.Remove(customAnchor);
                // LoadCustomAnchor builds a new panel only when no item named CustomAnchor is left
                // in the main window's container; false marks an imported file rather than a new
                // design.
                LoadCustomAnchor(customAnchorObj, dlg.FileName, false);
            }
            catch(Exception exp)
            {
                _applicationLogger.ErrorAsync("Error while Import CustomAnchor click", exp);
            }
            finally 
            {
                // Dispose runs after success and after failure alike.
                serializationHelper.Dispose();
            }
        }
        #endregion

        #region SetCustomAnchorForm
        /// <summary>
        /// SetCustomAnchorForm
        /// </summary>
        /// <param name="anchorObj"></param>
        private void SetCustomAnchorForm(RectangularSlabBusinessObject anchorObj)
        {
          
            try
            {
                // Reopens an anchor under the file name stored on the object and passes true as
                // isNewDesign, while the import path passes false; a null anchorObj throws here,
                // and the exception is logged.
                LoadCustomAnchor(anchorObj, anchorObj.CustomAnchorFileName, true);          
            }
            catch (Exception exp)
            {
                _applicationLogger.ErrorAsync("Error while Import CustomAnchor click", exp);
            }
        }
        #endregion
        #region LoadCustomAnchor

        /// <summary>
        /// LoadCustomAnchor used for load custome anchor and import
        /// </summary>
        /// <param name="obj"></param>Anchor
        /// <param name="fileCaption"></param>File caption
        private void LoadCustomAnchor(RectangularSlabBusinessObject obj, string fileCaption, bool isNewDesign)
        {
            try
            {
                // The first open window is taken as the MainWindow; if it is another type, the
                // cast gives null, and the exception that follows is logged by the catch.
                var thisWindow = Application.Current.Windows[0] as MainWindow;
                var windowsForCustomAnchor = ((LayoutGroup)thisWindow.DocumentConatainer).Items.Where(x => x.Name == "CustomAnchor").ToList();
                // When a CustomAnchor panel already exists it is only activated, and the given
                // object and file are not loaded into it; the panel is found by its Name, since
                // its caption is the file name.
                if (windowsForCustomAnchor.Count > 0)
                {
                    windowsForCustomAnchor[0].IsActive = true;
                }
                else
                {
                    // The fixed name is replaced at once by the file name without folder or
                    // extension; for example, a caption of C:\Anchors\Slab1.ddac gives the tab
                    // title Slab1.
                    var name = "CustomAnchor";
                    name = Path.GetFileNameWithoutExtension(fileCaption);
                    // The panel cannot be closed, hidden or floated, so it stays in the layout
                    // until code removes it, as the import handler does; its tab is black normally
                    // and changes color when active.
                    DocumentPanel dp = new DocumentPanel()
                    {
                        Caption = name,
                        Name = "CustomAnchor",
                        IsActive = true,
                        ShowCloseButton = false,
                        AllowFloat = false,
                        FloatOnDoubleClick = false,
                        AllowHide = false,
                        ShowHideButton = false,
                        AllowClose = false, 
                        Appearance =
                        {
                            Normal = { TabBackgroundColor = Color.FromRgb(0,0,0) },
                            Active = {TabBackgroundColor = Color.FromRgb(254,189,23) }
                        },
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                        VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
                        VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto,
                        HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto,
                        VerticalContentAlignment = VerticalAlignment.Stretch,
                        HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch,

                    };
                    // A Frame with a two-pixel black border hosts the CustomAnchor view, which
                    // receives the object, the full file path and the new-design flag.
                    Frame frame = new Frame();
                    frame.BorderBrush = Brushes.Black;
                    frame.BorderThickness = new Thickness(2);
                    frame.Content = new UserControls.CustomAnchor.View.CustomAnchor(obj, fileCaption, isNewDesign);
                    frame.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    frame.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    dp.Content = frame;
                    ((LayoutGroup)thisWindow.DocumentConatainer).Add(dp);
                }

            }
            catch (Exception exp)
            {
                _applicationLogger.ErrorAsync("Error while LoadCustomAnchor in MenuBar", exp);
            }
        }
        #endregion LoadCustomAnchor

        #region UpdateUserVersion
        /// <summary>
        /// Update User version
        /// </summary>
        /// <param name="currentVersion"></param>
        /// <returns></returns>
        private bool UpdateUserVersion(Version currentVersion ,RequestHandler Request) 
        {
            // Starts false and becomes true only when the server accepts an update request with
            // HTTP 200.
            bool IsUpdateUserVersion = false;
            // Any Environment setting other than Beta, including a missing one, lets the update
            // run.
            if (ConfigurationManager.AppSettings["Environment"] != "Beta")
            {
                UpdateUserVersionRequestModel updateUserModel = new UpdateUserVersionRequestModel();
                // Without a connection no request is made, and the method returns false.
                if (Utilities.IsActiveInternetConnection())
                {
                    // The server's stored version for the user's primary email is read first,
                    // through the RequestHandler the caller passed in.
                    IRestResponse getversion = Request.GetUserVersion(Globals.Default.ProfileInformation.PrimaryEmail);
                    if (getversion.StatusCode == HttpStatusCode.OK)
                    {
                        if (getversion.Content != null)
                        {
                            // The response JSON is mapped onto the same request model, whose
                            // CurrentApplicationVerison then holds the stored version string.
                            var userInfo = JsonConvert.DeserializeObject<UpdateUserVersionRequestModel>(getversion.Content);
                            Version dbVersion = null;

                            string dbUserVersion = userInfo.CurrentApplicationVerison;
                            // TryParse leaves dbVersion null when the stored string is missing or
                            // malformed.
                            Version.TryParse(dbUserVersion, out dbVersion);

                            // The request carries the running version, the user's primary email,
                            // the fixed name "TORMEREX" and the local time of the call.
                            updateUserModel.CurrentApplicationVerison = currentVersion.ToString();
                            updateUserModel.UserEmail = Globals.Default.ProfileInformation.PrimaryEmail;
                            updateUserModel.SoftwareName = "TORMEREX";
                            updateUserModel.VersionUpdateDate = DateTime.Now;
                            if (userInfo.SoftwareName == null || dbUserVersion == null || currentVersion != dbVersion)
                            {
                                IRestResponse response = Request.UpdateUserVersion(updateUserModel);
                                if (response.StatusCode == HttpStatusCode.OK)
                                {
                                    IsUpdateUserVersion = true;
                                    _applicationLogger.InfoAsync("UpdateUserVersion method :: User Version is updated");
                                }
                                else if (response.StatusCode == HttpStatusCode.BadRequest && response.Content != null)
                                {
                                    // Error codes are matched as substrings of the body: EC5001 is
                                    // logged as the server keeping a newer stored version, EC5004
                                    // as a plain failure, and any other BadRequest body is not
                                    // logged.
                                    if (response.Content.Contains("EC5001"))
                                    {
                                        _applicationLogger.DebugAsync("UpdateUserVersion method :: User current version < DB User Version, so not updated in database, User Current Version: " + currentVersion.ToString() + ", DB Version: " + dbUserVersion);
                                    }
                                    else if (response.Content.Contains("EC5004"))
                                    {
                                        _applicationLogger.DebugAsync("BadRequest - UpdateUserVersion method :: User Version is not updated");
                                    }
                                }
                            }
                        }
                    }
                    else if (getversion.StatusCode == HttpStatusCode.BadRequest)
                    {
                        // A failed read ends the method with false, and for BadRequest only bodies
                        // containing EC5004 are logged.
                        if (getversion.Content != null && getversion.Content.Contains("EC5004"))
                        {
                            _applicationLogger.InfoAsync("UpdateUserVersion method :: Unable to Get User version");
                        }
                    }
                    else if (getversion.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        _applicationLogger.InfoAsync("UpdateUserVersion method :: Unauthorized Access!");
                    }
                    else if(getversion.StatusCode == HttpStatusCode.PreconditionFailed)
                    {
                        // A PreconditionFailed reply to the read is logged with the localized
                        // internet connection error text.
                        _applicationLogger.DebugAsync(LocalizedText.InternetConnectionError);
                    }
                    else
                    {
                        _applicationLogger.DebugAsync("UpdateUserVersion method :: Unable to update version");
                        
                    }
                }
                else
                {
                    _applicationLogger.DebugAsync("UpdateUserVersion - failed due to No Internet Connection");
                }
            }
            else
            {
                IsUpdateUserVersion = false;
                _applicationLogger.DebugAsync("UpdateUserVersion method :: disabled for beta version users");
            }
            return IsUpdateUserVersion;
        }
        #endregion UpdateUserVersion
        #region Release Notes Menu Click
        /// <summary>
        /// Release Notes Menu Item click event
        /// </summary>
        /// <param name="sender"></param>object
        /// <param name="e"></param>
        private void ReleaseNotes_Click(object sender, RoutedEventArgs e)
        {
            this._applicationLogger.LogEvent("Release notes button clicked.");
            var path = Utilities.GetApplicationFolder();
            // The localized file is named after the current culture string, e.g.
            // ReleaseNotes_X.pdf for a culture whose ToString() is X, under
            // Resources\Documents\ReleaseNotes in the application folder.
            var generalNotesLocation = path + "Resources\\Documents\\ReleaseNotes\\ReleaseNotes_" + Globals.Default.CurrentCulture.ToString() + ".pdf";
            //Check if asked report exists or not
            var combinedPath = System.IO.Path.Combine(new DirectoryInfo(System.IO.Path.GetDirectoryName(generalNotesLocation)).Parent.FullName, System.IO.Path.GetFileName(generalNotesLocation));
            // The same file name is also looked for in the Documents folder one level up, and the
            // English file is used only when it is missing in both places.
            if (!File.Exists(generalNotesLocation) && !File.Exists(combinedPath))
            {
                //if asked report locale doesn't exist then point to English version
                generalNotesLocation = System.IO.Path.GetFullPath(path + "\\Resources\\Documents\\ReleaseNotes\\ReleaseNotes_English.pdf");
            }
            else
            {
                // Otherwise the culture path is rebuilt under ReleaseNotes and normalized with
                // GetFullPath.
                generalNotesLocation = System.IO.Path.GetFullPath(path + "\\Resources\\Documents\\ReleaseNotes\\ReleaseNotes_" + Globals.Default.CurrentCulture.ToString() + ".pdf");
            }
            var thisWindow = Application.Current.Windows[0] as MainWindow;
            var listOfReleaseNotes = ((LayoutGroup)thisWindow.DocumentConatainer).Items.Where(x => x.Name == "ReleaseNotes").ToList();
            // An existing ReleaseNotes panel is closed by matching its tab caption to the
            // localized title, and a new panel is added below on every click, so the PDF is loaded
            // again each time.
            if (listOfReleaseNotes.Count > 0)
            {
                var releaseNotes = ((LayoutGroup)thisWindow.DocumentConatainer).Items.FirstOrDefault(p => p.TabCaption.ToString() == DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ReleaseNotes);
                if (releaseNotes != null)
                {
                    releaseNotes.Closed = true;
                }
            }
            // Unlike the custom anchor panel, this one shows a close button, but floating is still
            // disabled.
            DocumentPanel releaseNotesPanel = new DocumentPanel()
            {
                Caption = DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts.LocalizedText.ReleaseNotes,
                Name = "ReleaseNotes",
                IsActive = true,
                ShowCloseButton = true,
                AllowFloat = false,
                FloatOnDoubleClick = false,
                Appearance =
                        {
                             Normal = { TabBackgroundColor = Color.FromRgb(0,0,0) },
                              Active = { TabBackgroundColor = Color.FromRgb(254,189,23),Foreground=Brushes.Black }
                }
            };
            Frame frame = new Frame();
            frame.BorderBrush = Brushes.Black;
            frame.BorderThickness = new Thickness(2);
            // If the PDF viewer cannot open the file, the error is logged and a WebBrowser
            // navigates to the same path as a file URI instead.
            try
            {
                var releaseNotesPanelReport = new PDFDocumentViewer();
                releaseNotesPanelReport.pdfViewer.OpenDocument(generalNotesLocation);
                frame.Content = releaseNotesPanelReport;
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync("Error while open Release Notes.pdf", ex);
                var browser = new WebBrowser();
                browser.Navigate(new Uri(generalNotesLocation));
                frame.Content = browser;
            }
            releaseNotesPanel.Content = frame;
            ((LayoutGroup)thisWindow.DocumentConatainer).Add(releaseNotesPanel);
        }
        #endregion
        /// <summary>
        /// ImageAwesome Mouse Left Button Down Event
        /// </summary>
        /// <param name="sender"></param>object 
        /// <param name="e"></param> MouseButtonEventArgs
        private void ImageAwesome_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// UpdateSoftwareOpenCount
        /// </summary>
        /// <param name="softwareOpenCount"></param>Open count
        /// <returns></returns>
        public bool UpdateSoftwareOpenCount(ObservableCollection<SoftwareUsageCount> softwareOpenCount)
        {
            // True only for HTTP 200 with SC5000 in the body; every other path, including an
            // exception, returns false.
            bool isSuccessfull = false;
            try
            {
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    // Each call creates a new RequestHandler and requests a new access token with
                    // the email and password stored in the global profile.
                    ApplicationAccessToken _tokenResponse = new ApplicationAccessToken();
                    RequestHandler _request = new RequestHandler();
                    if (DALRONO.TORMEREX.Shared.Utilities.IsActiveInternetConnection())
                    {
                        _tokenResponse = _request.GetAccessToken(Globals.Default.ProfileInformation.PrimaryEmail, Globals.Default.ProfileInformation.Password);
                        // The null-conditional reads mean a null token response gives a null
                        // access token and id, and the upload is still attempted with them.
                        _request.AccessToken = _tokenResponse?.access_token;
                        var appid = _tokenResponse?.Id;
                        IRestResponse response = _request.UpdateSoftwareOpenCountInfo(softwareOpenCount, appid);
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            // SC5001 is logged as a zero usage count and still returns false, as
                            // does an OK body that contains neither code.
                            if (response.Content != null && response.Content.Contains("SC5000"))
                            {
                                isSuccessfull = true;
                                _applicationLogger.DebugAsync("User Software Usage Count data sent Success");
                            }
                            else if (response.Content != null && response.Content.Contains("SC5001"))
                            {
                                isSuccessfull = false;
                                _applicationLogger.DebugAsync("User Software Usage Count is 0");
                            }
                        }
                        else if (response.StatusCode == HttpStatusCode.BadRequest)
                        {
                            if (response.Content != null && response.Content.Contains("EC5004"))
                            {
                                isSuccessfull = false;
                                _applicationLogger.DebugAsync("BadRequest - User Software Usage Count data sent Failed");
                            }
                        }
                        else if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            isSuccessfull = false;
                            _applicationLogger.DebugAsync("User Software Usage Count data sent Failed because of UnAuthorization");
                        }
                        else
                        {
                            isSuccessfull = false;
                            _applicationLogger.DebugAsync("User Software Usage Count data sent  Failed");
                        }
                    }
                    else
                    {
                        isSuccessfull = false;
                        _applicationLogger.DebugAsync("User Software Usage Count data sent  Failed due to No InternetConnection");
                    }
                }
                else
                {
                    isSuccessfull = false;
                    _applicationLogger.DebugAsync("User Software Usage Count data is not sent  to API for beta version users");
                }
            }
            catch(Exception exp)
            {
                isSuccessfull = false;
                _applicationLogger.ErrorAsync("Error occurred during UpdateSoftwareOpenCount", exp);
            }
            return isSuccessfull;
        }
     
        /// <summary>
        /// Runs when the hardware acceleration checkbox is checked and asks the user to confirm,
        /// because applying the change needs a restart.
        /// </summary>
        private void chkHardwareAccelaration_Checked(object sender, RoutedEventArgs e)
        {
            this._applicationLogger.LogEvent("Hardware Acceleration checkbox selected.");
            if (WPFMessageBoxLocalized.Show(LocalizedText.ApplyChangesTitle, LocalizedText.ApplyHardwareAccelerationMessage, UIPresentation.UserControls.MessageBox.WPFMessageBoxButtons.YesNo) == UIPresentation.UserControls.MessageBox.WPFMessageBoxResult.Yes)
            {
                // A restart only happens when DirtyDataValidation returns false and any save it
                // started completed; otherwise, and when the user answers No, the checkbox is
                // flipped back so the setting matches what is running.
                if (DirtyDataValidation())
                {
                    // Toggling the view-model flag back undoes the change that raised this event.
                    UndoIsHardwareAccelerationChecked();
                }
                else 
                {
                    // A new instance of the same executable, found through the running main
                    // module, is started before Shutdown, so the app reopens at once with the new
                    // setting.
                    Process.Start(Process.GetCurrentProcess().MainModule.FileName);
                    Application.Current.Shutdown();
                }
            } 
            else
            {
                UndoIsHardwareAccelerationChecked();
            }
        }

        /// <summary>
        /// This toggles the flag rather than setting it, so it undoes a change only when called
        /// once after the checkbox changed; DataContext must be a TORMEREXMenuBarViewModel.
        /// </summary>
        private void UndoIsHardwareAccelerationChecked()
        {
            (this.DataContext as TORMEREXMenuBarViewModel).isHardwareAccelarationChecked = !(this.DataContext as TORMEREXMenuBarViewModel).isHardwareAccelarationChecked;
        }
    }
}
