/*
 * Models an anchor group node in a selectable tree, with a name, a numeric Value and an
 * ObservableCollection of AnchorTypeDTO children. Setters raise PropertyChanged with the property
 * name after each assignment. Assigning IsSelected also flips IsGroupExpanded, so selection and
 * expansion move together. The event field carries no NonSerialized attribute here.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.RegularExpressions;


namespace DALRONO.TORMEREX.BusinessLogic.DTO.AnchorTree
{
    /// <summary>
    /// Model class for Anchor Group model
    /// </summary>
    public class AnchorGroupDTO : INotifyPropertyChanged
    {
        #region Private Methods

        private string _name;
        private int _value;
        private ObservableCollection<AnchorTypeDTO> _anchortype;
        private bool _isGroupExpanded;
        private bool _isSelected;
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
        /// The collection raises its own change events for item adds and removes; the notification
        /// here covers only replacing the whole collection.
        /// </summary>
        public ObservableCollection<AnchorTypeDTO> AnchorType
        {
            get
            {
                return _anchortype;
            }
            set
            {
                if (value != this._anchortype)
                {
                    this._anchortype = value;
                }
                this.RaisePropertyChanged("AnchorType");
            }
        }

        public bool IsGroupExpanded
        {
            get { return _isGroupExpanded; }
            set
            {
                _isGroupExpanded = value;
                this.RaisePropertyChanged("IsGroupExpanded");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                this.RaisePropertyChanged("IsSelected");
                // Toggles rather than copies: the flip happens on every assignment whatever value
                // is set. Setting IsSelected to true twice therefore returns IsGroupExpanded to
                // its starting state, so the outcome depends on the expansion state before the
                // call.
                IsGroupExpanded = !IsGroupExpanded;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only this class's setters call this, each passing its own property name as listeners
        /// expect.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            //Check whether the propery is null and If not null then itself call the propertychanged
            // event
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Public Properties
    }
}
