/*
 * Holds one masonry unit size option (a numeric Value, a display Name, and the unit's height,
 * width and length) and builds the list of sizes from the installations repository.
 * GetUnitSizeTypes resolves the shared static repository when needed and reads the unit size rows.
 * For each row it picks the metric or imperial name and dimensions according to
 * Globals.Default.ToCurrentDesignUnit and appends the matching unit suffix to the name. Null or
 * empty data and any exception give an empty list after a log entry, never null.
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

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class MasonryUnitSize : INotifyPropertyChanged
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
                // The check only guards the store. Name, Value and the three dimensions are all
                // announced to listeners on every assignment, even a repeated one.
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

        private double _height;
        /// <summary>
        /// The Height of the Unit.
        /// </summary>
        public double Height
        {
            get { return _height; }
            set
            {
                if (value != this._height)
                {
                    _height = value;
                }
                RaisePropertyChanged(nameof(Height));
            }
        }

        private double _width;
        /// <summary>
        /// The Width of the Unit.
        /// </summary>
        public double Width
        {
            get { return _width; }
            set
            {
                if (value != this._width)
                {
                    _width = value;
                }
                RaisePropertyChanged(nameof(Width));
            }
        }

        private double _length;
        /// <summary>
        /// The Length of the Unit.
        /// </summary>
        public double Length
        {
            get { return _length; }
            set
            {
                if (value != _length)
                {
                    _length = value;
                }
                // The literal "Length" is the same text nameof(Length) would give, so listeners
                // see the same property name as for the other properties.
                RaisePropertyChanged("Length");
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
            // Null-conditional because binary deserialization leaves the NonSerialized event field
            // null, since the no-op initializer does not run then.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Constructor
        public MasonryUnitSize()
        {
            // Also runs once for each row the factory builds, overwriting the static repository
            // field shared by every instance and the factory each time.
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        #endregion
        #region Fasteners

        public static ObservableCollection<MasonryUnitSize> GetUnitSizeTypes()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    // The factory is static and may run before any constructor has assigned the
                    // field, so it resolves the repository on first need.
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                var data = _installationsRepository.GetUnitSizeTypes();

                // A null result and an empty result are handled identically, returning a new empty
                // collection after an information entry.
                if (data == null || data.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetStructureBondTypes.");

                    return new ObservableCollection<MasonryUnitSize>();
                }

                
                // In metric mode the name is UnitSizeName_Metric plus " mm", and otherwise
                // UnitSizeName plus " in". A null name yields just the suffix, because string +
                // treats null as empty. Dimensions are copied from the chosen columns, not
                // converted, so they carry whatever unit those columns hold. The collection
                // constructor enumerates the projection inside the try.
                return new ObservableCollection<MasonryUnitSize>(data.Select(item => new MasonryUnitSize
                {
                    Value = item.UnitSizeId,
                    Name = Globals.Default.ToCurrentDesignUnit == CommonEnum.UnitsType.Metric ? item.UnitSizeName_Metric + " mm" : item.UnitSizeName + " in",
                    Height = Globals.Default.ToCurrentDesignUnit == CommonEnum.UnitsType.Metric ? item.Height_M : item.Height,
                    Width = Globals.Default.ToCurrentDesignUnit == CommonEnum.UnitsType.Metric ? item.Width_M : item.Width,
                    Length = Globals.Default.ToCurrentDesignUnit == CommonEnum.UnitsType.Metric ?item.Length_M: item.Length
                }));

            }
            catch (Exception ex)
            {
                // Reached on any failure in the repository call or in projecting any row; the list
                // is then returned empty rather than partly filled.
                applicationLogger.ErrorAsync("Error in method Structure Bonds", ex);

                return new ObservableCollection<MasonryUnitSize>();
            }
        }

        #endregion
    }

}
