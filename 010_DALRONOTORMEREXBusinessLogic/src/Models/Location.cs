/*
 * Provides the location choices for a design preset as bindable Name/Value items. GetLocations
 * takes one of two routes: for concrete design it reads locations from the installations
 * repository and localizes each name for the current culture, and for load redistribution and wind
 * balancing it generates four numbered entries. Any other preset, an empty list or an exception is
 * logged as an error and yields an empty collection. The repository reference is static and
 * shared; the static method resolves it when it is missing, and every constructor call resolves it
 * again.
 */
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using DALRONO.TORMEREX.DataAccess.Helper;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class Location : INotifyPropertyChanged
    {
        #region variables
        /// <summary>
        /// Shared by all Location objects and overwritten by each constructor call, including those
        /// made while GetLocations maps items.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        private string _name;
        private int _value;

        /// <summary>Location value of the lower flute, where a soffit anchor sits at the centre of the flange.</summary>
        public const int Center_of_Flange = 4;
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

        #endregion

        #region Constructors
        public Location()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        #endregion

        #region GetLocations
        /// <summary>
        /// This method creates the Location object, gets locations from database and loads the ObservableCollection
        /// </summary>
        /// <PropertyLink name="_installationsRepository"/>
        public static ObservableCollection<Location> GetLocations(DesignPresets designPreset)
        {
            ObservableCollection<Location> states = new ObservableCollection<Location>();
            try
            {


                // Fallback so the static method works before any Location has been constructed.
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();

                }



                // Stays null for any preset other than the two handled below, and the emptiness
                // check then treats that like an empty result.
                IEnumerable<Location> lookup = null;
                if (designPreset == DesignPresets.ConcreteDesign)
                {
                    // A null result here makes Select throw ArgumentNullException, which the catch
                    // below logs.
                    var locations = _installationsRepository.GetLocations(designPreset);
                    lookup = locations.Select(item => new Location()
                    {
                        Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                        Value = item.Value,
                    });
                }
                else if (designPreset == DesignPresets.LoadRedistributionAndWindBalancing)
                {
                    // Enumerable.Range(1, 4) yields 1, 2, 3, 4, giving Values 1 to 4 named
                    // "Location 1" to "Location 4".
                    lookup = Enumerable.Range(1, 4).Select(i => new Location()
                    {
                        Name = "Location " + i,
                        Value = i,
                    });
                }                

                // lookup is a deferred query: Any() runs it once and the collection constructor
                // runs it again, so a second set of Location objects, not the ones tested here,
                // ends up in the collection.
                if (lookup == null || !lookup.Any())
                {
                    applicationLogger.ErrorAsync("No locations returned from GetLocations.", null);
                    return new ObservableCollection<Location>();
                }
                return new ObservableCollection<Location>(lookup);
            }
            catch (Exception ex)
            {

                // Any exception, including one from name localization during enumeration, is
                // logged and yields an empty collection.
                applicationLogger.ErrorAsync("Error in method GetLocations", ex);
                return new ObservableCollection<Location>();
            }


        }
        #endregion

        #region PropertyChanged

        /// <summary>
        /// Keeps event subscribers out of binary serialization of this [Serializable] type.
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
