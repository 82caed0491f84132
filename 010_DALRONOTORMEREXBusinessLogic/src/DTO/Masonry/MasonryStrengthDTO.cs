/*
 * A bindable masonry strength name and integer value that raises PropertyChanged on every set,
 * including sets that change nothing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public class MasonryStrengthDTO : INotifyPropertyChanged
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
                // Outside the if, so a repeated assignment still notifies listeners.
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
        /// The no-op delegate means the null check below never finds the event null unless it is
        /// cleared inside the class. Handlers are not serialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion
        #region Variables
        private string _name;
        private int _value;
        #endregion
        #region Event Handler
        private void RaisePropertyChanged(string propertyName)
        {
            
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        #endregion
    }
}
