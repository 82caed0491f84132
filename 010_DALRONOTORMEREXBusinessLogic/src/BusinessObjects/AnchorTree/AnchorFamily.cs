/*
 * Represents an anchor family node with a Name, an integer Value, an integer AnchorStatus and a
 * list of AnchorConnectionStyle children, which links a family to its connection styles in the
 * tree. Each setter stores the new value and raises PropertyChanged with the property's name on
 * every assignment, whether or not the value changed.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree
{
    public class AnchorFamily : INotifyPropertyChanged
    {
        #region Field

        private string _name;
        private int _value;
        /// <summary>
        /// This is a plain List, so additions and removals inside it raise no notification. Only
        /// assigning a new list is reported through AnchorConnectionStyles.
        /// </summary>
        private List<AnchorConnectionStyle> _anchorConnectionStyles;
        private int _anchorStatus;
        #endregion

        #region Properties
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (value != _name)
                {
                    _name = value;
                }
                RaisePropertyChanged("Name");
            }
        }
        public int Value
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


        public List<AnchorConnectionStyle> AnchorConnectionStyles
        {
            get
            {
                return _anchorConnectionStyles;
            }
            set
            {
                if (value != _anchorConnectionStyles)
                {
                    _anchorConnectionStyles = value;
                }
                RaisePropertyChanged("AnchorConnectionStyles");
            }
        }
        public int AnchorStatus
        {
            get
            {
                return _anchorStatus;
            }
            set
            {
                if (value != _anchorStatus)
                {
                    _anchorStatus = value;
                }
                RaisePropertyChanged("AnchorStatus");
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// Applying NonSerialized to the event's backing field leaves subscribers out of
        /// serialization.
        /// </summary>
        [field: System.NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
