/*
 * Provides unit size choices, each with a name, numeric value, image id and image, and loads them
 * from the installations repository. GetUnitSizeTypes resolves the repository only when the shared
 * static field is null. It maps UnitSizeId to Value and UnitSizeName to Name, and leaves the image
 * fields at their defaults. Each constructor call, including those made while mapping rows,
 * reassigns that shared repository. Setters raise PropertyChanged on every assignment.
 */
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using DALRONO.TORMEREX.DataAccess.Entities;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// The Unit Size.
    /// </summary>
    [Serializable]
    public class UnitSize: INotifyPropertyChanged
    {
        private string _name;
        private int _value;
        private int _imageID;
        private byte[] _image;
        private static IInstallationsRepository _installationsRepository;

        /// <summary>
        /// The empty default handler lets notification work without subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        //Name
        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;

                }
                RaisePropertyChanged("Name");
            }
        }

        //Value
        public int Value
        {
            get { return _value; }
            set
            {
                if (value != _value)
                {
                    _value = value;

                }
                RaisePropertyChanged("Value");
            }
        }

        // Image ID

        public int ImageID
        {
            get { return _imageID; }
            set
            {
                // Stored and raised unconditionally, with no comparison to the current id.
                _imageID = value;
                RaisePropertyChanged("ImageID");
            }
        }


        /// <summary>
        /// Excluded from XML serialization, so the image bytes are not written and stay null after
        /// deserializing, while ImageID is still written.
        /// </summary>
        [XmlIgnore]
        public byte[] Image
        {
            get { return _image; }
            set
            {
                // Arrays compare by reference, so a new array with identical bytes is still
                // stored.
                if (value != _image)
                {
                    _image = value;

                }
                RaisePropertyChanged("Image");
            }
        }


        public UnitSize()
        {
            //Get the installations repository.

            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>(); 
        }

        /// <summary>
        /// Method to fetch the UnitSizeType from the Installations Repository.
        /// </summary>
        /// <returns>returns list of Unit Size available.</returns>
        public static ObservableCollection<UnitSize> GetUnitSizeTypes()
        {
            try
            {
                if (_installationsRepository == null)
                {
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
                }
                //Retrieve the data from the repository based on the installations datastore.
                List<UnitSizeView> repositoryUnitSizeTypes = _installationsRepository.GetUnitSizeTypes();
                // Null or empty results log an info message and return an empty collection with no
                // "ALL" entry. Example: a row with UnitSizeId 2 and UnitSizeName "M" becomes Value
                // 2, Name "M".
                if (repositoryUnitSizeTypes == null || repositoryUnitSizeTypes.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetStructureBondTypes.");
                    return new ObservableCollection<UnitSize>();
                }
                //Just return the unit size model for the particular UI - does not contain logic.
                return new ObservableCollection<UnitSize>(repositoryUnitSizeTypes.Select(item => new UnitSize()
                {
                    Value = item.UnitSizeId,
                    Name = item.UnitSizeName
                }));
            }
            catch (Exception ex)
            {
                // Any exception, such as a failing repository call, is logged and replaced by an
                // empty collection.
                applicationLogger.ErrorAsync("Error in method Structure Bonds", ex);
                return new ObservableCollection<UnitSize>();
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Resolved during type initialization, so it is ready before the info or catch branch
        /// logs.
        /// </summary>
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();
    }
}
