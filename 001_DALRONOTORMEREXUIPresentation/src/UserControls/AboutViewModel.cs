/*
 * Backs the About panel. Its constructor sets up close and drag commands and caches a
 * build-metadata line assembled from compile-time constants. It then fills LicenseInfo from the
 * license key in the global profile, or with a not-registered message. Both commands act on
 * whichever application window is currently active, so they reach the window hosting the panel
 * only while it has focus.
 */
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.Utility;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    public class AboutViewModel : LoggingViewModelBase, INotifyPropertyChanged
    {
        private const string GitBranch = "";
        private const string GitPrNumber = "";
        private const string GitCommitSha = "";
        private const string GitBuildDate = "";

        private string _licenseInfo;
        /// <summary>
        /// Set once by the constructor and read by the About control, which appends it to its
        /// version line when non-blank.
        /// </summary>
        public string BuildMetadataInfo { get; private set; }

        /// <summary>
        /// Constructor with DI-injected logger.
        /// </summary>
        /// <param name="logger">Application logger interface.</param>
        public AboutViewModel(IApplicationLogger logger) : base(logger)
        {
            InitializeCommands();
            
            // Compute build metadata info once in constructor (cached)
            BuildMetadataInfo = GetBuildMetadataInfo();
            
            // A null license key and any exception while reading the profile, such as a null
            // ProfileInformation, both leave LicenseInfo as the not-registered message; only the
            // exception is logged.
            try
            {
                if (Globals.Default.ProfileInformation.LicenseKey != null)
                {
                    string disp_key = Globals.Default.ProfileInformation.LicenseKey.ToString();
                    // The localized LicenseInfo text is used as a format string that receives the
                    // key's string form as its only argument.
                    LicenseInfo = string.Format(LocalizedText.LicenseInfo, disp_key);
                }
                else
                    LicenseInfo = LocalizedText.ApplicationRegisterError;
            }
            catch (Exception ex)
            {
                LicenseInfo = LocalizedText.ApplicationRegisterError;
                logger.ErrorAsync("Error AboutVM - Application is not registered!", ex);
            }
        }

        public ICommand CloseButtonCommand { get; set; }
        public ICommand DragCommand { get; set; }

        private void InitializeCommands()
        {
            Logger.DebugAsync("Initializing commands for About",
                new System.Collections.Generic.Dictionary<string, object>
                {
                    ["ViewModelType"] = GetType().FullName
                });

            // Built through the base class's CreateCommand, passing its name; it is always
            // executable.
            CloseButtonCommand = CreateCommand(
                () =>
                {
                    OnCloseButtonClick();
                },
                () => true,
                nameof(CloseButtonCommand)
            );

            // DragCommand intentionally kept as CustomCommand (simple UI-only operation)
            DragCommand = new CustomCommand(this.OnDragClick, this.CanDrag);

            Logger.DebugAsync("Commands initialized successfully");
        }

        private bool CanDrag(object obj)
        {
            return true;
        }

        private void OnDragClick(object obj)
        {
            try
            {
                // SingleOrDefault returns null when no window is active, which ends the call
                // quietly; if more than one window reports active it throws, and the catch logs
                // that.
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if(window is null)
                    return;

                // DragMove throws unless the left mouse button is down; that case also lands in
                // the catch and is logged.
                window.DragMove();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while drag in AboutVM", ex);
            }
        }

        private void OnCloseButtonClick()
        {
            try
            {
                // Closes whichever single window is active, which is the About window only while
                // it has focus.
                var window = Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
                if (window is null)
                    return;
                window.Close();
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync("Error while close in AboutVM", ex);
            }
        }

        /// <summary>
        /// Gets formatted build metadata string from branch, PR number, commit and build date.
        /// Returns empty if no metadata is available.
        /// </summary>
        private static string GetBuildMetadataInfo()
        {
            // Each non-blank value adds one labeled part, in the order branch, PR, commit, date;
            // blank values add nothing.
            var parts = new System.Collections.Generic.List<string>();

            if (!string.IsNullOrWhiteSpace(GitBranch))
                parts.Add("Branch: " + GitBranch);

            if (!string.IsNullOrWhiteSpace(GitPrNumber))
                parts.Add("PR: #" + GitPrNumber);

            if (!string.IsNullOrWhiteSpace(GitCommitSha))
            {
                // Worked example: a 40-character SHA keeps only its first 7 characters, while a
                // SHA of 7 or fewer characters is kept whole.
                string shortSha = GitCommitSha.Length > 7
                    ? GitCommitSha.Substring(0, 7)
                    : GitCommitSha;
                parts.Add("Commit: " + shortSha);
            }

            if (!string.IsNullOrWhiteSpace(GitBuildDate))
                parts.Add(GitBuildDate);

            // With branch "main" and a SHA starting abc1234 set and the other values blank, the
            // result is "Branch: main | Commit: abc1234"; with none set it is an empty string.
            return string.Join(" | ", parts);
        }

        #region PropertyChanges

        public String LicenseInfo
        {
            get
            {
                return _licenseInfo;
            }
            set
            {
                if (value != _licenseInfo)
                {
                    _licenseInfo = value;
                }
                // PropertyChanged is raised on every assignment, even when the stored value did
                // not change.
                RaisePropertyChanged("LicenseInfo");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
