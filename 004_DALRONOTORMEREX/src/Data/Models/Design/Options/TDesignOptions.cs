namespace DALRONO.TORMEREX.Data.Models.Design.Options
{
    /// <summary>
    /// Encapsulates a collection of options used when designing.
    /// </summary>
    public abstract class TDesignOptions
    {
        /// <summary>
        /// Gets or sets a value indicating whether to use soft or hard limits for exceedance.
        /// </summary>
        /// <remarks>The default is hard limits.</remarks>
        public bool UseSoftLimits { get; set; }

        /// <summary>
        /// Gets or sets a values indicating whether to limit shear as per 4.3.5.1 and table 4.3.3.7.2-9
        /// or not.  Default is True.
        /// </summary>
        /// <remarks>Table values are conservative.</remarks>
        public bool UseAdvancedInteraction { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether to use 6.2.2.2 to 50% reduction when sustained loading is involved.
        /// </summary>
        public bool UseSustainedLoading { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use 11.6.1 and consider seismic reversals when the EoR's confidence in anchor
        /// orientation and grouting is high.
        /// </summary>
        public bool ConsiderSeismicReversal { get; set; }
    }
}
