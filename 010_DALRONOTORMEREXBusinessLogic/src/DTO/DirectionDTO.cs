/*
 * Pairs a name and integer value with an image ID and image bytes, raising PropertyChanged from
 * every setter. Only the Image setter checks for change, and it still notifies when the value is
 * unchanged.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class DirectionDTO : INotifyPropertyChanged
    {
        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        private int _value;
        public int Value
        {
            get => _value;
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }
        private int _imageID;
        public int ImageID
        {
            get => _imageID;
            set
            {
                _imageID = value;
                RaisePropertyChanged("ImageID");
            }
        }
        private byte[] _image;
        public byte[] Image
        {
            get => _image;
            set
            {
                // Compares array references, so an array with equal content in a new instance
                // still counts as different and replaces the field.
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }
        public DirectionDTO()
        {
        }
        /// <summary>
        /// Null until a subscriber attaches; the null-conditional invoke below then skips raising.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
