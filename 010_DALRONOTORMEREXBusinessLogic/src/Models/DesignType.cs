/*
 * Loads the design types from the design repository into a notifying list sorted by display name.
 * LoadDesignTypes maps each row to a DesignType with its numeric value and a name localized to the
 * current culture. It then orders them by that name, ignoring case under the current culture's
 * rules. The repository is held in a static field that each constructor overwrites and that the
 * loader resolves itself when it is still null.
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
    public class DesignType : INotifyPropertyChanged
    {

        /// <summary>
        /// Static, so one repository reference is shared by all instances and the static loader.
        /// </summary>
        private static IDesignRepository _designRepository;
        /// <summary>
        /// Resolved when the type initializes, so the service locator must be ready before
        /// DesignType is first touched.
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
                // The field is left alone when equal, yet the notification is raised regardless.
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
        public DesignType()
        {
            // Each new DesignType, including every one created while loading, re-resolves the
            // shared repository.
            _designRepository = ServiceLocator.GetRequiredService<IDesignRepository>();
        }
        #region Methods

        public static ObservableCollection<DesignType> LoadDesignTypes()
        {
            try
            {
                if (_designRepository == null)
                {
                    _designRepository = ServiceLocator.GetRequiredService<IDesignRepository>();
                }
                List<DesignTypeView> designTypes = _designRepository.LoadDesignTypes();
                // Only null is special-cased. An empty list flows through the projection and also
                // ends as an empty collection.
                if (designTypes == null)
                {
                    return [];
                }

                // Sorting runs after localization, so order follows the translated names. With
                // "beam" and "Arch", the case-insensitive comparison gives Arch before beam.
                return new ObservableCollection<DesignType>(designTypes.Select((item) =>
                    new DesignType
                    {
                        Value = item.Value,
                        Name = item.GetLocalizedName(Globals.Default.CurrentCulture)
                    })
                    .OrderBy(dt => dt.Name, StringComparer.CurrentCultureIgnoreCase));
            }
            catch (Exception ex)
            {
                // Failures are logged and produce an empty collection rather than propagating.
                applicationLogger.ErrorAsync("Error in method LoadDesignTypes", ex);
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
