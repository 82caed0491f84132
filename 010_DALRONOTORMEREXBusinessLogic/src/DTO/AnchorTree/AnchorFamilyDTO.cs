/*
 * Holds one anchor family: a display name, a numeric Value, an integer AnchorStatus and a list of
 * AnchorConnectionStyleDTO children. Each setter stores the new value when it differs. It then
 * raises PropertyChanged with its property name on every assignment, so bindings get an event even
 * when nothing changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.AnchorTree
{
    /// <summary>
    /// Model class for Anchor Family model
    /// </summary>
    public class AnchorFamilyDTO : INotifyPropertyChanged
    {
        #region Private Methods

        private string _name;
        private int _value;
        private List<AnchorConnectionStyleDTO> _anchorConnectionStyles;
        private int _anchorStatus;
        #endregion Private Methods

        #region Public Properties

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if (value != this._name)
                {
                    this._name = value;
                }
                this.RaisePropertyChanged("Name");
            }
        }

        public int Value
        {
            get
            {
                return this._value;
            }
            set
            {
                if (value != this._value)
                {
                    this._value = value;
                }
                this.RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// A plain List: items added to or removed from it raise no collection events, so a bound
        /// view sees new content only when this property is reassigned.
        /// </summary>
        public List<AnchorConnectionStyleDTO> AnchorConnectionStyles
        {
            get { return _anchorConnectionStyles; }
            set
            {
                if (value != this._anchorConnectionStyles)
                {
                    this._anchorConnectionStyles = value;
                }
                this.RaisePropertyChanged("AnchorConnectionStyles");
            }
        }


        /// <summary>
        /// No range check is made here; any int is stored and reported.
        /// </summary>
        public int AnchorStatus
        {
            get { return _anchorStatus; }
            set
            {
                if (value != this._anchorStatus)
                {
                    this._anchorStatus = value;
                }
                this.RaisePropertyChanged("AnchorStatus");
            }
        }

        /// <summary>
        /// Serialization of this object through the NonSerialized field leaves the event's
        /// subscribers out.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            //Check whether the propery is null and If not null then itself call the propertychanged
            // event
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Public Properties
    }
}
