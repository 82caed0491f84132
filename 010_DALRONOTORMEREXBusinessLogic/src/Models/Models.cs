/*
 * Turns lookup rows from data repositories into bindable model objects for drill-bit methods,
 * pattern types, plate shapes and profile members. Every property setter raises PropertyChanged so
 * bound views refresh. Each class also has a static loader. The loader resolves its repository
 * through the service locator, fetches rows, and projects them into a new ObservableCollection,
 * filling in localized names, defaults for missing values, and images or placeholder images. The
 * repository and logger are static fields shared by all instances and by the loaders. Each
 * constructor overwrites the shared repository. When a loader's try block throws, the error is
 * logged and an empty collection is returned; a null repository result also yields an empty
 * collection.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.DataAccess.Repository;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using DALRONO.TORMEREX.Logging;
using System.Xml.Serialization;
using AutoMapper;
namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// A drill-bit type entry with a numeric Value, a localized Name and an optional image,
    /// produced by GetMethods.
    /// </summary>
    [Serializable]
    public class Method : INotifyPropertyChanged
    {
        /// <summary>
        /// The field: target puts NonSerialized on the delegate field behind the event. Subscribed
        /// handlers are therefore left out when an instance is binary-serialized under the class's
        /// Serializable attribute.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is attached, because of the null-conditional invoke.
        /// Callers pass property names as string literals, so renaming a property without changing
        /// its string stops bindings from updating.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Resolved once, when the type is first initialized, and shared by every instance and by
        /// GetMethods. GetMethods resolves it again if it is found null.
        /// </summary>
        private static IApplicationLogger applicationLogger
                                        = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<IApplicationLogger>();
        /// <summary>
        /// Static and shared by every instance. The constructor sets it, and GetMethods sets it
        /// lazily, so the static loader works even before any instance has been created.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        private string _name;
        private int _value;
        private int _imageID;
        private byte[] _image;
        /// <summary>
        /// Each construction resolves the repository again and overwrites the shared static field.
        /// This includes every Method that GetMethods creates while projecting rows.
        /// </summary>
        public Method()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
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
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        public int ImageID
        {
            get
            {
                return _imageID;
            }
            set
            {
                _imageID = value;
                RaisePropertyChanged("ImageID");
            }
        }
        /// <summary>
        /// XmlIgnore keeps the raw byte array out of XML serialization, while Name, Value and
        /// ImageID are still written.
        /// </summary>
        [XmlIgnore]
        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                // The comparison is by array reference, not by content.
                if (value != _image)
                {
                    _image = value;
                }
                // The notification is raised whether or not the reference changed, so assigning
                // the same array still notifies listeners.
                RaisePropertyChanged("Image");
            }
        }
        /// <summary>
        /// Builds the method list for a design preset. It ensures the repository and logger exist,
        /// fetches the drill-bit types for the preset, and projects each row into a Method. Unless
        /// the selected design method's value is 38, it then drops entries whose Value is 4.
        /// </summary>
        public static ObservableCollection<Method> GetMethods(DALRONO.TORMEREX.Shared.DesignPresets designPreset)
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }

                if (applicationLogger == null)
                {
                    applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
                }
                // The preset is passed straight through; which drill-bit types come back is
                // decided by the repository.
                var drillBitTypes = _installationsRepository.GetDrillBitTypesForCBP(designPreset);

                // A null or empty result logs an info message and returns an empty collection
                // rather than null, so callers can bind to the result without null checks.
                if (drillBitTypes == null
                    || drillBitTypes?.Count == 0)
                {
                    applicationLogger?.InfoAsync($"No data returned from GetMethods().");
                    return new ObservableCollection<Method>();
                }

                // Each row becomes a Method with Value copied and Name localized to the culture in
                // Globals. An image is loaded only when ImageID is greater than zero. A null
                // ImageID makes the lifted comparison false, so rows with ImageID null or 0 get a
                // null Image. ImageID is not copied onto the new Method and stays 0.
                var methodResult = new ObservableCollection<Method>(
                drillBitTypes.Select(item => new Method
                {
                    Value = item.Value,
                    Name = item.GetLocalizedName(Globals.Default.CurrentCulture),
                    Image = item.ImageID > 0 ? CommonDBHelper.LoadImageOnImageId(item.ImageID.Value) : null
                }));

                // Example: projected Values {1, 4, 7} with a selected design method value of 12
                // become {1, 7}. With a value of 38, all three are kept.
                if (Globals.Default.SelectedDesignMethod.Value!=38)
                {
                    methodResult = methodResult.Where(m => m.Value !=4).ToObservableCollection();
                }
                
                return methodResult;
            }
            catch (Exception exception)
            {
                // Exceptions from the repository, localization, image loading or filtering all end
                // here. Because the method returns an empty collection, callers see the same
                // result for a failure and for no data; only the log tells them apart.
                applicationLogger.ErrorAsync($"Error in method GetMethods()", exception);
                return new ObservableCollection<Method>();
            }
        }
    }
    /// <summary>
    /// A pattern type with localized and English names, a Value, an anchor count and an image,
    /// produced by GetPatternTypes.
    /// </summary>
    [Serializable]
    public class PatternType : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Resolved once at type initialization. Unlike GetMethods, GetPatternTypes does not
        /// re-resolve it when it is null.
        /// </summary>
        private static IApplicationLogger applicationLogger
                                        = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<IApplicationLogger>();
        private static IGeometryRepository _geometryRepository;
        private string _name;
        private string _engname;
        private int _value;
        private string _originalPatternType;
        private byte[] _image;
        private int _anchorCount;
        public PatternType()
        {
            _geometryRepository = ServiceLocator.GetRequiredService<IGeometryRepository>();
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        public string EngName
        {
            get
            {
                return _engname;
            }
            set
            {
                _engname = value;
                RaisePropertyChanged("EngName");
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
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        /// <summary>
        /// Both the getter and the setter map null to "None", so this property never reads as null.
        /// GetPatternTypes does not set it, so loaded items report "None".
        /// </summary>
        public string OriginalPatternType
        {
            get
            {
                return _originalPatternType ?? "None";
            }
            set
            {
                if (value != null)
                {
                    _originalPatternType = value;
                }
                else
                {
                    _originalPatternType = "None";
                }
                RaisePropertyChanged("OriginalPatternType");
            }
        }
        [XmlIgnore]
        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }
        /// <summary>
        /// Like Image, this notifies even when the assigned count equals the stored one.
        /// </summary>
        public int AnchorCount
        {
            get
            {
                return _anchorCount;
            }
            set
            {
                if (value != _anchorCount)
                {
                    _anchorCount = value;
                }
                RaisePropertyChanged("AnchorCount");
            }
        }
        /// <summary>
        /// Fetches every pattern type from the geometry repository, with no filtering, after
        /// resolving the repository if it has not been set yet.
        /// </summary>
        public static ObservableCollection<PatternType> GetPatternTypes()
        {
            try
            {
                if (_geometryRepository == null)
                {
                    _geometryRepository = ServiceLocator.GetRequiredService<IGeometryRepository>();
                }

                var patternTypes = _geometryRepository.GetPatternTypes();

                // A null or empty result logs an info message that names LoadPatternTypes and
                // returns an empty collection.
                if (patternTypes == null || patternTypes?.Count == 0)
                {
                    applicationLogger?.InfoAsync($"No data returned from LoadPatternTypes.");
                    return new ObservableCollection<PatternType>();
                }
                // A null AnchorCount becomes 0, and a null image is replaced by CommonDBHelper's
                // placeholder image. EngName is copied unlocalized beside the localized Name.
                return new ObservableCollection<PatternType>(
                    patternTypes.Select(item => new PatternType
                    {
                        Value = item.Value,
                        Name = item.GetLocalizedName(Globals.Default.CurrentCulture),
                        EngName = item.EngName,
                        AnchorCount = item.AnchorCount ?? 0,
                        Image = item.Image ?? CommonDBHelper.LoadPlaceholderImage()
                    }));
            }
            catch (Exception exception)
            {
                // The log text names LoadPatternTypes rather than GetPatternTypes, so search the
                // logs for that name.
                applicationLogger.ErrorAsync($"Error in method LoadPatternTypes", exception);
                return new ObservableCollection<PatternType>();
            }
        }
    }
    /// <summary>
    /// A plate shape with localized and English names, a Value, an image, a default size and length
    /// dimensions. It is produced by GetPlateShapes or GetPlateShapesForBME.
    /// </summary>
    [Serializable]
    public class PlateShape : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private static IApplicationLogger applicationLogger
                                        = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<IApplicationLogger>();
        /// <summary>
        /// Shared with every PlateShape instance and with both loaders, and replaced by each
        /// constructor call.
        /// </summary>
        private static IGeometryRepository _geometryRepository;
        private string _name;
        private string _engname;
        private int _value;
        private byte[] _image;
        private string _originalPlateShape;
        private double _defaultSize;
        private double _length;
        private double _width;
        private double _radius;
        public PlateShape()
        {
            _geometryRepository = ServiceLocator.GetRequiredService<IGeometryRepository>();
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        public string EngName
        {
            get
            {
                return _engname;
            }
            set
            {
                _engname = value;
                RaisePropertyChanged("EngName");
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
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        [XmlIgnore]
        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }
        /// <summary>
        /// Reads "None" instead of null, by the same mapping as PatternType.OriginalPatternType.
        /// Neither loader sets it.
        /// </summary>
        public string OriginalPlateShape
        {
            get
            {
                return _originalPlateShape ?? "None";
            }
            set
            {
                if (value != null)
                {
                    _originalPlateShape = value;
                }
                else
                {
                    _originalPlateShape = "None";
                }
                RaisePropertyChanged("OriginalPlateShape");
            }
        }
        /// <summary>
        /// Tagged as a Length quantity, like Length, Width and Radius. Both loaders fill this from
        /// the row, with a null value becoming 0.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double DefaultSize
        {
            get
            {
                return _defaultSize;
            }
            set
            {
                // The stored value changes only when it differs, but the notification below is
                // raised either way.
                if (value != _defaultSize)
                {
                    _defaultSize = value;
                }
                RaisePropertyChanged("DefaultSize");
            }
        }

        /// <summary>
        /// Neither loader assigns Length, Width or Radius, so loaded shapes keep 0 for all three
        /// until a caller sets them.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double Length
        {
            get
            {
                return _length;
            }
            set
            {
                _length = value;
                RaisePropertyChanged("Length");
            }
        }

        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                RaisePropertyChanged("Width");
            }
        }
        
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
                RaisePropertyChanged("Radius");
            }
        }
        /// <summary>
        /// Fetches all plate shapes. It copies Value, the localized Name and EngName, turns a null
        /// Defaultsize into 0, and substitutes the placeholder image when the row has none.
        /// </summary>
        public static ObservableCollection<PlateShape> GetPlateShapes()
        {
            try
            {
                if (_geometryRepository == null)
                {
                    _geometryRepository = ServiceLocator.GetRequiredService<IGeometryRepository>();
                }

                var plateShapes = _geometryRepository.GetPlateShapes();

                // A null or empty result logs an info message that names LoadPlateShapes and
                // returns an empty collection.
                if (plateShapes == null || plateShapes?.Count == 0)
                {
                    applicationLogger?.InfoAsync($"No data returned from LoadPlateShapes.");
                    return new ObservableCollection<PlateShape>();
                }

                return new ObservableCollection<PlateShape>(
                    plateShapes.Select(item => new PlateShape
                    {
                        Value = item.Value,
                        Name = item.GetLocalizedName(Globals.Default.CurrentCulture),
                        DefaultSize = item.Defaultsize ?? 0,
                        EngName = item.EngName,
                        Image = item.Image ?? CommonDBHelper.LoadPlaceholderImage()
                    }));
            }
            catch (Exception exception)
            {
                applicationLogger.ErrorAsync($"Error in method LoadPlateShapes", exception);
                return new ObservableCollection<PlateShape>();
            }
        }
        /// <summary>
        /// Same pattern as GetPlateShapes, but the rows come from GetPlateShapeForBME. The size
        /// comes from the row's DefaultSize, and EngName is not copied, so shapes from this loader
        /// have a null EngName.
        /// </summary>
        public static ObservableCollection<PlateShape> GetPlateShapesForBME()
        {
            try
            {
                if (_geometryRepository == null)
                {
                    _geometryRepository = ServiceLocator.GetRequiredService<IGeometryRepository>();
                }
                var plateShapes = _geometryRepository.GetPlateShapeForBME();

                // A null or empty result logs an info message that names LoadPlateShapesBME and
                // returns an empty collection.
                if (plateShapes == null || plateShapes?.Count == 0)
                {
                    applicationLogger?.InfoAsync($"No data returned from LoadPlateShapesBME.");
                    return new ObservableCollection<PlateShape>();
                }

                return new ObservableCollection<PlateShape>(
                    plateShapes.Select(
                        item => new PlateShape
                        {
                            Value = item.Value,
                            Name = item.GetLocalizedName(Globals.Default.CurrentCulture),
                            DefaultSize = item.DefaultSize ?? 0,
                            Image = item.Image ??  CommonDBHelper.LoadPlaceholderImage()
                        }));
            }
            catch (Exception exception)
            {
                applicationLogger.ErrorAsync($"Error in method LoadPlateShapesBME", exception);
                return new ObservableCollection<PlateShape>();
            }
        }
    }
    /// <summary>
    /// A profile section whose dimensions are held twice: once in plain-named properties and once
    /// in M-suffixed ones. It also keeps an imperial and a metric member name, and
    /// GetProfileMembers picks one of them as Name.
    /// </summary>
    [Serializable]
    public class ProfileMember : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private static IApplicationLogger applicationLogger
                                        = DALRONO.TORMEREX.Core.ServiceLocator.GetRequiredService<IApplicationLogger>();
        private static IGeometryRepository _geometryRepository;
        private string _name;
        private int _value;
        private byte[] _image;
        /// <summary>
        /// Copied from the source row in GetProfileMembers and otherwise only stored and notified.
        /// </summary>
        private int _profileFamilyID;
        private string _memberNameImperial;
        private string _memberNameMetric;
        private double _height;
        private double _width;
        private double _thicknessWeb;
        private double _thicknessFlange;
        private double _k;
        private double _k1;
        /// <summary>
        /// These three are nullable, while their M-suffixed counterparts are not. GetProfileMembers
        /// turns null on these into 0.
        /// </summary>
        private double? _diameterOutside;
        private double? _diameterInside;
        private double? _thicknessWall;
        private double _heightM;
        private double _widthM;
        private double _thicknessWebM;
        private double _thicknessFlangeM;
        private double _kM;
        private double _k1M;
        private double _diameterOutsideM;
        private double _diameterInsideM;
        private double _thicknessWallM;
        private double _y;
        private double _yM;

        /// <summary>
        /// Runs for each instance that GetProfileMembers' projection creates, replacing the shared
        /// repository each time.
        /// </summary>
        public ProfileMember()
        {
            _geometryRepository = ServiceLocator.GetRequiredService<IGeometryRepository>();
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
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
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        [XmlIgnore]
        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }
        public int ProfileFamilyID
        {
            get
            {
                return _profileFamilyID;
            }
            set
            {
                _profileFamilyID = value;
                RaisePropertyChanged("ProfileFamilyID");
            }
        }
        public string MemberNameImperial
        {
            get
            {
                return _memberNameImperial;
            }
            set
            {
                _memberNameImperial = value;
                RaisePropertyChanged("MemberNameImperial");
            }
        }
        public string MemberNameMetric
        {
            get
            {
                return _memberNameMetric;
            }
            set
            {
                _memberNameMetric = value;
                RaisePropertyChanged("MemberNameMetric");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
                RaisePropertyChanged("Height");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                RaisePropertyChanged("Width");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double ThicknessWeb
        {
            get
            {
                return _thicknessWeb;
            }
            set
            {
                _thicknessWeb = value;
                RaisePropertyChanged("ThicknessWeb");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double ThicknessFlange
        {
            get
            {
                return _thicknessFlange;
            }
            set
            {
                _thicknessFlange = value;
                RaisePropertyChanged("ThicknessFlange");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double K
        {
            get
            {
                return _k;
            }
            set
            {
                _k = value;
                RaisePropertyChanged("K");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double K1
        {
            get
            {
                return _k1;
            }
            set
            {
                _k1 = value;
                RaisePropertyChanged("K1");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double? DiameterOutside
        {
            get
            {
                return _diameterOutside;
            }
            set
            {
                _diameterOutside = value;
                RaisePropertyChanged("DiameterOutside");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double? DiameterInside
        {
            get
            {
                return _diameterInside;
            }
            set
            {
                _diameterInside = value;
                RaisePropertyChanged("DiameterInside");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double? ThicknessWall
        {
            get
            {
                return _thicknessWall;
            }
            set
            {
                _thicknessWall = value;
                RaisePropertyChanged("ThicknessWall");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double HeightM
        {
            get
            {
                return _heightM;
            }
            set
            {
                _heightM = value;
                RaisePropertyChanged("HeightM");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double WidthM
        {
            get
            {
                return _widthM;
            }
            set
            {
                _widthM = value;
                RaisePropertyChanged("WidthM");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double ThicknessWebM
        {
            get
            {
                return _thicknessWebM;
            }
            set
            {
                _thicknessWebM = value;
                RaisePropertyChanged("ThicknessWebM");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double ThicknessFlangeM
        {
            get
            {
                return _thicknessFlangeM;
            }
            set
            {
                _thicknessFlangeM = value;
                RaisePropertyChanged("ThicknessFlangeM");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double KM
        {
            get
            {
                return _kM;
            }
            set
            {
                _kM = value;
                RaisePropertyChanged("KM");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double K1M
        {
            get
            {
                return _k1M;
            }
            set
            {
                _k1M = value;
                RaisePropertyChanged("K1M");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double DiameterOutsideM
        {
            get
            {
                return _diameterOutsideM;
            }
            set
            {
                _diameterOutsideM = value;
                RaisePropertyChanged("DiameterOutsideM");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double DiameterInsideM
        {
            get
            {
                return _diameterInsideM;
            }
            set
            {
                _diameterInsideM = value;
                RaisePropertyChanged("DiameterInsideM");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double ThicknessWallM
        {
            get
            {
                return _thicknessWallM;
            }
            set
            {
                _thicknessWallM = value;
                RaisePropertyChanged("ThicknessWallM");
            }
        }
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
                RaisePropertyChanged("Y");
            }
        }
        /// <summary>
        /// The lowercase property name is also the string passed to the notification, so bindings
        /// must use "yM".
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double yM
        {
            get
            {
                return _yM;
            }
            set
            {
                _yM = value;
                RaisePropertyChanged("yM");
            }
        }
        /// <summary>
        /// Works in two passes. First, the repository rows for profileType.Value are converted into
        /// ProfileMember objects by ToObservableCollectionFromList. Then each converted item is
        /// copied into a fresh ProfileMember whose Name follows the current design unit. A null
        /// repository result returns an empty collection without an info log, and an empty result
        /// passes through both passes as an empty collection.
        /// </summary>
        public static ObservableCollection<ProfileMember> GetProfileMembers(ProfileType profileType)
        {
            // Only the non-null path returns this variable, and that path reassigns it twice
            // before returning.
            ObservableCollection<ProfileMember> filteredProfilemembers = new ObservableCollection<ProfileMember>();

            try
            {
                if (_geometryRepository == null)
                {
                    _geometryRepository = ServiceLocator.GetRequiredService<IGeometryRepository>();
                }

                var filteredprofileMembers = _geometryRepository.GetProfileMembers(profileType.Value);
                if (filteredprofileMembers == null)
                {
                    return new ObservableCollection<ProfileMember>();
                }
                else
                {
                    // ToList materializes the repository rows before the helper maps
                    // ProfileMemberView rows onto ProfileMember.
                    filteredProfilemembers = filteredprofileMembers.ToList().ToObservableCollectionFromList<TORMEREX.DataAccess.Entities.ProfileMemberView, ProfileMember>();
                }
                
                // The copy carries dimensions, names, family ID and Y values, but not Image, so
                // returned members have a null Image.
                filteredProfilemembers = new ObservableCollection<ProfileMember>(
                    filteredProfilemembers.Select(item =>
                    {
                        // Nullable diameters and wall thickness fall back to 0, so a source value
                        // of null becomes 0 while 12.5 stays 12.5. The M-suffixed values and K
                        // values are copied as they are.
                        var member = new ProfileMember
                        {
                            Value = item.Value,
                            Name = item.MemberNameImperial,
                            MemberNameImperial = item.MemberNameImperial,
                            MemberNameMetric = item.MemberNameMetric,
                            Width = item.Width,
                            Height = item.Height,
                            ThicknessWeb = item.ThicknessWeb,
                            ThicknessFlange = item.ThicknessFlange,
                            K = item.K,
                            K1 = item.K1,
                            DiameterOutside = item.DiameterOutside.HasValue ? item.DiameterOutside : 0,
                            DiameterInside = item.DiameterInside.HasValue ? item.DiameterInside : 0,
                            ThicknessWall = item.ThicknessWall.HasValue ? item.ThicknessWall : 0,
                            HeightM = item.HeightM,
                            WidthM= item.WidthM,
                            ThicknessWebM= item.ThicknessWebM,
                            ThicknessFlangeM= item.ThicknessFlangeM,
                            KM= item.KM,
                            K1M= item.K1M,
                            DiameterOutsideM= item.DiameterOutsideM,
                            DiameterInsideM= item.DiameterInsideM,
                            ThicknessWallM= item.ThicknessWallM,
                            ProfileFamilyID = item.ProfileFamilyID,
                            Y = item.Y,
                            yM = item.yM
                        };
                        // Name starts as the imperial name. A design unit of 1 keeps it, 2
                        // switches it to MemberNameMetric, and any other value leaves the imperial
                        // name in place.
                        if (Globals.Default.ToCurrentDesignUnit == 1)
                        {
                            member.Name = member.MemberNameImperial;
                        }
                        else if (Globals.Default.ToCurrentDesignUnit == 2)
                        {
                            member.Name = member.MemberNameMetric;
                        }
                        return member;
                    }));
                return filteredProfilemembers;
            }
            catch (Exception exception)
            {
                // The whole two-pass build is covered here. A failure in either pass, including in
                // the mapping helper, is logged and returns an empty collection.
                applicationLogger.ErrorAsync($"Error while getting ProfileMembers", exception);
                return new ObservableCollection<ProfileMember>();
            }
        }
    }
}
