using DALRONO.TORMEREX.Data.Models.Conditions.Attributes;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Substrates
{
    /// <summary>
    /// Encapsulates the grout of a masonry element.
    /// </summary>
    public class MasonryElementGrout
    {
        /// <summary>
        /// Gets or sets the grout type.
        /// </summary>
        public MasonryGroutType Type { get; set; }

        /// <summary>
        /// Gets or sets the material.
        /// </summary>
        public Material Material { get; set; }
    }
}
