/*
 * Holds one selectable option for binding: a display name, an integer value, an image ID and the
 * image bytes. Each setter stores its value and then raises PropertyChanged with the property's
 * name, even when the value is unchanged.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class SeismicConditionNDTO : INotifyPropertyChanged
    {

        #region members
        private string _name;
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

        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                // Reference comparison on the array. A copy holding equal bytes still replaces the
                // field, and the event fires in every case.
                if (value != _image)
                {
                    _image = value;

                }
                RaisePropertyChanged("Image");
            }
        }

        #endregion

        #region constructor

        public SeismicConditionNDTO()
        {
        }

        #endregion

        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            // The name is passed as a literal string, so renaming a property means updating its
            // string here too.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
