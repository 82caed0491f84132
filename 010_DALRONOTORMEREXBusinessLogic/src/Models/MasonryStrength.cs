/*
 * Holds one masonry strength option, a numeric Value and a display Name, and builds the list of
 * strengths from the installations repository. GetStrengthTypes resolves the shared static
 * repository when needed and reads the strength rows. It treats each stored strength as psi and
 * formats it for display, converting to megapascals when the design unit is metric. Null or empty
 * data and any exception give an empty list after a log entry.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using UnitsNet;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class MasonryStrength : INotifyPropertyChanged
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
                // Only the store is conditional; listeners are notified of Name, and of Value in
                // the same way, on every set.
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
            // The event field is NonSerialized, so it is null on a binary-deserialized instance
            // whose initializer never ran. The null-conditional call avoids a throw there.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Constructor
        public MasonryStrength()
        {
            // Runs for every instance, including each one the factory builds, and overwrites the
            // static repository shared with the factory.
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        #endregion
        #region Fasteners

        public static ObservableCollection<MasonryStrength> GetStrengthTypes()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    // Resolved here because the static factory may be called before any instance
                    // has set the field.
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                var data = _installationsRepository.GetStrengthTypes();

                if (data == null || data.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetStructureBondTypes.");

                    return new ObservableCollection<MasonryStrength>();
                }


                // Value is StrengthId, not the strength itself. For example, a stored 1500 becomes
                // "1500 psi" in imperial mode, and in metric mode 1500 × 0.00689476 = 10.342 MPa,
                // shown as "10.34 MPa". The "0.##" format keeps at most two decimals and drops
                // trailing zeros, so 2000 shows as "2000 psi". Interpolation uses the current
                // culture's decimal separator.
                return new ObservableCollection<MasonryStrength>(data.Select(item => new MasonryStrength
                {
                    Value = item.StrengthId,
                    Name = Globals.Default.ToCurrentDesignUnit == CommonEnum.UnitsType.Metric ? $"{UnitsNet.Pressure.FromPoundsForcePerSquareInch(item.StrengthValue).Megapascals:0.##} MPa" : $"{item.StrengthValue:0.##} psi"
                }));

            }
            catch (Exception ex)
            {
                // Any exception, from the repository or the projection (which the collection
                // constructor enumerates inside the try), ends here, and the caller gets an empty
                // list.
                applicationLogger.ErrorAsync("Error in method Structure Bonds", ex);

                return new ObservableCollection<MasonryStrength>();
            }
        }
        #endregion
    }

}
