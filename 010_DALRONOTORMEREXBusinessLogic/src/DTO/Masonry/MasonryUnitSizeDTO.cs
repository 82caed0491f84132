/*
 * Name/value pair for a masonry unit size with change notification for data binding.
 */
using System;
using System.ComponentModel;
namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public class MasonryUnitSizeDTO : INotifyPropertyChanged
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            // Assigning the current value leaves the field as it is but still raises
            // PropertyChanged, so listeners fire on every set.
            set
            {
                if (value != _name)
                    _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private int _value;

        public int Value
        {
            get { return _value; }
            set
            {
                if (value != _value)
                    _value = value;
                RaisePropertyChanged("Value");
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
