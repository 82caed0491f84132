using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    /// <summary>
    /// This class implements <see cref="INotifyPropertyChanged"/>.
    /// </summary>
    public class InsertSizeDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// Each backing field is written only through RaisePropertyChanged, which stores the value
        /// and notifies in one step; assigning the field directly would skip the notification.
        /// </summary>
        private int _anchorFamilyId;
        private string _anchorFamilyName;
        private int _insertFamilyId;
        private string _insertFamilyName;
        private string _productMaterial;
        private string _productMaterialFilter;
        private string _displayNominalDiameter;
        private double _nominalDiameter;
        private double _originalDiameter;
        private double _drillHoleSize;
        private int _anchorID;
        private double _materialYield;
        private int _lengthMax;

        //Chem = Adhesive Anchor
        private ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchorsDTO>
            _insertSizeAdditionalPropertiesForAdhesiveAnchors;
        

        /// <summary>
        /// The selected item is not required to be a member of the collection; nothing here checks
        /// it.
        /// </summary>
        private InsertSizeAdditionalPropertiesForAdhesiveAnchorsDTO
            _selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors;

        //Cast-in-Place bolt
        private ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBoltDTO>
            _insertSizeAdditionalPropertiesForCastInPlaceBolts;

        private InsertSizeAdditionalPropertiesForCastInPlaceBoltDTO
            _selectedInsertSizeAdditionalPropertiesForCastInPlaceBolt;

        private int _nutGeometryID;
        private int _nutFamilyID;
        private double _widthAcrossFlats;
        private double _widthAcrossCorners;
        private double _nutHeight;
        private int _washerGeometryID;
        private int _washerFamilyID;
        private double _washerOD;
        private double _washerThickness;

        /// <summary>
        /// Creates a new instance of the <see cref="InsertSizeDTO"/> data obect.
        /// </summary>
        public InsertSizeDTO()
        {
            // Both collections are created up front so bindings and callers can add to them
            // without a null check; the setters raise no event here because the fields start null
            // and PropertyChanged has no subscribers yet.
            InsertSizeAdditionalPropertiesForAdhesiveAnchors =
                new ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchorsDTO>();

            InsertSizeAdditionalPropertiesForCastInPlaceBolts =
                new ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBoltDTO>();
        }

        /// <summary>
        /// Get/Set <see cref="AnchorFamilyId"/> property.
        /// </summary>
        public int AnchorFamilyId
        {
            get => _anchorFamilyId;
            set
            {
                RaisePropertyChanged(value, ref _anchorFamilyId);
            }
        }

        /// <summary>
        /// Get/Set <see cref="AnchorFamilyName"/> property.
        /// </summary>
        public string AnchorFamilyName
        {
            get => _anchorFamilyName;
            set => RaisePropertyChanged(value, ref _anchorFamilyName);
        }

        /// <summary>
        /// Get/Set <see cref="InsertFamilyId"/> property.
        /// </summary>
        public int InsertFamilyId
        {
            get => _insertFamilyId;
            set => RaisePropertyChanged(value, ref _insertFamilyId);
        }

        /// <summary>
        /// Get/Set <see cref="InsertFamilyName"/> property.
        /// </summary>
        public string InsertFamilyName
        {
            get => _insertFamilyName;
            set => RaisePropertyChanged(value, ref _insertFamilyName);
        }

        /// <summary>
        /// Get/Set <see cref="ProductMaterial"/> property.
        /// </summary>
        public string ProductMaterial
        {
            get { return _productMaterial; }
            set
            {
                RaisePropertyChanged(value, ref _productMaterial);

                // Null, empty or whitespace values are stored and notified but skip the split
                // below.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // The split result is discarded, so ProductMaterial has no effect beyond
                    // storing and notifying.
                    string[] sArray = value.Split(' ');
                }
            }
        }

        /// <summary>
        /// Get/Set <see cref="ProductMaterialFilter"/> property.
        /// </summary>
        public string ProductMaterialFilter
        {
            get => _productMaterialFilter;
            set => RaisePropertyChanged(value, ref _productMaterialFilter);
        }

        /// <summary>
        /// Get/Set <see cref="DisplayNominalDiameter"/> property.
        /// </summary>
        public string DisplayNominalDiameter
        {
            get => _displayNominalDiameter;
            set => RaisePropertyChanged(value, ref _displayNominalDiameter);
        }

        /// <summary>
        /// Get/Set <see cref="NominalDiameter"/> property.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double NominalDiameter
        {
            get => _nominalDiameter;
            set
            {
                RaisePropertyChanged(value, ref _nominalDiameter);
            }
        }

        /// <summary>
        /// Get/Set <see cref="OriginalDiameter"/> property.
        /// </summary>
        public double OriginalDiameter
        {
            get => _originalDiameter;
            set => RaisePropertyChanged(value, ref _originalDiameter);
        }

        /// <summary>
        /// Get/Set <see cref="DrillHoleSize"/> property.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public double DrillHoleSize
        {
            get => _drillHoleSize;
            set => RaisePropertyChanged(value, ref _drillHoleSize);
        }

        /// <summary>
        /// Get/Set <see cref="AnchorID"/> property.
        /// </summary>
        public int AnchorID
        {
            get => _anchorID;
            set
            {
                // The helper stores a changed value and notifies it.
                RaisePropertyChanged(value, ref _anchorID);
            }
        }

        /// <summary>
        /// Get/Set <see cref="MaterialYield"/> property.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Stress, 37)]
        public double MaterialYield
        {
            get => _materialYield;
            set => RaisePropertyChanged(value, ref _materialYield);
        }

        /// <summary>
        /// Get/Set <see cref="LengthMax"/> property.
        /// </summary>
        [Quantity(Shared.CustomAttributes.QuantityAttribute.QuantityType.Length, -1)]
        public int LengthMax
        {
            get => _lengthMax;
            set => RaisePropertyChanged(value, ref _lengthMax);
        }

        /// <summary>
        /// Gets or sets the <see cref="InsertSizeAdditionalPropertiesForAdhesiveAnchors"/>
        /// </summary>
        public ObservableCollection<InsertSizeAdditionalPropertiesForAdhesiveAnchorsDTO>
            InsertSizeAdditionalPropertiesForAdhesiveAnchors
        {
            get => _insertSizeAdditionalPropertiesForAdhesiveAnchors;
            set
            {
                // Same as AnchorID: a new collection is stored and notified, so a bound view is
                // told of the replacement.
                RaisePropertyChanged(value, ref _insertSizeAdditionalPropertiesForAdhesiveAnchors);
            }
        }


        /// <summary>
        /// Gets or sets the <see cref="SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors"/>
        /// </summary>
        public InsertSizeAdditionalPropertiesForAdhesiveAnchorsDTO
            SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors
        {
            get => _selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors;
            set
            {
                RaisePropertyChanged(value, ref _selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors);

                // Selecting a non-null adhesive entry copies its AnchorID onto this size;
                // selecting null leaves AnchorID at its previous value.
                if (_selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors != null)
                    AnchorID = _selectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.AnchorID;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="InsertSizeAdditionalPropertiesForCastInPlaceBolts"/>
        /// </summary>
        public ObservableCollection<InsertSizeAdditionalPropertiesForCastInPlaceBoltDTO>
            InsertSizeAdditionalPropertiesForCastInPlaceBolts
        {
            get => _insertSizeAdditionalPropertiesForCastInPlaceBolts;
            set
            {
                // A new collection is stored and notified here.
                RaisePropertyChanged(value, ref _insertSizeAdditionalPropertiesForCastInPlaceBolts);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt"/>
        /// </summary>
        public InsertSizeAdditionalPropertiesForCastInPlaceBoltDTO
            SelectedInsertSizeAdditionalPropertiesForCastInPlaceBolt
        {
            get => _selectedInsertSizeAdditionalPropertiesForCastInPlaceBolt;
            set
            {
                // As above, the selection is stored and notified here, and unlike the adhesive
                // selection no AnchorID or nut and washer values are copied from it.
                RaisePropertyChanged(value, ref _selectedInsertSizeAdditionalPropertiesForCastInPlaceBolt);
            }
        }

        /// <summary>
        /// Get/Set <see cref="NutGeometryID"/> property.
        /// </summary>
        public int NutGeometryID
        {
            get => _nutGeometryID;
            set
            {
                // A changed value is stored and notified, so nut and washer changes set through
                // these setters are announced.
                RaisePropertyChanged(value, ref _nutGeometryID);
            }
        }

        /// <summary>
        /// Get/Set <see cref="NutFamilyID"/> property.
        /// </summary>
        public int NutFamilyID
        {
            get => _nutFamilyID;
            set
            {
                RaisePropertyChanged(value, ref _nutFamilyID);
            }
        }

        /// <summary>
        /// Get/Set <see cref="WidthAcrossFlats"/> property.
        /// </summary>
        public double WidthAcrossFlats
        {
            get => _widthAcrossFlats;
            set
            {
                RaisePropertyChanged(value, ref _widthAcrossFlats);
            }
        }

        /// <summary>
        /// Get/Set <see cref="WidthAcrossCorners"/> property.
        /// </summary>
        public double WidthAcrossCorners
        {
            get => _widthAcrossCorners;
            set
            {
                RaisePropertyChanged(value, ref _widthAcrossCorners);
            }
        }

        /// <summary>
        /// Get/Set <see cref="NutHeight"/> property.
        /// </summary>
        public double NutHeight
        {
            get => _nutHeight;
            set
            {
                RaisePropertyChanged(value, ref _nutHeight);
            }
        }

        /// <summary>
        /// Get/Set <see cref="WasherGeometryID"/> property.
        /// </summary>
        public int WasherGeometryID
        {
            get => _washerGeometryID;
            set
            {
                RaisePropertyChanged(value, ref _washerGeometryID);
            }
        }
        /// <summary>
        /// Get/Set <see cref="WasherFamilyID"/> property.
        /// </summary>
        public int WasherFamilyID
        {
            get => _washerFamilyID;
            set
            {
                RaisePropertyChanged(value, ref _washerFamilyID);
            }
        }
        /// <summary>
        /// Get/Set <see cref="WasherOD"/> property.
        /// </summary>
        public double WasherOD
        {
            get => _washerOD;
            set
            {
                RaisePropertyChanged(value, ref _washerOD);
            }
        }
        /// <summary>
        /// Get/Set <see cref="WasherThickness"/> property.
        /// </summary>
        public double WasherThickness
        {
            get => _washerThickness;
            set
            {
                RaisePropertyChanged(value, ref _washerThickness);
            }
        }

        /// <summary>
        /// The PropertyChanged event.
        /// </summary>
        [field: NonSerialized] public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method performs (safely) RaisePropertyChanged on
        /// the specified property.
        /// </summary>
        /// <typeparam name="T">The type of T.</typeparam>
        /// <param name="value">The value parameter.</param>
        /// <param name="field">The field parameter.</param>
        /// <param name="propertyName">This parameter is optional and
        /// since we are using the attribute CallerMemberName, we do not
        /// need to specify what needs to be hinted in as the property
        /// that is calling. In order to change the property, simply do
        /// "= value" outside of the bracket and semicolon shown below.</param>
        private void RaisePropertyChanged<T>(T value, ref T field, [CallerMemberName] string propertyName = "")
        {
            // Object.Equals handles nulls and boxed value types, so null to null is no change and
            // a double compares by value; a change stores the value and then raises the event
            // named by the caller.
            if (!Equals(value, field))
            {
                field = value;
                // The null-conditional copy of the delegate avoids a race with a subscriber
                // detaching between check and call.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
