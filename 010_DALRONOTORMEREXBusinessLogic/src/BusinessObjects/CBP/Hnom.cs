/*
 * Holds a name, a numeric value and a material grade for data binding, and raises PropertyChanged
 * only when one of them actually changes. Each setter passes its backing field by reference to
 * RaisePropertyChanged, which stores the new value and notifies.
 */
using System;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP
{
    [Serializable]
    public class Hnom : INotifyPropertyChanged
    {
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value != _name)
                    RaisePropertyChanged(value, ref _name);
            }
        }

        private double _value;
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (value != _value)
                    RaisePropertyChanged(value, ref _value);
            }
        }

        private string _materialgrade;
        public string MaterialGrade
        {
            get
            {
                return _materialgrade;
            }
            set
            {
                if (value != _materialgrade)
                    RaisePropertyChanged(value, ref _materialgrade);
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills propertyName with the calling property's name, such as Value, so
        /// setters pass none. Equals compares boxed doubles by value, so assigning 2.0 twice raises
        /// only one event.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            if (!Equals(value, field))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
