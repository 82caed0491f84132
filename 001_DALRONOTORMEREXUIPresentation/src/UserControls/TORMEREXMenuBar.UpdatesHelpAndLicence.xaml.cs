/*
 * Handles the menu bar's update, help, crash report, test and licence actions for the main window.
 * Update availability is found two ways, from a version in an XML feed (ShowAppUpdateIndicator) or
 * from an entry-check API (ApplicationGetKeeper), and both set the shared _isUpdateAvailable flag
 * and reveal ImgUpdateIndicator; CheckForUpdate starts the updater when the user asks. Help and
 * anchor specification open as panels in the main window's DocumentConatainer, and an open panel
 * is reused rather than added again. ValidateLicenceKey rechecks the stored key once, a minute
 * after it is called, and can shut the application down. Every network and update path is skipped
 * when the Environment setting is "Beta".
 */
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml;
using DevExpress.Xpo.DB;
using RestSharp;
using DALRONO.TORMEREX.AutoUpdate;
using DALRONO.TORMEREX.DataAccess;
using DALRONO.TORMEREX.DataAccess.Entities;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Services;
using DALRONO.TORMEREX.Services.Request;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP.CalculationDummy.Testing.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.GeneralNotes.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.UserControls.PDFViewer;
using DALRONO.TORMEREX.UIPresentation.Utility;
using Path = System.IO.Path;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class TORMEREXMenuBar
    {
        #region Context Menu Button Events

        /// <summary>
        /// Shows the CBPTesting view in a chromeless modal window owned by the main window and
        /// sized to its content, so the call blocks until that window closes.
        /// </summary>
        private void TestCBP_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string appFolder = Utilities.GetApplicationFolder();
                var dialog = new Window()
                {
                    Content = new CBPTesting(),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = System.Windows.Application.Current.MainWindow,
                    Icon = new System.Windows.Media.Imaging.BitmapImage(
                        new Uri(appFolder + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.Calculate
                };

                dialog.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the dialog is only logged, so the click
                // never surfaces an error to the user.
                _applicationLogger.ErrorAsync(@"Error in TestCBP_Click", ex);
            }
        }

        private void ActivationTORMEREX_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Logs the click, then shows the CrashReport view modally in the same chromeless,
        /// content-sized window layout used by TestCBP_Click.
        /// </summary>
        private void CrashReport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _applicationLogger.LogEvent("Crash report button clicked.");
                string appFolder = Utilities.GetApplicationFolder();
                var dialog = new Window()
                {
                    Content =
                        new CrashReport("sendreport"),
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    WindowStyle = WindowStyle.None,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    Owner = System.Windows.Application.Current.MainWindow,
                    Icon = new System.Windows.Media.Imaging.BitmapImage(
                        new Uri(appFolder + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                    Title = LocalizedText.CrashReport
                };

                dialog.ShowDialog();
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync(@"Error occurred during ShowCrashReportInfo", ex);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Runs an update check in the background without opening the updater: it only decides
        /// whether the update indicator image is shown.
        /// </summary>
        public void ShowAppUpdateIndicator()
        {
            try
            {
                // A missing Environment setting is null, which is not "Beta", so the check still
                // runs.
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
#pragma warning disable 618
                    // The 10 second sleep runs on a thread-pool thread, and the continuation is
                    // queued on the caller's synchronization context so it can touch
                    // ImgUpdateIndicator; the method must therefore be called from the UI thread.
                    Task.Factory.StartNew(() => { Thread.Sleep(10000); })
                        .ContinueWith(t =>
                        {
                            try
                            {
                                XmlDocument xmlDoc = new XmlDocument();
                                xmlDoc.Load(
                                    ConfigurationManager.AppSettings[
                                        "UpdateCheckURL"]);

                                // SelectNodes("item") on the document matches only a top-level
                                // element named item; if several carry a version, the last one
                                // parsed is kept in LatestVersion.
                                foreach (XmlNode node in xmlDoc.SelectNodes("item"))
                                {
                                    var wordNode = node.SelectSingleNode("version");
                                    if (wordNode != null)
                                    {
                                        // A version text that Version cannot parse throws, and the
                                        // inner catch logs it without changing the indicator.
                                        LatestVersion = new Version(wordNode.InnerText);
                                    }
                                }

                                // Versions compare part by part, so a feed value of 2.1.0 against
                                // a current 2.0.5 shows the indicator, while 2.0.5 against 2.0.5
                                // leaves _isUpdateAvailable false.
                                if (LatestVersion > CurrentVersion)
                                {
                                    // The indicator is only ever made visible here; a later result
                                    // of no update clears the flag but leaves the image as it was.
                                    ImgUpdateIndicator.Visibility = Visibility.Visible;
                                    _isUpdateAvailable = true;
                                }
                                else
                                {
                                    _isUpdateAvailable = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                _applicationLogger.ErrorAsync(@"Error occurred during Check For Update", ex);
                            }
                        }, TaskScheduler.FromCurrentSynchronizationContext());
                }
            }
            catch (Exception ex)
            {
                // Catches failures that happen while scheduling the task, for example when the
                // calling thread has no synchronization context.
                _applicationLogger.ErrorAsync(@"Error occurred during Check For Update", ex);
            }
        }

        /// <summary>
        /// Starts the interactive updater, or tells the user the internet connection is missing;
        /// nothing is started in a Beta environment.
        /// </summary>
        public void CheckForUpdate()
        {
            try
            {
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    if (Utilities.IsActiveInternetConnection())
                    {
                        // The updater runs on a dedicated thread so the UI thread is not blocked
                        // while the feed is fetched.
                        Thread updateCheckThread = new Thread(() =>
                        {
                            AutoUpdater.Start(ConfigurationManager.AppSettings["UpdateCheckURL"]);
                            // These options are assigned after Start on the same thread, so they
                            // take effect only for whatever reads them after Start returns.
                            AutoUpdater.ShowSkipButton = false;
                            AutoUpdater.ShowRemindLaterButton = false;
                            AutoUpdater.ReportErrors = true;
                            AutoUpdater.LetUserSelectRemindLater = false;
                            AutoUpdater.RemindLaterTimeSpan = RemindLaterFormat.Days;
                            AutoUpdater.RemindLaterAt = 2;
                        });
                        // WPF requires an STA thread for any window created on it, so the
                        // apartment state must be set before Start.
                        updateCheckThread.SetApartmentState(ApartmentState.STA);
                        updateCheckThread.Start();
                    }
                    else
                    {
                        // Offline users get an error message instead of a failed download attempt.
                        WPFMessageBox.Show(LocalizedText.Error, LocalizedText.InternetConnectionError,
                            WPFMessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync(@"Error occurred during Check For Update", ex);
            }
        }

        /// <summary>
        /// Menu entry for a manual update check; logs the click and delegates to CheckForUpdate,
        /// which repeats the Beta test.
        /// </summary>
        private void CheckUpdateItem_Click(object sender, RoutedEventArgs e)
        {
            _applicationLogger.LogEvent(@"CheckUpdateItem_Click triggered.");
            if (ConfigurationManager.AppSettings["Environment"] != "Beta")
            {
                CheckForUpdate();
            }
        }

        /// <summary>
        /// Any key pressed while the update indicator has focus starts the same update check as the
        /// menu item.
        /// </summary>
        private void ImgUpdateIndicator_KeyDown(object sender, KeyEventArgs e)
        {
            if (ConfigurationManager.AppSettings["Environment"] != "Beta")
            {
                CheckForUpdate();
            }
        }

        /// <summary>
        /// Opens the anchor specification document as a closable, non-floating tab, or activates it
        /// if it is already open.
        /// </summary>
        private void AnchorSpecificationMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _applicationLogger.LogEvent("Anchor specification button clicked.");
                // The first open application window is taken as the MainWindow; if it is not one,
                // app is null and the exception ends in the catch below, which shows a message.
                var app = System.Windows.Application.Current.Windows[0] as MainWindow;

                // An existing panel is found by its Name, but it is activated below by matching
                // its caption to the localized title, so both must stay in step.
                var listOfAnchorSpecTab =
                    (app.DocumentConatainer.Items.Where(x => x.Name == "AnchorSpecificationText")).ToList();

                if (listOfAnchorSpecTab.Count > 0)
                {
                    app.DocumentConatainer.Items.FirstOrDefault(p =>
                            p.TabCaption.ToString() == LocalizedText.AnchorSpecification)
                        .IsActive = true;
                }
                else
                {
                    var itemForAnchorSpecText = new DevExpress.Xpf.Docking.DocumentPanel()
                    {
                        Caption = LocalizedText.AnchorSpecification,
                        Name = "AnchorSpecificationText",
                        IsActive = true,
                        ShowCloseButton = true,
                        AllowFloat = false,
                        FloatOnDoubleClick = false,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                        VerticalContentAlignment = VerticalAlignment.Stretch,
                        HorizontalContentAlignment = HorizontalAlignment.Stretch
                    };
                    // Inactive tabs get a black background and the active tab a fixed highlight
                    // colour with black text; the help panel uses the same scheme.
                    itemForAnchorSpecText.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0X00, 0X00, 0X00);
                    itemForAnchorSpecText.Appearance.Active.TabBackgroundColor = Color.FromRgb(0xFE, 0xBD, 0x17);
                    itemForAnchorSpecText.Appearance.Active.Foreground = Brushes.Black;

                    var specificationTextView = new Frame
                    {
                        Content = new GeneralNotes.View.GeneralNotes("SpecificationText_" +
                                                   Globals.Default.CurrentCulture + ".docx"),
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch
                    };
                    itemForAnchorSpecText.Content = specificationTextView;
                    // Adding the panel to the container is what displays it; nothing is shown if
                    // any earlier step threw.
                    app.DocumentConatainer.Add(itemForAnchorSpecText);
                }
            }
            catch (Exception ex)
            {
                // Failures are both logged and shown to the user together with the exception
                // message.
                _applicationLogger.ErrorAsync(@"Error while loading Anchor Specification - AnchorSpecificationMenuItem_Click", ex);
                WPFMessageBox.Show(LocalizedText.AnchorSpecificationHeading,
                    LocalizedText.SpecificationTextLoadingError, ex.Message.ToString(),
                    WPFMessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Opens the help document as a tab, or activates the existing one; it prefers the built-in
        /// PDF viewer and falls back to a web browser control.
        /// </summary>
        private void HelpPDFMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _applicationLogger.LogEvent("Help PDF button clicked.");
                var app = System.Windows.Application.Current.Windows[0] as MainWindow;

                // Like the anchor panel, the existing tab is found by Name and activated by its
                // localized caption.
                var listOfhelpDocumentTab =
                    (app.DocumentConatainer.Items.Where(x => x.Name == "HelpDocument")).ToList();

                if (listOfhelpDocumentTab.Count > 0)
                {
                    app.DocumentConatainer.Items.FirstOrDefault(p =>
                            p.TabCaption.ToString() == LocalizedText.HelpPDFMenuItem)
                        .IsActive = true;
                }
                else
                {
                    var itemForHelpDocument = new DevExpress.Xpf.Docking.DocumentPanel()
                    {
                        Caption = LocalizedText.HelpPDFMenuItem,
                        Name = "HelpDocument",
                        IsActive = true,
                        ShowCloseButton = true,
                        AllowFloat = false,
                        FloatOnDoubleClick = false,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                        VerticalContentAlignment = VerticalAlignment.Stretch,
                        HorizontalContentAlignment = HorizontalAlignment.Stretch
                    };
                    itemForHelpDocument.Appearance.Normal.TabBackgroundColor = Color.FromRgb(0X00, 0X00, 0X00);
                    itemForHelpDocument.Appearance.Active.TabBackgroundColor = Color.FromRgb(0xFE, 0xBD, 0x17);
                    itemForHelpDocument.Appearance.Active.Foreground = Brushes.Black;

                    // The frame is first given the help .docx view; its content is replaced below
                    // by whichever PDF display succeeds.
                    var frame = new Frame
                    {
                        Content = new GeneralNotes.View.GeneralNotes("TORMEREXHelp.docx"),
                        
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        BorderThickness = new Thickness(0)
                    };
                    // Resolves to the application folder followed by
                    // Resources\Documents\TORMEREXHelp.pdf.
                    var filePath = Path.Combine(Utilities.GetApplicationFolder(),@"Resources","Documents","TORMEREXHelp.pdf");
                    try
                    {
                        // Passes false to the viewer's constructor, then opens the file and starts
                        // with the document outline expanded.
                        PDFDocumentViewer viewer = new PDFDocumentViewer(false);
                        viewer.pdfViewer.OpenDocument(filePath);
                        viewer.pdfViewer.OutlinesViewerSettings.OutlinesViewerInitialState = DevExpress.Xpf.PdfViewer.PdfOutlinesViewerState.Expanded;
                        frame.Content = viewer;
                    }
                    catch (Exception exninForPDFOpen)
                    {
                        _applicationLogger.ErrorAsync(@"Error while opening PDF File", exninForPDFOpen);
                        var browser = new System.Windows.Controls.WebBrowser();
                        browser.Navigate(new Uri(filePath));
                        frame.Content = browser;
                    }

                    // Content is assigned only after the viewer choice is made, so the panel is
                    // added with its final content.
                    itemForHelpDocument.Content = frame;
                    
                    app.DocumentConatainer.Add(itemForHelpDocument);
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync(@"Error while loading Help PDF - HelpPDFMenuItem_Click()", ex);
                WPFMessageBox.Show(LocalizedText.HelpPDFHeading, LocalizedText.HelpPDFLoadingError,
                    ex.Message.ToString(), WPFMessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Schedules a single licence check 60 seconds after the call; the timer belongs to the
        /// calling thread's dispatcher, so the tick runs on that thread.
        /// </summary>
        public void ValidateLicenceKey()
        {
            DispatcherTimer timer;
            try
            {
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    timer = new DispatcherTimer();
                    timer.Interval = TimeSpan.FromSeconds(60);
                    // The lambda captures the local timer so the tick can stop it; the timer is
                    // stopped after the first tick whatever the outcome.
                    timer.Tick += (tickSender, tickArgs) =>
                    {
                        var applicationProfile = Globals.Default.ProfileInformation;
                        // Profiles without a licence key are never checked.
                        if (!string.IsNullOrEmpty(applicationProfile.LicenseKey))
                        {
                            // TimeSpan.Days counts whole days only: with an interval of 7, a last
                            // check 8 days ago triggers validation, while 7 days and 23 hours
                            // gives 7 and does not.
                            if (DateTime.Now.Subtract(applicationProfile.LastLicenseKeyCheck).Days > LicCheckIntervalinDays)
                            {
                                try
                                {
                                    ApplicationProfile obj = new ApplicationProfile();
                                    var requestHandler = new RequestHandler();
                                    var model = new LicenseKeyValidateRequest();                                    
                                    // A stored confirmation code is reused; only when none is
                                    // stored is a fresh GUID sent.
                                    model.ConfirmationCode = string.IsNullOrEmpty(applicationProfile.ConfirmationCode) ? Utilities.NewGuid().ToString() : applicationProfile.ConfirmationCode;
                                    model.MACId = Utilities.GetCpuId();
                                    model.LicenseKey = applicationProfile.LicenseKey;

                                    var jsonString = requestHandler.ValidateLicenseKey(model);

                                    // Only two results change the profile: OK whose body contains
                                    // SC4003, and BadRequest whose body contains EC4005. Any other
                                    // status or body leaves LastLicenseKeyCheck unchanged, so the
                                    // next call checks again.
                                    if (jsonString.StatusCode == HttpStatusCode.OK)
                                    {
                                        var applicationLicenceKeyValidityResult = jsonString.Content;

                                        if (applicationLicenceKeyValidityResult != null && applicationLicenceKeyValidityResult.Contains("SC4003"))
                                        {
                                            // A confirmed key records the check time and clears
                                            // the unauthorized flag, and the profile is saved
                                            // through the request handler.
                                            applicationProfile.LastLicenseKeyCheck = DateTime.Now;
                                            applicationProfile.IsUnAuthorizedAccess = false;
                                            requestHandler.SetApplicationProfileInformation(applicationProfile);
                                        }
                                    }
                                    else if (jsonString.StatusCode == HttpStatusCode.BadRequest)
                                    {
                                        var applicationLicenceKeyValidityResult = jsonString.Content;

                                        if (applicationLicenceKeyValidityResult != null && applicationLicenceKeyValidityResult.Contains("EC4005"))
                                        {
                                            // A rejected key is saved as unauthorized before the
                                            // user is told, so the flag persists even if the
                                            // application is not shut down.
                                            applicationProfile.LastLicenseKeyCheck = DateTime.Now;
                                            applicationProfile.IsUnAuthorizedAccess = true;
                                            requestHandler.SetApplicationProfileInformation(applicationProfile);
                                            // ExitApplication shows a modal message first, so the
                                            // trace below runs only after that message returns, if
                                            // the application is still running.
                                            ExitApplication();
                                            _applicationLogger.TraceAsync("Validatelicensekey(): \n User ID - " + applicationProfile.Id +
                                                                    "\n Activation date -" +
                                                                    applicationProfile.ActivationDate + "\n Unauthorized user - " +
                                                                    applicationProfile.IsUnAuthorizedAccess +
                                                                    "\n KeyIssueDate - " + applicationProfile.KeyIssueDate);
                                        }
                                    }                                    
                                }
                                catch (Exception exninLicKey)
                                {
                                    // Request failures are only logged; the timer is still stopped
                                    // because Stop sits outside this try.
                                    _applicationLogger.ErrorAsync(@"Error while calling api check licence key.", exninLicKey);
                                }
                            }
                        }
                        timer.Stop();

                    };
                    timer.Start();
                }
            }
            catch (Exception ex)
            {
                _applicationLogger.ErrorAsync(@"Error while Validating licence key.", ex);
            }
        }

        /// <summary>
        /// Tells the user the licence key is invalid and shuts down only when the message box
        /// returns Ok; any other result leaves the application running.
        /// </summary>
        private void ExitApplication()
        {
            if (WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText
                .LicenseKeyNotValid, WPFMessageBoxButtons.OK,
                WPFMessageBoxImage.Error) == WPFMessageBoxResult.Ok)
            {
                // The flag is set before Shutdown so that any window-closing logic reading it
                // during shutdown already sees it set.
                Globals.Default.closeAnyway = true;
                System.Windows.Application.Current.Shutdown();
            }
        }

        #endregion
        /// <summary>
        /// Reports this launch to the entry-check API after a 10 second delay and updates the
        /// update indicator from its answer; skipped in Beta or when offline.
        /// </summary>
        private void ApplicationGetKeeper()
        {
            try
            {
                if (ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    if (Utilities.IsActiveInternetConnection())
                    {

#pragma warning disable 618
                        // The delay runs on a pool thread, and the continuation is queued to the
                        // scheduler built from CustomSynchronizationContext.
                        Task.Factory.StartNew(() =>
                        {
                            Thread.Sleep(10000);

                        })
.ContinueWith(async t =>
{
    try
    {

        var doc = new ApplicationProfile();
        var token = new ApplicationAccessToken();
        var model = new ApplicationRequestCheckPointModel();
        var Request = new DALRONO.TORMEREX.Services.RequestHandler();
        // The stored ApplicationProfile JSON is the source of the user id and email; if it is
        // missing, empty, or lacks either value, nothing is sent.
        JsonData rec = new JsonDataRepository(false).GetJsonData(@"ApplicationProfile");

        if (rec != null)
        {
            if (rec != null && !string.IsNullOrEmpty(rec.JsonDataString))
            {
                var json = Newtonsoft.Json.JsonConvert.DeserializeObject<ApplicationProfile>(rec.JsonDataString);
                if (json != null && !string.IsNullOrEmpty(json.Id))
                {
                    if (json != null && !string.IsNullOrEmpty(json.PrimaryEmail))
                    {
                        model.UserId = json?.Id;
                        // The token request pairs the stored email with the password held in the
                        // in-memory profile information.
                        token = Request.GetAccessToken(json?.PrimaryEmail,
                        Globals.Default?.ProfileInformation?.Password);
                        if (token != null)
                        {
                            if (token?.ErrorMessage == null)
                            {
                                // Only a token without an error message is passed on; doc is
                                // filled by getProfileData, and the values below are read from it.
                                getProfileData(token, doc);
                            }
                        }
                        if(doc != null)
                        {
                            // The handler's access token comes from the profile data, so it stays
                            // unset if getProfileData was not called.
                            Request.AccessToken = doc.access_token;
                        }
                        if(doc != null)
                        {
                            model.ApplicationId = doc.ApplicationId;
                            model.NumberOfLaunches = doc.NoOfLaunches;
                            // The last date of use is always the moment of this call, not a stored
                            // value.
                            model.LastDateOfUse = DateTime.Now;
                            model.Email = json?.PrimaryEmail;
                        }                        
                        model.CurrentApplicationVerison = this.CurrentVersion.ToString();
                        // The running version and current system information are sent with every
                        // entry check.
                        model.SystemInformation = SystemInfo.BuildSystemInformation();
                        _applicationLogger?.InfoAsync($@"ApplicationEntryCheck API call started current application version :{model?.CurrentApplicationVerison} at :{System.DateTime.Now}");
                        var result = await Request.ApplicationEntryCheckAsync(model);
                        _applicationLogger?.InfoAsync($@"ApplicationEntryCheck API call completed with {result?.StatusCode}, at :{DateTime.Now}");
                        if (result.StatusCode == HttpStatusCode.OK)
                        {
                            // On success the user's stored version is updated before the response
                            // body is examined.
                            UpdateUserVersion(CurrentVersion, Request);
                            _applicationLogger?.InfoAsync($@"UpdateUserVersion API call completed at :{DateTime.Now}");
                            if (result.Content != null)
                            {
                                var data = Newtonsoft.Json.JsonConvert
                                    .DeserializeObject<ApplicationEntryCheckPointResponse>(result.Content);
                                // Comparing with true also treats a missing value as no update,
                                // which clears _isUpdateAvailable, the same flag
                                // ShowAppUpdateIndicator sets.
                                if (data.IsApplicationUpdateAvailable == true)
                                {
                                    // The indicator is changed from this continuation, so it
                                    // relies on the scheduler running on a thread that may access
                                    // the control.
                                    ImgUpdateIndicator.Visibility = Visibility.Visible;
                                    _isUpdateAvailable = true;
                                }
                                else
                                {
                                    _isUpdateAvailable = false;
                                }
                            }
                        }
                        else if (result.StatusCode == HttpStatusCode.BadRequest && result.Content != null && result.Content.Contains("EC5006"))
                        {
                            _applicationLogger?.InfoAsync($@"Error while application entry check");
                        }
                    }
                }
            }
        }
    }
    catch (Exception ex)
    {
        _applicationLogger?.ErrorAsync(@"Error occurred during application entry check", ex);
    }
}, CustomSynchronizationContext.GetSynchronizationContext());
#pragma warning restore 618
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures raised before the task is scheduled, such as in the
                // configuration or connection checks.
                _applicationLogger.ErrorAsync(@"Error occurred during application entry check", ex);
            }
        }
    }
}
