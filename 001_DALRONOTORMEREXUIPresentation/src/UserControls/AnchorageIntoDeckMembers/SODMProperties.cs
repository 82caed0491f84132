/*
 * Lists twenty-one input names in name order, with Unknown last. No member sets a number, so each
 * value equals its position counting from zero: default(SODMProperties) is BaseMaterialThickness,
 * and inserting a member renumbers every member after it.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers
{
    /// <summary>
    /// The soffit-of-deck input whose change the 3D model is told of.
    /// </summary>
    public enum SODMProperties
    {
        BaseMaterialThickness,
        CombinationSet,
        ForceXAxis,
        ForceYAxis,
        ForceZAxis,
        HNomSelected,
        Hmin,
        IsTrilinear,
        LoadReversalX,
        LoadReversalY,
        SelectedDirection,
        SelectedLoadcombination,
        SelectedLocation,
        SelectedMethod,
        SelectedSeismicConditionN,
        SelectedSeismicConditionV,
        SelectedSpacingShear,
        SelectedSpacingTension,
        SelectedState,
        Strength,
        Unknown,
    }
}
