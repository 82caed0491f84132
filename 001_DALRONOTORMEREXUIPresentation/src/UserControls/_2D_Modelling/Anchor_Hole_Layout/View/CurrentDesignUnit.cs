namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    /// <summary>
    /// The design unit codes Globals holds (1 US customary, 2 metric), as the hole layout
    /// compares them.
    /// </summary>
    public static class CurrentDesignUnit
    {
        public const int Imperial = 1;
        public const int Metric_In_Meter = 2;
    }
}
