/*
 * Supplies the load states a user picks from, as bindable Name/Value items. GetLoadStates checks
 * the selected design method held in Globals. For the two AISC360_22 methods it builds a fixed
 * pair in memory. Otherwise it asks the load repository for that method's load conditions and
 * localizes each name for the current culture. The repository reference is static and shared by
 * every instance, and both the constructor and GetLoadStates resolve it from the ServiceLocator,
 * so the static method works before any instance exists. Failures and empty results are logged and
 * yield an empty collection, never null.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class LoadState : INotifyPropertyChanged
    {
        #region variables
        /// <summary>
        /// Static, so one repository reference is shared by all LoadState objects; each constructor
        /// call resolves it again and overwrites it, including the calls made while GetLoadStates
        /// builds its items.
        /// </summary>
        private static ILoadRepository _loadRepository;
        /// <summary>
        /// Resolved when the type is first initialized, so the static GetLoadStates can log without
        /// any instance.
        /// </summary>
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        private string _name;
        private int _value;
        private byte[] _image;
        #endregion

        #region Properties
        /// <PropertyLink name="_name"/>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <PropertyLink name="_value"/>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// LoadState.Image property
        /// </summary>
        /// <PropertyLink name="_image"/>
        [XmlIgnore]
        public byte[] Image
        {
            get
            {
                return _image;
            }
            // The reference comparison only skips the store; PropertyChanged is raised on every
            // set, even when the same array is assigned again.
            set
            {
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }
        #endregion

        #region Constructors
        public LoadState()
        {
            _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
        }
        #endregion

        #region GetLoadStates
        /// <summary>
        /// This method creates the LoadState object, gets load conditions from database and loads the ObservableCollection
        /// </summary>
        /// <PropertyLink name="_loadRepository"/>
        public static ObservableCollection<LoadState> GetLoadStates()
        {
            try
            {
                // Fallback so the static method can run before any LoadState has been constructed.
                if (_loadRepository == null)
                {
                    _loadRepository = ServiceLocator.GetRequiredService<ILoadRepository>();
                }




                ObservableCollection<LoadState> _loadStates;
                // Either of these two design methods skips the database: the states are built in
                // memory with the fixed values 1 and 2, each with a placeholder image, and the
                // repository is not queried.
                if (Globals.Default.SelectedDesignMethod.Value == Convert.ToInt32(DesignMethods.AISC360_22_ASD) || Globals.Default.SelectedDesignMethod.Value == Convert.ToInt32(DesignMethods.AISC360_22_LRFD_Metric))
                {
                    _loadStates = new ObservableCollection<LoadState>
                    {
                        new LoadState {Name = "Non-Seismic", Value = 1, Image = CommonDBHelper.LoadPlaceholderImage()},
                        new LoadState {Name = "Seismic", Value = 2, Image = CommonDBHelper.LoadPlaceholderImage()}
                    };
                    return _loadStates;
                }

                // Every other design method uses its numeric value as the key for the
                // load-condition query.
                var result = _loadRepository.GetLoadConditions(Globals.Default.SelectedDesignMethod.Value);


                // A null or empty result is logged at info level and returned as an empty
                // collection, so callers always get a collection.
                if (result == null || result.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from LoadLoadStates.");
                    return new ObservableCollection<LoadState>();
                }
                //data image is not used for Load States
                _loadStates = new ObservableCollection<LoadState>(result.Select(item => new LoadState()
                {
                    Value = item.Value,
                    Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture)
                }));
                // The collection constructor has already run the Select at this point, so any
                // localization error was raised inside the try; items from this path keep a null
                // Image.
                return _loadStates;
            }
            catch (Exception ex)
            {

                // Any exception, from resolving the service to mapping the rows, is logged and
                // turned into an empty collection.
                applicationLogger.ErrorAsync("Error in method GetLoadStates", ex);
                return new ObservableCollection<LoadState>();
            }
        }
        #endregion

        #region PropertyChanged

        /// <summary>
        /// NonSerialized on the event's backing field keeps subscribers out of binary serialization
        /// of this [Serializable] type.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #region RaisePropertyChanged
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #endregion
    }
}
