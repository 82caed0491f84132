/*
 * Holds one location factor option, a display name and a nullable numeric value, and raises
 * PropertyChanged for each assignment, even when the value is unchanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice
{
    public class LocationFactorDTO : INotifyPropertyChanged
    {
        #region Properties

        #region "Options Available"

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged("Name");
            }

        }

        /// <summary>
        /// Nullable, so an option can exist without a numeric factor; readers must handle null as
        /// well as 0.
        /// </summary>
        private Nullable<double> _value;
        public Nullable<double> Value
        {
            get { return _value; }
            set
            {
                _value = value;
                this.RaisePropertyChanged("Value");
            }

        }

        #endregion

        #region [Constructors]

       

        public LocationFactorDTO()
        {
        }

        #endregion
        #endregion

        #region "INotifyPropertyChanged Implementation"

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is subscribed; the event argument carries the property name
        /// as text.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
