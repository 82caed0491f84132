namespace DALRONO.TORMEREX.Data.Models.Conditions.Actions
{
    /// <summary>
    /// Encapsulates a collecttion of load factors used when evaluating the strength.
    /// </summary>
    public class LoadCombinationModifiers
    {
        /// <summary>
        /// Gets or set the load factor for live load, if any, corresponding to description.
        /// </summary>
        public double LoadFactorL { get; set; }

        /// <summary>
        /// Gets or set the load factor for live seismic load, if any, corresponding to description.
        /// </summary>
        public double LoadFactorW { get; set; }

        /// <summary>
        /// Gets or set the load factor for live fluid load, if any, corresponding to description.
        /// </summary>
        public double LoadFactorF { get; set; }

        /// <summary>
        /// Gets or set the load factor for live lateral load, if any, corresponding to description.
        /// </summary>
        public double LoadFactorH { get; set; }
    }
}
