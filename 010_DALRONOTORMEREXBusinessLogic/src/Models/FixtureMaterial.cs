/*
 * Produces the bindable list of fixture materials from the installations repository, pairing each
 * material's id and name as Value and Name. A static repository is set by every constructor, and
 * the static method resolves it if it is still null. The materials created while mapping therefore
 * resolve it again. Empty results are logged at info level and failures at error level; both end
 * in an empty collection.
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
    /// <summary>
    /// Represents a Fixture with Name and Value.
    /// </summary>
    [Serializable]
    public class FixtureMaterial : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared static; each constructor overwrites it with the locator's current instance.
        /// </summary>
        private static IInstallationsRepository _installationsRepository = null;
        private string _name;
        private int _value;

        public FixtureMaterial()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }

        #region public Fields
        public string Name
        {
            get { return _name; }
            set
            {
                // Both setters notify on every assignment, even when the value is unchanged.
                _name = value;

                RaisePropertyChanged("Name");
            }
        }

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

        #region Public Methods

        /// <summary>
        /// Fetch Fixture Material Types from sdf
        /// </summary>
        /// <returns></returns>
        public static ObservableCollection<FixtureMaterial> GetFixtureMaterialTypes()
        {
            try
            {
                // Covers a call made before any FixtureMaterial has been constructed.
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                var fixtureMaterials = _installationsRepository.GetFixtureMaterialTypes();

                // Null and empty results are treated alike, logged, and answered with an empty
                // collection.
                if (fixtureMaterials == null || fixtureMaterials.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetFixtureMaterialTypes.");
                    return new ObservableCollection<FixtureMaterial>();
                }

                // Names are used as stored; unlike Approval and Language, no GetLocalizedName
                // lookup for the current culture is applied. The order follows the repository
                // result.
                return new ObservableCollection<FixtureMaterial>(fixtureMaterials.Select(item =>
                    new FixtureMaterial
                    {
                        Value = item.FixtureMaterialId,
                        Name = item.FixtureMaterialName
                    }));
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in method Fixture Material", ex);
                return new ObservableCollection<FixtureMaterial>();
            }
        }
        #endregion
        /// <summary>
        /// Not serialized; after deserialization the field is null, which the null-conditional
        /// invoke below handles.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler? PropertyChanged = delegate { };
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region ApplicationLogger
        [field: NonSerialized]
        static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #endregion
    }
}
