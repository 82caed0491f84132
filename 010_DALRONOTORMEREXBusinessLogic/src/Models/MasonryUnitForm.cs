/*
 * Supplies the masonry unit form choices read from the installations repository, each holding a
 * unit id and a localized name, plus a named constant for the lightweight form code.
 * GetUnitFormTypes follows the same pattern as the other repository-backed lists. It resolves the
 * shared repository if it is still unset and maps UnitId to Value. It localizes the "UnitName"
 * entry into Name for the current culture. On no data or on any exception it falls back to an
 * empty collection. The Name and Value setters notify on every assignment.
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
    public class MasonryUnitForm : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>Unit form codes under the names the construction view compares with (LookupTableColumns).</summary>
        public static class Forms
        {
            /// <summary>
            /// Taken from the lookup table enum so that a Value can be compared against it
            /// directly, for example item.Value == Forms.Lightweight.
            /// </summary>
            public const int Lightweight = (int)LookupTableColumns.CMUWallLookupTableColumns.MasonryUnitForm.Lightweight;
        }

        #region Properties

        /// <summary>
        /// Static and shared. Each constructor call replaces it with a freshly resolved repository,
        /// including the calls made while mapping rows.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        private string _name;
        private int _value;

        public string Name
        {
            get { return _name; }
            set
            {
                // Assignment is skipped for an equal value, yet PropertyChanged is raised
                // regardless.
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }

        public int Value
        {
            get { return _value; }
            set
            {
                // As with Name, an unchanged Value still produces a "Value" notification.
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }

        #endregion Properties

        #region Constructor

        public MasonryUnitForm()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }

        #endregion Constructor

        #region Private Members

        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion Private Members

        #region static/public functions

        public static ObservableCollection<MasonryUnitForm> GetUnitFormTypes()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }

                // Each returned row must provide UnitId. Its display name comes from the
                // localization helper, keyed on "UnitName" and the current culture.
                var masonryUnitFormTypes = _installationsRepository.GetUnitFormTypes();

                // A null result and an empty list both end here and produce an empty collection
                // after an informational log entry.
                if (masonryUnitFormTypes == null || masonryUnitFormTypes.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetStructureBondTypes.");
                    return new ObservableCollection<MasonryUnitForm>();
                }

                return
                    new ObservableCollection<MasonryUnitForm>(
                        masonryUnitFormTypes.Select(item => new MasonryUnitForm()
                        {
                            Value = item.UnitId,
                            Name = DataAccess.Helper.Utility.GetLocalizedNameOnLang(item, Shared.Globals.Default.CurrentCulture, "UnitName")
                        }));
            }
            catch (Exception exception)
            {
                // Any exception from the repository, the localization helper or the item
                // constructors is logged and turned into an empty collection.
                applicationLogger.ErrorAsync("Error in method Structure Bonds", exception);
                return new ObservableCollection<MasonryUnitForm>();
            }
        }

        #endregion static/public functions

        #region Property Changed

        /// <summary>
        /// The empty default delegate gives new instances a handler, while the event field itself
        /// is excluded from serialization.
        /// </summary>
        [field: NonSerializedAttribute]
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
