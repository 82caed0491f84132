/*
 * Decides at startup whether the application may go on running, and builds the version label it
 * shows. CheckAndForceInstallation first requires the data file and an interop assembly to exist
 * next to the program. Outside the Beta environment, it then compares the running assembly version
 * with the version read from the configured update XML. If that version is newer, it asks the user
 * whether to update. A true result means start normally; false means stop, either after the update
 * has been handed to AutoUpdater or after a refusal. The shared static fields hold the compared
 * versions and the file-check result between calls.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Deployment.Application;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using DevExpress.Xpf.Core;
using System.Diagnostics;
using System.Xml;
using DALRONO.TORMEREX.AutoUpdate;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.UIPresentation
{
    /// <summary>
    /// Interaction logic for EntryPoint class
    /// </summary>
    public static class EntryPoint
    {
        /// <summary>
        /// Set only by CheckAndForceInstallation; LatestVersion stays null until an update document
        /// supplies a version node.
        /// </summary>
        public static Version CurrentVersion, LatestVersion;
        /// <summary>
        /// Resolved once when the class is first used, so it always points at the entry
        /// executable's folder, not the working directory.
        /// </summary>
        private static string  _getAssemblyLocation = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        private static string _drivename, _installedpath, _modifiedInstalledPath;
        /// <summary>
        /// Starts true and is only ever cleared, so after one failed file check every later call in
        /// the same process returns false.
        /// </summary>
        private static bool _isAllNecessaryFilesAvailable = true;
        /// <summary>
        /// Resolved again on each access from the service locator, so logging fails if the logger
        /// has not been registered before these methods run.
        /// </summary>
        static IApplicationLogger applicationLogger => ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Gets current application version
        /// </summary>
        /// <returns></returns>
        public static string GetVersion()
        {
            // A ClickOnce deployment reports its deployment version unbracketed, while a local run
            // reports the assembly version wrapped as "[v x.y.z.w]".
            string version = ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString() : $"[v {Assembly.GetEntryAssembly().GetName().Version.ToString()}]";

            // When the version text matches this pattern, only the second capture group is kept
            // and re-wrapped in the bracketed label form.
            Regex rx = new Regex("(https://urldefense.com/v3/__http://)([0-9].[0-9].[0-9].[0-9])([^/]*)$");
            Match match = rx.Match(version);
            if (match.Success && match.Groups.Count > 3)
            {
                version = $"[v {match.Groups[2].Value}]";
            }

            return version;
        }

        /// <summary>
        /// Checks the installation and offers a forced update when a newer version is available
        /// </summary>
        public static bool CheckAndForceInstallation()
        {
            // Logs the same label that GetVersion builds, so log entries match what the user sees.
            applicationLogger.InfoAsync("Force installation : Application version",
                new Dictionary<string, object> { { "ApplicationVersion", GetVersion().ToString() } });

            try
            {
                // Check if all the source files are available
                if (!File.Exists(Path.Combine(Globals.Default.SdfFilePath, Globals.Default.SdfFileName)) ||
                    !File.Exists(Path.Combine(_getAssemblyLocation, @"System.Windows.Interactivity.dll")))
                {
                    // A missing data file or a missing interop assembly is treated as a broken
                    // install, and startup stops before any update check.
                    _isAllNecessaryFilesAvailable = false;
                }
                if (_isAllNecessaryFilesAvailable == false)
                {
                    // Show faulty installation message
                    System.Windows.Forms.MessageBox.Show(LocalizedText.FaultyInstallationMessage, LocalizedText.FaultyInstallationTitle, MessageBoxButtons.OK);
                    return false;
                }

                // Non-Beta builds check for updates over the network; Beta builds only go through
                // the cut-off check below.
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] != "Beta")
                {
                    CurrentVersion = new Version(Assembly.GetExecutingAssembly().GetName().Version.ToString());

                    Regex rx = new Regex("(https://urldefense.com/v3/__http://)([0-9].[0-9].[0-9].[0-9])([^/]*)$");
                    // Uses the same pattern as GetVersion, so a matching version is reduced to its
                    // second capture group before it is compared.
                    Match match = rx.Match(CurrentVersion.ToString());
                    if (match.Success && match.Groups.Count > 3)
                    {
                        CurrentVersion = new Version(match.Groups[2].Value);
                    }

                    XmlDocument xmlDocument = new XmlDocument();
                    // Loading from the configured address is the step that can throw a
                    // WebException, which the outer catch logs before it lets startup continue.
                    xmlDocument.Load(ConfigurationManager.AppSettings["UpdateCheckURL"]);

                    // Each item node that has a version child overwrites LatestVersion, so the
                    // last one read wins.
                    foreach (var item in xmlDocument.SelectNodes("item"))
                    {
                        XmlNode node = ((XmlNode)item).SelectSingleNode("version");
                        if (node != null)
                            LatestVersion = new Version(node.InnerText);
                    }

                    if (CurrentVersion < LatestVersion)
                    {
                        WPFMessageBoxResult result = WPFMessageBox.Show(LocalizedText.VersionConfirmation, LocalizedText.InformationText + LocalizedText.Version.ToLower() + " " + CurrentVersion?.ToString() + " " + LocalizedText.VersionInstalled + " " + LatestVersion?.ToString() + " " + LocalizedText.VersionUpdate, WPFMessageBoxButtons.YesNo);

                        switch (result)
                        {
                            case WPFMessageBoxResult.Yes:
                                // The flag is set before the instance check, so it stays true even
                                // when the download is skipped.
                                AutoUpdater.isForceInstall = true;
                                //multiple instance check before update
                                if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)).Where(x => x.MainWindowTitle == ConfigurationManager.AppSettings["Environment"]).Count() > 1)
                                {
                                    // Reached when more than one process with this executable's
                                    // name has the configured environment as its window title; the
                                    // update is not started then.
                                    WPFMessageBox.Show(LocalizedText.MultipleInstanceAlert);

                                }
                                else
                                {
                                    AutoUpdater.ForceInstallDownloadUpdate();
                                }

                                // Accepting the update always stops this launch, whether the
                                // download started or the multiple-instance alert was shown.
                                return false;
                            case WPFMessageBoxResult.No:

                                //set false for force install
                                AutoUpdater.isForceInstall = false;
                                // Declining falls through to return true, so the outdated version
                                // keeps running.
                                break;

                            case WPFMessageBoxResult.Cancel:
                                AutoUpdater.isForceInstall = false;
                                return false;
                            default:
                                AutoUpdater.isForceInstall = false;
                                return false;
                        }
                    }
                    return true;
                }
                //check version for beta
                if (System.Configuration.ConfigurationManager.AppSettings["Environment"] == "Beta")
                {
                    DateTime oldVersionCutOffDate = DateTime.Parse("2024-01-01");
                    // Once today reaches the fixed cut-off, Beta builds refuse to start; before
                    // it, they go on to the normal true result.
                    if (DateTime.Today >= oldVersionCutOffDate)
                    {
                        WPFMessageBox.Show(LocalizedText.ZalleVo, "The current version of TORMEREX BETA is no longer supported. Please get the latest public version from https://downloads.example/", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
                        return false;
                    }
                }
            }
            catch (WebException e)
            {
                applicationLogger.ErrorAsync("Unable to check for updates. Check your internet connection. Exception: ", e);
                // Timeouts and closed connections are only logged, and startup still continues.
                if (e.Status == WebExceptionStatus.Timeout || e.Status == WebExceptionStatus.ConnectionClosed)
                {
                    // ignore if the web exception occur becasue of the timeout
                    applicationLogger.ErrorAsync("Unable to check for updates. Connection timeout", e);
                }
                if (e.Status == WebExceptionStatus.TrustFailure || e.Status == WebExceptionStatus.ConnectFailure)
                {
                    applicationLogger.ErrorAsync("Unable to check for updates. Connection failure/Trust failure", e);
                }


            }
            catch (Exception ex)
            {
                // Any other failure, such as malformed XML or an unparsable version string, is
                // logged and treated like a successful check.
                applicationLogger.ErrorAsync("Exception: ", ex);
            }
            // Reached after a passing Beta check or after an exception, and both cases allow
            // startup.
            applicationLogger.InfoAsync("Force installation check ends: ", null);
            return true;

        }
    }
}
