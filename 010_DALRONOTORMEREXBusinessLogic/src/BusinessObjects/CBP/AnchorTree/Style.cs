/*
 * Models the anchor-style level of the tree: a brand and family, an image, and the
 * DiameterEmbedementMaterial entries available for that style. Setters store the value
 * unconditionally and raise PropertyChanged with their own name, so every assignment reaches bound
 * views. AnchorFamilyBrand is derived from the brand and family, and IsSelected flips
 * IsGroupExpanded on each set.
 */
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.AnchorTree
{
    public class Style :System.ComponentModel.INotifyPropertyChanged
    {

        #region Member Variables

        #region Property Member Variables
        private string _anchorBrand;
        private string _anchorFamily;
        private ObservableCollection<DiameterEmbedementMaterial> _diameterEmbedmentMaterial;
        private bool _isGroupExpanded;
        private bool _isSelected;
        private byte[] _image;
        #endregion

        #endregion

        #region Properties

        #region  Public Properties
        public string AnchorBrand
        {
            get
            {
                return _anchorBrand;
            }
            set
            {
                _anchorBrand = value;
                RaisePropertyChanged("AnchorBrand");
            }
        }
        public string AnchorFamily
        {
            get
            {
                return _anchorFamily;
            }
            set
            {
                _anchorFamily = value;
                RaisePropertyChanged("AnchorFamily");
            }
        }
        /// <summary>
        /// Joins the two parts with one space, so brand "X" and family "Y" give "X Y". String
        /// concatenation treats a null part as empty, so a null brand gives " Y". No notification
        /// carries this name; the AnchorBrand and AnchorFamily setters raise only their own.
        /// </summary>
        public string AnchorFamilyBrand
        {
            get
            {
                return AnchorBrand + " " + AnchorFamily;
            }
        }
        public ObservableCollection<DiameterEmbedementMaterial> DiameterEmbedmentMaterial
        {
            get
            {
                return _diameterEmbedmentMaterial;
            }
            set
            {
                _diameterEmbedmentMaterial = value;
                RaisePropertyChanged("DiameterEmbedmentMaterial");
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
                // Each set flips IsGroupExpanded, raising IsSelected and then IsGroupExpanded.
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
                IsGroupExpanded = !IsGroupExpanded;
            }
        }
        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                // The array reference is stored as given, so later changes the caller makes to its
                // bytes show through without any change notification.
                _image = value;
                RaisePropertyChanged("Image");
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
