namespace DALRONO.TORMEREX.UIPresentation.UserControls
{
    /// <summary>
    /// Where an anchor label or anchor sits in the deck and wall drawings.
    /// </summary>
    public enum AnchorPlacementType
    {
        AnchorLowerFlute,
        AnchorSlantEdge,
        AnchorSofit,
        AnchorUpperFlute,
        LeftOfPage,
        RightOfPage,
        TopOfPage,
    }
}
