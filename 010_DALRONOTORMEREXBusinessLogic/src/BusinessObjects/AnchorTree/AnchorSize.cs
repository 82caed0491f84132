/*
 * Holds one anchor size as a bindable, serializable object: identifiers, material data, length
 * values, three output percentages and three image byte arrays. Properties with backing fields
 * raise PropertyChanged on every set through RaisePropertyChanged, while the auto-implemented
 * properties never notify. A copy constructor rebuilds an instance from another one's notifying
 * properties. Selection drives expansion, because setting IsSelected toggles IsGroupExpanded.
 * Output values are stored raw and read back with a percent suffix.
 */
using System;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.AnchorTree
{
    /// <summary>
    /// The serialization mark covers the fields, but the event's backing field is excluded further
    /// down. After deserialization, PropertyChanged has no subscribers until bindings attach again.
    /// </summary>
    [Serializable]
    public class AnchorSize : INotifyPropertyChanged
    {
        #region fields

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
        /// <summary>
        /// Static and shared by every instance, these are loaded once when the type is first used.
        /// An exception thrown by LoadImage here would surface as a TypeInitializationException on
        /// first use of AnchorSize.
        /// </summary>
        public static readonly byte[] _invalidImage = DALRONO.TORMEREX.Shared.Utilities.LoadImage("\\Images\\GroupValidation-Error.png");
        public static readonly byte[] _validImage = DALRONO.TORMEREX.Shared.Utilities.LoadImage("\\Images\\GroupValidation-Success.png");
        private byte[] _image1;
        private byte[] _image2;
        private byte[] _image3;

        #endregion fields

        public AnchorSize()
        {
            // The image fields already default to null. These setters raise notifications, but a
            // newly built object has no subscribers, so none are delivered.
            Image1 = null;
            Image2 = null;
            Image3 = null;
        }

        /// <summary>
        /// The copy goes through the public setters, but the new object has no subscribers yet, so
        /// no notifications reach anyone. Only the properties assigned here carry over. AnchorID,
        /// the name strings, the dates and the nut and washer dimensions keep their defaults. The
        /// image arrays are shared by reference, so changing bytes in one array shows in both
        /// objects.
        /// </summary>
        public AnchorSize(AnchorSize source)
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
            Image1 = source.Image1;
            Image2 = source.Image2;
            Image3 = source.Image3;
            InsertFamilyId = source.InsertFamilyId;
            InsertFamilyName = source.InsertFamilyName;
            IsGroupExpanded = source.IsGroupExpanded;
            // The IsSelected setter toggles IsGroupExpanded, so this assignment changes the
            // expansion value copied on the line above. For example, source values IsGroupExpanded
            // false and IsSelected true give a copy with IsGroupExpanded true.
            IsSelected = source.IsSelected;
            Material = source.Material;
            MaterialGrade = source.MaterialGrade;
            MaterialID = source.MaterialID;
            MaterialSteelID = source.MaterialSteelID;
            // These read the stored values directly, without the " %" the public getter appends.
            OutputValue1 = source._outputValue1;
            OutputValue2 = source._outputValue2;
            OutputValue3 = source._outputValue3;
        }

        #region Properties

        public int ConnectionStyleId
        {
            get { return _connectionStyleId; }
            set
            {
                _connectionStyleId = value;
                RaisePropertyChanged("ConnectionStyleId");
            }
        }

        /// <summary>
        /// These auto-implemented properties have no backing fields and raise no PropertyChanged,
        /// so bindings are not told when they change.
        /// </summary>
        public string AnchorFamilyName { get; set; }
        public string AnchorGroupName { get; set; }
        public string AnchorTypeName { get; set; }
        public DateTime ApprovalDateRevision { get; set; }
        public Nullable<double> AnchorSortDiameter { get; set; }
        public string AnchorBrand { get; set; }
        public string Style { get; set; }
        public string DisplayNominalDiameter { get; set; }
        public double NominalDiameter { get; set; }
        public double OriginalDiameter { get; set; }
        public int AnchorID { get; set; }
        public int AnchorFamilyId
        {
            get { return _anchorFamilyId; }
            set
            {
                _anchorFamilyId = value;
                RaisePropertyChanged("AnchorFamilyId");
            }
        }
        public int AnchorBrandId
        {
            get { return _anchorBrandId; }
            set
            {
                _anchorBrandId = value;
                RaisePropertyChanged("AnchorBrandId");
            }
        }

        public int AnchorGroupId
        {
            get { return _anchorGroupId; }
            set
            {
                _anchorGroupId = value;
                RaisePropertyChanged("AnchorGroupId");
            }
        }

        public int AnchorTypeId
        {
            get { return _anchorTypeId; }
            set
            {
                _anchorTypeId = value;
                RaisePropertyChanged("AnchorTypeId");
            }
        }
        public int MaterialID
        {
            get { return _materialID; }
            set
            {
                _materialID = value;
                RaisePropertyChanged("MaterialID");
            }
        }

        public string Material
        {
            get { return _material; }
            set
            {
                _material = value;
                RaisePropertyChanged("Material");
            }
        }

        public int MaterialSteelID
        {
            get { return _materialSteelID; }
            set
            {
                _materialSteelID = value;
                RaisePropertyChanged("MaterialSteelID");
            }
        }

        public string MaterialGrade
        {
            get { return _materialGrade; }
            set
            {
                _materialGrade = value;
                RaisePropertyChanged("MaterialGrade");
            }
        }

        public string AnchorDisplaySize
        {
            get { return _anchorDisplaySize; }
            set
            {
                _anchorDisplaySize = value;
                RaisePropertyChanged("AnchorDisplaySize");
            }
        }
        /// <summary>
        /// Marked as a length quantity for code that reads this attribute. The attribute arguments
        /// are passed through as they stand.
        /// </summary>
        [DALRONO.TORMEREX.Shared.CustomAttributes.Quantity(DALRONO.TORMEREX.Shared.CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double Diameter
        {
            get { return _diameter; }
            set
            {
                // The guard only skips assigning an equal value. The notification below still
                // fires on every set, including one that leaves the value unchanged.
                if (value != _diameter)
                {
                    _diameter = value;
                }
                RaisePropertyChanged("Diameter");
            }
        }
        /// <summary>
        /// Raises notification under the name "Embedment", so bindings to this property are told to
        /// refresh when it is set.
        /// </summary>
        [DALRONO.TORMEREX.Shared.CustomAttributes.Quantity(DALRONO.TORMEREX.Shared.CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double Embedment
        {
            get { return _embedment; }
            set
            {
                if (value != _embedment)
                {
                    _embedment = value;
                }
                RaisePropertyChanged("Embedment");
            }
        }

        /// <summary>
        /// Kept separate from Embedment, with its own field and its own notification name. Setting
        /// one never changes the other.
        /// </summary>
        [DALRONO.TORMEREX.Shared.CustomAttributes.Quantity(DALRONO.TORMEREX.Shared.CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double Embedement
        {
            get { return _embedement; }
            set
            {
                if (value != _embedement)
                {
                    _embedement = value;
                }
                RaisePropertyChanged("Embedement");
            }
        }

        public int InsertFamilyId
        {
            get { return _insertFamilyId; }
            set
            {
                _insertFamilyId = value;
                RaisePropertyChanged("InsertFamilyId");
            }
        }
        public string InsertFamilyName
        {
            get { return _insertFamilyName; }
            set
            {
                _insertFamilyName = value;
                RaisePropertyChanged("InsertFamilyName");
            }
        }

        public string OutputValue1
        {
            // Reading returns the stored text plus " %". For example, "12.5" reads as "12.5 %",
            // and a null value reads as " %" because concatenation treats null as empty. The
            // setter stores its argument without stripping anything, so writing a read value back
            // stores "12.5 %", and the next read gives "12.5 % %".
            get { return _outputValue1 + " %"; }
            set
            {
                // The comparison uses the raw stored value, not the suffixed text the getter
                // returns. The notification is raised whether or not the value changed.
                if (value != _outputValue1)
                {
                    _outputValue1 = value;
                }
                RaisePropertyChanged("OutputValue1");
            }
        }

        public string OutputValue2
        {
            get { return _outputValue2 + " %"; }
            set
            {
                if (value != _outputValue2)
                {
                    _outputValue2 = value;
                }
                RaisePropertyChanged("OutputValue2");
            }
        }
        public string OutputValue3
        {
            get { return _outputValue3 + " %"; }
            set
            {
                if (value != _outputValue3)
                {
                    _outputValue3 = value;
                }
                RaisePropertyChanged("OutputValue3");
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
                // This is a toggle, not a copy of value. Each set flips expansion, even when the
                // same selection value is set again: setting true twice from collapsed expands the
                // group and then collapses it. Two notifications result, one for IsSelected and
                // one for IsGroupExpanded.
                IsGroupExpanded = !IsGroupExpanded;
            }
        }

        public byte[] Image1
        {
            get { return _image1; }
            set
            {
                _image1 = value;
                RaisePropertyChanged("Image1");
            }
        }

        public byte[] Image2
        {
            get { return _image2; }
            set
            {
                _image2 = value;
                RaisePropertyChanged("Image2");
            }
        }

        public byte[] Image3
        {
            get { return _image3; }
            set
            {
                _image3 = value;
                RaisePropertyChanged("Image3");
            }
        }

        public int NutGeometryID { get; set; }
        public double NutHeight { get; set; }
        public int NutFamilyID { get; set; }
        public int WasherGeometryID { get; set; }
        public double WidthAcrossFlats { get; set; }
        public double WidthAcrossCorners { get; set; }
        public int WasherFamilyID { get; set; }
        public double WasherOD { get; set; }
        public double WasherThickness { get; set; }

        #endregion Properties

        /// <summary>
        /// The attribute targets the event's compiler-generated delegate field, so handlers such as
        /// UI bindings are left out of serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is subscribed, so setters are safe to call during
        /// construction.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
