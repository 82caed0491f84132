using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// Represents a class for a LoadState.
    /// </summary>
    public class LoadStateDTO : INotifyPropertyChanged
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
                // Notifies on every set, including an unchanged value.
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
        /// Gets or sets the Image property.
        /// </summary>
        public byte[] Image
        {
            get => _image;
            set
            {
                // Reference comparison; the event is raised whether or not the array changed.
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
        /// The event field is read once for the check and again for the call.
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
