/*
 * Holds a named value with a material grade as three bindable properties that report edits through
 * INotifyPropertyChanged. Every setter goes through RaisePropertyChanged, which writes the field
 * and fires the event only when the value actually changes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry
{
    [Serializable]
    public class Hnom : INotifyPropertyChanged
    {
        private string _name;

        private double _value;

        private string _materialgrade;

        public string Name
        {
            get
            {

                return _name;
            }
            set
            {
                RaisePropertyChanged(value, ref _name, nameof(Name));
            }
        }

        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                RaisePropertyChanged(value, ref _value, nameof(Value));
            }
        }

        public string MaterialGrade
        {
            get
            {
                return _materialgrade;
            }
            set
            {
                RaisePropertyChanged(value, ref _materialgrade, nameof(MaterialGrade));
            }
        }
        /// <summary>
        /// NonSerialized on the event's backing field keeps subscribers out of binary serialization
        /// of this Serializable class.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Equals compares the boxed values, so assigning a Value of 2.5 twice raises the event
        /// only once. The callers pass nameof explicitly, so CallerMemberName is never relied on.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!Equals(value, field))
            {
                field = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
