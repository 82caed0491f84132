/*
 * Holds one state option for binding: a name, a value, an image ID and image bytes. Unlike the
 * other option records, Value is a string rather than an int. Each setter stores its value and
 * then raises PropertyChanged with the property's name.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class StateDTO : INotifyPropertyChanged
    {

        #region members
        private string _name;
        private string _value;
        private int _imageID;
        private byte[] _image;

        #endregion

        #region properties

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

        /// <summary>
        /// A string here, so callers that treat option values as ints cannot use it directly.
        /// </summary>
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

        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                // Compares array references, and raises the event whether or not the field
                // changed.
                if (value != _image)
                {
                    _image = value;

                }
                RaisePropertyChanged("Image");
            }
        }

        #endregion

        #region constructor

        public StateDTO()
        {
        }

        #endregion

        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
