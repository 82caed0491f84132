/*
 * Holds the signed-in user's name and email for a profile area and derives initials, a display
 * name and a tooltip from them. The constructor fills the fields from the in-memory profile in
 * Globals. If that profile is missing or has neither email nor username, it reads the stored JSON
 * copy instead and caches it back into Globals. It then subscribes to "ProfileChanged" messages so
 * later profile updates refresh the same fields. A command opens a modal profile window, and
 * INotifyDataErrorInfo reports errors from a per-property dictionary.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.Utility;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.UIPresentation.Base;
using DALRONO.TORMEREX.UIPresentation.UserControls.TORMEREXLogin.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Fires PropertyChanged from every name setter, and the setters also announce the derived
    /// properties, so bindings to initials or the full name refresh.
    /// </summary>
    public class TORMEREXUserDetailsViewModel : LoggingViewModelBase, INotifyPropertyChanged, INotifyDataErrorInfo
    {

        #region Private varaibles

        private string? _fname;
        private string? _lastName;
        private string? _primaryEmail;
        private string? _profileInitails;
        private string? _profileName;
        private string? _profilTooplip;
        private Visibility _profileVisibility;

        #endregion

        #region Events
        /// <summary>
        /// The empty lambda means the event delegate is never null, so it can be invoked without a
        /// null check.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = (a, b) => { };

        #endregion

        #region Properties
        /// <summary>
        /// Maps a property name to its list of validation messages; GetErrors and HasErrors both
        /// read this dictionary.
        /// </summary>
        private ConcurrentDictionary<string, List<string>> _PropertyErrors = new ConcurrentDictionary<string, List<string>>();

        #endregion

        #region Constructor

        /// <summary>
        /// TORMEREX User details view model constructor
        /// </summary>
        /// <param name="logger">logger text file to save message in log text</param>
        public TORMEREXUserDetailsViewModel(IApplicationLogger logger) : base(logger)
        {
            // The properties are filled before the subscription below, so the first message only
            // updates values that are already set.
            InitializeCommands();
            // The Unregister call and then Register use the same "OnProfileChange" key, so a
            // registration left under that key is removed before this instance's handler is added.
            Messenger.Default.Unregister("ProfileChanged", "OnProfileChange");
            Messenger.Default.Register<ApplicationProfile>("ProfileChanged", OnProfileChange, "OnProfileChange");
        }

        /// <summary>
        /// A null profile is ignored. Otherwise the three setters run, and the derived properties
        /// are raised by name because they have no backing setters of their own in this path.
        /// </summary>
        public void OnProfileChange(ApplicationProfile obj)
        {
            if (obj != null)
            {
                FirstName = obj.FirstName;
                LastName = obj.LastName;
                PrimaryEmail = obj.PrimaryEmail;
                RaisePropertyChanged("ProfileInitails");
                RaisePropertyChanged("ProfileName");
                RaisePropertyChanged("PrimaryEmail");
            }
        }


        #endregion

        #region Commands

        public ICommand OpenProfileInfoButtonCommand { get; set; }

        /// <summary>
        /// Initialize the TORMEREXUserDetails command actions
        /// </summary>
        private void InitializeCommands()
        {
            try
            {
                // The second lambda always returns true, so the button is always enabled; the name
                // string is passed to CreateCommand with the actions.
                OpenProfileInfoButtonCommand = CreateCommand((Action)(() =>
                {
                    OnOpenProfileInfoButtonClick();
                }),
               () =>
               {
                   return true;
               }, "OpenProfileInfoButtonCommand");

                // Load user profile if not already loaded
                var profile = Globals.Default.ProfileInformation;

                // If in-memory profile is missing or empty, try to load from SQLite
                if (profile == null || (string.IsNullOrEmpty(profile.PrimaryEmail) && string.IsNullOrEmpty(profile.Username)))
                {
                    // This is only reached when Globals has no usable profile. The stored
                    // "ApplicationProfile" record is read and skipped when it is null or its JSON
                    // text is blank.
                    var repository = new JsonDataRepository(false);
                    var jsonData = repository.GetJsonData("ApplicationProfile");
                    if (jsonData != null && !string.IsNullOrWhiteSpace(jsonData.JsonDataString))
                    {
                        try
                        {
                            // If deserialization throws, the error is logged and profile keeps its
                            // earlier value, which may still be null or the empty in-memory
                            // profile.
                            profile = Newtonsoft.Json.JsonConvert.DeserializeObject<ApplicationProfile>(jsonData.JsonDataString);
                            if (profile != null)
                            {
                                // Caching the restored profile means later readers of Globals,
                                // including OnOpenProfileInfoButtonClick, see it without another
                                // read.
                                Globals.Default.ProfileInformation = profile;
                            }
                        }
                        catch (Exception deserEx)
                        {
                            Logger.ErrorAsync("Failed to deserialize ProfileInformation from SQLite JSON: ", deserEx);
                        }
                    }
                }

                if (profile != null)
                {
                    // Each field falls back to the Globals copy and then to "-". For example, with
                    // profile.FirstName "" and a global FirstName of null, the result is "-". If
                    // the global value is "" the result stays "", because ?? replaces only null.
                    FirstName = !string.IsNullOrEmpty(profile.FirstName) ? profile.FirstName : (Globals.Default?.ProfileInformation?.FirstName ?? "-");
                    LastName = !string.IsNullOrEmpty(profile.LastName) ? profile.LastName : (Globals.Default?.ProfileInformation?.LastName ?? "-");
                    PrimaryEmail = !string.IsNullOrEmpty(profile.PrimaryEmail) ? profile.PrimaryEmail : (Globals.Default?.ProfileInformation?.PrimaryEmail ?? "-");
                    Logger.DebugAsync($"User details - FirstName: {FirstName}, LastName: {LastName}, Email: {PrimaryEmail}");
                }
                else
                {
                    // Ensure properties are not null even when profile is null
                    FirstName = "-";
                    LastName = "-";
                }
            }
            catch (Exception ex)
            {
                // Because the command is created first, it stays usable even if loading the
                // profile throws here.
                Logger.ErrorAsync($"Error while {nameof(InitializeCommands)} method : ", ex);
            }
        }

        private bool CanOpenProfileInfo(object obj)
        {
            return true;
        }

        /// <summary>
        /// Does nothing when Globals has no profile. Otherwise it builds a borderless,
        /// non-resizable window that sizes to its content, is centered on the screen and is owned
        /// by the main window.
        /// </summary>
        private void OnOpenProfileInfoButtonClick()
        {
            try
            {
                if (Globals.Default.ProfileInformation != null)
                {
                    // The icon URI is built by appending an images path to the application folder
                    // returned here.
                    string imagePath = Utilities.GetApplicationFolder();
                    var profileWindow = new Window()
                    {
                        // Create instance of model
                        Content = ServiceLocator.GetRequiredService<ProfileInformation>(),
                        WindowStartupLocation = WindowStartupLocation.CenterScreen,
                        WindowStyle = WindowStyle.None,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        ResizeMode = ResizeMode.NoResize,
                        Owner = Application.Current.MainWindow,
                        Icon = new BitmapImage(new Uri(imagePath + "/Images/braterio-icon_fav.png", UriKind.RelativeOrAbsolute)),
                        Title = LocalizedText.ProfileInformation,
                    };
                    // ShowDialog blocks until the profile window is closed. Any failure while
                    // building or showing it falls into the catch, which logs it and shows an OK
                    // alert.
                    profileWindow.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Logger.ErrorAsync($"Error while loading user profile-info button click - OnOpenProfileInfoButtonClick()", ex);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.LoadingError
                                                    , WPFMessageBoxButtons.OK
                                                    , WPFMessageBoxImage.Alert);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// The setter raises PropertyChanged even when the value is unchanged, so each assignment
        /// triggers a binding refresh.
        /// </summary>
        public string? FirstName
        {
            get { return _fname; }
            set
            {
                if (value != _fname)
                    _fname = value;
                this.RaisePropertyChanged("FirstName");
            }
        }
        public string? LastName
        {
            get { return _lastName; }
            set
            {
                if (value != _lastName)
                    _lastName = value;
                this.RaisePropertyChanged("LastName");
            }
        }

        public string? PrimaryEmail
        {
            get { return _primaryEmail; }
            set
            {
                if (value != _primaryEmail)
                    _primaryEmail = value;
                this.RaisePropertyChanged("PrimaryEmail");
            }
        }
        /// <summary>
        /// The getter takes the first character of each name and stores the result before returning
        /// it, for example "Jo" and "Lee" give "JL". It returns null when either name is null.
        /// </summary>
        public string? ProfileInitails
        {
            get
            {
                if (FirstName != null && LastName != null)
                {
                    _profileInitails = FirstName[0].ToString() + LastName[0].ToString();
                    return _profileInitails;
                }
                return null;
            }
            set
            {
                if (value != _fname || value != _lastName)
                    _profileInitails = value;
                this.RaisePropertyChanged("ProfileInitails");
            }
        }

        /// <summary>
        /// The getter joins the names with a space on each read. A null name becomes an empty
        /// string, so FirstName "A" with LastName null gives "A ".
        /// </summary>
        public string? ProfileName
        {
            get
            {
                _profileName = FirstName + " " + LastName;
                return _profileName;
            }
            set
            {
                if (value != _fname || value != _lastName)
                    _profileName = value;
                this.RaisePropertyChanged("ProfileName");
            }
        }

        /// <summary>
        /// Built as first name, space, last name, space, then the localized signed-in text; null
        /// unless both names are non-null.
        /// </summary>
        public string? ProfilTooplip
        {
            get
            {
                if (FirstName != null && LastName != null)
                {
                    _profilTooplip = FirstName + " " + LastName + " " + LocalizedText.IsSignedin;
                    return _profilTooplip;
                }
                return null;
            }
            set
            {
                if (value != _fname || value != _lastName)
                    _profilTooplip = value;
                this.RaisePropertyChanged("ProfilTooplip");
            }
        }

        /// <summary>
        /// Each read sets the backing field to Visible before returning it.
        /// </summary>
        public Visibility ProfileVisibility
        {
            get
            {
                _profileVisibility = Visibility.Visible;
                return _profileVisibility;
            }
            set
            {
                _profileVisibility = value;
                this.RaisePropertyChanged("ProfileVisibility");
            }
        }

        #endregion

        #region NotificationProperty changed
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// The event is raised only when at least one handler is attached.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        /// <summary>
        /// Returns the stored message list for a known property name and null for any other name.
        /// </summary>
        public IEnumerable? GetErrors(string propertyName)
        {
            if (_PropertyErrors.ContainsKey(propertyName))
            {
                return _PropertyErrors[propertyName];
            }

            // If no errors are found, return null. This will tell WPF that there are no errors and it can continue
            return null!;
        }

        /// <summary>
        /// WPF queries this to decide whether the view shows an error state.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // If the number of properties with errors is greater then 0 (zero), return true. The view can't be
                // saved if there are validation errors
                return PropertyErrorsPresent();
            }
        }

        /// <summary>
        /// The loop stops at the first key whose list is non-null, so the cost depends only on how
        /// soon such a key is found.
        /// </summary>
        private bool PropertyErrorsPresent()
        {
            bool _propertyErrorsPresent = false;

            // Loop over all of the properties that have current errors
            foreach (var _propertyKeys in _PropertyErrors.Keys)
            {
                // if the property has one or more 1 validation errors, then we set _propertyErrorsPresent to true
                if (_PropertyErrors[_propertyKeys] != null)
                {
                    _propertyErrorsPresent = true;
                    break;
                }
            }

            // Return true if there is at least one validation error, false if there is not
            return _propertyErrorsPresent;
        }
    }

}
