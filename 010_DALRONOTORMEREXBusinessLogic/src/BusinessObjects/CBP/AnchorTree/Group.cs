/*
 * Describes a node of the anchor tree: a named group with an integer value and a collection of
 * Type nodes. Those Type nodes hold Style nodes, which in turn hold DiameterEmbedementMaterial
 * entries. Every setter raises PropertyChanged under the property's own name for bound views, and
 * setting IsSelected flips IsGroupExpanded, so selection drives expansion.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree;
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Windows;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree
{
    public class Group : System.ComponentModel.INotifyPropertyChanged
    {

        #region Member Variables

        #region Property Member Variables
        private string _name;
        private int _value;
        /// <summary>
        /// Type here resolves to the Type class of this namespace, not System.Type, because members
        /// of the enclosing namespace take precedence over the using System import.
        /// </summary>
        private ObservableCollection<Type>  _anchortype;
        private bool _isGroupExpanded;
        private bool _isSelected;
        #endregion

        #endregion

        #region Properties

        #region  Public Properties
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if(value != _name)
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
                if(value != _value)
                {
                    _value = value;                    
                }

                RaisePropertyChanged("Value");
            }
        }        
        public ObservableCollection<Type> AnchorType
        {
            get
            {
                return _anchortype;
            }
            set
            {
                // The comparison is by reference. A new collection with the same items still
                // replaces the old one, while the same instance passed again is kept but still
                // announced.
                if(value != _anchortype)
                {
                    _anchortype = value;
                }

                RaisePropertyChanged("AnchorType");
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
                // Each set toggles IsGroupExpanded instead of copying the value, so selecting a
                // collapsed group expands it, and a second set collapses it again.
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
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion



        #endregion
    }
}
