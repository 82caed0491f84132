/*
 * Represents a connection-style node in the anchor tree, holding its brand and family names, a
 * material, an image and a collection of AnchorMaterial children. Name and AnchorFamilyBrand are
 * built on each read from other properties, so they are display strings rather than stored values.
 * Selection and expansion are linked, because every assignment to IsSelected flips
 * IsGroupExpanded. All setters raise PropertyChanged after storing.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree
{
    public class AnchorConnectionStyle : INotifyPropertyChanged
    {
        #region Field

        private string _name;
        private int _value;
        private string _anchorBrand;
        private string _anchorFamily;
        private string _material;
        private ObservableCollection<AnchorMaterial> _anchorMaterials;
        private bool _isGroupExpanded;
        private bool _isSelected;
        private byte[] _image;
        #endregion

        #region Properties
        /// <summary>
        /// The getter returns the stored name, a space and Material: name "Wedge" with Material
        /// "Carbon" reads "Wedge Carbon", and with Material null it reads "Wedge ". Reading Name
        /// and assigning it back stores the material suffix inside _name. Setting Material raises
        /// no Name change, so a listener on Name is not told when Material changes.
        /// </summary>
        public string Name
        {
            get
            {
                return _name + " " + Material;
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
        /// <summary>
        /// This property is read-only and computed, so no change event is raised for it when
        /// AnchorBrand or AnchorFamily are set.
        /// </summary>
        public string AnchorFamilyBrand { get { return AnchorBrand + " " + AnchorFamily;} }
        public string Material
        {
            get
            {
                return _material;
            }
            set
            {
                if (value != _material)
                {
                    _material = value;
                }
                RaisePropertyChanged("Material");
            }
        }
        public ObservableCollection<AnchorMaterial> AnchorMaterials
        {
            get
            {
                return _anchorMaterials;
            }
            set
            {
                if (value != _anchorMaterials)
                {
                    _anchorMaterials = value;
                }
                RaisePropertyChanged("AnchorMaterials");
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
                _image = value;
                RaisePropertyChanged("Image");
            }
        }

        #endregion

        #region Events
        /// <summary>
        /// NonSerialized on the backing field keeps subscribers out of a serialized node.
        /// </summary>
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
