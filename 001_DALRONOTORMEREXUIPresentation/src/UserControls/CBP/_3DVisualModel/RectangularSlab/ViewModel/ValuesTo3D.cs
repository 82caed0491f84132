/*
 * Carries a snapshot of the connection inputs (material, state, edges, spacing, loads, seismic
 * conditions, plate, profile, Hnom) as one flat object with public getters and internal setters.
 * Only code in the same assembly can fill it, and the class holds no logic, defaults or checks of
 * its own.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.BusinessLogic.Models;
using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel
{
    using Hnom = global::DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom;
    using Edge = global::DALRONO.TORMEREX.BusinessLogic.Models.Edge;
    /// <summary>
    /// Reads are public while writes are internal, so code outside this assembly sees the values as
    /// read-only.
    /// </summary>
    public class ValuesTo3D
    {
        public BaseMaterialType SelectedBaseMaterialType { get; internal set; }
        public double BaseMaterialStrength { get; internal set; }
        public State SelectedState { get; internal set; }
        public bool IsSupplemental { get; internal set; }
        public Edge SelectedEdge { get; internal set; }
        public SpacingTension SelectedSpacingTension { get; internal set; }
        public SpacingShear SelectedSpacingShear { get; internal set; }
        public bool IsAnchorTension { get; internal set; }
        public bool IsAnchorShear { get; internal set; }
        public TemperatureRange SelectedTemperatureRange { get; internal set; }
        /// <summary>
        /// Both terms are held as strings, not numbers, so reading them as numbers is left to the
        /// consumer.
        /// </summary>
        public string ShortTerm { get; internal set; }
        public string LongTerm { get; internal set; }
        public Method SelectedMethod { get; internal set; }
        public Direction SelectedDirection { get; internal set; }
        /// <summary>
        /// The location is a string, while LocationX and LocationY below hold numeric coordinates.
        /// </summary>
        public string SelectedLocation { get; internal set; }
        public HoleCondition SelectedHoleCondition { get; internal set; }
        public bool IsCloslySpaced { get; internal set; }
        public BaseMaterialForm SelectedBaseMaterialFormType { get; internal set; }
        public double BaseMaterialThickness { get; internal set; }
        public double BasePlateThickness { get; internal set; }
        public PlateShape SelectedPlateShape { get; internal set; }
        public double BasePlateStrength { get; internal set; }
        /// <summary>
        /// Unlike the layout view model, the four edge distances here have no paired flags.
        /// </summary>
        public double EdgeCxMinus { get; internal set; }
        public double EdgeCxPlus { get; internal set; }
        public double EdgeCyMinus { get; internal set; }
        public double EdgeCyPlus { get; internal set; }
        public StandoffType SelectedStandoffType { get; internal set; }
        public double GroutStrength { get; internal set; }
        public double StandoffDistance { get; internal set; }
        /// <summary>
        /// Stored as a plain int with no range check.
        /// </summary>
        public int DegofRestraint { get; internal set; }
        public ProfileType SelectedProfileType { get; internal set; }
        public ProfileMember  SelectedProfileMember { get; internal set; }
        /// <summary>
        /// Rotation is a double, while RotationValue further down is a separate int, and setting
        /// one does not update the other.
        /// </summary>
        public double Rotation { get; internal set; }
        public double LocationX { get; internal set; }
        public double LocationY { get; internal set; }
        public PatternType SelectedPatternType { get; internal set; }
        public LoadCombination SelectedLoadcombination { get; internal set; }
        public bool IsResultsinASD { get; internal set; }
        /// <summary>
        /// Force and moment values copy the same six axes held by the layout view model, but no
        /// code here links the two classes.
        /// </summary>
        public double ForceZAxis { get; internal set; }
        public double ForceXAxis { get; internal set; }
        public double ForceYAxis { get; internal set; }
        public double MomentZAxis { get; internal set; }
        public double MomentXAxis { get; internal set; }
        public double MomentYAxis { get; internal set; }
        /// <summary>
        /// Held as a string with no structure imposed on it here.
        /// </summary>
        public string CombinationSet { get; internal set; }
        public LoadState SelectedLoadState { get; internal set; }
        public SeismicConditionN SelectedSeismicConditionN { get; internal set; }
        public SeismicConditionV SelectedSeismicConditionV { get; internal set; }
        /// <summary>
        /// The load reversal and sustained load values are plain doubles stored as given.
        /// </summary>
        public double LoadReversalX { get; internal set; }
        public double LoadReversalY { get; internal set; }
        public double SustainedLoadN { get; internal set; }
        public bool IsShorttermLoading { get; internal set; }
        public bool IsTorquedAnchor  { get; internal set; }
        public BaseCondition SelectedBaseCondition { get; internal set; }
        public double CoverBase { get; internal set; }
        public double CoverEdge { get; internal set; }
        /// <summary>
        /// Null until set, since no constructor or initializer assigns it.
        /// </summary>
        public Hnom SelectedHnom { get; internal set; }
        public int RotationValue { get; internal set; }
        public bool IsCENSupplemental { get; internal set; }
    }
}
