namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Positions of the FEA buttons in the CBP layout's toolbar (AddCustomToolBarButtons): the
    /// optimise-thickness run is started from the stress analyser button.
    /// </summary>
    public enum FEButtons
    {
        Thickness = 10,
    }
}
