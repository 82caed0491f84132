/*
 * Carries one anchor's selection and result data for binding to views that listen to
 * INotifyPropertyChanged. Most properties keep a private backing field and raise PropertyChanged
 * with their own name on every set, while a group of plain auto-properties, such as the nut,
 * washer and embedment-limit values, raise nothing. Per anchor kind it holds a single
 * additional-properties object and, for mechanical, adhesive and cast-in-place anchors, an
 * observable list of the same type. Embedment is stored as raw text and rewritten on each read to
 * use the current culture's decimal separator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Globalization;
using DALRONO.TORMEREX.BusinessLogic.DTO.CBP;
using CustomAttributes = DALRONO.TORMEREX.Shared.CustomAttributes;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// Listeners subscribe to PropertyChanged, and every notifying setter routes through
    /// RaisePropertyChanged, which is the only place the event is fired.
    /// </summary>
    public class AnchorDataDTO : INotifyPropertyChanged
    {
        #region Variables

        /// <summary>
        /// Backing fields for the notifying properties; reading a property returns its field
        /// directly except for Embedment, whose text is converted on read.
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
        private string _anchorDisplaySize;
        private double _diameter;
        private double _anchorsortdiameter;
        private string _embedment;
        private double _initialDiameter;
        private double _initialEmbedment;
        private bool _isEmbedmentEditingEnabled;
        private int _insertFamilyId;
        private string _insertFamilyName;

        /// <summary>
        /// The single object and the list exist side by side for each kind, and setting one does
        /// not update the other; callers keep them consistent.
        /// </summary>
        private AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO _mechanicalAdditionalProperties;

        private ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO>
            _mechanicalAdditionalPropertiesList;

        private InsertSizeAdditionalPropertiesForCastInPlaceBoltDTO _castInPlaceBoltAdditionalProperties;
        private InsertSizeAdditionalPropertiesForAdhesiveAnchorsDTO _adhesiveAdditionalProperties;

        private ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchorsDTO>
            _adhesiveAdditionalPropertiesList;

        private AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO _cIPAdditionalProperties;

        private ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO>
            _cIPAdditionalPropertiesList;

        private string _outputValue1;
        private string _outputValue2;
        private string _outputValue3;
        private string _isValidAnchor;

        /// <summary>
        /// Raw image bytes, stored and returned by reference without copying.
        /// </summary>
        private byte[] _image;
        private bool _isChecked;
        private List<GraphDataDTO> _tensionGraphdataProperties;
        private List<GraphDataDTO> _shearGraphdataProperties;
        private bool _chkCompareEnabled;

        #endregion

        #region Properties

        /// <summary>
        /// Setters of this form assign and notify unconditionally, so listeners are told of a
        /// change even when the same value is set again.
        /// </summary>
        public string AnchorGroup
        {
            get { return _anchorGroup; }
            set
            {
                _anchorGroup = value;
                RaisePropertyChanged("AnchorGroup");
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
        public string AnchorBrand
        {
            get { return _anchorBrand; }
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

        public int ConnectionStyleId
        {
            get { return _connectionStyleId; }
            set
            {
                _connectionStyleId = value;
                RaisePropertyChanged("ConnectionStyleId");
            }
        }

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

        public string AnchorType
        {
            get { return _anchorType; }
            set
            {
                _anchorType = value;
                RaisePropertyChanged("AnchorType");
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

        public int AnchorStatus
        {
            get { return _anchorStatus; }
            set
            {
                _anchorStatus = value;
                RaisePropertyChanged("AnchorStatus");

            }
        }

        /// <summary>
        /// The Quantity attribute tags this text as a length quantity with an argument of -1, for
        /// code elsewhere that reads the attribute; this class does not read it.
        /// </summary>
        [CustomAttributes.Quantity(CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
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
        /// The inequality check only skips writing an identical value; PropertyChanged is raised on
        /// every set either way.
        /// </summary>
        [CustomAttributes.Quantity(CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double Diameter
        {
            get { return _diameter; }
            set
            {
                if (value != _diameter)
                {
                    _diameter = value;
                }
                RaisePropertyChanged("Diameter");
            }
        }

        [CustomAttributes.Quantity(CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double AnchorSortDiameter
        {
            get { return _anchorsortdiameter; }
            set
            {
                if (value != _anchorsortdiameter)
                {
                    _anchorsortdiameter = value;
                }
                RaisePropertyChanged("AnchorSortDiameter");
            }
        }

        [CustomAttributes.Quantity(CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public string Embedment
        {
            get
            {
                // The getter returns null while Embedment has never been set or has been set to
                // null.
                if (this._embedment == null)
                    return null;
                // The culture is read on each get, so the same stored text can come back with
                // different separators on threads with different cultures.
                NumberFormatInfo currentNumberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;

                // If the embedment is with a "."; if the local decimal separator is not ".", then replace it with the local decimal separator. The same apply to the other decimal separators "," and "`".
                if (this._embedment.Contains(".") && currentNumberFormatInfo.NumberDecimalSeparator != ".")
                    return this._embedment.Replace(".", currentNumberFormatInfo.NumberDecimalSeparator);
                // Checks run in a fixed order and the first match returns, so only one kind of
                // separator is ever replaced. Example: under a culture whose separator is ".",
                // stored "3,5" fails the first test because the separators already match, passes
                // this one, and returns "3.5".
                if (this._embedment.Contains(",") && currentNumberFormatInfo.NumberDecimalSeparator != ",")
                    return this._embedment.Replace(",", currentNumberFormatInfo.NumberDecimalSeparator);
                if (this._embedment.Contains("`") && currentNumberFormatInfo.NumberDecimalSeparator != "`")
                    return this._embedment.Replace("`", currentNumberFormatInfo.NumberDecimalSeparator);
                // A space is also treated as a decimal mark: in a culture using ",", stored "3 5"
                // passes none of the first three tests and comes back as "3,5".
                if (this._embedment.Contains(" ") && currentNumberFormatInfo.NumberDecimalSeparator != " ")
                    return this._embedment.Replace(" ", currentNumberFormatInfo.NumberDecimalSeparator);

                // Reached when the text has none of the four characters, or when each one it
                // contains already equals the culture's separator.
                return this._embedment;
            }

            // The setter keeps the text exactly as given, so the separator conversion happens on
            // every read rather than once here, and PropertyChanged is raised even when the value
            // is unchanged.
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
        /// Same compare-then-always-notify pattern as Diameter; unlike InitialEmbedment it carries
        /// no Quantity attribute.
        /// </summary>
        public double InitialDiameter
        {
            get { return _initialDiameter; }
            set
            {
                if (value != _initialDiameter)
                {
                    _initialDiameter = value;
                }
                RaisePropertyChanged("InitialDiameter");
            }
        }

        [CustomAttributes.Quantity(CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double InitialEmbedment
        {
            get { return _initialEmbedment; }
            set
            {
                if (value != _initialEmbedment)
                {
                    _initialEmbedment = value;
                }
                RaisePropertyChanged("InitialEmbedment");
            }
        }

        public bool IsEmbedmentEditingEnabled
        {
            get { return _isEmbedmentEditingEnabled; }
            set
            {
                _isEmbedmentEditingEnabled = value; RaisePropertyChanged("IsEmbedmentEditingEnabled");
            }
        }

        /// <summary>
        /// Plain auto-properties like this one raise no PropertyChanged, so listeners only see
        /// their values when they read them again.
        /// </summary>
        public DateTime ApprovalDateRevision { get; set; }

        public int InsertFamilyId
        {
            get { return _insertFamilyId; }
            set
            {
                _insertFamilyId = value;
                RaisePropertyChanged("InsertFamilyId");
            }
        }

        /// <summary>
        /// Nut and washer data are nullable and stay null until assigned, which lets callers tell
        /// absent geometry apart from a zero value.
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
            set
            {
                _insertFamilyName = value;
                RaisePropertyChanged("InsertFamilyName");
            }
        }

        public AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO MechanicalAdditionalProperties
        {
            get { return _mechanicalAdditionalProperties; }
            set
            {
                _mechanicalAdditionalProperties = value;
                RaisePropertyChanged("MechanicalAdditionalProperties");
            }
        }

        public ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO>
            MechanicalAdditionalPropertiesList
        {
            get { return _mechanicalAdditionalPropertiesList; }
            set
            {
                _mechanicalAdditionalPropertiesList = value;
                RaisePropertyChanged("MechanicalAdditionalPropertiesList");
            }
        }

        public InsertSizeAdditionalPropertiesForCastInPlaceBoltDTO CastInPlaceBoltAdditionalProperties
        {
            get { return _castInPlaceBoltAdditionalProperties; }
            set
            {
                _castInPlaceBoltAdditionalProperties = value;
                RaisePropertyChanged("CastInPlaceBoltAdditionalProperties");
            }
        }

        public InsertSizeAdditionalPropertiesForAdhesiveAnchorsDTO AdhesiveAdditionalProperties
        {
            get { return _adhesiveAdditionalProperties; }
            set
            {
                _adhesiveAdditionalProperties = value;
                RaisePropertyChanged("AdhesiveAdditionalProperties");
            }
        }

        public ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchorsDTO>
            AdhesiveAdditionalPropertiesList
        {
            get { return _adhesiveAdditionalPropertiesList; }
            set
            {
                _adhesiveAdditionalPropertiesList = value;
                RaisePropertyChanged("AdhesiveAdditionalPropertiesList");
            }
        }

        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO CIPAdditionalProperties
        {
            get { return _cIPAdditionalProperties; }
            set
            {
                _cIPAdditionalProperties = value;
                RaisePropertyChanged("CIPAdditionalProperties");
            }
        }

        public ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO>
            CIPAdditionalPropertiesList
        {
            get { return _cIPAdditionalPropertiesList; }
            set
            {
                _cIPAdditionalPropertiesList = value;
                RaisePropertyChanged("CIPAdditionalPropertiesList");
            }
        }

        /// <summary>
        /// The three output strings use the same pattern: store when different, then notify on
        /// every set.
        /// </summary>
        public string OutputValue1
        {
            get { return _outputValue1; }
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
            get { return _outputValue2; }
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
            get { return _outputValue3; }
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
        /// Validity is held as a string, not a bool, and is stored exactly as given.
        /// </summary>
        public string IsValidAnchor
        {
            get { return _isValidAnchor; }
            set
            {
                if (value != _isValidAnchor)
                {
                    _isValidAnchor = value;
                }
                RaisePropertyChanged("IsValidAnchor");
            }
        }

        public byte[] Image
        {
            get { return _image; }
            set
            {
                _image = value;
                RaisePropertyChanged("Image");
            }
        }

        /// <summary>
        /// These embedment, edge and spacing limits, the drill bit id and the selected nominal
        /// value are plain auto-properties; updating them raises no notification.
        /// </summary>
        public double Hef { get; set; }
        public double Hmin { get; set; }
        public double Cmin { get; set; }
        public double Smin { get; set; }
        public int DrillBitId { get; set; }
        public double SelectedHnom { get; set; }

        public double HefMin { get; set; }
        public double HefMax { get; set; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Replacing either graph list notifies listeners, but adding to or removing from the
        /// existing List raises nothing, because List does not report its own changes.
        /// </summary>
        public List<GraphDataDTO> TensionGraphdataProperties
        {
            get { return _tensionGraphdataProperties; }
            set { _tensionGraphdataProperties = value; RaisePropertyChanged("TensionGraphdataProperties"); }
        }
        public List<GraphDataDTO> ShearGraphdataProperties
        {
            get { return _shearGraphdataProperties; }
            set
            {
                _shearGraphdataProperties = value;
                RaisePropertyChanged("ShearGraphdataProperties");
            }
        }

        public bool ChkCompareEnabled
        {
            get { return _chkCompareEnabled; }
            set
            {
                _chkCompareEnabled = value;
                RaisePropertyChanged("ChkCompareEnabled");
            }
        }

        /// <summary>
        /// Not initialized here, so it is null until a caller assigns a collection.
        /// </summary>
        public ObservableCollection<AnchorLocationDTO> AnchorLocations { get; set; }

        public double BearingArea { get; set; }
        public double DistanceC { set; get; }
        public double A_Hmin { get; set; }
        public int HoleLocationId { get; set; }

        #endregion

        #region PropertyChanged

        /// <summary>
        /// Declared without an initializer, so the event is null until the first handler
        /// subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call makes raising a no-op when no handler is attached. The
            // name passed in must match the property name exactly, since listeners match on that
            // string, so renaming a property means updating its literal too.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
