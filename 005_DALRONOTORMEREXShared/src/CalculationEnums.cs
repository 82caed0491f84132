namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// The coordinate or centre an eccentricity is measured from: an anchor's X or Y, the point's
    /// own coordinates, the factored-load anchor centre or the centre of the tension anchors.
    /// </summary>
    public enum Points
    {
        X,
        Y,
        PointX,
        PointY,
        AnchorFactored,
        CPAX,
        CPAY
    }

    /// <summary>
    /// The load an eccentricity is worked out for: tension (N), pry-out shear along X or Y, torsion
    /// about X or Y, or the default of the calculation.
    /// </summary>
    public enum ShearTension
    {
        Default,
        N,
        Tension,
        Tension_M,
        Pryout_Vx,
        Pryout_Vy,
        TorsionX,
        TorsionY
    }

    /// <summary>
    /// The axis anchor rows are counted along; the InInch axes are the masonry layout's, for which
    /// no row count applies.
    /// </summary>
    public enum TypesAxis
    {
        X,
        Y,
        XInInch,
        YInInch
    }
}
