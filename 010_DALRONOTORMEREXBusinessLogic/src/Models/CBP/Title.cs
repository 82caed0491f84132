/*
 * Loads user titles through the user repository and turns each one into a bindable Title holding a
 * culture-dependent Name and an English EngName. The static Gettitles is the entry point. It
 * resolves the shared static repository if needed, loads, maps each row, and wraps the rows in an
 * ObservableCollection. A null result or any exception returns a new empty collection rather than
 * null.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    /// <summary>
    /// This is model for Title
    /// </summary>
    public class Title : INotifyPropertyChanged
    {
        #region declarations

        /// <summary>
        /// Shared by all instances and by Gettitles. Either the constructor or Gettitles' null
        /// check assigns it.
        /// </summary>
        private static IUserRepository _userRepository;
        private string _name;
        private string _engName;

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion declarations

        public Title()
        {
            // Each construction reassigns the shared static repository, including each Title
            // created while Gettitles maps rows.
            _userRepository = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<IUserRepository>();
        }

        public string Name
        {
            get => _name;
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                // Fires on every assignment, even when the value is unchanged, because only the
                // store is guarded.
                RaisePropertyChanged("Name");
            }
        }

        public string EngName
        {
            get => _engName;
            set
            {
                if (value != _engName)
                {
                    _engName = value;
                }
                RaisePropertyChanged("EngName");
            }
        }

        #region public methods.
        /// <summary>
        /// This method is used to load the titles by culture.
        /// </summary>
        public static ObservableCollection<Title> Gettitles()
        {
            try
            {
                #region repository object initialization for UserRepository.
                if (_userRepository is null)
                {
                    _userRepository = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<IUserRepository>();
                }
                #endregion repository object initialization for UserRepository.

                #region load title.

                var titles = _userRepository.LoadTitles();

                #endregion load title.

                // Only null is checked here; an empty result passes through and produces an empty
                // collection anyway.
                if (titles == null)
                {
                    return new ObservableCollection<Title>();
                }

                #region fill data title by culture.

                // The query is lazy: the localized-name lookups run when the ObservableCollection
                // constructor enumerates it, still inside the try. Name uses the current culture,
                // and EngName is copied unchanged from the row.
                var resultList = titles.Select(item => new Title
                {
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                    EngName = item.EngName,
                }
                    );


                #endregion fill data title by culture.

                return new ObservableCollection<Title>(resultList);
            }
            catch (Exception ex)
            {
                // Exceptions from resolving, loading or mapping are logged and answered with an
                // empty collection, the same result a caller sees when there is no data.
                applicationLogger.ErrorAsync("Error in method LoadTitles", ex);
                return new ObservableCollection<Title>();
            }            
        }
        #endregion public methods.

        #region PropertyChanged & InotifyPropertyChanged.

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// This method raises custom PropertyChanged event.
        /// </summary>    
        private void RaisePropertyChanged(string propertyName)
        {
            // ReSharper disable once PossibleNullReferenceException
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion PropertyChanged & InotifyPropertyChanged.
    }
}
