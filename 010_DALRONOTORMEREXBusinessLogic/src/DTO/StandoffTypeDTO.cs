/*
 * Holds one standoff option for binding: a display name, a separate EngName string, an integer
 * value, an image ID and image bytes. Each setter stores its value and then raises PropertyChanged
 * with the property's name, whether or not the value changed.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class StandoffTypeDTO : INotifyPropertyChanged
    {

        #region members
        private string _name;
        private string _engName;
        private int _value;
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
        /// Independent of Name: setting either leaves the other as it was.
        /// </summary>
        public string EngName
        {
            get
            {
                return _engName;
            }
            set
            {
                _engName = value;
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

        public int ImageID
        {
            get
            {
                return _imageID;
            }
            set
            {
                // No range check; any int is stored and announced.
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
                // A reference comparison, so an equal-content copy still replaces the field. The
                // event follows in both cases.
                if (value != _image)
                {
                    _image = value;

                }
                RaisePropertyChanged("Image");
            }
        }

        #endregion

        #region constructor

        public StandoffTypeDTO()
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
