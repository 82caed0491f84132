/*
 * Describes one material option under a connection style, holding a name, the connection style
 * text and an ObservableCollection of AnchorSizeDTO children. ConnectionStyleAndName builds a
 * display label from the style and the name. Setters raise PropertyChanged with their property
 * names. Setting IsSelected also flips the expansion flag.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.AnchorTree
{
    public class AnchorMaterialDTO : INotifyPropertyChanged
    {
        #region Private Methods

        private string _name;
        private string _connectionStyle;
        private ObservableCollection<AnchorSizeDTO> _anchorSizes;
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
        /// <summary>
        /// The notification uses "Connectionstyle" with the same lowercase s as the property, so a
        /// binding must spell it the same way.
        /// </summary>
        public string Connectionstyle
        {
            get { return _connectionStyle; }
            set
            {
                _connectionStyle = value;
                this.RaisePropertyChanged("Connectionstyle");
            }
        }
        public ObservableCollection<AnchorSizeDTO> AnchorSizes
        {
            get
            {
                return _anchorSizes;
            }
            set
            {
                if (value != this._anchorSizes)
                {
                    this._anchorSizes = value;
                }
                this.RaisePropertyChanged("AnchorSizes");
            }
        }
        public string ConnectionStyleAndName
        {
            get
            {
                // Computed on read and never notified, so a bound label shows new parts only when
                // it is read again. For example "Bolted" and "Steel" give "Bolted - Steel", and a
                // null part leaves only the other side of " - ".
                return Connectionstyle + " - " + Name;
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
                // Flips on each assignment whatever value is set, so selection and expansion stay
                // in step only when IsSelected alternates between true and false.
                IsGroupExpanded = !IsGroupExpanded;
            }
        }

        #endregion Public Properties

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            //Check whether the propery is null and If not null then itself call the propertychanged
            // event
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
