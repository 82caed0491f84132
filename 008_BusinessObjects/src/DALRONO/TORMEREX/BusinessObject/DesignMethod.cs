/*
 * Represents one selectable option as a display name with an integer value, and supports data
 * binding and binary serialization. Each setter stores a differing value and then raises
 * PropertyChanged on every assignment, whether or not the value changed. The event field is
 * excluded from serialization, so subscribers are not written out.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessObject
{
    [Serializable]
    public class DesignMethod : INotifyPropertyChanged
    {
        private string _name;

        private int _value;

        /// <summary>
        /// Constructor with no parameters. Name starts null and Value starts at zero.
        /// </summary>
        public DesignMethod() 
        {

        }

        public string Name
        {
            get { return _name; }
            set
            {
                // String inequality here compares contents, so setting an equal string keeps the
                // old instance but still notifies below.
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
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
