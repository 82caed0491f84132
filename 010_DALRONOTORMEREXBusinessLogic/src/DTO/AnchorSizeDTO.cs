/*
 * Carries one anchor size's data for binding: IDs and names for its family, type and group, its
 * diameters, nut and washer dimensions, image data, and two collections of additional-property
 * items, each with one selected item. Most setters raise PropertyChanged through
 * RaisePropertyChanged on every assignment. A few IDs, such as AnchorBrandId, MaterialID and
 * InsertID, are plain auto-properties that raise nothing. Choosing a selected additional-property
 * item copies that item's AnchorID into AnchorID, so selection drives the anchor identity. The
 * copy constructor fills a new instance field by field through the setters, and its assignment
 * order decides which AnchorID the copy ends with.
 */
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Shared.CustomAttributes;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class AnchorSizeDTO : INotifyPropertyChanged
    {
        /// <summary>
        /// Assigns and notifies on every set, with no equality check, so writing the current value
        /// again still raises PropertyChanged for AnchorFamilyID.
        /// </summary>
        public int AnchorFamilyID
        { get => _anchorFamilyID;
            set
            {
                _anchorFamilyID = value;
                RaisePropertyChanged("AnchorFamilyID");
            }
        }
        /// <summary>
        /// AnchorBrandId and AnchorBrand are plain auto-properties, so PropertyChanged listeners
        /// are not told when they change.
        /// </summary>
        public int AnchorBrandId { get; set; }
        public string AnchorBrand { get; set; }        
        private int _anchorFamilyID;
        private string _anchorFamilyName;
        public string AnchorFamilyName
        { get => _anchorFamilyName;
            set
            {
                _anchorFamilyName = value;
                RaisePropertyChanged("AnchorFamilyName");
            }
        }
        public int AnchorTypeID
        {
            get => _anchorTypeID;
            set
            {
                _anchorTypeID = value;
                RaisePropertyChanged("AnchorTypeID");
            }
        }

        private int _anchorTypeID;
        private string _anchorTypeName;
        public string AnchorTypeName
        {
            get => _anchorTypeName;
            set
            {
                _anchorTypeName = value;
                RaisePropertyChanged("AnchorTypeName");
            }
        }

        private int _anchorGroupID;
        private string _anchorGroupName;

        public int AnchorGroupId
        {
            get
            {
                return _anchorGroupID;
            }
            set
            {
                // The inequality check only decides whether the field is written;
                // RaisePropertyChanged runs either way. Example: setting AnchorGroupId to 5 when
                // it is already 5 still raises one PropertyChanged event for AnchorGroupId. The
                // other guarded setters in this class follow the same pattern.
                if (value != _anchorGroupID)
                {
                    _anchorGroupID = value;
                }
                RaisePropertyChanged("AnchorGroupId");
            }
        }

        public string AnchorGroupName
        {
            get
            {
                return _anchorGroupName;
            }
            set
            {
                if (value != _anchorGroupName)
                {
                    _anchorGroupName = value;
                }
                RaisePropertyChanged("AnchorGroupName");
            }
        }

        /// <summary>
        /// Nullable length, where null means no value is stored. The copy constructor turns a null
        /// source value into 0, so a fresh copy starts with 0 rather than null.
        /// </summary>
        private Nullable<double> _anchorDiameterInsert;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public Nullable<double> AnchorDiameterInsert
        {
            get => _anchorDiameterInsert;
            set
            {
                // Lifted comparison: null equals null, and null differs from 0, so switching
                // between null and 0 does write the field.
                if (value != _anchorDiameterInsert)
                {
                    _anchorDiameterInsert = value;
                }
                RaisePropertyChanged("AnchorDiameterInsert");
            }
        }
        private double _anchorDiameter;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public double AnchorDiameter
        {
            get
            {
                return _anchorDiameter;
            }
            set
            {
                if (value != _anchorDiameter)
                {
                    _anchorDiameter = value;
                }
                RaisePropertyChanged("AnchorDiameter");
            }
        }

        private Nullable<double> _anchorDiameterFixture;
        [Quantity(QuantityAttribute.QuantityType.Length)]
        public Nullable<double> AnchorDiameterFixture
        {
            get => _anchorDiameterFixture;
            set
            {
                if (value != _anchorDiameterFixture) 
                {
                    _anchorDiameterFixture = value;
                }
                RaisePropertyChanged("AnchorDiameterFixture");
            }
        }

        /// <summary>
        /// Plain auto-property like AnchorBrandId; setting it raises no change notification.
        /// </summary>
        public int MaterialID { get; set; }

        private int _connectionStyleID;
        public int ConnectionStyleID
        {
            get
            {
                return _connectionStyleID;
            }
            set
            {
                if (value != _connectionStyleID)
                {
                    _connectionStyleID = value;
                }
                RaisePropertyChanged("ConnectionStyleID");
            }
        }
        private string _anchorDisplaySize;
        public string AnchorDisplaySize
        {
            get
            {
                return _anchorDisplaySize;
            }
            set
            {
                if (value != _anchorDisplaySize)
                {
                    _anchorDisplaySize = value;
                }
                RaisePropertyChanged("AnchorDisplaySize");
            }
        }

        private int _anchorID;
        public int AnchorID
        {
            get
            {
                return _anchorID;
            }
            set
            {
                if (value != _anchorID)
                {
                    _anchorID = value;
                }
                RaisePropertyChanged("AnchorID");
            }
        }
        /// <summary>
        /// ImageLinkId, ACIChemicalID and InsertID are carried over by the copy constructor.
        /// </summary>
        public int ImageLinkId { get; set; }
        /// <summary>
        /// ACIChemicalID and InsertID, like ImageLinkId, raise no PropertyChanged when set.
        /// </summary>
        public int ACIChemicalID { get; set; }
        public int InsertID { get; set; }

        /// <summary>
        /// Holds the array reference as given; the bytes are not copied, so the supplier and this
        /// instance share one array. The setter has no equality check, so every set notifies.
        /// </summary>
        private byte[] _image;
        public byte[] Image
        {
            get => _image;
            set
            {
                _image = value;                
                RaisePropertyChanged("Image");
            }
        }
        
        private int _imageID;
        public int ImageID
        {
            get
            {
                return _imageID;
            }
            set
            {
                if (value != _imageID)
                {
                    _imageID = value;
                }
                RaisePropertyChanged("ImageID");
            }
        }

        private bool _isInteractionSP;
        public bool IsInteractionSP
        { get => _isInteractionSP;
            set
            {
                _isInteractionSP = value;
                RaisePropertyChanged("IsInteractionSP");
            }
        }

        private double _interactionExponet;
        public double InteractionExponet
        { get => _interactionExponet;
            set
            {
                _interactionExponet = value;
                RaisePropertyChanged("InteractionExponet");
            }
        }
        /// <summary>
        /// The guard compares collection references only, so a different collection holding the
        /// same items still replaces the field. The default constructor fills this with an empty
        /// collection, but the setter accepts null, while the copy constructor needs it non-null on
        /// its source.
        /// </summary>
        private ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO> _anchorSizeAdditionalPropertiesForMechanicalAnchors;
        public ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO> AnchorSizeAdditionalPropertiesForMechanicalAnchors
        {
            get => _anchorSizeAdditionalPropertiesForMechanicalAnchors;
            set
            {
                if (value != _anchorSizeAdditionalPropertiesForMechanicalAnchors)
                {
                    _anchorSizeAdditionalPropertiesForMechanicalAnchors = value;
                }
                RaisePropertyChanged("AnchorSizeAdditionalPropertiesForMechanicalAnchors");
            }
        }

        private AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO _selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors;
        /// <summary>
        /// Besides storing the item, this setter drives AnchorID from the selection.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors
        {
            get => _selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors;
            set
            {
                if (value != _selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors)
                {
                    _selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = value;
                }
                // Reads the stored field, so re-setting the same non-null item still rewrites
                // AnchorID. AnchorID's PropertyChanged therefore fires before this property's own
                // event. Setting null clears the stored item but leaves AnchorID as it was.
                if (_selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null)
                {
                    AnchorID = _selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AnchorID;
                }
                RaisePropertyChanged("SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors");
            }
        }

        /// <summary>
        /// Unlike the mechanical collection, the default constructor leaves this one null; only the
        /// copy constructor always creates it. The setter has no equality guard.
        /// </summary>
        private ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO> _anchorSizeAdditionalPropertiesForCastInPlaceAnchors;
        public ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO> AnchorSizeAdditionalPropertiesForCastInPlaceAnchors
        {
            get => _anchorSizeAdditionalPropertiesForCastInPlaceAnchors;
            set
            {
                _anchorSizeAdditionalPropertiesForCastInPlaceAnchors = value;
                RaisePropertyChanged("AnchorSizeAdditionalPropertiesForCastInPlaceAnchors");
            }
        }

        private AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO _selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors;
        /// <summary>
        /// Works like the mechanical selection: a non-null stored item copies its AnchorID into
        /// AnchorID. When both selections are non-null, whichever setter runs last decides
        /// AnchorID.
        /// </summary>
        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors
        {
            get => _selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors;
            set
            {
                if (value != _selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors)
                {
                    _selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = value;
                }
                if (_selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null)
                {
                    AnchorID = _selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.AnchorID;
                }
                RaisePropertyChanged("SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors");
            }
        }

        private int _nutGeometryID;
        public int NutGeometryID
        {
            get => _nutGeometryID;
            set
            {
                if (value != _nutGeometryID)
                {
                    _nutGeometryID = value;
                }
                RaisePropertyChanged("NutGeometryID");
            }
        }

        private int _nutFamilyID;

        public int NutFamilyID
        {
            get => _nutFamilyID;
            set
            {
                if (value != _nutFamilyID)
                {
                    _nutFamilyID = value;
                }
                RaisePropertyChanged("NutFamilyID");
            }
        }

        private double _widthAcrossFlats;
        public double WidthAcrossFlats
        {
            get => _widthAcrossFlats;
            set
            {
                if (value != _widthAcrossFlats)
                {
                    _widthAcrossFlats = value;
                }
                RaisePropertyChanged("WidthAcrossFlats");
            }
        }

        private double _widthAcrossCorners;
        public double WidthAcrossCorners
        {
            get => _widthAcrossCorners;
            set
            {
                if (value != _widthAcrossCorners)
                {
                    _widthAcrossCorners = value;
                }
                RaisePropertyChanged("WidthAcrossCorners");
            }
        }

        private double _nutHeight;
        public double NutHeight
        { 
            get => _nutHeight;
            set
            {
                if (value != _nutHeight)
                {
                    _nutHeight = value;
                }
                RaisePropertyChanged("NutHeight");
            }
        }

        private int _washerGeometryID;
        public int WasherGeometryID
        {
            get => _washerGeometryID;
            set
            {
                if (value != _washerGeometryID)
                {
                    _washerGeometryID = value;
                }
                RaisePropertyChanged("WasherGeometryID");
            }
        }
        private int _washerFamilyID;
        public int WasherFamilyID
        {
            get => _washerFamilyID;
            set
            {
                if (value != _washerFamilyID)
                {
                    _washerFamilyID = value;
                }
                RaisePropertyChanged("WasherFamilyID");
            }
        }

        private double _washerOD;
        public double WasherOD
        {
            get => _washerOD;
            set
            {
                if (value != _washerOD)
                {
                    _washerOD = value;
                }
                RaisePropertyChanged("WasherOD");
            }
        }

        private double _washerThickness;        
        public double WasherThickness
        {
            get => _washerThickness;
            set
            {
                if (value != _washerThickness)
                {
                    _washerThickness = value;
                }
                RaisePropertyChanged("WasherThickness");
            }
        }

        /// <summary>
        /// Creates only the mechanical collection. The cast-in-place collection and both selections
        /// stay null, and all numbers start at zero. Field initializers run first, so the
        /// notification from this setter reaches only the empty handler.
        /// </summary>
        public AnchorSizeDTO() : base()
        {
            AnchorSizeAdditionalPropertiesForMechanicalAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO>();
        }

        /// <summary>
        /// Fills the new instance through the public setters, so each notifying setter raises
        /// PropertyChanged during construction, when only the empty handler is attached.
        /// </summary>
        public AnchorSizeDTO(AnchorSizeDTO source) : this()
        {
            if (source is null)
            {
                throw new ArgumentNullException("source");
            }

            // Adds the source's item objects themselves, not copies, so both instances share the
            // same items while holding separate collections. The source collection must be
            // non-null because it is enumerated without a check.
            foreach (var item in source.AnchorSizeAdditionalPropertiesForMechanicalAnchors)
            {
                AnchorSizeAdditionalPropertiesForMechanicalAnchors.Add(item);
            }

            // Always allocates a fresh collection, so the copy has an empty, non-null
            // cast-in-place collection even when the source's is null.
            AnchorSizeAdditionalPropertiesForCastInPlaceAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO>();
            if (source.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null)
            {
                foreach (var item in source.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors)
                {
                    AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Add(item);
                }
            }

            AnchorDiameter = source.AnchorDiameter;
            AnchorBrandId = source.AnchorBrandId;
            AnchorBrand = source.AnchorBrand;
            MaterialID = source.MaterialID;
            ImageLinkId = source.ImageLinkId;
            ACIChemicalID = source.ACIChemicalID;
            InsertID = source.InsertID;
            // Null diameters become 0 here. Example: a source with AnchorDiameterFixture null
            // yields a copy whose AnchorDiameterFixture is 0, so HasValue is false on the source
            // but true on the copy.
            AnchorDiameterFixture = source.AnchorDiameterFixture ?? 0;
            AnchorDiameterInsert = source.AnchorDiameterInsert ?? 0;
            AnchorDisplaySize = source.AnchorDisplaySize;
            AnchorFamilyID = source.AnchorFamilyID;
            AnchorFamilyName = source.AnchorFamilyName;
            AnchorGroupId = source.AnchorGroupId;
            AnchorGroupName = source.AnchorGroupName;
            // The selection assignments below can overwrite this value. Example: take source
            // AnchorID 10, a cast-in-place selection whose clone reports AnchorID 20, and a
            // mechanical selection whose clone reports 30; the copy ends with 30. With only the
            // cast-in-place selection it ends with 20, and with neither selection it stays 10.
            AnchorID = source.AnchorID;
            AnchorTypeID = source.AnchorTypeID;
            AnchorTypeName = source.AnchorTypeName;
            ConnectionStyleID = source.ConnectionStyleID;
            // Shares the source's byte array, so changing its bytes through either instance shows
            // in both.
            Image = source.Image;
            ImageID = source.ImageID;
            InteractionExponet = source.InteractionExponet;
            IsInteractionSP = source.IsInteractionSP;
            NutFamilyID = source.NutFamilyID;
            NutGeometryID = source.NutGeometryID;
            NutHeight = source.NutHeight;
            // The selected item is cloned through its own copy constructor, so it is a different
            // object from the items in the copied collection, which are the source's originals.
            // Assigning it runs the selection setter, which replaces AnchorID with the clone's
            // AnchorID when the clone is non-null.
            SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = source.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null ? new AnchorSizeAdditionalPropertiesForCastInPlaceAnchorsDTO(source.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors) : null;
            // This is the last step that can change AnchorID, so a non-null mechanical selection
            // decides the copy's final AnchorID.
            SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = source.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null ? new AnchorSizeAdditionalPropertiesForMechanicalAnchorsDTO(source.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors) : null;
            WasherFamilyID = source.WasherFamilyID;
            WasherGeometryID = source.WasherGeometryID;
            WasherOD = source.WasherOD;
            WasherThickness = source.WasherThickness;
            WidthAcrossCorners = source.WidthAcrossCorners;
            WidthAcrossFlats = source.WidthAcrossFlats;
        }
        /// <summary>
        /// NonSerialized applies to the event's backing field, keeping subscribers out of
        /// serialized data. The empty delegate keeps the event non-null, so the null-conditional
        /// call in RaisePropertyChanged always invokes it.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        /// <summary>
        /// Property names arrive as string literals, so a renamed property whose literal is not
        /// updated sends listeners a name that matches no property.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
