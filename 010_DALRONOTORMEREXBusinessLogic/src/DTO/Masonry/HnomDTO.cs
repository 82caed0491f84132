/*
 * A holder for Name, a double Value and MaterialGrade, whose setters all go through one generic
 * helper that stores and notifies only when the value actually changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public class HnomDTO : INotifyPropertyChanged
    {
        #region Properties
        public String Name
        {
            get { return _name; }
            set
            {
                this.RaisePropertyChanged(value, ref _name);
            }
        }

        public double Value
        {
            get { return _value; }
            set
            {
                this.RaisePropertyChanged(value, ref _value);
            }
        }

        public string MaterialGrade
        {
            get { return _materialgrade; }
            set
            {
                this.RaisePropertyChanged(value, ref _materialgrade);
            }
        }

        /// <summary>
        /// Unlike the sibling DTOs, this event starts null, which is why it is raised with a
        /// null-conditional Invoke.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Variables
        private string _name;
        private double _value;
        private string _materialgrade;
        #endregion
        #region Event Handler
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter passes only the
        /// value and the field. Equals compares boxed values, so setting Value from 12.5 to 12.5
        /// raises nothing. NaN counts as equal to NaN, so repeated NaN assignments stay silent too.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName]string propertyName = "")
        {
            if (!Equals(value, field))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
