/*
 * Declares the read-write installation inputs for a rectangular slab: covers, strength, anchor and
 * loading flags, and selections of conditions, direction, edge, state and method. The aliases pin
 * State and Edge to the specific business-logic types named above.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;

using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab
{
    using Edge = DALRONO.TORMEREX.BusinessLogic.Models.Edge;
    public interface IuserControlRectangularSlabInstallationViewModel
    {
        double CoverBase { get; set; }
        double CoverEdge { get; set; }
        bool IsTorquedAnchor { get; set; }
        BaseCondition SelectedBaseCondition { get; set; }
        bool IsAnchorShear { get; set; }
        bool IsAnchorTension { get; set; }
        bool IsCloslySpaced { get; set; }
        bool IsSupplemental { get; set; }
        /// <summary>
        /// LongTerm and ShortTerm are typed as strings, while Strength and the covers are doubles,
        /// so implementers hold these two as text.
        /// </summary>
        string LongTerm { get; set; }
        Direction SelectedDirection { get; set; }
        Edge SelectedEdge { get; set; }
        HoleCondition SelectedHoleCondition { get; set; }
        LoadState SelectedLoadState { get; set; }
        string SelectedLocation { get; set; }
        Method SelectedMethod { get; set; }
        SpacingShear SelectedSpacingShear { get; set; }
        SpacingTension SelectedSpacingTension { get; set; }
        State SelectedState { get; set; }
        TemperatureRange SelectedTemperatureRange { get; set; }
        BaseMaterialType SelectedType { get; set; }
        string ShortTerm { get; set; }
        double Strength { get; set; }
    }
}
