namespace DALRONO.TORMEREX.UIPresentation.UserControls._2DModelling.Base_Plate_Layout.View
{
    /// <summary>
    /// The regular polygon plate last chosen in the plate layout: its number of sides and side
    /// length (both zero when none is chosen).
    /// </summary>
    public struct stPlatePolygonData
    {
        public int nNumOfSides;
        public double dSideLength;

        public void Initialize()
        {
            nNumOfSides = 0;
            dSideLength = 0;
        }
    }
}
