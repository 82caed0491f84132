/*
 * Declares the read-write load inputs for a rectangular slab. These are force and moment
 * components on each axis, load reversals and sustained load as doubles, flags for short-term
 * loading and ASD results, and selections of load combination, load state and seismic conditions.
 */
using DALRONO.TORMEREX.BusinessLogic.Models;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP.Interfaces.RectangularSlab
{
    public interface IuserControlRectangularslabActionsViewModel
    {
        double ForceXAxis { get; set; }
        double ForceYAxis { get; set; }
        double ForceZAxis { get; set; }
        bool IsResultsinASD { get; set; }
        bool IsShorttermLoading { get; set; }
        double LoadReversalX { get; set; }
        double LoadReversalY { get; set; }
        double MomentXAxis { get; set; }
        double MomentYAxis { get; set; }
        double MomentZAxis { get; set; }
        LoadCombination SelectedLoadcombination { get; set; }
        LoadState SelectedLoadState { get; set; }
        SeismicConditionN SelectedSeismicConditionN { get; set; }
        SeismicConditionV SelectedSeismicConditionV { get; set; }
        double SustainedLoadN { get; set; }
    }
}
