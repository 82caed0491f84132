/*
 * Holds one diameter, embedment and material entry of the anchor tree, and a Style keeps a
 * collection of these for binding. Each setter stores its value and raises PropertyChanged with
 * the property's own name, so bound views refresh. Selecting the entry also flips its expanded
 * state, so IsSelected and IsGroupExpanded change together.
 */
using System.Windows;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree
{
    public class DiameterEmbedementMaterial : System.ComponentModel.INotifyPropertyChanged
    {
        #region Member Variables

        #region Property Member Variables
        private string _diameter;
        private double _embedement;
        private string _material;
        private bool _isGroupExpanded;
        private bool _isSelected;
        #endregion

        #endregion

        #region Properties

        #region  Public Properties
        public string Diameter
        {
            get
            {
                return _diameter;
            }
            set
            {
                // The event is raised on every set, even when the new value equals the stored one,
                // so a binding also refreshes on a repeated assignment.
                if(value != _diameter)
                {
                    _diameter = value;                    
                }

                RaisePropertyChanged("Diameter");
            }
        }        
        public double Embedement
        {
            get
            {
                return _embedement;
            }
            set
            {
                if(value != _embedement)
                {
                    _embedement = value;                    
                }

                RaisePropertyChanged("Embedement");
            }
        }
        public string Material
        {
            get
            {
                return _material;
            }
            set
            {
                _material = value;
                RaisePropertyChanged("Material");
            }
        }        
        public bool IsGroupExpanded
        {
            get
            {
                return _isGroupExpanded;
            }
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
                // Every set, even to the same value, toggles IsGroupExpanded instead of copying
                // the value. Starting collapsed, setting IsSelected to true twice leaves the entry
                // expanded after the first set and collapsed after the second. Each set raises
                // IsSelected and then IsGroupExpanded.
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
                IsGroupExpanded = !IsGroupExpanded;
            }
        }
        #endregion

        #endregion

        #region Events

        #region Property Change Events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        void RaisePropertyChanged(string propertyName)
        {
            // Does nothing when no handler is attached; otherwise it passes this object as the
            // sender.
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion



        #endregion
    }
}
