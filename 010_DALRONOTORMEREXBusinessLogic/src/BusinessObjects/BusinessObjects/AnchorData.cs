/*
 * AnchorData holds one anchor's catalog and selection details: group, family, brand, material,
 * size, embedment, nut and washer geometry, per-kind additional properties, graph data and UI
 * flags. Most explicit setters store the value and then call RaisePropertyChanged with the
 * property's own name, so bound views refresh. Auto-properties raise nothing. Embedment is kept as
 * text and returned with its decimal mark rewritten for the current culture. The class is
 * Serializable, but the event's backing field is excluded, so subscribers are not carried along
 * when an instance is serialized.
 */
#region Using Directives
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using DALRONO.TORMEREX.BusinessLogic.Models;
using System.Globalization;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using System.Xml.Serialization;
#endregion
namespace BusinessObjects.BusinessObjects
{
    /// <summary>
    /// Binary serialization copies fields, so every backing field below is included except the
    /// event field marked NonSerialized.
    /// </summary>
    [Serializable]
    public class AnchorData : INotifyPropertyChanged
    {
        /// <summary>
        /// Name and Id properties are set independently and nothing keeps them in agreement. Each
        /// setter raises PropertyChanged on every assignment, even when the new value equals the
        /// old one.
        /// </summary>
        public string AnchorGroup
        {
            get
            {
                return _anchorGroup;
            }
            set
            {
                _anchorGroup = value;
                RaisePropertyChanged("AnchorGroup");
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

        public string Style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
                RaisePropertyChanged("Style");
            }
        }
        /// <summary>
        /// Integer ids default to zero until assigned, because the class declares no constructor or
        /// initializers.
        /// </summary>
        public int ConnectionStyleId
        {
            get
            {
                return _connectionStyleId;
            }
            set
            {
                _connectionStyleId = value;
                RaisePropertyChanged("ConnectionStyleId");
            }
        }

        public int AnchorFamilyId
        {
            get
            {
                return _anchorFamilyId;
            }
            set
            {
                _anchorFamilyId = value;
                RaisePropertyChanged("AnchorFamilyId");
            }
        }

        public int AnchorBrandId
        {
            get
            {
                return _anchorBrandId;
            }
            set
            {
                _anchorBrandId = value;
                RaisePropertyChanged("AnchorBrandId");
            }
        }

        public int AnchorGroupId
        {
            get
            {
                return _anchorGroupId;
            }
            set
            {
                _anchorGroupId = value;
                RaisePropertyChanged("AnchorGroupId");
            }
        }

        public int AnchorTypeId
        {
            get
            {
                return _anchorTypeId;
            }
            set
            {
                _anchorTypeId = value;
                RaisePropertyChanged("AnchorTypeId");
            }
        }

        public string AnchorType
        {
            get
            {
                return _anchorType;
            }
            set
            {
                _anchorType = value;
                RaisePropertyChanged("AnchorType");
            }
        }

        public int MaterialID
        {
            get
            {
                return _materialID;
            }
            set
            {
                _materialID = value;
                RaisePropertyChanged("MaterialID");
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

        public int MaterialSteelID
        {
            get
            {
                return _materialSteelID;
            }
            set
            {
                _materialSteelID = value;
                RaisePropertyChanged("MaterialSteelID");
            }
        }

        public string MaterialGrade
        {
            get
            {
                return _materialGrade;
            }
            set
            {
                _materialGrade = value;
                RaisePropertyChanged("MaterialGrade");
            }
        }

        /// <summary>
        /// AnchorStatus is a plain integer; no meaning of its values is fixed in this class.
        /// </summary>
        public int AnchorStatus
        {
            get
            {
                return _anchorStatus;
            }
            set
            {
                _anchorStatus = value;
                RaisePropertyChanged("AnchorStatus");
            }
        }

        /// <summary>
        /// Tagged as a length quantity although the value is a string; the setter does no parsing
        /// or unit handling.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public string AnchorDisplaySize
        {
            get
            {
                return _anchorDisplaySize;
            }
            set
            {
                _anchorDisplaySize = value;
                RaisePropertyChanged("AnchorDisplaySize");
            }
        }

        /// <summary>
        /// The comparison only skips a redundant assignment. RaisePropertyChanged runs on every
        /// set, so listeners also hear about writes of an unchanged value.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double Diameter
        {
            get
            {
                return _diameter;
            }
            set
            {
                if(value != _diameter)
                {
                    _diameter = value;

                }
                RaisePropertyChanged("Diameter");
            }
        }

        /// <summary>
        /// Follows the same pattern as Diameter: an assignment guarded by a comparison, then an
        /// unconditional notification.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double AnchorSortDiameter
        {
            get
            {
                return _anchorsortdiameter;
            }
            set
            {
                if (value != _anchorsortdiameter)
                {
                    _anchorsortdiameter = value;

                }
                RaisePropertyChanged("AnchorSortDiameter");
            }
        }

        /// <summary>
        /// Stored exactly as set, but read back through culture-dependent rewriting, so a value
        /// read may differ from the value written.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public string Embedment
        {
            get
            {
                // The separator is looked up on each read from the current thread's culture, so
                // the same stored text can read differently under different cultures.
                NumberFormatInfo numberFormat = CultureInfo.CurrentCulture.NumberFormat;
                // A null backing field is returned as it is, before any Contains call.
                if (_embedment == null)
                    return _embedment;
                // The checks run in the order '.', ',', '`', ' ', and only the first that applies
                // does a replacement. Example: stored "1,234.5" in a culture using "," gives
                // "1,234,5". In a culture using "." the first check is skipped and the second
                // gives "1.234.5".
                if (_embedment.Contains(".") && numberFormat.NumberDecimalSeparator != ".")
                {
                    return _embedment.Replace(".", numberFormat.NumberDecimalSeparator);
                }
                // Example: stored "3,5" read in a culture whose separator is "." returns "3.5".
                if (_embedment.Contains(",") && numberFormat.NumberDecimalSeparator != ",")
                {
                    return _embedment.Replace(",", numberFormat.NumberDecimalSeparator);
                }
                if (_embedment.Contains("`") && numberFormat.NumberDecimalSeparator != "`")
                {
                    return _embedment.Replace("`", numberFormat.NumberDecimalSeparator);
                }
                // A space is also treated as a separator. Example: stored "3 5" in a "." culture
                // reads as "3.5", and "3 5" in a "," culture reads as "3,5".
                if (_embedment.Contains(" ") && numberFormat.NumberDecimalSeparator != " ")
                {
                    return _embedment.Replace(" ", numberFormat.NumberDecimalSeparator);
                }
                else
                    return _embedment;
            }
            set
            {
                // Compares against the raw field rather than the culture-rewritten getter, so
                // writing back a value that was just read can still change the stored text.
                if (value != _embedment)
                {
                    _embedment = value;

                }
                RaisePropertyChanged("Embedment");
            }
        }

        /// <summary>
        /// Unlike Diameter, this property carries no Quantity attribute, even though it uses the
        /// same compare-then-notify setter.
        /// </summary>
        public double InitialDiameter
        {
            get
            {
                return _initialDiameter;
            }
            set
            {
                if (value != _initialDiameter)
                {
                    _initialDiameter = value;

                }
                RaisePropertyChanged("InitialDiameter");
            }
        }

        /// <summary>
        /// A numeric companion to the string Embedment; nothing here converts one to the other.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double InitialEmbedment
        {
            get
            {
                return _initialEmbedment;
            }
            set
            {
                if (value != _initialEmbedment)
                {
                    _initialEmbedment = value;

                }
                RaisePropertyChanged("InitialEmbedment");
            }
        }

        /// <summary>
        /// A flag for the UI that is raised on every set; nothing in this class reads it.
        /// </summary>
        public bool IsEmbedmentEditingEnabled
        {
            get
            {
                return _isEmbedmentEditingEnabled;
            }
            set
            {
                _isEmbedmentEditingEnabled = value;
                RaisePropertyChanged("IsEmbedmentEditingEnabled");
            }
        }

        /// <summary>
        /// Short setters on one line follow the same store-then-notify pattern as the longer
        /// properties above.
        /// </summary>
        public int InsertFamilyId
        {
            get { return _insertFamilyId; }
            set { _insertFamilyId = value; RaisePropertyChanged("InsertFamilyId"); }
        }
        /// <summary>
        /// Auto-properties raise no PropertyChanged, so bindings to them do not see values assigned
        /// after the binding reads them.
        /// </summary>
        public DateTime ApprovalDateRevision { get; set; }
        /// <summary>
        /// Nullable nut and washer geometry, where null stands for a value that was never supplied,
        /// as distinct from zero.
        /// </summary>
        public int? NutGeometryID { get; set; }
        public double? NutHeight { get; set; }
        public double? WidthAcrossCorners { get; set; }
        public double? WidthAcrossFlats { get; set; }
        public int? WasherGeometryID { get; set; }
        public double? WasherOD { get; set; }
        public double? WasherThickness { get; set; }
        public int? NutFamilyID { get; set; }
        public int? WasherFamilyID { get; set; }

        public string InsertFamilyName
        {
            get { return _insertFamilyName; }
            set { _insertFamilyName = value; RaisePropertyChanged("InsertFamilyName"); }
        }


        /// <summary>
        /// Each anchor kind has a single-item property, and mechanical, adhesive and cast-in-place
        /// kinds also have a list. Setters replace the reference and notify; edits inside an
        /// ObservableCollection are reported by the collection itself, not through this class.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForMechanicalAnchors MechanicalAdditionalProperties
        {
            get { return _mechanicalAdditionalProperties; }
            set { _mechanicalAdditionalProperties = value; RaisePropertyChanged("MechanicalAdditionalProperties"); }
        }

        public ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> MechanicalAdditionalPropertiesList
        {
            get { return _mechanicalAdditionalPropertiesList; }
            set { _mechanicalAdditionalPropertiesList = value; RaisePropertyChanged("MechanicalAdditionalPropertiesList"); }
        }


        /// <summary>
        /// The cast-in-place bolt properties have no list counterpart, unlike the other three
        /// kinds.
        /// </summary>
        public InsertSizeAdditionalPropertiesForCastInPlaceBolt CastInPlaceBoltAdditionalProperties
        {
            get { return _castInPlaceBoltAdditionalProperties; }
            set { _castInPlaceBoltAdditionalProperties = value; RaisePropertyChanged("CastInPlaceBoltAdditionalProperties"); }
        }

        public InsertSizeAdditionalPropertiesForAdhesiveAnchors AdhesiveAdditionalProperties
        {
            get { return _adhesiveAdditionalProperties; }
            set { _adhesiveAdditionalProperties = value; RaisePropertyChanged("AdhesiveAdditionalProperties"); }
        }

        public ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> AdhesiveAdditionalPropertiesList
        {
            get { return _adhesiveAdditionalPropertiesList; }
            set { _adhesiveAdditionalPropertiesList = value; RaisePropertyChanged("AdhesiveAdditionalPropertiesList"); }
        }

        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchors CIPAdditionalProperties
        {
            get { return _cIPAdditionalProperties; }
            set { _cIPAdditionalProperties = value; RaisePropertyChanged("CIPAdditionalProperties"); }
        }

        public ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> CIPAdditionalPropertiesList
        {
            get { return _cIPAdditionalPropertiesList; }
            set { _cIPAdditionalPropertiesList = value; RaisePropertyChanged("CIPAdditionalPropertiesList"); }
        }

        /// <summary>
        /// The three output strings share the compare-then-always-notify setter; they start as
        /// null.
        /// </summary>
        public string OutputValue1
        {
            get
            {
                return _outputValue1;
            }
            set
            {
                if (value != _outputValue1)
                {
                    _outputValue1 = value;

                }
                RaisePropertyChanged("OutputValue1");
            }
        }
        public string OutputValue2
        {
            get
            {
                return _outputValue2;
            }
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
            get
            {
                return _outputValue3;
            }
            set
            {
                if (value != _outputValue3)
                {
                    _outputValue3 = value;

                }
                RaisePropertyChanged("OutputValue3");
            }
        }

        /// <summary>
        /// Validity is held as a string rather than a bool, so callers compare text. It is null
        /// until assigned.
        /// </summary>
        public string IsValidAnchor
        {
            get
            {
                return _isValidAnchor;
            }
            set
            {
                if (value != _isValidAnchor)
                {
                    _isValidAnchor = value;

                }
                RaisePropertyChanged("IsValidAnchor");
            }
        }

        /// <summary>
        /// The setter stores the caller's array reference as given, so later changes to that array
        /// show through this property without a notification.
        /// </summary>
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

        /// <summary>
        /// These numeric values are auto-properties that default to zero and raise no change
        /// notification.
        /// </summary>
        public double Hef { get; set; }
        public double Hmin { get; set; }
        public double Cmin { get; set; }
        public double Smin { get; set; }
        public int DrillBitId { get; set; }
        public double SelectedHnom { get; set; }
        public double HefMin { get; set; }
        public double HefMax { get; set; }
        /// <summary>
        /// A selection flag raised on every set; together with ChkCompareEnabled it carries per-row
        /// UI state.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }

            set
            {
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// A plain List raises no notifications of its own, so only replacing the whole list is
        /// reported. Adding to or removing from it is not.
        /// </summary>
        public List<GraphData> TensionGraphdataProperties
        {
            get { return _tensionGraphdataProperties; }
            set { _tensionGraphdataProperties = value; RaisePropertyChanged("TensionGraphdataProperties"); }
        }
        public List<GraphData> ShearGraphdataProperties
        {
            get { return _shearGraphdataProperties; }
            set { _shearGraphdataProperties = value; RaisePropertyChanged("ShearGraphdataProperties"); }
        }

        /// <summary>
        /// Notifies on every set, like IsChecked.
        /// </summary>
        public bool ChkCompareEnabled
        {
            get
            {
                return _chkCompareEnabled;
            }

            set
            {
                _chkCompareEnabled = value;
                RaisePropertyChanged("ChkCompareEnabled");
            }
        }

        /// <summary>
        /// An auto-property with no initializer, so it is null until a caller assigns a collection,
        /// and assigning it raises no notification.
        /// </summary>
        public ObservableCollection<AnchorLocation> AnchorLocations { get; set; }
        public double BearingArea { get; set; }
        public double DistanceC { get; set; }
        public double A_Hmin { get; set; }
        public int HoleLocationId { get; set; }

        /// <summary>
        /// Every notifying setter above routes through this method. It raises nothing while no
        /// handler is subscribed, because the event field is then null.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The field: target applies NonSerialized to the compiler-generated delegate field behind
        /// the event, which keeps subscribers out of binary serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Backing fields for the notifying properties. Reference fields start as null and value
        /// fields as zero or false, since no constructor sets them.
        /// </summary>
        private string _anchorGroup;
        private string _anchorFamily;
        private string _anchorBrand;
        private string _style;

        private int _connectionStyleId;
        private int _anchorFamilyId;
        private int _anchorBrandId;
        private int _anchorGroupId;
        private int _anchorTypeId;
        private string _anchorType;
        private int _materialID;
        private string _material;
        private int _materialSteelID;
        private string _materialGrade;
        private int _anchorStatus;

        /// <summary>
        /// _embedment holds the raw text exactly as set; the culture rewriting is applied only in
        /// the Embedment getter.
        /// </summary>
        private string _anchorDisplaySize;
        private double _diameter;
        private double _anchorsortdiameter;
        private string _embedment;
        private double _initialDiameter;
        private double _initialEmbedment;
        private bool _isEmbedmentEditingEnabled;
        private int _insertFamilyId;
        private string _insertFamilyName;
        private AnchorSizeAdditionalPropertiesForMechanicalAnchors _mechanicalAdditionalProperties;
        private ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> _mechanicalAdditionalPropertiesList;
        private InsertSizeAdditionalPropertiesForCastInPlaceBolt _castInPlaceBoltAdditionalProperties;
        private InsertSizeAdditionalPropertiesForAdhesiveAnchors _adhesiveAdditionalProperties;
        private ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchors> _adhesiveAdditionalPropertiesList;
        private AnchorSizeAdditionalPropertiesForCastInPlaceAnchors _cIPAdditionalProperties;
        private ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> _cIPAdditionalPropertiesList;
        private string _outputValue1;
        private string _outputValue2;
        private string _outputValue3;
        private string _isValidAnchor;
        /// <summary>
        /// XmlIgnore is applied to the private image field, which sits next to the public Image
        /// property that exposes the same bytes.
        /// </summary>
        [XmlIgnore]
        private byte[] _image;
        private bool _isChecked;
        private List<GraphData> _tensionGraphdataProperties;
        private List<GraphData> _shearGraphdataProperties;
        private bool _chkCompareEnabled;

    }
}
