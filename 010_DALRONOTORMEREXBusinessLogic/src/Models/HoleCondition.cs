/*
 * Loads the hole-condition choices for a design method from the installations repository and turns
 * each row into a bindable item with a localized name, a string value, an image id and picture
 * bytes. The static GetHoleConditions works through a repository held in a static field that every
 * constructor call also overwrites, so the loader and all instances share it.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.ShearDowels;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.PIR.StarterBar;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.DataAccess.Entities;
using DALRONO.TORMEREX.DataAccess.Helper;
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable]
    public class HoleCondition : INotifyPropertyChanged
    {
        /// <summary>
        /// Resolved lazily in GetHoleConditions and reassigned on each construction, including
        /// every item built inside that method's projection.
        /// </summary>
        static IInstallationsRepository _installationsRepository;
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        #region Properties

        private string _name;

        public string Name
        {
            get
            { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string _value;
        public string Value
        {
            get
            { return _value; }
            set
            {
                _value = value;

                RaisePropertyChanged("Value");
            }
        }

        private int _imageID;

        public int ImageID
        {
            get
            { return _imageID; }
            set
            {
                _imageID = value;
                RaisePropertyChanged("ImageID");
            }
        }

        private byte[] _image;
        /// <summary>
        /// Skipped by XML serialization, so Image is null after XML deserialization until it is set
        /// again.
        /// </summary>
        [XmlIgnore]
        public byte[] Image
        {
            get { return _image; }
            set
            {

                // Arrays compare by reference, so a new array with equal bytes still replaces the
                // field; PropertyChanged is raised even when nothing changed.
                if (value != _image)
                {
                    _image = value;
                }

                RaisePropertyChanged("Image");
            }
        }

        #endregion

        public HoleCondition()
        {
            _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();
        }

        #region Methods

        public static ObservableCollection<HoleCondition> GetHoleConditions(int selectedDesignMethod)
        {
            try
            {
                // Needed when no HoleCondition has been constructed yet, since otherwise only the
                // constructor fills the static field.
                if (_installationsRepository == null)
                    _installationsRepository = ServiceLocator.GetRequiredService<IInstallationsRepository>();

                // The projection runs lazily inside ToObservableCollection, so errors while
                // localizing a name or loading an image are still caught below. ImageID 7 loads
                // image 7, while 0 or a negative id loads the placeholder.
                List<HoleConditionView> Items = _installationsRepository.GetHoleConditions(selectedDesignMethod);

                // Null or empty data is logged at information level and yields an empty collection
                // rather than null.
                if (Items == null || Items.Count == 0)
                {
                    applicationLogger.InfoAsync("No data returned from GetHoleConditions.");
                    return new ObservableCollection<HoleCondition>();

                }
                else
                    return Items.Select(item => new HoleCondition()
                    {
                        Value = item.Value.ToString(),
                        Name = DataAccess.Helper.Utility.GetLocalizedName(item, Globals.Default.CurrentCulture),
                        ImageID = item.ImageID,
                        Image = (item.ImageID > 0)
                         ? CommonDBHelper.LoadImageOnImageId(item.ImageID) : CommonDBHelper.LoadPlaceholderImage()
                    }).ToObservableCollection();

            }
            catch (Exception e)
            {
                // Errors are logged and also yield an empty collection.
                applicationLogger.ErrorAsync("Error in method GetHoleConditions", e);
                return new ObservableCollection<HoleCondition>();
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Keeps subscribers out of binary serialization of this [Serializable] type, so a
        /// deserialized object starts with none.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
