/*
 * Wraps country records from the user repository as bindable objects whose property setters raise
 * PropertyChanged. GetCountries is static: it resolves the repository through ServiceLocator if no
 * instance has set it yet, times the LoadCountries call and logs the duration. It then projects
 * each entity into a new Country whose Name is localized to the current culture. The repository
 * field is static, so each constructor call replaces the one shared by all instances and by
 * GetCountries.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    /// <summary>
    /// Class Country to manipulate the Country entity
    /// </summary>
    public class Country: INotifyPropertyChanged
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Static, so it is shared by every instance and by GetCountries; the constructor
        /// overwrites it and GetCountries fills it only when it is still null.
        /// </summary>
        private static IUserRepository _userRepository;
        private string _name;
        private int _countryID;
        private string _engName;

        #endregion PRIVATE FIELDS

        #region PUBLIC PROPERTIES

        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                // Raised outside the comparison, so every assignment notifies listeners, even one
                // that leaves the value unchanged.
                RaisePropertyChanged("Name");
            }
        }
        public int CountryID
        {
            get { return _countryID; }
            set
            {
                if (value != _countryID)
                {
                    _countryID = value;
                }
                RaisePropertyChanged("CountryID");
            }
        }
        public string EngName
        {
            get { return _engName; }
            set
            {
                if (value != _engName)
                {
                    _engName = value;
                }
                RaisePropertyChanged("EngName");
            }
        }

        #endregion PUBLIC PROPERTIES

        #region Constructors
        public Country()
        {
            _userRepository = ServiceLocator.GetRequiredService<IUserRepository>();
        }
        #endregion Constructors
        #region PUBLIC METHODS

        /// <summary>
        /// The event starts with an empty handler, so RaisePropertyChanged can invoke it without a
        /// null check; the attribute applies to the event's backing field.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public static ObservableCollection<Country> GetCountries()
        {
            try
            {
                if (_userRepository == null)
                {
                    _userRepository = ServiceLocator.GetRequiredService<IUserRepository>();
                }
                Stopwatch stopwatch = Stopwatch.StartNew();
                var countries = _userRepository.LoadCountries();
                stopwatch.Stop();
                Log.WriteLog($"DB call to LoadCountries took {stopwatch.ElapsedMilliseconds} ms", LogType.INFO);
                // A null result yields an empty collection; otherwise Name is localized per item
                // through the current culture, while EngName and CountryID are copied as they are.
                return countries == null ? new ObservableCollection<Country>() : new ObservableCollection<Country>(countries.Select(item => new Country
                {
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                    EngName = item.EngName,
                    CountryID = item.CountryID
                }));
            }
            catch (Exception ex)
            {
                // Any exception raised in the try block, including one from resolving the
                // repository, is logged and turned into an empty collection rather than passed to
                // the caller.
                Log.WriteLog($"Error in method LoadCountries", LogType.ERROR, ex);
                return new ObservableCollection<Country>();
            }
        }
        #endregion PUBLIC METHODS

        #region PRIVATE METHODS

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion PRIVATE METHODS
    }
}
