/*
 * Name/value pair for a masonry unit form with change notification for data binding.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public class MasonryUnitFormDTO : INotifyPropertyChanged
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            // The notification is raised on every assignment, even when the value is unchanged, so
            // bound listeners see each set.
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
