namespace DALRONO.TORMEREX.Data.Models.Design.Options
{
    /// <summary>
    /// Encapsulates a collection of options used to evaluate concrete.
    /// </summary>
    public class DesignOptionsConcrete : TDesignOptions
    {

        /// <summary>
        /// Gets or sets a value indicating whether to use case three breakout or not. Default is False.
        /// </summary>
        public bool UseCaseThreeBreakout { get; set; } = false;


        /// <summary>
        /// Gets or sets a values indicating whether to use the more robust Appendix D.6.3 condition and formula
        /// or not. Default is True.
        /// </summary>
        public bool UseAdvancedBending { get; set; } = true;

        /// <summary>
        /// Gets or sets a values indicating whether to use the more robust Appendix D.6.4 condition and formula
        /// or not. Default is True.
        /// </summary>
        public bool UseCloselySpaced { get; set; } = true;
    }
}
