/*
 * Holds an internal class that declares no members and carries no behavior.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    internal class Validations
    {
    }
}
