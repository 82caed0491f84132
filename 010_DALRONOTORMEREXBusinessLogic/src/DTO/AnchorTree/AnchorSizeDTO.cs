/*
 * Carries one anchor size row. It holds ids tying the row to brand, family, group, type,
 * connection style, material and insert family, plus dimensions, nut and washer geometry, three
 * percentage outputs and three images. The backed properties store into fields and raise
 * PropertyChanged under their own names, while the auto-properties raise nothing. A copy
 * constructor clones the backed state. Two static image byte arrays are loaded once and shared by
 * all instances.
 */
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO.AnchorTree
{
    /// <summary>
    /// Model class for Anchor Size model
    /// </summary>
    public class AnchorSizeDTO : INotifyPropertyChanged
    {
        #region Private Methods

        private int _connectionStyleId;
        private int _anchorFamilyId;
        private int _anchorBrandId;
        private int _anchorGroupId;
        private int _anchorTypeId;
        private int _materialID;
        private string _material;
        private int _materialSteelID;
        private string _materialGrade;
        private string _anchorDisplaySize;
        private double _diameter;
        private double _embedment;
        private double _embedement;
        private int _insertFamilyId;
        private string _insertFamilyName;
        private string _outputValue1;
        private string _outputValue2;
        private string _outputValue3;
        private bool _isGroupExpanded;
        private bool _isSelected;
        private byte[] _image1;
        private byte[] _image2;
        private byte[] _image3;
        /// <summary>
        /// Static readonly, so Utilities.LoadImage runs once, when the type is initialized, and
        /// every instance sees the same array; changing its bytes changes them for all users. An
        /// exception from LoadImage surfaces as a TypeInitializationException on the first use of
        /// AnchorSizeDTO.
        /// </summary>
        public static readonly byte[] _invalidImage = Utilities.LoadImage(@"\Images\GroupValidation-Error.png");
        public static readonly byte[] _validImage = Utilities.LoadImage(@"\Images\GroupValidation-Success.png");
        #endregion

        /// <summary>
        /// The images go through their setters, but no handler can be attached during construction,
        /// so these calls only leave the three fields null.
        /// </summary>
        public AnchorSizeDTO()
        {
            Image1 = null;
            Image2 = null;
            Image3 = null;
        }

        /// <summary>
        /// Copies each backed property through its setter, so the new instance raises events as it
        /// is filled. The auto-implemented properties, such as AnchorFamilyName, Style,
        /// NominalDiameter and the nut and washer values, are not copied and keep their defaults.
        /// </summary>
        public AnchorSizeDTO(AnchorSizeDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            AnchorBrandId = source.AnchorBrandId;
            AnchorDisplaySize = source.AnchorDisplaySize;
            AnchorFamilyId = source.AnchorFamilyId;
            AnchorGroupId = source.AnchorGroupId;
            AnchorTypeId = source.AnchorTypeId;
            ConnectionStyleId = source.ConnectionStyleId;
            Diameter = source.Diameter;
            Embedment = source.Embedment;
            Embedement = source.Embedement;
            // Arrays are reference types, so the copy and the source share the same image buffers
            // instead of holding separate copies.
            Image1 = source.Image1;
            Image2 = source.Image2;
            Image3 = source.Image3;
            InsertFamilyId = source.InsertFamilyId;
            InsertFamilyName = source.InsertFamilyName;
            // Order matters: IsGroupExpanded is copied first, and the IsSelected setter on the
            // next line then flips it. A source with IsGroupExpanded true thus gives a copy
            // holding false.
            IsGroupExpanded = source.IsGroupExpanded;
            IsSelected = source.IsSelected;
            Material = source.Material;
            MaterialGrade = source.MaterialGrade;
            MaterialID = source.MaterialID;
            MaterialSteelID = source.MaterialSteelID;
            // The stored text is read from the fields, so the copy does not take the " %" that
            // the getter appends.
            OutputValue1 = source._outputValue1;
            OutputValue2 = source._outputValue2;
            OutputValue3 = source._outputValue3;
        }
        #region Public Properties
        public int ConnectionStyleId
        {
            get { return _connectionStyleId; }
            set
            {
                _connectionStyleId = value;
                this.RaisePropertyChanged("ConnectionStyleId");
            }
        }

        /// <summary>
        /// Auto-properties like this one raise no PropertyChanged when set, unlike the backed
        /// properties around them.
        /// </summary>
        public string AnchorFamilyName { get; set; }

        public string AnchorGroupName { get; set; }

        public string AnchorTypeName { get; set; }

        public DateTime ApprovalDateRevision { get; set; }

        /// <summary>
        /// Nullable, so null stands apart from a stored 0.
        /// </summary>
        public double? AnchorSortDiameter { get; set; }
        public string AnchorBrand { get; set; }

        public string Style { get; set; }
        public int AnchorFamilyId
        {
            get { return _anchorFamilyId; }
            set
            {
                _anchorFamilyId = value;
                this.RaisePropertyChanged("AnchorFamilyId");
            }
        }

        public int AnchorBrandId
        {
            get { return _anchorBrandId; }
            set
            {
                _anchorBrandId = value;
                this.RaisePropertyChanged("AnchorBrandId");
            }

        }

        public int AnchorGroupId
        {
            get { return _anchorGroupId; }
            set
            {
                _anchorGroupId = value;
                this.RaisePropertyChanged("AnchorGroupId");
            }

        }


        public int AnchorTypeId
        {
            get { return _anchorTypeId; }
            set
            {
                _anchorTypeId = value;
                this.RaisePropertyChanged("AnchorTypeId");
            }

        }
        public int MaterialID
        {
            get { return _materialID; }
            set
            {
                _materialID = value;
                this.RaisePropertyChanged("MaterialID");
            }

        }
        public string Material
        {
            get { return _material; }
            set
            {
                _material = value;
                this.RaisePropertyChanged("Material");
            }

        }
        public int MaterialSteelID
        {
            get { return _materialSteelID; }
            set
            {
                _materialSteelID = value;
                this.RaisePropertyChanged("MaterialSteelID");
            }

        }
        public string MaterialGrade
        {
            get { return _materialGrade; }
            set
            {
                _materialGrade = value;
                this.RaisePropertyChanged("MaterialGrade");
            }

        }
        public string AnchorDisplaySize
        {
            get { return _anchorDisplaySize; }
            set
            {
                _anchorDisplaySize = value;
                this.RaisePropertyChanged("AnchorDisplaySize");
            }

        }

        /// <summary>
        /// QuantityAttribute tags this double as a length quantity for code that reads the
        /// attribute; the value itself is stored unchanged.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double Diameter
        {
            get { return _diameter; }
            set
            {
                if (value != this._diameter)
                {
                    this._diameter = value;
                }
                this.RaisePropertyChanged("Diameter");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double Embedment
        {
            get { return _embedment; }
            set
            {
                if (value != this._embedment)
                {
                    this._embedment = value;
                }
                this.RaisePropertyChanged("Embedment");
            }
        }

        /// <summary>
        /// Embedement has its own field, apart from Embedment; setting one never changes the other,
        /// and the copy constructor copies both.
        /// </summary>
        [QuantityAttribute(QuantityAttribute.QuantityType.Length, -1)]
        public double Embedement
        {
            get { return _embedement; }
            set
            {
                if (value != this._embedement)
                {
                    this._embedement = value;
                }
                this.RaisePropertyChanged("Embedement");
            }
        }

        public int InsertFamilyId
        {
            get { return _insertFamilyId; }
            set
            {
                _insertFamilyId = value;
                this.RaisePropertyChanged("InsertFamilyId");
            }

        }

        public string InsertFamilyName
        {
            get { return _insertFamilyName; }
            set
            {
                _insertFamilyName = value;
                this.RaisePropertyChanged("InsertFamilyName");
            }

        }

        /// <summary>
        /// The getter appends " %" to the stored text: a stored "85" reads as "85 %", and a null
        /// field reads as " %". The setter stores what it receives, so writing a read value back
        /// stores "85 %" and the next read gives "85 % %".
        /// </summary>
        public string OutputValue1
        {
            get { return _outputValue1 + " %"; }
            set
            {
                // Compares with the raw field, without the suffix the getter adds.
                if (value != this._outputValue1)
                {
                    this._outputValue1 = value;
                }
                this.RaisePropertyChanged("OutputValue1");
            }
        }

        public string OutputValue2
        {
            get { return _outputValue2 + " %"; }
            set
            {
                if (value != this._outputValue2)
                {
                    this._outputValue2 = value;
                }
                this.RaisePropertyChanged("OutputValue2");
            }
        }

        public string OutputValue3
        {
            get
            {
                return _outputValue3 + " %";
            }
            set
            {
                if (value != this._outputValue3)
                {
                    this._outputValue3 = value;
                }
                this.RaisePropertyChanged("OutputValue3");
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
                // Flips IsGroupExpanded on every assignment, even when IsSelected keeps the same
                // value.
                IsGroupExpanded = !IsGroupExpanded;
            }
        }

        public byte[] Image1
        {
            get { return _image1; }
            set
            {
                _image1 = value;
                this.RaisePropertyChanged("Image1");
            }
        }

        public byte[] Image2
        {
            get { return _image2; }
            set
            {
                _image2 = value;
                this.RaisePropertyChanged("Image2");
            }
        }

        public byte[] Image3
        {
            get { return _image3; }
            set
            {
                _image3 = value;
                this.RaisePropertyChanged("Image3");
            }
        }

        #endregion Public Properties


        /// <summary>
        /// The trailing size, nut and washer values are plain auto-properties, so setting them
        /// updates no bound view through PropertyChanged.
        /// </summary>
        public string DisplayNominalDiameter { get; set; }
        
        public double NominalDiameter { get; set; }
        public double OriginalDiameter { get; set; }
        public int AnchorID { get; set; }
        public int NutGeometryID { get; set; }
        public double NutHeight { get; set; }
        public int NutFamilyID { get; set; }
        public int WasherGeometryID { get; set; }
        public double WidthAcrossFlats { get; set; }
        public double WidthAcrossCorners { get; set; }
        public int WasherFamilyID { get; set; }
        public double WasherOD { get; set; }
        public double WasherThickness { get; set; }
        
        /// <summary>
        /// NonSerialized on the backing delegate field keeps subscribers out of binary
        /// serialization.
        /// </summary>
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
