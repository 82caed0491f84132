namespace DALRONO.TORMEREX.Data.Models.Conditions.Attributes
{
    /// <summary>
    /// Encapsulates the coating properties.
    /// </summary>
    /// <remarks>e.g. galvanized myth.</remarks>
    public struct Coating
    {
        /// <summary>
        /// Gets or sets the definition.
        /// </summary>
        public string? Definition { get; set; }

        /// <summary>
        /// Gets or sets the corrosivity resistence of the coating.
        /// </summary>
        public CorrosivityCategory Corrosivity { get; set; }
    }
}
