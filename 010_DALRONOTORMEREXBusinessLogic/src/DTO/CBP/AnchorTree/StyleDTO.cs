/*
 * Models an anchor style node with a brand, a family, a combined display label, an image and a
 * list of diameter, embedment and material children. Setters always raise PropertyChanged, and
 * IsSelected flips IsGroupExpanded, so one assignment produces two events.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.AnchorTree
{
    public class StyleDTO : INotifyPropertyChanged
    {
        private string _anchorBrand;
        private string _anchorFamily;
        /// <summary>
        /// Child entries shown beneath this style, held by reference as assigned.
        /// </summary>
        private ObservableCollection<DiameterEmbedementMaterialDTO> _diameterEmbedmentMaterial;
        private bool _isGroupExpanded;
        private bool _isSelected;
        private byte[] _image;

        public string AnchorBrand
        {
            get { return _anchorBrand; }
            set
            {
                _anchorBrand = value;
                RaisePropertyChanged("AnchorBrand");
            }
        }

        public string AnchorFamily
        {
            get { return _anchorFamily; }
            set
            {
                _anchorFamily = value;
                RaisePropertyChanged("AnchorFamily");
            }
        }

        public string AnchorFamilyBrand
        {
            // Joined with a single space: brand "A" and family "B" give "A B". A null part becomes
            // empty, so a null brand yields " B". No event is raised for this property when either
            // part changes.
            get { return AnchorBrand + " " + AnchorFamily; }
        }

        public ObservableCollection<DiameterEmbedementMaterialDTO> DiameterEmbedmentMaterial
        {
            get { return _diameterEmbedmentMaterial; }
            set
            {
                _diameterEmbedmentMaterial = value;
                RaisePropertyChanged("DiameterEmbedmentMaterial");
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
                // Inverts the current expansion instead of mirroring the selection value.
                IsGroupExpanded = !IsGroupExpanded;
            }
        }

        public byte[] Image
        {
            get { return _image; }
            set
            {
                // The array reference is kept as given, so later edits to the caller's array show
                // through here.
                _image = value;
                RaisePropertyChanged("Image");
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
