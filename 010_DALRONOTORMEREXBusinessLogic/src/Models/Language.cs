/*
 * Loads the selectable languages from the user repository and maps each one to a Language with its
 * id, English name and a name resolved for the current culture. GetLanguages resolves the static
 * repository on its first call. Unlike the other lookup models, the constructor does not touch the
 * repository. Each setter notifies on every assignment.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Security.Policy;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
namespace DALRONO.TORMEREX.BusinessLogic.Models
{   /// <summary>
    /// Represents a Language with Name, LanguageID, and English Name.
    /// </summary>
    [Serializable]
    public class Language : INotifyPropertyChanged
    {
        /// <summary>
        /// Kept empty, so the Language objects created during mapping do not resolve any services.
        /// </summary>
        public Language()
        {
        }

        #region Private Fields
        string _name;
        int _languageID;
        string _engName;
        /// <summary>
        /// Resolved once by GetLanguages and reused by later calls.
        /// </summary>
        private static IUserRepository _userRepository = null;
        #endregion
        #region Public properties
        public string Name
        {
            get { return _name; }
            set
            {
                // Each assignment raises PropertyChanged, even when the value is unchanged.
                _name = value;

                RaisePropertyChanged("Name");
            }
        }
        public int LanguageID
        {
            get { return _languageID; }
            set
            {
                _languageID = value;

                RaisePropertyChanged("LanguageID");
            }
        }
        public string EngName
        {
            get { return _engName; }
            set
            {
                _engName = value;

                RaisePropertyChanged("EngName");
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Fetch Languages from sdf
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<Language> GetLanguages()
        {
            // Runs before the try, so a failure to resolve the repository reaches the caller
            // instead of being logged here.
            if (_userRepository == null)
            {
                _userRepository = ServiceLocator.GetRequiredService<IUserRepository>();
            }
            // Created before the try so the catch path returns an empty, non-null collection.
            ObservableCollection<Language> observableCollection = new ObservableCollection<Language>();
            try
            {
                // The order follows LoadLanguageSelection; EngName is copied as stored, while Name
                // uses GetLocalizedName with the current culture.
                observableCollection =
                new ObservableCollection<Language>(_userRepository.LoadLanguageSelection().Select(item => new Language { LanguageID = item.ID , EngName = item.EngName, Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture) }));
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error while getting Country from sdf", ex);
            }
            return observableCollection;
        }
        #endregion
        #region Private Methods    
        /// <summary>
        /// The empty default delegate is not serialized; after deserialization the field
        /// is null, so RaisePropertyChanged checks for null before invoking.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler? PropertyChanged = delegate { };
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region ApplicationLogger
        [field: NonSerialized]
        static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion
    }
}
