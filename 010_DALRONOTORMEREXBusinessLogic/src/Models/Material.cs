/*
 * Supplies the base-material choices for the selected design method as bindable items carrying a
 * localized name, an English name, an optional image and minimum and maximum strength fields.
 * GetMaterials resolves the shared static installations repository and queries base types for the
 * selected design method in Globals. It keeps rows with Value up to 2 and maps each one to a
 * Material, loading the image only when the row has a positive image id. Empty results and
 * exceptions are logged and give an empty collection. GetMaterials leaves the strength properties
 * and ImageID at their defaults.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using CustomAttribute = DALRONO.TORMEREX.Shared.CustomAttributes.QuantityAttribute;


namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class Material : INotifyPropertyChanged
    {
        #region variables
        /// <summary>
        /// Static and shared by all Material objects; each constructor call resolves it again and
        /// overwrites it.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        private string _name;
        private int _value;
        private string _engname;
        /// <summary>
        /// GetMaterials does not fill this; the loaded image bytes go straight into Image.
        /// </summary>
        private int _imageID;
        private byte[] _image;
        private double _strengthMinimun;
        private double _strengthMaximum;

        #endregion

        #region Properties
        /// <PropertyLink name="_name"/>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <PropertyLink name="_value"/>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// This item's 'EngName' property
        /// </summary>
        /// <PropertyLink name="_engname"/>
        public string EngName
        {
            get { return _engname; }
            set
            {
                _engname = value;
                RaisePropertyChanged("EngName");
            }
        }

        public int ImageID
        {
            get { return _imageID; }
            set
            {
                _imageID = value;
                RaisePropertyChanged("ImageID");
            }
        }
        /// <summary>
        /// Material.Image property
        /// </summary>
        /// <PropertyLink name="_image"/>
        [XmlIgnore]
        public byte[] Image
        {
            get
            {
                return _image;
            }
            // The reference comparison only skips the store; the Image notification is raised on
            // every set.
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
        /// Material.StrengthMinimun property
        /// </summary>
        /// <PropertyLink name="_strengthMinimun"/>
        [CustomAttribute(CustomAttribute.QuantityType.Stress, -1)]
        public double StrengthMinimun
        {
            get
            {
                return _strengthMinimun;
            }
            // Stored without rounding and notified on every set, as is StrengthMaximum;
            // GetMaterials leaves both at 0.
            set
            {
                if (value != _strengthMinimun)
                {
                    _strengthMinimun = value;
                }
                RaisePropertyChanged("StrengthMinimun");
            }
        }

        /// <summary>
        /// Material.StrengthMaximum property
        /// </summary>
        /// <PropertyLink name="_strengthMaximum"/>
        [CustomAttribute(CustomAttribute.QuantityType.Stress, -1)]
        public double StrengthMaximum
        {
            get
            {
                return _strengthMaximum;
            }
            set
            {
                if (value != _strengthMaximum)
                {
                    _strengthMaximum = value;
                }
                RaisePropertyChanged("StrengthMaximum");
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Each construction, including those inside GetMaterials, resolves the shared static
        /// repository again.
        /// </summary>
        public Material()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        #endregion

        #region GetMaterials
        /// <summary>
        /// This method creates the Material object, gets material base types from database and loads the ObservableCollection
        /// </summary>
        /// <PropertyLink name="_installationsRepository"/>
        public static ObservableCollection<Material> GetMaterials()
        {
            try
            {
                // Fallback so the static method works before any Material has been constructed.
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }




                // The selected design method's numeric value is the query key, as in LoadState.
                var result = _installationsRepository.GetMaterialBaseTypes(Globals.Default.SelectedDesignMethod.Value);


                // A null or empty result is logged at info level and returns an empty collection.
                if (result == null || result.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetMaterialBaseTypes.");

                    return new ObservableCollection<Material>();
                }

                // The PIR screens (this list's only readers) set lambda_a for the two concretes their code reads,
                // normalweight (1) and sand-lightweight (2); the view's all-lightweight row (3) is the anchor screens'
                // (BaseMaterialType.GetTypes, lambda 0.75 in the design's Member).
                return new ObservableCollection<Material>(result.Where(item => item.Value <= 2).Select(item =>
                {
                    // Only rows that passed Value <= 2 reach here, a filter that also admits zero
                    // or negative values: rows 1, 2, 3 give two Materials. A null or non-positive
                    // ImageID fails the > 0 test, so Image stays null and no image is loaded.
                    Material material = new Material
                    {
                        Value = item.Value,
                        Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                        Image = (item.ImageID > 0) ? CommonDBHelper.LoadImageOnImageId(item.ImageID.Value) : null,
                        EngName = item.English,
                    };
                    return material;

                }));
            }
            catch (Exception ex)
            {

                // The collection constructor runs the query inside the try, so any exception,
                // including an image-load failure for one row, is logged and the whole list comes
                // back empty.
                applicationLogger.ErrorAsync("Error in method GetMaterials", ex);
                return new ObservableCollection<Material>();
            }

        }
        #endregion

        #region PropertyChanged

        /// <summary>
        /// Keeps event subscribers out of binary serialization of this [Serializable] type.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #region RaisePropertyChanged
        /// <summary>
        /// Checks for subscribers first, so a set with none attached only stores the value.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #endregion
    }
}
