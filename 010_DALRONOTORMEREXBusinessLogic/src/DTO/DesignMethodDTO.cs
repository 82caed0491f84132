/*
 * Pairs a display name with an integer value and notifies listeners on every set. The equality
 * check only skips the write, so notification still fires for an unchanged value. The event has no
 * initializer, so it is null until subscribed, and RaisePropertyChanged then does nothing.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class DesignMethodDTO : INotifyPropertyChanged
    {
        private string _name;

        public string Name
        {
            get => _name; 
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }

        private int _value;

        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }

        public DesignMethodDTO()
        {
        }
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
