using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// Represents a class for a Method.
    /// </summary>
    public class MethodDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets <see cref="Name"/> property.
        /// </summary>
        private string _name;
        /// <summary>
        /// Gets or sets <see cref="Value"/> property.
        /// </summary>
        private int _value;
        /// <summary>
        /// Gets or sets <see cref="ImageID"/> property.
        /// </summary>
        private int _imageID;
        /// <summary>
        /// Gets or sets <see cref="Image"/> property.
        /// </summary>
        private byte[] _image;

        /// <summary>
        /// Gets or sets the Name property.
        /// </summary>
        public string Name
        {
            get => _name;
            set
            {
                // Notifies on every set, even with an equal value.
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the Value property.
        /// </summary>
        public int Value
        {
            get => _value;
            set
            {
                _value = value;
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Gets or sets the ImageID property.
        /// </summary>
        public int ImageID
        {
            get => _imageID;
            set
            {
                _imageID = value;
                RaisePropertyChanged("ImageID");
            }
        }

        /// <summary>
        /// Gets or sets the Image property.
        /// </summary>
        public byte[] Image
        {
            get => _image;
            set
            {
                // Image compares by reference and always raises the event afterwards.
                if (value != _image)
                {
                    _image = value;
                }
                RaisePropertyChanged("Image");
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Null check guards against raising with no subscribers.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
