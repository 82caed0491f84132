/*
 * Collects the wall, fixture, load, anchor-layout and H_nom selections as one flat set of
 * properties. Almost every property is an auto-property. Most setters are internal, so only code
 * in this assembly writes them, while the masonry choices, DefaultEdgeValue, the anchor spacings,
 * IsEdgeCyPlus and the two component strings can be set from anywhere. The two component strings
 * are the only field-backed properties, and they assign only when the text differs.
 */
using Models = DALRONO.TORMEREX.BusinessLogic.Models;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel
{
    public class CMUWallValuesTo3D
    {
        #region Private Fields

        /// <summary>
        /// Backing fields for Component_Profile and Component_BasePlate; both start as null.
        /// </summary>
        private string _component_Profile;
        private string _component_BasePlate;

        #endregion

        #region Properties
        /// <summary>
        /// Has a public setter, as do DefaultEdgeValue, AnchorXSpacing, AnchorYSpacing and
        /// IsEdgeCyPlus further down; nearly every other property has an internal setter.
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
        /// <summary>
        /// A flag held as plain state: nothing in this class sets or clears it when
        /// SelectedFixtureType changes, so whatever sets it must also reset it.
        /// </summary>
        public bool fixtureTypeChanged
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
        public Models.FixtureLocation SelectedSteelMaterial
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
        public Models.FixtureLocation SelectedBoreholeMoistureLevel
        {
            get;
            internal set;
        }
        public Models.TemperatureRange SelectedTemperatureRange
        {
            get;
            internal set;
        }
        public bool IsMasonryGrouting
        {
            get;
            internal set;
        }
        /// <summary>
        /// Both are stored as strings, with no parsing or check here.
        /// </summary>
        public string ShortTerm
        {
            get;
            internal set;
        }
        public string LongTerm
        {
            get;
            internal set;
        }
        /// <summary>
        /// Like the other bools, this stays false until a writer inside the assembly sets it.
        /// </summary>
        public bool IsReducedTorque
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
        /// Kept apart from Rotation; setting one leaves the other unchanged.
        /// </summary>
        public double AnchorRotation
        {
            get;
            internal set;
        }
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
        public double EccentricInX
        {
            get;
            internal set;
        }
        public double EccentricInY
        {
            get;
            internal set;
        }
        /// <summary>
        /// The four fixture edge distances are independent doubles; no relation to FixtureWidth or
        /// FixtureHeight is kept here.
        /// </summary>
        public double FixtureEdgeXM
        {
            get;
            internal set;
        }
        public double FixtureThickness
        {
            get;
            internal set;
        }
        public double FixtureHeight
        {
            get;
            internal set;
        }
        public double FixtureWidth
        {
            get;
            internal set;
        }
        public double FixtureEdgeXP
        {
            get;
            internal set;
        }
        public double FixtureEdgeYM
        {
            get;
            internal set;
        }
        public double FixtureEdgeYP
        {
            get;
            internal set;
        }
        public Models.LoadCombination SelectedLoadcombination
        {
            get;
            internal set;
        }
        /// <summary>
        /// A flag only; no value in this class is converted when it changes.
        /// </summary>
        public bool IsResultsinASD
        {
            get;
            internal set;
        }
        public string CombinationSet
        {
            get;
            internal set;
        }
        public Models.LoadState SelectedLoadState
        {
            get;
            internal set;
        }
        public Models.SeismicConditionN SelectedSeismicConditionN
        {
            get;
            internal set;
        }
        public Models.SeismicConditionV SelectedSeismicConditionV
        {
            get;
            internal set;
        }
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
        /// <summary>
        /// FxLedger and FyLinear are separate from Fx and Fy; no value here is derived from
        /// another.
        /// </summary>
        public double FxLedger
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
        public Models.PlateShape SelectedPlateShape
        {
            get;
            internal set;
        }
        /// <summary>
        /// Edge is not qualified with the Models alias, so it resolves through this namespace or an
        /// enclosing one.
        /// </summary>
        public Edge SelectedEdge
        {
            get;
            internal set;
        }
        public Models.SpacingTension SelectedSpacingTension
        {
            get;
            internal set;
        }
        public string SelectedLocation
        {
            get;
            internal set;
        }
        public bool IsCloslySpaced
        {
            get;
            internal set;
        }
        public bool IsSupplemental
        {
            get;
            internal set;
        }
        public double SustainedLoadN
        {
            get;
            internal set;
        }
        public bool IsShorttermLoading
        {
            get;
            internal set;
        }
        /// <summary>
        /// Has a public setter and defaults to 0, so an unset default edge value reads as zero.
        /// </summary>
        public double DefaultEdgeValue
        {
            get;
            set;
        }

        /// <summary>
        /// These spacings have public setters and are separate from nXSpacing and nYSpacing below,
        /// which only this assembly can set.
        /// </summary>
        public double AnchorXSpacing
        {
            get;
            set;
        }
        public double AnchorYSpacing
        {
            get;
            set;
        }

        /// <summary>
        /// The only edge flag in this class; there are no counterparts for the other three edges.
        /// </summary>
        public bool IsEdgeCyPlus
        {
            get;
            set;
        }

        public Models.ProfileMember SelectedAttachmentSize
        {
            get;
            internal set;
        }

        /// <summary>
        /// EccentricityX and EccentricityY sit beside EccentricInX and EccentricInY; nothing here
        /// ties the two pairs together.
        /// </summary>
        public double EccentricityX
        {
            get;
            internal set;
        }

        public double EccentricityY
        {
            get;
            internal set;
        }
        public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.Hnom SelectedHnom
        {
            get;
            internal set;
        }

        /// <summary>
        /// Stored as given; no comparison with SelectedHnom or the fixture values is made here.
        /// </summary>
        public double Hmin
        {
            get;
            internal set;
        }

        /// <summary>
        /// Row and column counts are ints while the matching spacings are doubles; zero or negative
        /// counts are accepted.
        /// </summary>
        public int nNumOfRows
        {
            get;
            internal set;
        }
        public int nNumOfCols
        {
            get;
            internal set;
        }
        public double nYSpacing
        {
            get;
            internal set;
        }
        public double nXSpacing
        {
            get;
            internal set;
        }
        public string Component_Profile
        {
            get => _component_Profile;
            set
            {
                // Compares string content: an equal string skips the write, and null versus empty
                // counts as a change.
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

        #endregion
    }
}
