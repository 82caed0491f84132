/*
 * A serializable name/value pair of strings that raises PropertyChanged on each assignment, so
 * bound views refresh when either text is set.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    [Serializable()]
    public class CalculationSummary : INotifyPropertyChanged
    {
        #region Private

        private string _name;
        private string _value;

        #endregion
        #region Public

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // PropertyChanged fires even when the new text equals the old one.
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                RaisePropertyChanged("Value");
            }
        }
        #endregion

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// The empty delegate means a freshly constructed object always has a handler. After binary
        /// deserialization the non-serialized field is null, which the null-conditional raise
        /// handles.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
    }
}
