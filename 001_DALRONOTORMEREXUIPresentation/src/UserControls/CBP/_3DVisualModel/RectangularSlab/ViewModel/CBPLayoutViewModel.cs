/*
 * Holds the layout inputs for one connection: the forces and moments on three axes, base material
 * and plate thickness, four edge distances each paired with a flag, plate shape, pattern,
 * standoff, profile member, Hnom, and two popup strings. Every setter only assigns when the new
 * value differs from the stored one, and no setter raises any event or touches other state, so the
 * class behaves as a plain property bag.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using System.Collections.ObjectModel;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel
{
    using Hnom = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom;
    /// <summary>
    /// Public setters let any caller change any value in any order, and nothing here checks ranges
    /// or keeps values consistent with each other.
    /// </summary>
    public class CBPLayoutViewModel
    {
        #region CBPLayoutViewModel
        /// <summary>
        /// Backing fields for the properties below; value-type fields start at 0, false or the
        /// enum's zero value until set.
        /// </summary>
        private double _forceZAxis;
        private double _forceXAxis;
        private double _forceYAxis;
        private double _momentZAxis;
        private double _momentXAxis;
        private double _momentYAxis;
        private double _baseMaterialThickness;
        private double _edgeCxMinus;
        private bool _isEdgeCxMinus;
        private double _edgeCxPlus;
        private bool _isEdgeCxPlus;
        private double _edgeCyMinus;
        private bool _isEdgeCyMinus;
        private double _edgeCyPlus;
        private bool _isEdgeCyPlus;
        private double _basePlateThickness;
        private PlateShape _selectedPlateShape;
        private int _count;
        private PatternType _selectedPatternType;
        private StandoffType _selectedStandoffType;
        private double _standoffDistance;
        /// <summary>
        /// Reference-typed fields such as this collection, the selected member and the strings
        /// below start as null.
        /// </summary>
        private ObservableCollection<ProfileMember> _profileMembers;

        private ProfileMember _selectedProfileMember;
        private ProfileType _selectedProfileType;

        private double _profileRotation;
        private double _profileEccentrictyX;
        private double _profileEccentrictyY;
        /// <summary>
        /// Declared nullable, so null is an expected value for both component strings.
        /// </summary>
        private string? _component_Profile;
        private string? _component_BasePlate;


        #region CBP Layout
        /// <summary>
        /// For doubles the check uses ==, so setting -0.0 over a stored 0.0 is skipped and leaves
        /// +0.0, while NaN never equals itself and is always assigned.
        /// </summary>
        public double ForceZAxis
        {
            get => _forceZAxis;
            set
            {
                if (value != _forceZAxis)
                {
                    _forceZAxis = value;
                }
            }
        }
        /// <summary>
        /// Force on the X axis, stored as given with no sign or range check.
        /// </summary>
        public double ForceXAxis
        {
            get => _forceXAxis;
            set
            {
                if (value != _forceXAxis)
                {
                    _forceXAxis = value;
                }
            }
        }
        public double ForceYAxis
        {
            get => _forceYAxis;
            set
            {
                if (value != _forceYAxis)
                {
                    _forceYAxis = value;
                }
            }
        }
        /// <summary>
        /// Moment setters follow the same compare-then-assign pattern as the forces.
        /// </summary>
        public double MomentZAxis
        {
            get => _momentZAxis;
            set
            {
                if (value != _momentZAxis)
                {
                    _momentZAxis = value;
                }
            }
        }
        public double MomentXAxis
        {
            get => _momentXAxis;
            set
            {
                if (value != _momentXAxis)
                {
                    _momentXAxis = value;
                }
            }
        }
        public double MomentYAxis
        {
            get => _momentYAxis;
            set
            {
                if (value != _momentYAxis)
                {
                    _momentYAxis = value;
                }
            }
        }
        /// <summary>
        /// Stored as given; nothing relates it to BasePlateThickness or the edge values.
        /// </summary>
        public double BaseMaterialThickness
        {
            get => _baseMaterialThickness;
            set
            {
                if (value != _baseMaterialThickness)
                {
                    _baseMaterialThickness = value;
                }
            }
        }
        /// <summary>
        /// Each edge distance has a separate bool flag, and setting one does not change the other,
        /// so a distance can be kept while its flag is false.
        /// </summary>
        public double EdgeCxMinus
        {
            get => _edgeCxMinus;
            set
            {
                if (value != _edgeCxMinus)
                {
                    _edgeCxMinus = value;
                }
            }
        }
        /// <summary>
        /// Flag for the Cx minus edge, updated independently of EdgeCxMinus.
        /// </summary>
        public bool IsEdgeCxMinus
        {
            get => _isEdgeCxMinus;
            set
            {
                if (value != _isEdgeCxMinus)
                {
                    _isEdgeCxMinus = value;
                }
            }
        }
        public double EdgeCxPlus
        {
            get => _edgeCxPlus;
            set
            {
                if (value != _edgeCxPlus)
                {
                    _edgeCxPlus = value;
                }
            }
        }
        public bool IsEdgeCxPlus
        {
            get => _isEdgeCxPlus;
            set
            {
                if (value != _isEdgeCxPlus)
                {
                    _isEdgeCxPlus = value;
                }
            }
        }
        public double EdgeCyMinus
        {
            get => _edgeCyMinus;
            set
            {
                if (value != _edgeCyMinus)
                {
                    _edgeCyMinus = value;
                }
            }
        }
        public bool IsEdgeCyMinus
        {
            get => _isEdgeCyMinus;
            set
            {
                if (value != _isEdgeCyMinus)
                {
                    _isEdgeCyMinus = value;
                }
            }
        }
        public double EdgeCyPlus
        {
            get => _edgeCyPlus;
            set
            {
                if (value != _edgeCyPlus)
                {
                    _edgeCyPlus = value;
                }
            }
        }
        public bool IsEdgeCyPlus
        {
            get => _isEdgeCyPlus;
            set
            {
                if (value != _isEdgeCyPlus)
                {
                    _isEdgeCyPlus = value;
                }
            }
        }
        public double BasePlateThickness
        {
            get => _basePlateThickness;
            set
            {
                if (value != _basePlateThickness)
                {
                    _basePlateThickness = value;
                }
            }
        }
        /// <summary>
        /// Enum comparison uses the underlying value, so assigning the current shape is a no-op.
        /// </summary>
        public PlateShape SelectedPlateShape
        {
            get => _selectedPlateShape;
            set
            {
                if (value != _selectedPlateShape)
                {
                    _selectedPlateShape = value;
                }
            }
        }
        /// <summary>
        /// No lower bound is enforced, so zero or negative counts are stored as given.
        /// </summary>
        public int Count
        {
            get => _count;
            set
            {
                if (value != _count)
                {
                    _count = value;
                }
            }
        }

        public PatternType SelectedPatternType
        {
            get => _selectedPatternType;
            set
            {
                if (value != _selectedPatternType)
                {
                    _selectedPatternType = value;
                }
            }
        }
        public StandoffType SelectedStandoffType
        {
            get => _selectedStandoffType;
            set
            {
                if (value != _selectedStandoffType)
                {
                    _selectedStandoffType = value;
                }
            }
        }
        /// <summary>
        /// Kept separately from SelectedStandoffType; changing the type leaves this distance as it
        /// was.
        /// </summary>
        public double StandoffDistance
        {
            get => _standoffDistance;
            set
            {
                if (value != _standoffDistance)
                {
                    _standoffDistance = value;
                }
            }
        }
        #endregion

        #region  CBP Profile Property
        /// <summary>
        /// The collection is compared by reference, so assigning a different collection with the
        /// same items still replaces it, while reassigning the same instance does nothing.
        /// </summary>
        public ObservableCollection<ProfileMember> ProfileMembers { get => _profileMembers; set { if (value != _profileMembers) _profileMembers = value; } }
        /// <summary>
        /// Compared with !=, which for a class is a reference comparison unless ProfileMember
        /// overloads the operator.
        /// </summary>
        public ProfileMember SelectedProfileMember { get => _selectedProfileMember; set { if (value != _selectedProfileMember) _selectedProfileMember = value; } }
        public ProfileType SelectedProfileType { get => _selectedProfileType; set { if (value != _selectedProfileType) _selectedProfileType = value; } }
        /// <summary>
        /// Rotation and the two eccentricities are plain doubles with no range or unit conversion
        /// applied.
        /// </summary>
        public double ProfileRotation { get => _profileRotation; set { if (value != _profileRotation) _profileRotation = value; } }
        public double ProfileEccentrictyX { get => _profileEccentrictyX; set { if (value != _profileEccentrictyX) _profileEccentrictyX = value; } }
        public double ProfileEccentrictyY { get => _profileEccentrictyY; set { if (value != _profileEccentrictyY) _profileEccentrictyY = value; } }        
        /// <summary>
        /// String != compares contents ordinally, so an equal string in a new instance is skipped
        /// and null equals null.
        /// </summary>
        public string? Component_Profile { get => _component_Profile; set { if (value != _component_Profile) _component_Profile = value; } }
        public string? Component_BasePlate { get => _component_BasePlate; set { if (value != _component_BasePlate) _component_BasePlate = value; } }

        #endregion

        #region CBP Anchor
        /// <summary>
        /// Backing field for the selected Hnom; null until a value is assigned.
        /// </summary>
        private Hnom _selectedHnom;
        public Hnom SelectedHnom { get => _selectedHnom; set { if (value != _selectedHnom) _selectedHnom = value; } }        
        #endregion

        #region SODM Anchor ViewModel -  New Section 

        /// <summary>
        /// New Property - CHANGE DIM POPUP NAME
        /// </summary>
        #region ConnectionChangeDimPopup

        private string _maxLengthDim;
        /// <summary>
        /// Both popup values are held as strings, so any parsing into numbers is left to whoever
        /// reads them.
        /// </summary>
        public string MaxLengthDim { get => _maxLengthDim; set { if (value != _maxLengthDim) _maxLengthDim = value; } }
        private string _dimPopupWidth;
        public string DimPopupWidth  { get => _dimPopupWidth; set {if (value != _dimPopupWidth) _dimPopupWidth = value; } }      
        #endregion  
        #endregion
        #endregion

    }
}
