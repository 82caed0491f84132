/*
 * Stores the CMU wall layout state as plain properties: edge distances with on/off flags, plate,
 * pattern, standoff and profile settings, masonry choices, fixture position, forces and moments,
 * the selected H_nom and two dimension strings. Field-backed properties assign only when the new
 * value differs, but no change notification is raised, so a bound view sees an update only when it
 * reads again. Auto-properties with internal setters can be written only from this assembly, while
 * the masonry selections and the field-backed properties can be written from anywhere.
 */
using System.Collections.ObjectModel;
using Models = DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel
{
    public class CMUWallLayoutViewModel
    {
        #region Private Fields
        /// <summary>
        /// Backing fields for the properties below; each is read and written only through its
        /// property.
        /// </summary>
        private double _baseMaterialThickness;
        private double _edgeCxMinus;
        /// <summary>
        /// Each edge distance has its own bool flag; setting one does not change the other, so a
        /// distance keeps its last value while its flag is false.
        /// </summary>
        private bool _isEdgeCxMinus;
        private double _edgeCxPlus;
        private bool _isEdgeCxPlus;
        private double _edgeCyMinus;
        private bool _isEdgeCyMinus;
        private double _edgeCyPlus;
        private bool _isEdgeCyPlus;
        private double _basePlateThickness;
        private Models.PlateShape _selectedPlateShape;
        private int _count;
        private Models.PatternType _selectedPatternType;
        private Models.StandoffType _selectedStandoffType;
        private double _standoffDistance;
        private ObservableCollection<Models.ProfileMember> _profileMembers;
        private Models.ProfileMember _selectedProfileMember;
        private Models.ProfileType _selectedProfileType;
        private double _profileRotation;
        private double _profileEccentrictyX;
        private double _profileEccentrictyY;
        private string _component_Profile;
        private string _component_BasePlate;
        private DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom _selectedHnom;
        private string _maxLengthDim;
        private string _dimPopupWidth;
        #endregion

        #region Properties

        public double BaseMaterialThickness
        {
            get => _baseMaterialThickness;
            set
            {
                // Plain != on doubles: assigning NaN always writes, because NaN differs from every
                // value, while assigning +0.0 over -0.0 is skipped because the two compare equal.
                if (value != _baseMaterialThickness)
                {
                    _baseMaterialThickness = value;
                }
            }
        }
        public double EdgeCxMinus
        {
            get => _edgeCxMinus;
            set
            {
                // Follows the same compare-then-assign pattern as BaseMaterialThickness; since no
                // change event follows, the check only avoids a redundant write.
                if (value != _edgeCxMinus)
                {
                    _edgeCxMinus = value;
                }
            }
        }
        public bool IsEdgeCxMinus
        {
            get => _isEdgeCxMinus;
            set
            {
                // Whether the CX- distance applies is held here, apart from EdgeCxMinus.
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
        /// <summary>
        /// IsEdgeCxPlus, IsEdgeCyMinus and IsEdgeCyPlus follow the same pattern as IsEdgeCxMinus,
        /// each for its own edge.
        /// </summary>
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
        /// <summary>
        /// Independent of BaseMaterialThickness; no relation between the two is enforced here.
        /// </summary>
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
        public Models.PlateShape SelectedPlateShape
        {
            get => _selectedPlateShape;
            set
            {
                // Enums compare by underlying value; any integer cast to PlateShape is accepted,
                // including values outside its named members.
                if (value != _selectedPlateShape)
                {
                    _selectedPlateShape = value;
                }
            }
        }

        /// <summary>
        /// No range check is made, so zero or negative counts are stored as given.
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
        public Models.PatternType SelectedPatternType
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
        public Models.StandoffType SelectedStandoffType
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
        public double StandoffDistance
        {
            get => _standoffDistance;
            set
            {
                // Stored as given, with no sign or unit check, so a negative distance is kept.
                if (value != _standoffDistance)
                {
                    _standoffDistance = value;
                }
            }
        }
        public ObservableCollection<Models.ProfileMember> ProfileMembers
        {
            get => _profileMembers;
            set
            {
                // Compares references, so assigning the same collection again is skipped, and
                // changes to its items are not seen here; a null value is stored.
                if (value != _profileMembers)
                {
                    _profileMembers = value;
                }
            }
        }
        public Models.ProfileMember SelectedProfileMember
        {
            get => _selectedProfileMember;
            set
            {
                if (value != _selectedProfileMember)
                {
                    _selectedProfileMember = value;
                }
            }
        }
        public Models.ProfileType SelectedProfileType
        {
            get => _selectedProfileType;
            set
            {
                if (value != _selectedProfileType)
                {
                    _selectedProfileType = value;
                }
            }
        }
        public double ProfileRotation
        {
            get => _profileRotation;
            set
            {
                if (value != _profileRotation)
                {
                    // Stored as given; no wrapping into a range is done here.
                    _profileRotation = value;
                }
            }
        }
        public double ProfileEccentrictyX
        {
            get => _profileEccentrictyX;
            set
            {
                if (value != _profileEccentrictyX)
                {
                    // The X and Y eccentricities are stored independently; nothing here checks
                    // them against the plate or edge values.
                    _profileEccentrictyX = value;
                }
            }
        }
        public double ProfileEccentrictyY
        {
            get => _profileEccentrictyY;
            set
            {
                if (value != _profileEccentrictyY)
                {
                    _profileEccentrictyY = value;
                }
            }
        }
        public string Component_Profile
        {
            get => _component_Profile;
            set
            {
                // String != compares content, so an equal string from another instance is skipped;
                // null and an empty string count as different.
                if (value != _component_Profile)
                {
                    _component_Profile = value;
                }
            }
        }
        public string Component_BasePlate
        {
            get => _component_BasePlate;
            set
            {
                if (value != _component_BasePlate)
                {
                    _component_BasePlate = value;
                }
            }
        }
        /// <summary>
        /// An auto-property with a public setter, unlike the fixture, location and force properties
        /// that follow, whose setters are internal.
        /// </summary>
        public Models.MasonryStructure SelectedMasonryStructure
        {
            get;
            set;
        }
        public Models.MasonryUnitForm SelectedMasonryUnitForm
        {
            get;
            set;
        }
        public Models.MasonryUnitSize SelectedMasonryUnitSize
        {
            get;
            set;
        }
        public Models.MasonryStrength SelectedMasonryUnitStrength
        {
            get;
            set;
        }
        public Models.FixtureLocation SelectedFixtureLocation
        {
            get;
            internal set;
        }
        public Models.FixtureType SelectedFixtureType
        {
            get;
            internal set;
        }
        public Models.FixtureLocation SelectedLedgerSize
        {
            get;
            internal set;
        }
        public Models.FixtureLocation SelectedLedgerOrientation
        {
            get;
            internal set;
        }
        public Models.ProfileType SelectedAttachmentType
        {
            get;
            internal set;
        }
        public Models.FixtureLocation SelectedAttachmentMaterial
        {
            get;
            internal set;
        }
        public Models.FixtureLocation SelectedLayoutPattern
        {
            get;
            internal set;
        }
        public bool IsMasonryGrouting
        {
            get;
            internal set;
        }
        public double Rotation
        {
            get;
            internal set;
        }
        /// <summary>
        /// The location offsets are stored as given; no plate or wall bounds are applied in this
        /// class.
        /// </summary>
        public double LocationX
        {
            get;
            internal set;
        }
        public double LocationY
        {
            get;
            internal set;
        }
        public double FixtureThickness
        {
            get;
            internal set;
        }
        /// <summary>
        /// Forces and moments are stored per axis with no unit conversion; FyLinear is separate
        /// from Fy, and neither updates the other.
        /// </summary>
        public double Fz
        {
            get;
            internal set;
        }
        public double Fy
        {
            get;
            internal set;
        }
        public double Fx
        {
            get;
            internal set;
        }
        public double FyLinear
        {
            get;
            internal set;
        }
        public double Mz
        {
            get;
            internal set;
        }
        public double My
        {
            get;
            internal set;
        }
        public double Mx
        {
            get;
            internal set;
        }
        public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom SelectedHnom
        {
            get => _selectedHnom;
            set
            {
                // Compared by reference unless Hnom defines its own operator; a different Hnom
                // object with the same value counts as a change.
                if (value != _selectedHnom)
                {
                    _selectedHnom = value;
                }
            }
        }

        /// <summary>
        /// Has the same type as SelectedProfileMember but is a separate auto-property with an
        /// internal setter; the two are not kept in step.
        /// </summary>
        public Models.ProfileMember SelectedAttachmentSize
        {
            get;
            internal set;
        }

        public string SelectedLocation
        {
            get;
            internal set;
        }
        /// <summary>
        /// Kept as a string with no parsing or format check, so any text, including null, is
        /// stored.
        /// </summary>
        public string MaxLengthDim
        {
            get { return _maxLengthDim; }
            set
            {
                if (value != _maxLengthDim)
                {
                    _maxLengthDim = value;
                }
            }
        }

        /// <summary>
        /// Also a string; nothing here turns it into a number, so parsing is left to the callers.
        /// </summary>
        public string DimPopupWidth
        {
            get { return _dimPopupWidth; }
            set
            {
                if (value != _dimPopupWidth)
                {
                    _dimPopupWidth = value;
                }
            }
        }

        #endregion
    }
}
