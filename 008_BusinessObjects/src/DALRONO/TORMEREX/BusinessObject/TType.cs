/*
 * Represents a selectable option as a display name with an integer value, for data binding and
 * binary serialization. Both setters skip the store when the value is unchanged, yet raise
 * PropertyChanged on every assignment. The event is marked NonSerialized, so serializing an
 * instance does not pull in its subscribers.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessObject
{
    [Serializable]
    public class TType : INotifyPropertyChanged
    {
        private string _name;

        private int _value;

        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }

        public int Value
        {
            get { return _value; }
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }

        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Passes this instance as the sender and does nothing when no handler is attached.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
