/*
 * Builds the About panel. On construction it resolves a logger and its AboutViewModel from the
 * service locator. It then writes a version line from the deployment or configured version,
 * followed by the view model's build metadata. Three click handlers each log the action first. One
 * opens the privacy-policy address externally and closes the window; one opens a localized license
 * PDF as a docked tab in the main window; one starts a mail link. Errors in the two document
 * handlers are logged and shown in a message box, while errors in the constructor and the mail
 * handler are only logged.
 */
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.Core;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using DALRONO.TORMEREX.UIPresentation.UserControls.PDFViewer;
using DALRONO.TORMEREX.UIPresentation.Utility;
using DALRONO.TORMEREX.UIPresentation.Base;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public partial class About : UserControl
    {
        /// <summary>
        /// Resolved once in the constructor from the service locator and used by every handler to
        /// log the user action and any failure.
        /// </summary>
        private IApplicationLogger applicationLogger;
        public virtual Stream PdfStream { get; set; }

        /// <summary>
        /// Public, mutable address handed to the shell by PrivacyPolicy_Click; whatever is assigned
        /// here is what gets opened.
        /// </summary>
        public string urlPrivacyPolicy = "http://anchors.vendor.example/anchors/legal/privacy_policy.php";

        public About()
        {
            InitializeComponent();

            // Resolve application logger via DI
            applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

            // Resolve AboutViewModel via DI
            this.DataContext = ServiceLocator.GetRequiredService<AboutViewModel>();

            // Version text is built inside a try, so a failure here is only logged and the control
            // still appears with whatever text was already set.
            try
            {
                // A network-deployed (ClickOnce) install reports the deployment's version; any
                // other install falls back to the configured application version.
                if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
                    textBlockVersion.Text = LocalizedText.Version + System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
                else
                    textBlockVersion.Text = LocalizedText.Version + Globals.Default.ApplicationVersion;

                // Append build metadata if available
                var aboutVM = this.DataContext as AboutViewModel;
                // Metadata is appended after a " | " separator only when the view model cached a
                // non-blank string, so a plain version line stays as it is.
                if (aboutVM != null && !string.IsNullOrWhiteSpace(aboutVM.BuildMetadataInfo))
                {
                    textBlockVersion.Text += " | " + aboutVM.BuildMetadataInfo;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in AboutTORMEREX Constructor", ex);
            }

        }

        public void PrivacyPolicy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("User opened the Privacy Policy.");

                // Process.Start passes the address to the shell's default handler; the About
                // window closes only if that call returns, otherwise the catch shows the exception
                // text in a message box.
                Process.Start(urlPrivacyPolicy);
                Window.GetWindow(this).Close();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while displaying privacy policy.pdf", ex);
                string exception = ex.Message.ToString();
                WPFMessageBox.Show(LocalizedText.PrivacyPolicy, LocalizedText.DocLoadError, exception, WPFMessageBoxButtons.OK);
            }
        }

        private void EndUserLicense_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("User opened the EndUserLicense.");

                string FilePath = Utilities.GetApplicationFolder();
                // The license PDF for the current culture is used when it exists, else the EN_US
                // one. The existence test resolves the relative path against the process working
                // directory, while the chosen path is appended to the application folder to form
                // the path opened below.
                string file = File.Exists(Path.GetFullPath(".\\Resources\\Documents\\LicenseE_" + Globals.Default.CurrentCulture.ToString() + ".pdf")) ? @"\Resources\Documents\LicenseE_" + Globals.Default.CurrentCulture.ToString() + ".pdf" : @"\Resources\Documents\LicenseE_" + Cultures.EN_US.ToString() + ".pdf";
                string webIp = FilePath + file;

                // The first entry of the application's window list is taken as the main window
                // that hosts the document tabs.
                MainWindow mainWindow = Application.Current.Windows[0] as MainWindow;
                // An already open license tab is reactivated instead of adding a second panel; the
                // check matches the panel name, while the activation looks the panel up by its
                // localized caption.
                if (mainWindow.DocumentConatainer.Items.Where(x => (x.Name) == "EndUserLicense").ToList().Count > 0)
                {
                    mainWindow.DocumentConatainer.Items.FirstOrDefault(p => p.TabCaption.ToString() == LocalizedText.EndUserLicense).IsActive = true;
                }
                else
                {
                    // The new panel is closable and fixed in the dock with no floating. Its tab
                    // background is black when inactive; when active it uses the given RGB
                    // background with black text.
                    DevExpress.Xpf.Docking.DocumentPanel dp = new DevExpress.Xpf.Docking.DocumentPanel();
                    dp.Caption = LocalizedText.EndUserLicense;
                    dp.Name = "EndUserLicense";
                    dp.IsActive = true;
                    dp.ShowCloseButton = true;
                    dp.AllowFloat = false;
                    dp.FloatOnDoubleClick = false;
                    dp.Appearance.Normal.TabBackgroundColor = System.Windows.Media.Color.FromRgb(0, 0, 0);
                    dp.Appearance.Active.TabBackgroundColor = System.Windows.Media.Color.FromRgb(254, 189, 23);
                    dp.Appearance.Active.Foreground = Brushes.Black;

                    Frame frame = new Frame();
                    // The PDF viewer is tried first; if opening the file throws, the error is
                    // logged and the same path is shown in a WebBrowser through a Uri built from
                    // it.
                    try
                    {
                        PDFDocumentViewer viewer = new PDFDocumentViewer();
                        viewer.pdfViewer.OpenDocument(webIp);
                        frame.Content = viewer;
                    }
                    catch (Exception ex)
                    {
                        applicationLogger.ErrorAsync("Error while displaying privacy policy.pdf", ex);
                        // Retry with Web browser.
                        System.Windows.Controls.WebBrowser webBrowser = new System.Windows.Controls.WebBrowser();
                        webBrowser.Navigate(new Uri(webIp));
                        frame.Content = webBrowser;
                    }

                    dp.Content = frame;
                    mainWindow.DocumentConatainer.Add(dp);
                }
                // Runs both after reactivating an existing tab and after adding a new one, closing
                // the window that hosts this control.
                Window.GetWindow(this).Close();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while displaying Licence.pdf", ex);
                string exception = ex.Message.ToString();
                WPFMessageBox.Show(LocalizedText.EndUserLicence, LocalizedText.DocLoadError, exception, WPFMessageBoxButtons.OK);
            }
        }

        private void SupportEmail_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                applicationLogger.LogEvent("User clicked Support Email link.");

                // Failures here are only logged, with no message box, and the About window stays
                // open.
                Process.Start("mailto:support@vendor.example");
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while Support Email Click", ex);
            }
        }
    }
}
