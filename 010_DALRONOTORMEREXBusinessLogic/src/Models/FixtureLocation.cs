/*
 * Holds one selectable lookup option (a numeric Value, a display Name and, depending on the list,
 * a fixture type id, dimensions, an anchor count and image data) and builds lists of such options
 * from the installations repository. Each static factory resolves the shared static repository if
 * needed, reads its rows, and turns each row into a new instance. Metric or imperial columns
 * follow Globals.Default.ToCurrentDesignUnit, and localized names follow
 * Globals.Default.CurrentCulture. Every constructor call also reassigns the shared repository
 * field. The factories can run in any order, and none returns null: missing data or any exception
 * while loading gives an empty list after a log entry.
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
    /// Every list built in this file uses this one type, but each factory fills only some of the
    /// properties. A property a list does not set keeps its default: 0, null, or the fallback
    /// layout pattern. Binary serialization copies the option's values, but the NonSerialized event
    /// field keeps listeners out of it.
    /// </summary>
    [Serializable]
    public class FixtureLocation : INotifyPropertyChanged
    {
        /// <summary>
        /// Location codes as Lookups.db numbers them: Right is the wall face (1), Top the top of the
        /// wall (2) and Left the wall's end (3).
        /// </summary>
        public const int Top = 2, Left = 3, Right = 1;

        /// <summary>Location, layout and ledger size codes under the names the construction view compares with (LookupTableColumns).</summary>
        public static class Types
        {
            /// <summary>
            /// These are const, so their values are copied into any code compiled against them. If
            /// the LookupTableColumns enum changes, callers in other assemblies keep the old
            /// numbers until they are rebuilt.
            /// </summary>
            public const int CxPlus = (int)LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation.CxPlus,
                CyPlus = (int)LookupTableColumns.CMUWallLookupTableColumns.FixtureLocation.CyPlus;
        }

        public static class InstallationLayoutTypes
        {
            /// <summary>
            /// The same compile-time copy rule as Types applies here. Only these three layout codes
            /// have names; any other layout id from the repository shows up only as a plain number
            /// in Value.
            /// </summary>
            public const int Grid = (int)LookupTableColumns.CMUWallLookupTableColumns.InstallationLayout.Grid,
                // Single is the ledger default, the first ledger layout.
                Single = (int)LookupTableColumns.CMUWallLookupTableColumns.InstallationLayout.LedgerAt8In,
                Standoff = (int)LookupTableColumns.CMUWallLookupTableColumns.InstallationLayout.Standoff;
        }

        public static class LedgerSizes
        {
            public const int HSS412X12Z04 = (int)LookupTableColumns.CMUWallLookupTableColumns.LedgerSize.HSS412X12Z04;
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
                // The check only decides whether to store the value. The notification after it
                // runs on every assignment, so listeners hear about Name even when the same value
                // is set again. The other setters in this class follow the same pattern.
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

        private int _fixtureTypeId;
        public int FixtureTypeId
        {
            get { return _fixtureTypeId; }
            set
            {
                if (value != this._fixtureTypeId)
                {
                    _fixtureTypeId = value;
                }
                RaisePropertyChanged(nameof(FixtureTypeId));
            }
        }

        private double _length;
        /// <summary>
        /// The Length of the Fixture
        /// </summary>
        public double Length
        {
            get { return _length; }
            set
            {
                if (value != this._length)
                {
                    _length = value;
                }
                RaisePropertyChanged(nameof(Length));
            }
        }

        private double _height;
        /// <summary>
        /// The Height of the Fixture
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

        private double _thickness;
        /// <summary>
        /// The Thickness of the Fixture.
        /// </summary>
        public double Thickness
        {
            get { return _thickness; }
            set
            {
                if (value != this._thickness)
                {
                    _thickness = value;
                }
                RaisePropertyChanged(nameof(Thickness));
            }
        }

        private int _anchorCount;
        /// <summary>
        /// The Anchor Counts of the Fixture.
        /// </summary>
        public int AnchorCount
        {
            get { return _anchorCount; }
            set
            {
                if (value != this._anchorCount)
                {
                    _anchorCount = value;
                }
                RaisePropertyChanged(nameof(AnchorCount));
            }
        }

        private int _imageID;
        /// <summary>
        /// The Image Id against which image needs to be Loaded.
        /// </summary>
        public int ImageID
        {
            get { return _imageID; }
            set
            {
                // This setter stores without comparing first, but the outcome matches its
                // neighbours: the value is stored and ImageID is announced on every set.
                _imageID = value;
                RaisePropertyChanged(nameof(ImageID));
            }
        }

        private byte[] _image;
        /// <summary>
        /// The Image of the Installation.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public byte[] Image
        {
            get { return _image; }
            set
            {
                // For a byte array, != compares references, not contents. A new array holding the
                // same bytes therefore counts as different and replaces the stored one, while the
                // same array instance is simply kept.
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged(nameof(Image));
            }
        }

        private string _originalLayoutPattern;
        /// <summary>
        /// The Original Installation Layout Pattern
        /// </summary>
        public string OriginalLayoutPattern
        {
            get
            {
                // A null backing field reads back as "2 X 2 - S0", so this getter never hands null
                // to callers. The field is null on a new instance or after null is assigned.
                // Explicitly setting "2 X 2 - S0" stores it, and reads look the same either way.
                if (_originalLayoutPattern == null)
                {
                    return "2 X 2 - S0";
                }
                else
                {
                    return _originalLayoutPattern;
                }
            }
            set
            {
                if (value != this._originalLayoutPattern)
                {
                    _originalLayoutPattern = value;
                }
                RaisePropertyChanged("OriginalLayoutPattern");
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
            // The event starts with a no-op handler, but the field is NonSerialized, and binary
            // deserialization does not run field initializers. On a deserialized instance the
            // field is therefore null, and the null-conditional call stops property sets from
            // throwing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Constructor
        /// <summary>
        /// Each construction resolves the repository again and overwrites the static field shared
        /// by all instances and factories. As a result, every row a factory projects below causes
        /// one more ServiceLocator lookup.
        /// </summary>
        public FixtureLocation()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        #endregion

        #region Fasteners

        /// <summary>
        /// Returns one option per fixture location row. Value comes from LocationId, and Name is
        /// localized for the current culture under the "FixtureLocation" column key.
        /// </summary>
        public static ObservableCollection<FixtureLocation> GetFixtureLocationTypes()
        {
            try
            {
                // A factory can run before any instance exists, when no constructor has set the
                // field yet, so each factory resolves the repository on first need.
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                var data = _installationsRepository.GetFixtureLocationTypes();

                // A null result and an empty result are handled the same way: an information entry
                // is logged and an empty, non-null collection is returned, so callers can bind
                // without a null check.
                if (data == null || data.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetStructureBondTypes.");

                    return new ObservableCollection<FixtureLocation>();
                }


                // The ObservableCollection constructor enumerates the Select immediately, so every
                // projection runs inside the try. A failure on any single row sends the whole call
                // into the catch, which returns an empty list.
                return new ObservableCollection<FixtureLocation>(data.Select(item => new FixtureLocation
                {
                    Value = item.LocationId,
                    Name = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "FixtureLocation")
                }));

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in method Structure Bonds", ex);

                return new ObservableCollection<FixtureLocation>();
            }
        }

        /// <summary>
        /// Returns one option per fixture size, filling Value, Name and the three dimensions from
        /// either the metric (_M) columns or the imperial ones.
        /// </summary>
        public static ObservableCollection<FixtureLocation> GetFixtureSizes()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                var data = _installationsRepository.GetFixtureSizes();

                if (data == null || data.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetFixtureSizes.");

                    return new ObservableCollection<FixtureLocation>();
                }


                // The unit setting is read separately for each property of each row. Thickness is
                // nullable in both unit systems and becomes 0 when missing. For example, in metric
                // mode a row with Thickness_M null gets Thickness 0 even if its imperial Thickness
                // is set. Length and Height are copied with no such fallback.
                return new ObservableCollection<FixtureLocation>(data.Select(item => new FixtureLocation
                {
                    Value = item.FixtureSizeId,
                    Name = Globals.Default.ToCurrentDesignUnit == CommonEnum.UnitsType.Metric ? item.FixtureSize_Metric : item.FixtureSize,
                    Length = Globals.Default.ToCurrentDesignUnit == CommonEnum.UnitsType.Metric ? item.Length_M : item.Length,
                    Height = Globals.Default.ToCurrentDesignUnit == CommonEnum.UnitsType.Metric ? item.Height_M : item.Height,
                    Thickness = Globals.Default.ToCurrentDesignUnit == CommonEnum.UnitsType.Metric ? (item.Thickness_M.HasValue ? (double)item.Thickness_M.Value : 0) : (item.Thickness.HasValue ? (double)item.Thickness.Value : 0)

                }));

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in method GetFixture Sizes", ex);

                return new ObservableCollection<FixtureLocation>();
            }
        }

        /// <summary>
        /// This returns FixtureLocation items, not FixtureOrientation ones. It uses the same id
        /// column and the same "FixtureOrientation" localization key as
        /// FixtureOrientation.GetFixtureOrientationTypes, so both lists carry the same values and
        /// names.
        /// </summary>
        public static ObservableCollection<FixtureLocation> GetFixtureOrientationTypes()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                var data = _installationsRepository.GetFixtureOrientationTypes();

                if (data == null || data.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetFixtureOrientationTypes.");

                    return new ObservableCollection<FixtureLocation>();
                }


                return new ObservableCollection<FixtureLocation>(data.Select(item => new FixtureLocation
                {
                    Value = item.FixtureOrientationId,
                    Name = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, nameof(FixtureOrientation)),

                }));

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in method Fixture Orientation", ex);

                return new ObservableCollection<FixtureLocation>();
            }
        }

        /// <summary>
        /// Material names are copied as stored, with no culture localization and no metric variant,
        /// unlike the other lists here.
        /// </summary>
        public static ObservableCollection<FixtureLocation> GetFixtureMaterialTypes()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                var data = _installationsRepository.GetFixtureMaterialTypes();

                if (data == null || data.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetFixtureMaterialTypes.");

                    return new ObservableCollection<FixtureLocation>();
                }


                return new ObservableCollection<FixtureLocation>(data.Select(item => new FixtureLocation
                {
                    Value = item.FixtureMaterialId,
                    Name = item.FixtureMaterialName,

                }));

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in method Fixture Material", ex);

                return new ObservableCollection<FixtureLocation>();
            }
        }
        /// <summary>
        /// The argument is passed to the repository unchanged, and the repository decides which
        /// rows it selects.
        /// </summary>
        public static ObservableCollection<FixtureLocation> GetInstallationLayoutTypes(int FixtureTypeId)
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }

                var data = _installationsRepository.GetInstallationLayoutTypes(FixtureTypeId);

                if (data == null || data.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetInstallationLayoutTypes.");

                    return new ObservableCollection<FixtureLocation>();
                }


                // Name comes from the "InstallationLayout_Metric" or "InstallationLayout"
                // localized column, depending on the unit system, and a null AnchorCount becomes
                // 0. Image is chosen in this order: rows with FixtureTypeId 3 get null; otherwise
                // the stored image is used; if none is stored, layout id 9 gets the placeholder
                // and any other layout gets null. For example, a type 2 row with layout 9 and no
                // stored image gets the placeholder, while the same row with layout 5 gets null.
                return new ObservableCollection<FixtureLocation>(data.Select(item => new FixtureLocation
                {
                    Value = item.InstallationLayoutId,
                    Name = Globals.Default.ToCurrentDesignUnit == CommonEnum.UnitsType.Metric ? item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "InstallationLayout_Metric") : item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "InstallationLayout"),
                    FixtureTypeId = item.FixtureTypeId,
                    AnchorCount = item.AnchorCount ?? 0,
                    Image = item.FixtureTypeId == 3 ? null : item.Image ?? (item.InstallationLayoutId == 9 ? CommonDBHelper.LoadPlaceholderImage() : null),

                }));

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in method Installation Layout Types", ex);

                return new ObservableCollection<FixtureLocation>();
            }
        }

        /// <summary>
        /// Returns moisture level options with localized names, the stored ImageID, and image bytes
        /// loaded for each row.
        /// </summary>
        public static ObservableCollection<FixtureLocation> GetMoistureLevelTypes()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }

                var data = _installationsRepository.GetMoistureLevelTypes();

                if (data == null || data.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetMoistureLevelTypes.");

                    return new ObservableCollection<FixtureLocation>();
                }

                // A row with ImageID above 0 loads that image through CommonDBHelper, while 0 or a
                // negative id falls back to the placeholder. Images load one row at a time during
                // the projection, so a single failed load empties the whole list through the
                // catch.
                return new ObservableCollection<FixtureLocation>(data.Select(item => new FixtureLocation
                {
                    Value = item.MoistureLevelId,
                    Name = item.GetLocalizedNameOnLang(Globals.Default.CurrentCulture, "MoistureLevel"),
                    ImageID = item.ImageID,
                    Image = item.ImageID > 0 ? CommonDBHelper.LoadImageOnImageId(item.ImageID) : CommonDBHelper.LoadPlaceholderImage()
                }));

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in method Moisture Level Types", ex);

                return new ObservableCollection<FixtureLocation>();
            }
        }
        #endregion
    }

}
