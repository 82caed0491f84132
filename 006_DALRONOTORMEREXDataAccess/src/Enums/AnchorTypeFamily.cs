namespace DALRONO.TORMEREX.DataAccess.Enums
{
    /// <summary>
    /// Anchor families the 3D layout treats apart. Lookups.db lists no headed-by-deformation
    /// family, so its id matches no shipped family.
    /// </summary>
    public enum AnchorTypeFamily
    {
        Headedbydeformationanchor = -1
    }
}
