using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// Represents a class for a LoadCombination.
    /// </summary>
    public class LoadCombinationDTO : INotifyPropertyChanged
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
                // Every assignment notifies, even when the value is the same, so bound views
                // refresh on each set.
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
                // Arrays compare by reference, so a different array with identical bytes is
                // stored; the event is raised in every case.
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
        /// PropertyChanged is read twice, so a handler removed on another thread between check and
        /// call could leave it null.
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
