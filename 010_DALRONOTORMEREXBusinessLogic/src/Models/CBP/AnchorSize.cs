/*
 * A bindable, serializable record of one anchor size: identifiers and names for its family, type
 * and group, its diameters, its nut and washer dimensions, an image, and lists of extra properties
 * for mechanical and cast-in-place anchors. Most setters store the value and then raise
 * PropertyChanged for that property through RaisePropertyChanged. The setters for the two selected
 * extra-property items also copy the chosen item's AnchorID onto this object. The copy constructor
 * builds a separate instance: it fills new collections with the source's items and copies each
 * value through the public setters, so every assignment raises its own change notification.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using BusinessObjects.BusinessObjects;
using DALRONO.TORMEREX.Shared.CustomAttributes;

namespace DALRONO.TORMEREX.BusinessLogic.Models.CBP
{
    /// <summary>
    /// Marked for binary serialization; the event's backing field is excluded below so that
    /// subscribed handlers are not serialized with the data.
    /// </summary>
    [Serializable]
    public class AnchorSize : INotifyPropertyChanged
    {
        private int _anchorFamilyID;
        private string _anchorFamilyName;
        private int _anchorTypeID;
        private string _anchorTypeName;

        private int _anchorGroupID;
        private string _anchorGroupName;

        /// <summary>
        /// The insert and fixture diameters are nullable here, but the copy constructor turns a
        /// null into 0, so a copied object never holds null for them.
        /// </summary>
        private double? _anchorDiameterInsert;

        private double _anchorDiameter;


        private double? _anchorDiameterFixture;


        private int _connectionStyleID;
        private string _anchorDisplaySize;
        private int _anchorID;
        /// <summary>
        /// Raw image bytes, kept out of XML output by the XmlIgnore on the Image property.
        /// </summary>
        private byte[] _image;
        private int _imageID;
        private bool _isInteractionSP;
        private double _interactionExponet;
        /// <summary>
        /// Only the mechanical list is created by the default constructor; the cast-in-place list
        /// stays null until something assigns it.
        /// </summary>
        private ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> _anchorSizeAdditionalPropertiesForMechanicalAnchors;
        private AnchorSizeAdditionalPropertiesForMechanicalAnchors _selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors;
        private ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> _anchorSizeAdditionalPropertiesForCastInPlaceAnchors;
        private AnchorSizeAdditionalPropertiesForCastInPlaceAnchors _selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors;
        private int _nutGeometryID;
        private int _nutFamilyID;
        private double _widthAcrossFlats;
        private double _widthAcrossCorners;
        private double _nutHeight;

        private int _washerGeometryID;
        private int _washerFamilyID;
        private double _washerOD;
        private double _washerThickness;

        public int AnchorFamilyID
        {
            get { return this._anchorFamilyID; }
            // This setter has no equality check, so every assignment raises the notification,
            // including one that repeats the current value.
            set
            {
                this._anchorFamilyID = value;

                this.RaisePropertyChanged("AnchorFamilyID");
            }
        }
        /// <summary>
        /// Auto-properties such as these raise no change notification when they are set.
        /// </summary>
        public int AnchorBrandId { get; set; }
        public string AnchorBrand { get; set; }
        public string AnchorFamilyName
        {
            get { return this._anchorFamilyName; }
            set
            {
                this._anchorFamilyName = value;

                this.RaisePropertyChanged("AnchorFamilyName");
            }
        }
        public int AnchorTypeID
        {
            get { return this._anchorTypeID; }
            set
            {
                this._anchorTypeID = value;

                this.RaisePropertyChanged("AnchorTypeID");
            }
        }
        public string AnchorTypeName
        {
            get { return this._anchorTypeName; }
            set
            {
                this._anchorTypeName = value;

                this.RaisePropertyChanged("AnchorTypeName");
            }
        }
        public int AnchorGroupId
        {
            get { return this._anchorGroupID; }
            set
            {
                // The equality check only skips the store; the notification below is raised on
                // every set, whether or not the value changed.
                if (value != this._anchorGroupID)
                {
                    this._anchorGroupID = value;
                }
                RaisePropertyChanged("AnchorGroupId");
            }
        }
        public string AnchorGroupName
        {
            get { return this._anchorGroupName; }
            set
            {
                if (value != this._anchorGroupName)
                {
                    this._anchorGroupName = value;
                }
                RaisePropertyChanged("AnchorGroupName");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.Length)]
        public double? AnchorDiameterInsert
        {
            get { return this._anchorDiameterInsert; }
            set
            {
                // Lifted nullable comparison: two nulls count as equal, and null against 0 counts
                // as different.
                if (value != this._anchorDiameterInsert)
                {
                    this._anchorDiameterInsert = value;
                }
                RaisePropertyChanged("AnchorDiameterInsert");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.Length)]
        public double AnchorDiameter
        {
            get { return this._anchorDiameter; }
            set
            {
                // Exact floating-point comparison, so any bit-level difference counts as a change
                // (for example, 0.1 + 0.2 versus 0.3).
                if (value != this._anchorDiameter)
                {
                    this._anchorDiameter = value;
                }
                RaisePropertyChanged("AnchorDiameter");
            }
        }

        [QuantityAttribute(QuantityAttribute.QuantityType.Length)]
        public double? AnchorDiameterFixture
        {
            get { return this._anchorDiameterFixture; }
            set
            {
                if (value != this._anchorDiameterFixture)
                {
                    this._anchorDiameterFixture = value;
                }
                RaisePropertyChanged("AnchorDiameterFixture");
            }
        }
        /// <summary>
        /// Plain auto-property with no notification; the copy constructor copies it explicitly.
        /// </summary>
        public int MaterialID { get; set; }
        public int ConnectionStyleID
        {
            get { return this._connectionStyleID; }
            set
            {
                if (value != this._connectionStyleID)
                {
                    this._connectionStyleID = value;
                }
                RaisePropertyChanged("ConnectionStyleID");
            }
        }
        public string AnchorDisplaySize
        {
            get { return this._anchorDisplaySize; }
            set
            {
                if (value != this._anchorDisplaySize)
                {
                    this._anchorDisplaySize = value;
                }
                RaisePropertyChanged("AnchorDisplaySize");
            }
        }

        public int AnchorID
        {
            get { return this._anchorID; }
            set
            {
                if (value != this._anchorID)
                {
                    this._anchorID = value;
                }
                RaisePropertyChanged("AnchorID");
            }
        }
        /// <summary>
        /// These three auto-properties raise no notification, and the copy constructor copies them
        /// at its end.
        /// </summary>
        public int ImageLinkId { get; set; }
        public int ACIChemicalID { get; set; }
        public int InsertID { get; set; }

        /// <summary>
        /// XmlIgnore keeps Image and ImageID out of XmlSerializer output, so they do not survive an
        /// XML round trip; binary serialization still includes their fields.
        /// </summary>
        [XmlIgnore]
        public byte[] Image
        {
            get { return this._image; }
            set
            {
                this._image = value;
                this.RaisePropertyChanged("Image");
            }
        }

        [XmlIgnore]
        public int ImageID
        {
            get { return this._imageID; }
            set
            {
                if (value != this._imageID)
                {
                    this._imageID = value;
                }
                RaisePropertyChanged("ImageID");
            }
        }

        /// <summary>
        /// Stored and announced on every set, with no equality check.
        /// </summary>
        public bool IsInteractionSP
        {
            get { return this._isInteractionSP; }
            set
            {
                this._isInteractionSP = value;
                this.RaisePropertyChanged("IsInteractionSP");
            }
        }

        public double InteractionExponet
        {
            get { return this._interactionExponet; }
            set
            {
                this._interactionExponet = value;
                this.RaisePropertyChanged("InteractionExponet");
            }
        }

        public ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors> AnchorSizeAdditionalPropertiesForMechanicalAnchors
        {
            get { return this._anchorSizeAdditionalPropertiesForMechanicalAnchors; }
            set
            {
                // Reference comparison: assigning a new collection that holds the same items still
                // counts as a change.
                if (value != this._anchorSizeAdditionalPropertiesForMechanicalAnchors)
                {
                    this._anchorSizeAdditionalPropertiesForMechanicalAnchors = value;
                }
                RaisePropertyChanged("AnchorSizeAdditionalPropertiesForMechanicalAnchors");
            }
        }

        public AnchorSizeAdditionalPropertiesForMechanicalAnchors SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors
        {
            get { return this._selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors; }
            set
            {
                if (value != this._selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors)
                {
                    this._selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = value;
                }
                //Used in Matching
                if (this._selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null)
                {
                    // Selecting a non-null item overwrites this object's AnchorID with the item's
                    // AnchorID. That raises the AnchorID notification before this property's own.
                    // A null selection leaves AnchorID unchanged.
                    this.AnchorID = this._selectedAnchorSizeAdditionalPropertiesForMechanicalAnchors.AnchorID;
                }
                RaisePropertyChanged("SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors");
            }
        }

        public ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors> AnchorSizeAdditionalPropertiesForCastInPlaceAnchors
        {
            get { return this._anchorSizeAdditionalPropertiesForCastInPlaceAnchors; }
            set
            {
                // No equality check and no null handling: whatever is assigned is stored and
                // announced.
                this._anchorSizeAdditionalPropertiesForCastInPlaceAnchors = value;
                RaisePropertyChanged("AnchorSizeAdditionalPropertiesForCastInPlaceAnchors");
            }
        }

        public AnchorSizeAdditionalPropertiesForCastInPlaceAnchors SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors
        {
            get { return this._selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors; }
            set
            {
                if (value != this._selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors)
                {
                    this._selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = value;
                }
                //Used in Matching
                if (this._selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null)
                {
                    // Works like the mechanical selection. When both selections are assigned, the
                    // one assigned later decides AnchorID.
                    this.AnchorID = this._selectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors.AnchorID;
                }
                RaisePropertyChanged("SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors");
            }
        }

        // Nut Properties
        public int NutGeometryID
        {
            get { return this._nutGeometryID; }
            set
            {
                if (value != this._nutGeometryID)
                {
                    this._nutGeometryID = value;
                }
                RaisePropertyChanged("NutGeometryID");
            }
        }

        public int NutFamilyID
        {
            get { return this._nutFamilyID; }
            set
            {
                if (value != this._nutFamilyID)
                {
                    this._nutFamilyID = value;
                }
                RaisePropertyChanged("NutFamilyID");
            }
        }

        public double WidthAcrossFlats
        {
            get { return this._widthAcrossFlats; }
            set
            {
                if (value != this._widthAcrossFlats)
                {
                    this._widthAcrossFlats = value;

                }
                RaisePropertyChanged("WidthAcrossFlats");
            }
        }
        public double WidthAcrossCorners
        {
            get { return this._widthAcrossCorners; }
            set
            {
                if (value != this._widthAcrossCorners)
                {
                    this._widthAcrossCorners = value;
                }
                RaisePropertyChanged("WidthAcrossCorners");
            }
        }

        public double NutHeight
        {
            get { return this._nutHeight; }
            set
            {
                if (value != this._nutHeight)
                {
                    this._nutHeight = value;
                }
                RaisePropertyChanged("NutHeight");
            }
        }

        public int WasherGeometryID
        {
            get { return this._washerGeometryID; }
            set
            {
                if (value != this._washerGeometryID)
                {
                    this._washerGeometryID = value;
                }
                RaisePropertyChanged("WasherGeometryID");
            }
        }

        public int WasherFamilyID
        {
            get { return this._washerFamilyID; }
            set
            {
                if (value != this._washerFamilyID)
                {
                    this._washerFamilyID = value;
                }
                RaisePropertyChanged("WasherFamilyID");
            }
        }

        public double WasherOD
        {
            get { return this._washerOD; }
            set
            {
                if (value != this._washerOD)
                {
                    this._washerOD = value;
                }
                RaisePropertyChanged("WasherOD");
            }
        }

        public double WasherThickness
        {
            get { return this._washerThickness; }
            set
            {
                if (value != this._washerThickness)
                {
                    this._washerThickness = value;
                }
                RaisePropertyChanged("WasherThickness");
            }
        }

        /// <summary>
        /// The mechanical list starts empty, so callers can add to it at once; the cast-in-place
        /// list starts null.
        /// </summary>
        public AnchorSize()
        {
            this.AnchorSizeAdditionalPropertiesForMechanicalAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
        }

        public AnchorSize(AnchorSize source)
        {
            // Fails early with the parameter name rather than failing later on the first member
            // access.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // The new collection holds the same item objects as the source's list, not copies, so
            // a change to an item shows through both objects. Adding or removing items in one list
            // does not affect the other.
            this.AnchorSizeAdditionalPropertiesForMechanicalAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForMechanicalAnchors>();
            foreach (AnchorSizeAdditionalPropertiesForMechanicalAnchors obj in source.AnchorSizeAdditionalPropertiesForMechanicalAnchors)
            {
                this.AnchorSizeAdditionalPropertiesForMechanicalAnchors.Add(obj);
            }

            this.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors = new ObservableCollection<AnchorSizeAdditionalPropertiesForCastInPlaceAnchors>();
            // The source's cast-in-place list can be null, for example on an object from the
            // default constructor. In that case the copy gets an empty list, not null.
            if (source.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null)
            {
                foreach (AnchorSizeAdditionalPropertiesForCastInPlaceAnchors item in source.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors)
                {
                    this.AnchorSizeAdditionalPropertiesForCastInPlaceAnchors.Add(item);
                }
            }

            this.AnchorDiameter = source.AnchorDiameter;
            // A null diameter becomes 0 in the copy. For example, a source with
            // AnchorDiameterFixture = null gives a copy with AnchorDiameterFixture = 0.
            this.AnchorDiameterFixture = source.AnchorDiameterFixture == null ? 0 : source.AnchorDiameterFixture;
            this.AnchorDiameterInsert = source.AnchorDiameterInsert == null ? 0 : source.AnchorDiameterInsert;
            this.AnchorDisplaySize = source.AnchorDisplaySize;
            this.AnchorFamilyID = source.AnchorFamilyID;
            this.AnchorFamilyName = source.AnchorFamilyName;
            this.AnchorGroupId = source.AnchorGroupId;
            this.AnchorGroupName = source.AnchorGroupName;
            // This AnchorID can be overwritten by the selected-item assignments below, because
            // their setters copy the selected item's AnchorID.
            this.AnchorID = source.AnchorID;
            this.AnchorTypeID = source.AnchorTypeID;
            this.AnchorTypeName = source.AnchorTypeName;
            this.ConnectionStyleID = source.ConnectionStyleID;
            this.Image = source.Image;
            this.ImageID = source.ImageID;
            this.InteractionExponet = source.InteractionExponet;
            this.IsInteractionSP = source.IsInteractionSP;
            this.NutFamilyID = source.NutFamilyID;
            this.NutGeometryID = source.NutGeometryID;
            this.NutHeight = source.NutHeight;
            // The selected items are copied through their own copy constructors, so they are
            // distinct objects from the items in the copied lists. The mechanical selection is
            // assigned after the cast-in-place one, so when both are non-null, the mechanical
            // item's AnchorID is the one that stays.
            this.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors = source.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors != null ? new AnchorSizeAdditionalPropertiesForCastInPlaceAnchors(source.SelectedAnchorSizeAdditionalPropertiesForCastInPlaceAnchors) : null;
            this.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors = source.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors != null ? new AnchorSizeAdditionalPropertiesForMechanicalAnchors(source.SelectedAnchorSizeAdditionalPropertiesForMechanicalAnchors) : null;
            this.WasherFamilyID = source.WasherFamilyID;
            this.WasherGeometryID = source.WasherGeometryID;
            this.WasherOD = source.WasherOD;
            this.WasherThickness = source.WasherThickness;
            this.WidthAcrossCorners = source.WidthAcrossCorners;
            this.WidthAcrossFlats = source.WidthAcrossFlats;
            // Auto-properties are set directly, with no notification.
            this.AnchorBrandId = source.AnchorBrandId;
            this.AnchorBrand = source.AnchorBrand;
            this.MaterialID = source.MaterialID;
            this.ImageLinkId = source.ImageLinkId;
            this.ACIChemicalID = source.ACIChemicalID;
            this.InsertID = source.InsertID;
        }
        #region Property changed
        /// <summary>
        /// NonSerialized on the field keeps subscribers out of binary serialization. The empty
        /// delegate means the event has a handler from construction.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Shared by every notifying setter above; the name passed in must match the property's
        /// name for bindings to refresh.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            // The null-conditional call covers the case where the event field is null. That can
            // happen after binary deserialization, because the field is not serialized and field
            // initializers do not run.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
