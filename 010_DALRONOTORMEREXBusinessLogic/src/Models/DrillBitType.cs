/*
 * Loads drill bit types from the installations repository's PIR query, each with a localized name
 * and an optional image. Unlike the other lookups here, Value is a string copied straight from the
 * row. GetDrillBitTypes stores the nullable image id as an int and loads image bytes through
 * CommonDBHelper only for positive ids. The repository is a static field shared by every instance,
 * overwritten by each constructor and resolved lazily in the loader.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable()]
    public class DrillBitType : INotifyPropertyChanged
    {

        /// <summary>
        /// Shared static reference, so the most recently resolved repository serves every instance
        /// and the static loader.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        private static readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        #region Private

        private string _name;

        /// <summary>
        /// A string key, so it is compared and bound as text rather than as a number.
        /// </summary>
        private string _value;

        private int _imageID;

        private byte[] _image;

        #endregion Private

        #region Public

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // These setters assign and notify unconditionally, so repeated identical values
                // still raise PropertyChanged.
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string Value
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
        /// Omitted from XML serialization; binary serialization still includes the bytes.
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
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }

        #endregion Public
        public DrillBitType()
        {
            // Runs for each item built while loading too, re-resolving the shared repository every
            // time.
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }

        #region Methods

        public static ObservableCollection<DrillBitType> GetDrillBitTypes()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                // The PIR query decides which drill bit types appear, so the list is whatever that
                // call returns.
                List<DrillBitTypeView> lstDrillBitType = _installationsRepository.GetDrillBitTypesForPIR();
                // A null result gives an empty collection. An empty list needs no check because it
                // maps to an empty collection anyway.
                if (lstDrillBitType == null)
                {
                    return new ObservableCollection<DrillBitType>();
                }

                // For ImageID 12 the item gets ImageID 12 and the bytes of image 12. For a null
                // ImageID the comparison is false, so ImageID is 0 and Image is null.
                return new ObservableCollection<DrillBitType>(lstDrillBitType.Select((item) =>
                    new DrillBitType
                    {
                        Value = item.Value,
                        Name = item.GetLocalizedName(Globals.Default.CurrentCulture),
                        ImageID = item.ImageID.GetValueOrDefault(),
                        Image = (item.ImageID > 0) ? CommonDBHelper.LoadImageOnImageId(item.ImageID.Value) : null
                    }));
            }
            catch (Exception ex)
            {
                // Exceptions are logged and replaced by an empty collection, so callers never see
                // them.
                applicationLogger.ErrorAsync("Error in method GetDrillBitTypes", ex);
                return new ObservableCollection<DrillBitType>();
            }
        }

        #endregion Methods

        #region INotifyPropertyChanged Members   
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Members

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
