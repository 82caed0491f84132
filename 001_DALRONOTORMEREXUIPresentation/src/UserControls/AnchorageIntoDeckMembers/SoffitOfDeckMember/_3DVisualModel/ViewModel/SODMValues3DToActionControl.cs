/*
 * Pairs a property name with a numeric value; it only stores them and has no logic.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.AnchorageIntoDeckMembers.SoffitOfDeckMember._3DVisualModel.ViewModel;

public class SODMValues3DToActionControl
{
    public string PropertyName { get; set; } = null!;
    public double PropertyValue { get; set; }
}
