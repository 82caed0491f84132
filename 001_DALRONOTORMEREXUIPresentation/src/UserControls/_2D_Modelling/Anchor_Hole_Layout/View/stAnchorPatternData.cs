namespace DALRONO.TORMEREX.UIPresentation.UserControls._2D_Modelling.Anchor_Hole_Layout.View
{
    /// <summary>
    /// The last grid pattern asked for in the hole layout: rows and columns, their spacings, the
    /// pattern's eccentricity and its options. It is handed to the grid pattern popups.
    /// </summary>
    public struct stAnchorPatternData
    {
        public int nNumOfRows;
        public int nNumOfCols;
        public double nSpacingRows;
        public double nSpacinColumns;
        public double dEccentrictyX;
        public double dEccentrictyY;
        public bool bShellPattern;
        public bool bExcludeCorners;
        public string strUnit;

        public void Initialize()
        {
            nNumOfRows = 0;
            nNumOfCols = 0;
            nSpacingRows = 0;
            nSpacinColumns = 0;
            dEccentrictyX = 0;
            dEccentrictyY = 0;
            bShellPattern = false;
            bExcludeCorners = false;
            strUnit = string.Empty;
        }
    }

    /// <summary>
    /// The last circular pattern asked for in the hole layout: anchor count, radius and the
    /// pattern's eccentricity. It is handed to the circular pattern popup.
    /// </summary>
    public struct stCircAnchData
    {
        public int nNumOfAnchors;
        public double nRadius;
        public double dEccentricityInX;
        public double dEccentricityInY;

        public void Initialize()
        {
            nNumOfAnchors = 0;
            nRadius = 0;
            dEccentricityInX = 0;
            dEccentricityInY = 0;
        }
    }
}
