/*
 * Builds the list of structure bond types from the installations repository as bindable items that
 * pair a database id with a localized display name. GetStructureBondTypes resolves the shared
 * repository only if no instance or earlier call has already set it. It maps each row's BondTypeId
 * to Value and localizes the "BondType" entry into Name. When the repository yields nothing or
 * anything throws, it returns an empty collection. IsEnabled is a plain settable flag that starts
 * as true and raises no notification.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class MasonryStructure : System.ComponentModel.INotifyPropertyChanged
    {
        #region properties

        /// <summary>
        /// Shared static slot. The constructor overwrites it on every instantiation, so the
        /// loader's null check only matters before the first item is built.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        
        private string _name;
        private int _value;
        public bool IsEnabled { get; set; } = true;
        
        /// <summary>
        /// To be used in the UI for values from the database
        /// </summary>
        public string Name
        {
            get => _name;

            set
            {
                // The field is updated only when the value changes, but the notification below
                // fires on every assignment, even with an equal value.
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Used to find values in the database
        /// </summary>
        public int Value
        {
            get => _value;

            set
            {
                // Same pattern as Name: an equal value leaves the field alone but PropertyChanged
                // for "Value" is still raised.
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }

        #endregion properties

        #region constructor

        public MasonryStructure()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }

        #endregion constructor

        #region Private Members

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion Private Members

        #region static/public functions

        public static ObservableCollection<MasonryStructure> GetStructureBondTypes()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }

                // Each row supplies BondTypeId for Value. The row is also passed, with the current
                // culture and the key "BondType", to the localization helper to produce Name.
                var dtStructureBondTypes = _installationsRepository.GetStructureBondTypes();

                // A null result and an empty list are handled alike: an informational log entry,
                // then an empty collection.
                if (dtStructureBondTypes == null || dtStructureBondTypes.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetStructureBondTypes.");
                    return new ObservableCollection<MasonryStructure>();
                }

                return
                    new ObservableCollection<MasonryStructure>(
                        dtStructureBondTypes.Select(item => new MasonryStructure()
                        {
                            Value=item.BondTypeId,
                            Name = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "BondType")
                        }));
            }
            catch (Exception exception)
            {
                // Errors are logged and swallowed. Callers get an empty collection and cannot tell
                // a failure from an empty table.
                applicationLogger.ErrorAsync("Error in method Structure Bonds", exception);
                return new ObservableCollection<MasonryStructure>();
            }
        }

        #endregion static/public functions

        #region Property Changed

        /// <summary>
        /// The empty default delegate gives every freshly constructed instance a handler. The
        /// null-conditional in RaisePropertyChanged still covers the case where the excluded field
        /// is null.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged =
            delegate { };

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this,
                new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion Property Changed
    }
}
