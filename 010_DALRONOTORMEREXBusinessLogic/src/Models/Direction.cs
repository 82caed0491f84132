/*
 * Loads the installation directions from the installations repository, each with a localized name
 * and an optional image. GetDirections maps each row to a Direction, storing its nullable image id
 * as a plain int. It fetches image bytes through CommonDBHelper only when that id is positive. The
 * repository is a static field shared by all instances, replaced on construction and resolved
 * lazily by the loader.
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
    public class Direction : INotifyPropertyChanged
    {

        /// <summary>
        /// Static, so all Direction instances and GetDirections use the same repository reference.
        /// </summary>
        private static IInstallationsRepository _installationsRepository;
        private static readonly IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
        #region Private

        private string _name;

        private int _value;

        /// <summary>
        /// Holds 0 when the source row had no image id, because the loader converts null to the
        /// default int.
        /// </summary>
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
                // Name, Value and ImageID assign and notify without comparing to the old value, so
                // every set raises PropertyChanged.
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
        /// Excluded from XML serialization, so only ImageID appears there; binary serialization
        /// still carries the bytes.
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
                RaisePropertyChanged("Image");
            }
        }

        #endregion Public
        public Direction()
        {
            // Each construction, including every item built in GetDirections, re-resolves the
            // shared repository.
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }
        #region Methods

        public static ObservableCollection<Direction> GetDirections()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                List<InstallationDirectionView> lstDircetions = _installationsRepository.GetDirections();
                // Only null is checked. An empty list still yields an empty collection through the
                // projection.
                if (lstDircetions == null)
                {
                    return new ObservableCollection<Direction>();
                }
                // A lifted comparison decides the image: ImageID 7 loads image 7 and stores
                // ImageID 7, while a null ImageID compares false, so Image stays null and ImageID
                // becomes 0.
                return new ObservableCollection<Direction>(lstDircetions.Select((item) =>
                    new Direction
                    {
                        Value = item.Value,
                        Name = item.GetLocalizedName(Globals.Default.CurrentCulture),
                        ImageID = item.ImageID.GetValueOrDefault(),
                        Image = (item.ImageID > 0) ? CommonDBHelper.LoadImageOnImageId(item.ImageID.Value) : null
                    }));

            }
            catch (Exception ex)
            {
                // Errors, including failures while loading an image, are logged and produce an
                // empty collection.
                applicationLogger.ErrorAsync("Error in method LoadDirections", ex);
                return new ObservableCollection<Direction>();
            }
        }

        #endregion Methods

        #region INotifyPropertyChanged Members   
        /// <summary>
        /// Kept out of binary serialization. Without an initializer the event is null until a
        /// handler subscribes, which the null-conditional raise handles.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged Members

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
