/*
 * Holds a name and an integer value for data binding, and raises PropertyChanged through
 * INotifyPropertyChanged each time either property is assigned.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.BaseMountedEquipment
{
    public class AnchorToDTO : INotifyPropertyChanged
    {
        private string _name;
        private int _value;

        public string Name
        {
            get => _name;
            set
            {
                if (value != _name)
                {
                    _name = value;
                }

                // The event fires even when the assigned value equals the stored one, so listeners
                // are notified on every set.
                RaisePropertyChanged("Name");
            }
        }
        public int Value
        {
            get => _value;
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Keeps subscribers out of serialization, and the empty delegate makes the null check
        /// below pass even with no subscribers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        private void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
