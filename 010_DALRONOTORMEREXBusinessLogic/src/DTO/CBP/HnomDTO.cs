/*
 * A notifying entry with a name, a numeric value and a material grade. Every setter goes through
 * one generic helper that writes the field and raises PropertyChanged only when the value actually
 * changes.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP
{
    public class HnomDTO : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                RaisePropertyChanged(value, ref _name);
            }
        }


        private double _value;
        public double Value
        {
            get { return _value; }
            set
            {
                RaisePropertyChanged(value, ref _value);
            }
        }

        private string _materialgrade;

        public string MaterialGrade
        {
            get { return _materialgrade; }
            set
            {
                RaisePropertyChanged(value, ref _materialgrade);
            }
        }


        /// <summary>
        /// CallerMemberName fills propertyName with the calling property's name, so setters pass no
        /// string literal. object.Equals handles null strings and compares the boxed doubles by
        /// value, so setting Value to 2.5 twice raises one event, not two.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (!object.Equals(value, field))
            {
                field = value;

                // Raise the PropertyChanged event, passing the name of the property whose value has changed.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
