/*
 * Builds the list of base material forms shown for the active design preset. GetBaseMaterialForms
 * reads rows from the geometry repository and keeps only those flagged for the current preset. It
 * turns each kept row into a notifying BaseMaterialForm with a localized name, an image (a
 * placeholder if the row has none) and flute dimensions. The repository lives in a static field
 * shared by every instance and the static loader. Any constructor call replaces it, and the loader
 * resolves it itself if no instance has been created yet.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable()]
    public class BaseMaterialForm : INotifyPropertyChanged
    {
        #region Private

        /// <summary>
        /// Shared by all instances and by GetBaseMaterialForms, so the last resolved service wins
        /// for everyone.
        /// </summary>
        private static IGeometryRepository _geometryRepository;

        private string _name;

        private int _value;

        private int _id;

        private byte[] _image;


        /// <summary>
        /// The four flute dimensions come from nullable source columns and are stored as 0.0 when
        /// the row has no value.
        /// </summary>
        private double _fluteWidthUpper;

        private double _fluteWidthLower;

        private double _fluteDepth;

        private double _fluteSpan;

        #endregion Private

        #region Public
        /// <summary>
        /// Resolved once when the type is first used, so the service locator must already be
        /// configured at that point or type initialization fails.
        /// </summary>
        private static readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // The assignment is skipped when the value is unchanged, but PropertyChanged still
                // fires on every set.
                if (value != _name)
                {
                    _name = value;
                }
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
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }

        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                if (value != _id)
                {
                    _id = value;
                }
                RaisePropertyChanged("ID");
            }
        }

        /// <summary>
        /// Kept out of XML serialization so raw image bytes never reach the XML output; binary
        /// serialization still includes the field.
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
                // Arrays compare by reference here, so a new array holding the same bytes still
                // replaces the stored one.
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }
        #endregion Public

        public BaseMaterialForm()
        {
            // Every construction re-resolves the repository into the static field, including each
            // item built inside GetBaseMaterialForms.
            _geometryRepository = ServiceLocator.GetRequiredService<IGeometryRepository>();
        }

        #region Methods

        public static ObservableCollection<BaseMaterialForm> GetBaseMaterialForms()
        {
            try
            {
                // Covers calls made before any instance exists, when the static field has not been
                // set yet.
                if (_geometryRepository == null)
                {
                    _geometryRepository = ServiceLocator.GetRequiredService<IGeometryRepository>();
                }

                List<MaterialBaseFormView> lstBaseMaterialForm = _geometryRepository.GetMaterialBaseForms();
                // A null or empty result logs an info message and yields an empty collection
                // rather than null, so callers can bind without null checks.
                if (lstBaseMaterialForm == null || lstBaseMaterialForm?.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetBaseMaterialForms.");
                    return [];
                }

                var design_preset_key = Globals.Default.SelectedDesignPreset;
                var base_material_forms = lstBaseMaterialForm;
                // USSDA, ADOC and CUSTOM keep only rows with IsCBP true, NA keeps only rows with
                // IsSODM true, and any other preset keeps every row. With rows A (IsCBP) and B
                // (IsSODM), preset NA returns just B.
                if (design_preset_key == DesignPresets.USSDA
                    || design_preset_key == DesignPresets.ADOC
                    || design_preset_key == DesignPresets.CUSTOM)
                {
                    base_material_forms = base_material_forms.Where(x => x.IsCBP == true).ToList();
                }
                else if (design_preset_key == DesignPresets.NA)
                {
                    base_material_forms = base_material_forms.Where(x => x.IsSODM == true).ToList();
                }

                // Each kept row becomes a model with its name localized to the current culture. A
                // null image is replaced by the placeholder, and a null flute value becomes 0.0,
                // so a row with FluteDepth null yields FluteDepth 0.0.
                return new ObservableCollection<BaseMaterialForm>(base_material_forms.Select((item) =>
                    new BaseMaterialForm
                    {
                        Value = item.Value,
                        Name = item.GetLocalizedName(Globals.Default.CurrentCulture),
                        Image = item.Image != null ? item.Image : CommonDBHelper.LoadPlaceholderImage(),
                        FluteWidthUpper = item.FluteWidthUpper ?? 0.0,
                        FluteWidthLower = item.FluteWidthLower ?? 0.0,
                        FluteDepth = item.FluteDepth ?? 0.0,
                        FluteSpan = item.FluteSpan ?? 0.0
                    })).ToList().ToObservableCollectionFromList<BaseMaterialForm, BaseMaterialForm>();
            }
            catch (Exception ex)
            {
                // Any failure, including repository or image loading errors, is logged and turned
                // into an empty collection.
                applicationLogger.ErrorAsync("Error in method GetBaseMaterialForms", ex);
                return [];
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Methods

        /// <summary>
        /// Excluded from binary serialization. Field initializers do not run on binary
        /// deserialization, so the field can be null afterwards, which the null-conditional raise
        /// tolerates.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double FluteWidthUpper
        {
            get { return _fluteWidthUpper; }
            set { _fluteWidthUpper = value; this.RaisePropertyChanged("FluteWidthUpper"); }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double FluteWidthLower
        {
            get { return _fluteWidthLower; }
            set { _fluteWidthLower = value; this.RaisePropertyChanged("FluteWidthLower"); }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double FluteDepth
        {
            get { return _fluteDepth; }
            set { _fluteDepth = value; this.RaisePropertyChanged("FluteDepth"); }
        }

        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double FluteSpan
        {
            get { return _fluteSpan; }
            set { _fluteSpan = value; this.RaisePropertyChanged("FluteSpan"); }
        }
    }
}
