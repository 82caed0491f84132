/*
 * Holds one drill bit type option (a name, a string value, an image id and image bytes) and
 * reports changes through INotifyPropertyChanged. Every setter stores the value and raises
 * PropertyChanged with the property's name, even when the new value equals the old one.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice
{
    public class DrillBitTypeDTO : INotifyPropertyChanged
    {
        #region Properties

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged("Name");
            }

        }

        private string _value;
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                this.RaisePropertyChanged("Value");
            }

        }

        private int _imageID;
        public int ImageID
        {
            get { return _imageID; }
            set
            {
                _imageID = value;
                this.RaisePropertyChanged("ImageID");
            }

        }

        private byte[] _image;
        public byte[] Image
        {
            get { return this._image; }
            set
            {
                // Arrays compare by reference here, so new bytes with the same content still
                // replace the field; the event fires either way.
                if (value != _image)
                {
                    this._image = value;
                }
                this.RaisePropertyChanged("Image");
            }
        }
        #endregion


        #region [Constructors]

        public DrillBitTypeDTO()
        {
        }

        #endregion

        #region "INotifyPropertyChanged Implementation"

        /// <summary>
        /// Marks the event's backing field so subscribed handlers are left out of binary
        /// serialization of the DTO.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
