/*
 * Models an anchor type node between a group and its connection styles, holding a name, a numeric
 * Value and an ObservableCollection of AnchorConnectionStyleDTO children. Name, Value and the
 * expand and select flags raise PropertyChanged with their names on every set. Setting IsSelected
 * also flips IsGroupExpanded.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;


namespace DALRONO.TORMEREX.BusinessLogic.DTO.AnchorTree
{
    public class AnchorTypeDTO : INotifyPropertyChanged
    {
        #region Private Methods

        private string _name;
        private int _value;
        private ObservableCollection<AnchorConnectionStyleDTO> _anchorConnectionStyles;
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
        /// The setter raises no PropertyChanged, so a replaced collection is seen only by code that
        /// reads the property again. Adds and removes inside the current collection are still
        /// reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<AnchorConnectionStyleDTO> AnchorConnectionstyles
        {
            get { return _anchorConnectionStyles; }
            set { _anchorConnectionStyles = value; }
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
                // Inverts instead of copying, so two assignments of true return IsGroupExpanded to
                // its starting value.
                IsGroupExpanded = !IsGroupExpanded;
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // Called only by this class's setters; with no subscribers the null-conditional call
            // does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Public Properties
    }
}
