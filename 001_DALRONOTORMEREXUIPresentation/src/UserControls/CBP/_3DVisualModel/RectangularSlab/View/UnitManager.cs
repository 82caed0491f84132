namespace DALRONO.TORMEREX.MasonryLogic.Services
{
    /// <summary>
    /// The design unit systems as Globals.ToCurrentDesignUnit numbers them.
    /// </summary>
    public static class UnitManager
    {
        public enum UnitType
        {
            Imperial = 1,
            Metric = 2,
            IS = Metric,
        }
    }
}
