using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Standoff
{
    /// <summary>
    /// Encapsulates a standoff.
    /// </summary>
    public class TStandoff
    {
        /// <summary>
        /// Gets or sets a value indicating whether the standoff is clamped.
        /// </summary>
        public bool Clamped { get; set; }

        /// <summary>
        /// Gets or sets the height off the substrate surface to the bottom of the fixture.
        /// </summary>
        /// <remarks>Defines the standoff.  With a solid or clamped standoff, this represents the actual standoff.  Otherwise
        /// for a shimmed or grouted standoff it represesnts the effective standoff.</remarks>
        public Length Height { get; set; } = Length.Zero;
    }
}
