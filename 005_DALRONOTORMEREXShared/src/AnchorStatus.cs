namespace DALRONO.TORMEREX.Shared
{
    /// <summary>
    /// AnchorStatus values of the anchor families in Lookups.db that the selectors compare with:
    /// status 4 is the product whose status message is shown (phased out, discontinued) and that
    /// the calculation flags as discontinued.
    /// </summary>
    public static class AnchorStatus
    {
        public const int Phasedout = 4, Discontinued = 4;

        public static class Status
        {
            public const int Proprietary = 4;
        }
    }
}
