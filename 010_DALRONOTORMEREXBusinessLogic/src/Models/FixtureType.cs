/*
 * Holds one fixture type option and the named fixture type codes, and builds the list of fixture
 * types from the installations repository. GetFixtureTypes resolves the shared static repository
 * when needed, then reads the type rows. Each row becomes an instance with FixtureTypeId as Value
 * and a name localized for the current culture under the "FixtureType" key. Null or empty data and
 * any exception during loading both give an empty list after a log entry.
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
    public class FixtureType : INotifyPropertyChanged
    {
        /// <summary>Fixture type code of a base plate, the rigid fixture (Lookups.db: 1 base plate, 2 ledger).</summary>
        public const int Rigid = 1;

        /// <summary>Fixture type codes under the names the construction view compares with (LookupTableColumns).</summary>
        public const int NONE = (int)LookupTableColumns.CMUWallLookupTableColumns.FixtureType.NONE,
            NONE_PLATE = (int)LookupTableColumns.CMUWallLookupTableColumns.FixtureType.NONE_PLATE,
            Ledger = (int)LookupTableColumns.CMUWallLookupTableColumns.FixtureType.Ledger;

        public static class Types
        {
            /// <summary>
            /// Like NONE, NONE_PLATE and Ledger above, these are const copies of LookupTableColumns
            /// enum values. Callers in other assemblies keep the numbers they were compiled with
            /// until they are rebuilt. Rigid is a plain literal and does not follow the enum.
            /// </summary>
            public const int Base = (int)LookupTableColumns.CMUWallLookupTableColumns.FixtureType.Base,
                Edge = (int)LookupTableColumns.CMUWallLookupTableColumns.FixtureType.Edge,
                Front = (int)LookupTableColumns.CMUWallLookupTableColumns.FixtureType.Front;
        }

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
                // The check only skips a redundant store. Name, and likewise Value, is announced
                // to listeners on every assignment, even an unchanged one.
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
            // The null-conditional call covers instances restored by binary deserialization, where
            // the NonSerialized event field stays null because its initializer is not run.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Constructor
        /// <summary>
        /// Runs for each row projected in GetFixtureTypes as well, so every built item resolves the
        /// repository again and overwrites the shared static field.
        /// </summary>
        public FixtureType()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        #endregion
        #region Fasteners

        public static ObservableCollection<FixtureType> GetFixtureTypes()
        {
            try
            {
                // The factory is static and can run before any constructor has set the field, so
                // it resolves the repository here on first need.
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                var data = _installationsRepository.GetFixtureTypes();

                // Null and empty results are treated alike: an information entry is logged and a
                // new empty collection is returned instead of null.
                if (data == null || data.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetStructureBondTypes.");

                    return new ObservableCollection<FixtureType>();
                }


                // The collection constructor enumerates the Select straight away, so each
                // projection runs inside the try. One failing row sends the call to the catch,
                // which returns an empty list.
                return new ObservableCollection<FixtureType>(data.Select(item => new FixtureType
                {
                    Value = item.FixtureTypeId,
                    Name = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, nameof(FixtureType)),

                }));

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in method Structure Bonds", ex);

                return new ObservableCollection<FixtureType>();
            }
        }
        #endregion
    }

}
