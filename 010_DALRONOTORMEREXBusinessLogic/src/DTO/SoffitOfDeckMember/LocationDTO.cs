/*
 * A named integer option that raises PropertyChanged on every assignment to Name or Value, even
 * when the new value equals the old one, so listeners hear about every set.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.SoffitOfDeckMember
{
    public class LocationDTO:INotifyPropertyChanged
    {
        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        private int _value;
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
        /// Keeps the event's delegate field out of serialization, so subscribers are never written
        /// out with the object.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
