namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    /// <summary>
    /// The standard pattern last laid out in the hole layout: a grid of rows and columns, or holes
    /// on a circle. The pieces of the viewport name each under more than one name.
    /// </summary>
    public enum estandardPatternType
    {
        Grid,
        Matrix = Grid,
        Rect = Grid,
        Circular,
        Cir = Circular,
    }
}
