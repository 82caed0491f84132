/*
 * Represents one anchor connection style as a selectable, expandable tree node, with brand,
 * family, material, an image and a collection of AnchorMaterialDTO children. Name and
 * AnchorFamilyBrand are built on read rather than stored: Name joins the stored name with
 * Material, and AnchorFamilyBrand joins brand and family for searching. Setters store the value
 * and raise PropertyChanged under their own property name. A change of selection also sets the
 * expansion flag.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.AnchorTree
{
    /// <summary>
    /// Model class for Anchor Connection Style model
    /// </summary>
    public class AnchorConnectionStyleDTO : INotifyPropertyChanged
    {
        #region Private Methods

        private string _name;
        private int _value;
        private string _anchorBrand;
        private string _anchorFamily;
        private string _material;
        private ObservableCollection<AnchorMaterialDTO> _anchorMaterials;
        private bool _isGroupExpanded;
        private bool _isSelected;
        private byte[] _image;

        #endregion Private Methods

        #region Public Properties

        public string Name
        {
            get
            {
                // The result is the stored name, a space and Material; for example "Std" and
                // "Zinc" give "Std Zinc", and a null Material leaves a trailing space. Setting
                // Material raises only a Material notification, so a bound Name refreshes when
                // Name itself is set.
                return this._name + " " + this.Material;
            }
            set
            {
                // Compares with the raw field, not with the composed getter value, so the check
                // ignores the material suffix.
                if (value != this._name)
                {
                    this._name = value;
                }
                this.RaisePropertyChanged("Name");
            }
        }

        public int Value
        {
            get
            {
                return this._value;
            }
            set
            {
                if (value != this._value)
                {
                    this._value = value;
                }
                this.RaisePropertyChanged("Value");
            }
        }

        public string AnchorBrand
        {
            get { return _anchorBrand; }
            set
            {
                _anchorBrand = value;
                this.RaisePropertyChanged("AnchorBrand");
            }

        }

        public string AnchorFamily
        {
            get { return _anchorFamily; }
            set
            {
                _anchorFamily = value;
                this.RaisePropertyChanged("AnchorFamily");
            }

        }

        /// <summary>
        /// For Search based on the seletec Anchor
        /// </summary>
        public string AnchorFamilyBrand
        {
            // Computed on every read and never notified. A null part becomes empty text, so with
            // only AnchorBrand set the result ends in a space.
            get { return AnchorBrand + " " + AnchorFamily; }
        }


        public string Material
        {
            get { return _material; }
            set
            {
                if (value != this._material)
                {
                    this._material = value;
                }
                this.RaisePropertyChanged("Material");
            }
        }

        /// <summary>
        /// The ObservableCollection reports its own item adds and removes; this setter's
        /// notification covers only swapping in a different collection.
        /// </summary>
        public ObservableCollection<AnchorMaterialDTO> AnchorMaterials
        {
            get
            {
                return _anchorMaterials;
            }
            set
            {
                if (value != this._anchorMaterials)
                {
                    this._anchorMaterials = value;
                }
                this.RaisePropertyChanged("AnchorMaterials");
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
                // Captured before the store, because after the assignment the old value can no
                // longer be compared.
                bool changed = value != _isSelected;
                _isSelected = value;
                this.RaisePropertyChanged("IsSelected");
                // IsGroupExpanded follows IsSelected only when IsSelected actually changes.
                if (changed)
                {
                    IsGroupExpanded = value;
                }
            }
        }
        public byte[] Image
        {
            get { return _image; }
            set
            {
                _image = value;
                this.RaisePropertyChanged("Image");
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            //Check whether the propery is null and If not null then itself call the propertychanged
            // event
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Public Properties
    }
}
