/*
 * Loads combination sets from the load repository and turns each row into a bindable item holding
 * its English and its culture-dependent name. Two static loaders, GetCombination and
 * GetEngCombination, share a static repository field and a static logger, and both follow the same
 * path: resolve the repository if needed, load, map, and wrap the result in an
 * ObservableCollection. Null, empty or failing loads return a new empty collection rather than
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
    [Serializable]
    public class Combinationset : INotifyPropertyChanged
    {
        #region declarations.

        /// <summary>
        /// Shared by both static loaders and every instance. The constructor or either loader's
        /// null check assigns it, so a loader called before any instance exists resolves the
        /// repository itself.
        /// </summary>
        private static ILoadRepository _loadRepository;
        private string _engname;
        private string _name;
        /// <summary>
        /// This static initializer resolves the logger once, when the type is first used, before
        /// either loader runs.
        /// </summary>
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion declarations.

        /// <summary>
        /// Every construction reassigns the shared static repository from the service locator,
        /// including each item built inside the loaders' Select.
        /// </summary>
        public Combinationset()
        {
            _loadRepository = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<ILoadRepository>();
        }

        #region public properties.

        /// <summary>
        /// Gets or Sets English name of the combination set.
        /// </summary>
        public string Engname
        {
            get => _engname;
            set
            {
                // The guard only skips the store; the event below is raised on every assignment,
                // even when the new value equals the old one.
                if (value != _engname)
                {
                    _engname = value;
                }
                RaisePropertyChanged("Engname");
            }
        }

        /// <summary>
        /// Gets or Sets localized name of the combination set.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                // Same pattern as Engname: an equal value is not stored again, but PropertyChanged
                // still fires.
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }


        #endregion public properties.

        #region public methods.


        /// <summary>
        /// This method is used to Getting Combination and filling in ObservableCollection.
        /// </summary>
        /// <param name="combinationSet">combinationSet is a user defined variable</param>        
        public static ObservableCollection<Combinationset> GetCombination(string combinationSet)
        {
            try
            {
                #region repository object initialization for LoadRepository.
                if (_loadRepository is null)
                {
                    _loadRepository = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<ILoadRepository>();
                }
                #endregion repository object initialization for LoadRepository.

                #region Loading Combinationset.                
                // Passes the current culture together with the caller's key, whereas
                // GetEngCombination calls a loader that takes only the key.
                var combinationSets = _loadRepository.LoadCombinationset(Globals.Default.CurrentCulture, combinationSet);
                #endregion Loading Combinationset.

                #region fill data Combinationset by culture.

                // A null or empty result is logged at info level and yields a new empty
                // collection, so callers always get an enumerable result.
                if (combinationSets == null || combinationSets.Count==0)
                {
                    applicationLogger.InfoAsync("No data returned from LoadCombinationset.");
                    return new ObservableCollection<Combinationset>();
                }

                // Select is lazy. The items and their localized-name lookups are built only when
                // the ObservableCollection constructor enumerates the query below, which still
                // runs inside the try. Engname is copied from the row's English value, while Name
                // depends on the current culture.
                var resultList = combinationSets.Select(item => new Combinationset
                {
                    Engname = item.English,
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                }
                    );

                #endregion fill data Combinationset by culture.


                return new ObservableCollection<Combinationset>(resultList);
            }
            catch (Exception ex)
            {
                // Any exception from resolving, loading or mapping ends here. It is logged and an
                // empty collection is returned, so a failure looks the same as no data to the
                // caller.
                applicationLogger.ErrorAsync("Error in method LoadCombinationset", ex);
                return new ObservableCollection<Combinationset>();
            }
        }



        /// <summary>
        /// This method is used to GetEngCombination.
        /// </summary>
        /// <param name="combinationSet">combinationSet is a user defined variable</param>
        public static ObservableCollection<Combinationset> GetEngCombination(string combinationSet)
        {
            try
            {
                #region repository object initialization for LoadRepository.

                if (_loadRepository is null)
                {
                    _loadRepository = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<ILoadRepository>();
                } 
                #endregion repository object initialization for LoadRepository.

                #region loading combination sets.                
                // Only the key is passed here, but the culture still affects Name when the rows
                // are mapped below.
                var combinationSets = _loadRepository.EngLoadCombinationset(combinationSet);
                #endregion loading combination sets.

                #region fill data Combinationset by culture.
                if (combinationSets == null || combinationSets.Count==0)
                {
                    applicationLogger.InfoAsync("No data returned from EngLoadCombinationset.");
                    return new ObservableCollection<Combinationset>();
                }

                var resultList = combinationSets.Select(item => new Combinationset
                {
                    Engname = item.English,
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                }
                    );

                #endregion fill data Combinationset by culture.


                return new ObservableCollection<Combinationset>(resultList);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in method EngLoadCombinationset", ex);
                return new ObservableCollection<Combinationset>();
            }
        }


        #endregion public methods.

        #region PropertyChanged & InotifyPropertyChanged.

        /// <summary>
        /// NonSerialized keeps subscribers out of serialized state. The empty delegate gives the
        /// event a handler even when nothing has subscribed.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// This method raises custom PropertyChanged event.
        /// </summary>    
        private void RaisePropertyChanged(string propertyName)
        {
            // Invoked without a null check, relying on the empty delegate assigned by the event's
            // initializer.
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion PropertyChanged & InotifyPropertyChanged.
    }
}
