/*
 * A bindable fixture type with Name, Value and FixtureTypeId. Each setter raises PropertyChanged
 * on every assignment, whether or not the value changed.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.Masonry
{
    public class FixtureTypeDTO : INotifyPropertyChanged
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
                // Fires even if the name was unchanged, since the call sits outside the if.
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
        /// Separate from Value. Nothing here keeps the two integers in step.
        /// </summary>
        public int FixtureTypeId
        {
            get { return _fixtureTypeId; }
            set
            {
                if (value != _fixtureTypeId)
                {
                    _fixtureTypeId = value;
                }
                this.RaisePropertyChanged("FixtureTypeId");
            }
        }

        /// <summary>
        /// Handlers are left out of serialization, and the empty delegate keeps the event non-null
        /// from construction.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion
        #region Variables
        private string _name;
        private int _value;
        private int _fixtureTypeId;
        #endregion
        #region Event Handler
        /// <summary>
        /// Callers pass the property name as a literal, so renaming a property needs the matching
        /// string changed as well.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

     
        #endregion
    }
}
