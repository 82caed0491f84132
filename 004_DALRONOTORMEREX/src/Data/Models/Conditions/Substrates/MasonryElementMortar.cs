using DALRONO.TORMEREX.Data.Models.Conditions.Attributes;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Substrates
{
    /// <summary>
    /// Encapsulates the mortar of a masonry joint.
    /// </summary>
    public class MasonryElementMortar
    {
        /// <summary>
        /// Gets or sets the mortar type.
        /// </summary>
        public MasonryMortarType Type { get; set; }

        /// <summary>
        /// Gets or sets the material.
        /// </summary>
        public Material Material { get; set; }
    }
}
