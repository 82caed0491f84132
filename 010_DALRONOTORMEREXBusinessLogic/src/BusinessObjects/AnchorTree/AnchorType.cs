/*
 * Holds one anchor type in a bindable tree: a name, an integer value, a child collection of
 * connection styles, and selection and expansion flags. Name, Value and the two flags raise
 * PropertyChanged on every set. Setting IsSelected also toggles IsGroupExpanded.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree
{
    public class AnchorType : INotifyPropertyChanged
    {
        #region fields
        private string _name;
        private int _value;
        private ObservableCollection<AnchorConnectionStyle> _anchorConnectionStyles;

        private bool _isGroupExpanded;
        private bool _isSelected; 
        #endregion

        #region public properties
        public string Name
        {
            get { return _name; }            
            set {
                // The guard only avoids assigning an equal value. A notification is raised on
                // every set.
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
            set {if (value != _value)
                {
                   
                    _value = value;
                }
                 
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Replacing the collection raises no PropertyChanged, so bindings keep showing the old
        /// collection. Items added to or removed from the current collection are still reported by
        /// ObservableCollection's own change events.
        /// </summary>
        public ObservableCollection<AnchorConnectionStyle> AnchorConnectionstyles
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
                // Each set flips expansion rather than copying the selection value. Setting
                // IsSelected false on a collapsed type therefore expands it.
                IsGroupExpanded = !IsGroupExpanded;
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Skips raising when no handler is attached. Unlike AnchorSize, this class has no
        /// serialization marking.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
