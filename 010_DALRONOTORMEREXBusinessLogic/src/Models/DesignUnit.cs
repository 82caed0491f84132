/*
 * Loads design units from the design repository into a notifying list for binding. LoadDesignUnits
 * maps each row to a DesignUnit holding its numeric value and a name localized to the current
 * culture, keeping the repository's order. The repository is a static field that each constructor
 * replaces and that the loader resolves lazily when no instance has set it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable()]
    public class DesignUnit : INotifyPropertyChanged
    {

        /// <summary>
        /// Shared across all instances and the static loader, so the last constructor call decides
        /// which repository instance is used.
        /// </summary>
        private static IDesignRepository _designRepository;
        /// <summary>
        /// Resolved on first use of the type, so the service locator must be configured before
        /// then.
        /// </summary>
        private static readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        #region Private

        private string _name;

        private int _value;

        #endregion Private

        #region Public

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Equal values skip the assignment, but PropertyChanged is still raised on every
                // set.
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }

        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }

        #endregion Public
        public DesignUnit()
        {
            // Runs for every unit created inside LoadDesignUnits as well, re-resolving the shared
            // repository each time.
            _designRepository = ServiceLocator.GetRequiredService<IDesignRepository>();
        }
        #region Methods

        public static ObservableCollection<DesignUnit> LoadDesignUnits()
        {
            try
            {
                if (_designRepository == null)
                {
                    _designRepository = ServiceLocator.GetRequiredService<IDesignRepository>();
                }
                List<DesignUnitsView> designUnits = _designRepository.LoadDesignUnits();
                // Only a null result is checked. An empty list simply maps to an empty collection.
                if (designUnits == null)
                {
                    return [];
                }

                // Unlike design types, units are not sorted, so the list keeps whatever order the
                // repository returns.
                return new ObservableCollection<DesignUnit>(designUnits.Select((item) =>
                    new DesignUnit
                    {
                        Value = item.Value,
                        Name = item.GetLocalizedName(Globals.Default.CurrentCulture)
                    }));
            }
            catch (Exception ex)
            {
                // Any exception is logged and replaced by an empty collection.
                applicationLogger.ErrorAsync("Error while method LoadDesignUnits", ex);
                return [];
            }
        }

        #endregion Methods

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Members

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
