/*
 * Represents a grouping node in the anchor tree that holds a Name, an integer Value and an
 * observable collection of AnchorType children. Setters raise PropertyChanged after storing.
 * IsSelected also flips IsGroupExpanded on each assignment, the same pairing used by the
 * connection-style and material nodes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree
{
    public class AnchorGroup : INotifyPropertyChanged
    {
        #region Field

        private string _name;
        private int _value;
        private ObservableCollection<AnchorType> _anchortype;
        private bool _isGroupExpanded;
        private bool _isSelected;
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
        /// <summary>
        /// Although the property holds a collection, it is named AnchorType, and the raised event
        /// name is the property name "AnchorType" rather than the field name.
        /// </summary>
        public ObservableCollection<AnchorType> AnchorType
        {
            get
            {
                return _anchortype;
            }
            set
            {
                if (value != _anchortype)
                {
                    _anchortype = value;
                }
                RaisePropertyChanged("AnchorType");
            }
        }

        public bool IsGroupExpanded
        {
            get { return _isGroupExpanded; }
            set
            {
                _isGroupExpanded = value;
                RaisePropertyChanged("IsGroupExpanded");
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // IsGroupExpanded is toggled, not set, so each assignment to IsSelected, even of
                // an unchanged value, reverses the expansion state. IsSelected is announced first.
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
                IsGroupExpanded = !IsGroupExpanded;
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Private Methods
        /// <summary>
        /// When no one has subscribed, the null-conditional invoke skips the call instead of
        /// throwing.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
