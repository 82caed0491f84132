/*
 * Represents a selectable option as a display name with an integer value, for data binding and
 * binary serialization. Each setter stores only a differing value but raises PropertyChanged on
 * every assignment. The event's subscribers are excluded from serialization, so a deserialized
 * instance starts with none attached.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessObject
{
    [Serializable]
    public class WindExposure : INotifyPropertyChanged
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
        /// The null-conditional invoke makes this a no-op when nothing is subscribed.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
