/*
 * Represents a named group node that owns a collection of TypeDTO children and tracks its
 * selection and expansion for binding. Each setter raises PropertyChanged, and assigning
 * IsSelected also flips IsGroupExpanded.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree
{
    public class GroupDTO : INotifyPropertyChanged
    {
        private string _name;
        private int _value;
        /// <summary>
        /// Child types of this group; null until AnchorType is assigned.
        /// </summary>
        private ObservableCollection<TypeDTO> _anchortype;
        private bool _isGroupExpanded;

        private bool _isSelected;

        public string Name
        {
            get { return _name; }
            set
            {
                // Stores only when the value differs, but the event below is raised on every
                // assignment, including repeats.
                if (value != _name)
                {
                    _name = value;

                }
                RaisePropertyChanged("Name");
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
                RaisePropertyChanged("Value");
            }
        }
        public ObservableCollection<TypeDTO> AnchorType
        {
            get { return _anchortype; }
            set
            {
                // Compares by reference, so assigning the same collection instance raises
                // AnchorType without replacing anything. Item changes inside it are reported by
                // the ObservableCollection, not here.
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
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
                // Each assignment inverts the expansion. Starting collapsed, IsSelected = true
                // expands and IsSelected = false collapses again, and two PropertyChanged events
                // fire with IsSelected first.
                IsGroupExpanded = !IsGroupExpanded;
            }
        }
        ///// <summary>
        ///// Occurs when a property value changes.
        ///// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        ///// <summary>
        ///// Called when [property changed].
        ///// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
