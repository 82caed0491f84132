/*
 * Groups the chosen inputs (material, state, spacing, method, direction, loads, seismic conditions
 * and reversals) as plain properties with no logic.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.Models;
using State = DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.States.State;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.ViewModel;

public class SODMValuesTo3D
{
    /// <summary>
    /// The first four setters are public; every later setter is internal, so only code in this
    /// assembly can assign those, though anyone can read them.
    /// </summary>
    public BaseMaterialType SelectedBaseMaterialType { get; set; }
    public double Strength { get; set; }
    public State SelectedState { get; set; }
    public SpacingTension SelectedSpacingTension { get; set; }
    public SpacingShear SelectedSpacingShear { get; internal set; }
    public Method SelectedMethod { get; internal set; }
    public Direction SelectedDirection { get; internal set; }
    public Location SelectedLocation { get; internal set; }
    public BaseMaterialForm SelectedBaseMaterialFormType { get; internal set; }
    public double BaseMaterialThickness { get; internal set; }
    public LoadCombination SelectedLoadcombination { get; internal set; }
    public double ForceZAxis { get; internal set; }
    public double ForceXAxis { get; internal set; }
    public double ForceYAxis { get; internal set; }
    /// <summary>
    /// null! only silences the nullable warning, so this stays null until some code assigns it.
    /// </summary>
    public string CombinationSet { get; internal set; } = null!;
    public LoadState SelectedLoadState { get; internal set; }
    public SeismicConditionN SelectedSeismicConditionN { get; internal set; }
    public SeismicConditionV SelectedSeismicConditionV { get; internal set; }
    public double LoadReversalX { get; internal set; }
    public double LoadReversalY { get; internal set; }
    public DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.Hnom SelectedHnom { get; internal set; }
}
