/*
 * Loads the location factors from the installations repository as bindable items with a name and a
 * nullable double value. The static GetLocationFactors resolves the shared repository if needed,
 * checks both it and the returned list, and copies each entry's Name and Value. Every failure path
 * logs an error and returns an empty collection. Each constructed LocationFactor resolves the
 * static repository again from the ServiceLocator.
 */
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class LocationFactor : INotifyPropertyChanged
    {
        #region variables
        /// <summary>
        /// Static and shared; reassigned by every constructor call, including those inside
        /// GetLocationFactors.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        private string _name;
        /// <summary>
        /// Nullable, though GetLocationFactors always assigns a value, since it converts each row
        /// to a plain double.
        /// </summary>
        private double? _value;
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
        public double? Value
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
        public LocationFactor()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        #endregion

        #region GetLocationFactors
        /// <PropertyLink name="_installationsRepository"/>
        public static ObservableCollection<LocationFactor> GetLocationFactors()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                // A null repository after resolution is logged and ends the call with an empty
                // collection instead of failing at the query below.
                if (_installationsRepository == null)
                {
                    applicationLogger.ErrorAsync("_installationLoadService is null in GetLocationFactors");
                    return new ObservableCollection<LocationFactor>();
                }
                var result = _installationsRepository.GetLocationFactors();
                // Empty data is logged at error level here, not info as in LoadState, and still
                // returns an empty collection.
                if (result == null || result.Count == 0)
                {
                    applicationLogger.ErrorAsync("No data returned from GetLocationFactors.");
                    return new ObservableCollection<LocationFactor>();
                }
                // The collection constructor runs the mapping inside the try, so an exception from
                // the per-item double cast lands in the catch and discards the whole list.
                return new ObservableCollection<LocationFactor>(result.Select(item => new LocationFactor()
                {
                    Name = item.Name,
                    Value = (double)item.Value
                }));
            }
            catch (Exception ex)
            {

                // Logged with the exception; the caller gets an empty collection either way.
                applicationLogger.ErrorAsync("Error in method GetLocationFactors", ex);
                return new ObservableCollection<LocationFactor>();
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
