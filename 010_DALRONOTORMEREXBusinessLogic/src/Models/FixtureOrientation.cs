/*
 * Holds one fixture orientation option, a numeric Value with a display Name, and builds the list
 * of orientations from the installations repository. GetFixtureOrientationTypes resolves the
 * shared static repository if no instance has done so yet. It then reads the orientation rows and
 * projects each into a new instance with its id and a name localized for
 * Globals.Default.CurrentCulture. Null or empty data, or any exception while loading, gives an
 * empty list after a log entry, so the method never returns null.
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

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class FixtureOrientation : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// The installations repository
        /// </summary>
        private static IInstallationsRepository _installationsRepository;

        /// <summary>
        /// The application logger
        /// </summary>
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion

        #region Properties
        /// <summary>
        /// The _ name
        /// </summary>
        private string _name;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return this._name; }
            set
            {
                // Only the store depends on the check. PropertyChanged is raised on every set,
                // including a repeated value, and the Value setter behaves the same way.
                if (value != this._name)
                {
                    _name = value;
                }
                RaisePropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// The _ value
        /// </summary>
        private int _value;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public int Value
        {
            get { return _value; }
            set
            {
                if (value != this._value)
                {
                    _value = value;
                }
                RaisePropertyChanged(nameof(Value));
            }
        }
        #endregion

        #region NotifyProperty

        /// <summary>
        /// Propertys the changed event handler.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = (a, b) => { };

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // After binary deserialization the NonSerialized event field is null, because field
            // initializers do not run. That is why this call is null-conditional.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Constructor
        /// <summary>
        /// Every new instance, including each one the factory below builds, resolves the repository
        /// again and overwrites the shared static field.
        /// </summary>
        public FixtureOrientation()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        #endregion
        #region Fasteners

        public static ObservableCollection<FixtureOrientation> GetFixtureOrientationTypes()
        {
            try
            {
                // Needed when the factory runs before any instance has been constructed and the
                // field is still unset.
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                var data = _installationsRepository.GetFixtureOrientationTypes();

                if (data == null || data.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetFixtureOrientationTypes.");

                    return new ObservableCollection<FixtureOrientation>();
                }


                // nameof(FixtureOrientation) passes the text "FixtureOrientation" as the
                // localization key. The collection constructor enumerates the projection at once,
                // so a failing row is caught below and empties the whole result.
                return new ObservableCollection<FixtureOrientation>(data.Select(item => new FixtureOrientation
                {
                    Value = item.FixtureOrientationId,
                    Name = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, nameof(FixtureOrientation)),

                }));

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in method Fixture Orientation", ex);

                return new ObservableCollection<FixtureOrientation>();
            }
        }
        #endregion
    }

}
