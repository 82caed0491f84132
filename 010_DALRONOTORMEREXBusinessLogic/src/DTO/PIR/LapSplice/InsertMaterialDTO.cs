/*
 * Carries the data for one insert material choice and notifies listeners through
 * INotifyPropertyChanged. Most setters raise PropertyChanged even when the value is unchanged,
 * while Image raises it only for a new reference. Setting ProductMaterial also fills
 * ProductMaterialHeader and ProductMaterialDescription from the same text, each raising its own
 * event. Several numeric members carry a Quantity attribute naming a length or pressure, so code
 * that reads those attributes can treat them as measured quantities.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DALRONO.TORMEREX.Shared.CustomAttributes;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.PIR.LapSplice
{
    public class InsertMaterialDTO : INotifyPropertyChanged
    {
        #region Prop. Def.
        private int _familyID;
        public int FamilyID
        {
            get { return this._familyID; }
            set
            {
                // The guard only skips assigning an equal value; PropertyChanged below is raised
                // regardless.
                if (value != _familyID)
                {
                    this._familyID = value;
                }
                this.RaisePropertyChanged("FamilyID");
            }
        }
        private string _productMaterial;
        public string ProductMaterial
        {
            get { return this._productMaterial; }
            set
            {
                if (value != _productMaterial)
                {
                    this._productMaterial = value;
                }
                // Raised before the derived header and description are updated, so a handler
                // reading them at this point still sees the previous values. Null, empty or
                // whitespace text skips the split below and leaves both unchanged.
                this.RaisePropertyChanged("ProductMaterial");
                //split the description to have the header
                if (!string.IsNullOrWhiteSpace(value))
                {
                    try
                    {
                        // Splitting on single spaces means a double space yields an empty token,
                        // which shifts the word positions taken below.
                        char[] separator = { ' ' };
                        string[] strlist = value.Split(separator);
                        // The header is the whole text, not a part of it.
                        this.ProductMaterialHeader = value;
                        // Joins the fourth, fifth and sixth space-separated tokens, so "A B C D E
                        // F G" gives the description "D E F". Text with fewer than six tokens
                        // throws IndexOutOfRangeException, which the empty catch swallows. In that
                        // case the header is already updated while the description keeps its old
                        // value.
                        this.ProductMaterialDescription = strlist[3] + " "+strlist[4] +" "+ strlist[5];
                    }
                    catch { }
                }
            }
        }

        private string _productMaterialHeader;
        public string ProductMaterialHeader
        {
            get { return this._productMaterialHeader; }
            set
            {
                if (value != _productMaterialHeader)
                {
                    this._productMaterialHeader = value;
                }
                this.RaisePropertyChanged("ProductMaterialHeader");
            }
        }

        private string _productMaterialDescription;
        public string ProductMaterialDescription
        {
            get { return this._productMaterialDescription; }
            set
            {
                if (value != _productMaterialDescription)
                {
                    this._productMaterialDescription = value;
                }
                this.RaisePropertyChanged("ProductMaterialDescription");
            }
        }


        private string _anchorFamilyName;
        public string AnchorFamilyName
        {
            get { return this._anchorFamilyName; }
            set
            {
                if (value != _anchorFamilyName)
                {
                    this._anchorFamilyName = value;
                }
                this.RaisePropertyChanged("AnchorFamilyName");
            }
        }

        private string _displayNominalDiameter;
        public string DisplayNominalDiameter
        {
            get { return this._displayNominalDiameter; }
            set
            {
                if (value != _displayNominalDiameter)
                {
                    this._displayNominalDiameter = value;
                }
                this.RaisePropertyChanged("DisplayNominalDiameter");
            }
        }

        private double _nominalDiameter;
        /// <summary>
        /// Tagged as a length; NominalDiameter, CCMin, DrillHoleSize and LengthMax carry the same
        /// tag.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double NominalDiameter
        {
            get { return this._nominalDiameter; }
            set
            {
                if (value != _nominalDiameter)
                {
                    this._nominalDiameter = value;
                }
                this.RaisePropertyChanged("NominalDiameter");
            }
        }

        private double _cCMin;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double CCMin
        {
            get { return this._cCMin; }
            set
            {
                if (value != _cCMin)
                {
                    this._cCMin = value;
                }
                this.RaisePropertyChanged("CCMin");
            }
        }

        private double _drillHoleSize;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double DrillHoleSize
        {
            get { return this._drillHoleSize; }
            set
            {
                if (value != _drillHoleSize)
                {
                    this._drillHoleSize = value;
                }
                this.RaisePropertyChanged("DrillHoleSize");
            }
        }

        private int _materialYield;
        /// <summary>
        /// Tagged as a pressure. LapSpliceBusinessObjectDTO copies this value into PI_Yield or
        /// CI_Yield when this material is selected there.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Pressure, 37)]
        public int MaterialYield
        {
            get { return this._materialYield; }
            set
            {
                if (value != _materialYield)
                {
                    this._materialYield = value;
                }
                this.RaisePropertyChanged("MaterialYield");
            }
        }

        private int _lengthMax;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public int LengthMax
        {
            get { return this._lengthMax; }
            set
            {
                if(value!=_lengthMax)
                { 
                    this._lengthMax = value;
                }
                this.RaisePropertyChanged("LengthMax");
            }
        }

        private byte[] _image;
        public byte[] Image
        {
            get { return this._image; }
            set
            {
                // Unlike the other setters, this raises PropertyChanged only when a different
                // array reference is assigned; equal content in a new array still counts as a
                // change.
                if (_image != value)
                {
                    _image = value;
                    this.RaisePropertyChanged("Image");
                }
            }
        }

        #endregion

        #region [Constructors]

        public InsertMaterialDTO()
        {
        }

        #endregion

        #region "INotifyPropertyChanged Implementation"

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
