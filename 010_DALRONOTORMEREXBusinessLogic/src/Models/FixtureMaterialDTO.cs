/*
 * Holds a fixture material's name and value for binding, raising PropertyChanged on every
 * assignment whether or not the value changed.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
	/// <summary>
	/// Fixture Material class.
	/// </summary>
	public class FixtureMaterialDTO : INotifyPropertyChanged
    {
        private string _name;
        private int _value;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        //Value
        public int Value
        {
            get { return _value; }
            set
            {
                // The check only skips a redundant store; the notification below still fires, so
                // setting 3 over 3 raises "Value".
                if (value != _value)
                {
                    _value = value;

                }
                RaisePropertyChanged("Value");
            }
        }

        //Name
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

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
