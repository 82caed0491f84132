/*
 * Represents a material node under a connection style, carrying its Name, the connection-style
 * name and an observable collection of AnchorSize children. ConnectionStyleAndName builds a
 * display label on each read. As in the other tree nodes, IsSelected flips IsGroupExpanded on
 * every assignment. Setters raise PropertyChanged with the property's name after storing.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree
{
    public class AnchorMaterial : INotifyPropertyChanged
    {
        #region Field

        private string _name;
        private string _connectionStyle;
        private ObservableCollection<AnchorSize> _anchorSizes;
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
        /// <summary>
        /// The raised name "Connectionstyle" keeps the property's lower-case s, because it has to
        /// match the property name exactly.
        /// </summary>
        public string Connectionstyle
        {
            get { return _connectionStyle; }
            set
            {
                _connectionStyle = value;
                RaisePropertyChanged("Connectionstyle");
            }
        }
        public ObservableCollection<AnchorSize> AnchorSizes
        {
            get
            {
                return _anchorSizes;
            }
            set
            {
                if (value != _anchorSizes)
                {
                    _anchorSizes = value;
                }
                RaisePropertyChanged("AnchorSizes");
            }
        }

        /// <summary>
        /// This is a computed label: Connectionstyle "Screw" and Name "Steel" give "Screw - Steel".
        /// Changes to either part raise no event for this property.
        /// </summary>
        public string ConnectionStyleAndName
        {
            get
            {
                return Connectionstyle +" - " + Name;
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
                // Each assignment flips IsGroupExpanded after announcing IsSelected, so selecting
                // an expanded material collapses it.
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
                IsGroupExpanded = !IsGroupExpanded;
            }
        }

        #endregion

        #region Events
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
