using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Windows;
using System.Xml;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;

namespace DALRONO.TORMEREX.AutoUpdate
{
    public enum RemindLaterFormat
    {
        Minutes,
        Hours,
        Days
    }

    /// <summary>
    /// Checks the update feed (UpdateCheckURL: an XML "item" element with "version" and "url") and
    /// installs a newer version: it downloads the installer, starts it and closes the program.
    /// </summary>
    public static class AutoUpdater
    {
        private static string _feedUrl;

        /// <summary>
        /// Set at start-up when the user accepted the forced update of an older version.
        /// </summary>
        public static bool isForceInstall;
        public static bool ShowSkipButton = true;
        public static bool ShowRemindLaterButton = true;
        public static bool LetUserSelectRemindLater = true;
        public static bool ReportErrors;
        public static RemindLaterFormat RemindLaterTimeSpan = RemindLaterFormat.Days;
        public static int RemindLaterAt = 2;

        /// <summary>
        /// True when a downloaded installer waits at UpdateLocation for the next start.
        /// </summary>
        public static bool UpdateDuringNextLaunch { get; private set; }
        public static string UpdateLocation { get; private set; }

        /// <summary>
        /// Offers the feed's version when it is newer than the running one.
        /// </summary>
        public static void Start(string feedUrl)
        {
            _feedUrl = feedUrl;
            try
            {
                ReadFeed(feedUrl, out Version latestVersion, out string installerUrl);
                if (latestVersion == null || latestVersion <= Assembly.GetEntryAssembly().GetName().Version)
                {
                    if (ReportErrors)
                    {
                        WPFMessageBox.Show("Update", "You are using the latest version.", WPFMessageBoxButtons.OK, WPFMessageBoxImage.Information);
                    }
                    return;
                }
                if (WPFMessageBox.Show("Update", "Version " + latestVersion + " is available. Install it now?", WPFMessageBoxButtons.YesNo) == WPFMessageBoxResult.Yes)
                {
                    DownloadAndInstall(installerUrl);
                }
            }
            catch (Exception ex)
            {
                if (ReportErrors)
                {
                    WPFMessageBox.Show("Update", "The update check failed: " + ex.Message, WPFMessageBoxButtons.OK, WPFMessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Installs the feed's version without asking again.
        /// </summary>
        public static void ForceInstallDownloadUpdate()
        {
            ReadFeed(_feedUrl ?? ConfigurationManager.AppSettings["UpdateCheckURL"], out _, out string installerUrl);
            DownloadAndInstall(installerUrl);
        }

        private static void ReadFeed(string feedUrl, out Version latestVersion, out string installerUrl)
        {
            latestVersion = null;
            installerUrl = null;
            XmlDocument feed = new XmlDocument();
            feed.Load(feedUrl);
            foreach (XmlNode item in feed.SelectNodes("item"))
            {
                if (item.SelectSingleNode("version") is XmlNode version)
                {
                    latestVersion = new Version(version.InnerText);
                    installerUrl = item.SelectSingleNode("url")?.InnerText;
                }
            }
        }

        private static void DownloadAndInstall(string installerUrl)
        {
            if (string.IsNullOrEmpty(installerUrl))
            {
                throw new InvalidOperationException("The update feed names no installer.");
            }
            UpdateLocation = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(installerUrl).LocalPath));
            using (HttpClient client = new HttpClient())
            {
                File.WriteAllBytes(UpdateLocation, client.GetByteArrayAsync(installerUrl).GetAwaiter().GetResult());
            }
            UpdateDuringNextLaunch = true;
            Process.Start(new ProcessStartInfo(UpdateLocation) { UseShellExecute = true });
            UpdateDuringNextLaunch = false;
            Application.Current?.Dispatcher.Invoke(() => Application.Current.Shutdown());
        }
    }
}
