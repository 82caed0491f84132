/*
 * Describes one insert material option: family IDs and names, product material text split into
 * header, description and report labels, sizes, strength values, specification IDs and an image.
 * Most properties store through a generic helper that raises PropertyChanged only when the value
 * changes, while a few plain auto-properties raise nothing. Setting ProductMaterial to non-blank
 * text also sets the three derived labels, and each of those raises its own event. A static
 * repository field is shared by every instance.
 */
using DALRONO.TORMEREX.DataAccess.IRepository;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// Insert material type DTO
    /// </summary>
    public class InsertMaterialTypeDTO : INotifyPropertyChanged
    {
        private int _anchorFamilyId;
        public int AnchorFamilyId
        {
            get { return _anchorFamilyId; }
            set
            {
                RaisePropertyChanged(value, ref _anchorFamilyId);
            }
        }
        /// <summary>
        /// AnchorFamilyName and InsertFamilyName are plain auto-properties, so changing them raises
        /// no PropertyChanged, even though the matching ID properties do.
        /// </summary>
        public string AnchorFamilyName { get; set; }

        public string InsertFamilyName { get; set; }
        private int _insertFamilyId;
        public int InsertFamilyId
        {
            get { return _insertFamilyId; }
            set
            {
                RaisePropertyChanged(value, ref _insertFamilyId);
            }
        }


        /// <summary>
        /// This is the source text for the three derived labels. The labels can also be set on
        /// their own, and the next non-blank ProductMaterial then overwrites them.
        /// </summary>
        private string _productMaterial;


        public string ProductMaterial
        {
            get { return _productMaterial; }
            set
            {
                // The derived labels are reassigned even when the value equals the current one,
                // because the helper's early return only skips its own store and event. This
                // restores any label that was changed directly.
                RaisePropertyChanged(value, ref _productMaterial);
                // Null, empty or whitespace-only text is still stored, but the header, description
                // and report label keep their previous values.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // When the words a text needs are missing, that text takes the whole name.
                    // Example: "A B C D" gives description "B C" and report label "A B"; extra
                    // words appear only in the header.
                    var words = value.Split(' ');
                    ProductMaterialHeader = value;
                    // Splitting on a single space keeps empty entries. For example, "A  B" with
                    // two spaces gives the words "A", "" and "B", so the description becomes " B"
                    // and the report label "A ".
                    ProductMaterialDescription = words.Length > 2 ? words[1] + ' ' + words[2] : value;
                    ProductMaterialforReport = words.Length > 1 ? words[0] + ' ' + words[1] : value;
                }
            }
        }
        private string _productMaterialHeader;
        public string ProductMaterialHeader
        {
            get { return _productMaterialHeader; }
            set
            {
                RaisePropertyChanged(value, ref _productMaterialHeader);
            }
        }
        private string _productMaterialDescription;
        public string ProductMaterialDescription
        {
            get { return _productMaterialDescription; }
            set
            {
                RaisePropertyChanged(value, ref _productMaterialDescription);
            }
        }
        private string _productMaterialforReport;
        public string ProductMaterialforReport
        {
            get { return _productMaterialforReport; }
            set
            {
                RaisePropertyChanged(value, ref _productMaterialforReport);
            }
        }

        /// <summary>
        /// ProductMaterialFilter and DisplayNominalDiameter are independent strings; nothing in
        /// this class derives them from ProductMaterial or NominalDiameter.
        /// </summary>
        private string _productMaterialFilter;
        public string ProductMaterialFilter
        {
            get { return _productMaterialFilter; }
            set
            {
                RaisePropertyChanged(value, ref _productMaterialFilter);
            }
        }
        private string _displayNominalDiameter;
        public string DisplayNominalDiameter
        {
            get { return _displayNominalDiameter; }
            set
            {
                RaisePropertyChanged(value, ref _displayNominalDiameter);
            }
        }
        private double _nominalDiameter;
        /// <summary>
        /// Object.Equals on two boxed doubles uses Double.Equals. Assigning NaN over NaN therefore
        /// raises no event, and 0.0 and -0.0 also count as equal.
        /// </summary>
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double NominalDiameter
        {
            get { return _nominalDiameter; }
            set
            {
                RaisePropertyChanged(value, ref _nominalDiameter);
            }
        }

        private double _drillHoleSize;
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public double DrillHoleSize
        {
            get { return _drillHoleSize; }
            set
            {
                RaisePropertyChanged(value, ref _drillHoleSize);
            }
        }
        private double _materialYield;
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double MaterialYield
        {
            get { return _materialYield; }
            set
            {
                RaisePropertyChanged(value, ref _materialYield);
            }
        }

        /// <summary>
        /// IsBrittle and ThreadsPerInch are auto-properties and raise no PropertyChanged when they
        /// change.
        /// </summary>
        public bool IsBrittle { get; set; }

        private double _effectiveSteelArea;
        [Quantity(QuantityAttribute.QuantityType.Area, -1)]
        public double EffectiveSteelArea
        {
            get { return _effectiveSteelArea; }
            set
            {
                RaisePropertyChanged(value, ref _effectiveSteelArea);
            }
        }

        private double _materialUltimate;
        [Quantity(QuantityAttribute.QuantityType.Pressure, 19)]
        public double MaterialUltimate
        {
            get { return _materialUltimate; }
            set
            {
                RaisePropertyChanged(value, ref _materialUltimate);
            }
        }

        public double ThreadsPerInch { get; set; }

        /// <summary>
        /// LengthMax is an int even though it is tagged as a length, so it holds whole units only.
        /// Assigning a double needs an explicit cast, which truncates the value.
        /// </summary>
        private int _lengthMax;
        [Quantity(QuantityAttribute.QuantityType.Length, -1)]
        public int LengthMax
        {
            get { return _lengthMax; }
            set
            {
                RaisePropertyChanged(value, ref _lengthMax);
            }
        }
        /// <summary>
        /// The four ID properties that follow hold plain integers, with 0 as the unset default.
        /// Nothing in this class checks them against each other.
        /// </summary>
        private int _materialSteelOrganizationID;
        public int MaterialSteelOrganizationID
        {
            get
            {
                return _materialSteelOrganizationID;
            }
            set
            {
                // The helper stores a changed value and announces it; the ID properties below are
                // built the same way.
                RaisePropertyChanged(value, ref _materialSteelOrganizationID);
            }
        }
        private int _materialSteelSpecificationID;
        public int MaterialSteelSpecificationID
        {
            get
            {
                return _materialSteelSpecificationID;
            }
            set
            {
                RaisePropertyChanged(value, ref _materialSteelSpecificationID);
            }
        }
        private int _coatingID;
        public int CoatingID
        {
            get
            {
                return _coatingID;
            }
            set
            {
                RaisePropertyChanged(value, ref _coatingID);
            }
        }

        private int _materialSteelID;
        public int MaterialSteelID
        {
            get
            {
                return _materialSteelID;
            }
            set
            {
                RaisePropertyChanged(value, ref _materialSteelID);
            }
        }

        private string _materialGrade;
        public string MaterialGrade
        {
            get { return _materialGrade; }
            set
            {
                RaisePropertyChanged(value, ref _materialGrade);
            }
        }

        /// <summary>
        /// Object.Equals on arrays compares references. A new array with identical bytes still
        /// raises the event, while editing the stored array in place raises nothing.
        /// </summary>
        private byte[] _image;
        public byte[] Image
        {
            get
            {
                return _image;
            }
            set
            {
                // The helper compares and stores the array, so Image raises PropertyChanged on a
                // change.
                RaisePropertyChanged(value, ref _image);
            }
        }
        private int _imageId;
        public int ImageId
        {
            get
            {
                return _imageId;
            }
            set
            {
                // Same as above: ImageId raises PropertyChanged on a change.
                RaisePropertyChanged(value, ref _imageId);
            }
        }
        // Data Access access
        public static IAnchorRepository _anchorRepository;


        #region CVI Methods

        /// <summary>
        /// Stores the value and notifies with the caller's property name only when Object.Equals
        /// reports a change.
        /// </summary>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            // Returning before the store leaves the field untouched and the event silent for equal
            // values. A null value matched against a null field also returns here.
            if (Object.Equals(value, field)) return;

            field = value;
            OnPropertyChanged(propertyName);
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// NonSerialized on the generated delegate field leaves subscribers out when the object is
        /// serialized field by field.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// The ?. operator reads the handler once, so nothing happens without subscribers, and an
        /// unsubscribe between the check and the call cannot cause a null invoke.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
