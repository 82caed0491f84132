/*
 * Holds a fixture orientation's name and numeric value for binding. Each setter stores a differing
 * value and then notifies, even when nothing changed.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
	/// <summary>
	/// This is the Fixture Orientation class.
	/// </summary>
	public class FixtureOrientationDTO : INotifyPropertyChanged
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
                // Strings compare by content here, so assigning equal text keeps the old instance
                // but still raises "Name".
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
