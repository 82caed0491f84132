/*
 * A bindable masonry structure name and integer value that notifies on every set, changed or not.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public class MasonryStructureDTO : INotifyPropertyChanged
    {
        #region Properties
        public String Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                // Raised unconditionally, so bindings refresh even for the same name.
                this.RaisePropertyChanged("Name");
            }
        }

        public int Value
        {
            get { return _value; }
            set
            {
                if (value != _value)
                {
                    _value = value;
                }
                this.RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Starts with a no-op handler and excludes subscribers from serialization through the
        /// field attribute.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion
        #region Variables
        private string _name;
        private int _value;
        #endregion
        #region Event Handler
        /// <summary>
        /// Takes the property name as a string literal from each setter.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
