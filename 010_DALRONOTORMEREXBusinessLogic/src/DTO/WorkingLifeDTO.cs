/*
 * A named integer option that raises PropertyChanged on every assignment to Value or Name, even
 * when the new value equals the old one.
 */
using System;
using System.ComponentModel;


namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class WorkingLifeDTO : INotifyPropertyChanged
    {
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
