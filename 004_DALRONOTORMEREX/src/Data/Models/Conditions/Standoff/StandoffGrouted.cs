using DALRONO.TORMEREX.Data.Models.Conditions.Attributes;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Standoff
{
    /// <summary>
    /// Encapsulates for a grouted standoff, e.g. shims.
    /// </summary>
    public class StandoffUnclampedGrouted : TStandoff
    {
        /// <summary>
        /// Gets or sets the grout used.
        /// </summary>
        public Material Grout { get; set; }
    }

    /// <summary>
    /// Encapsulates a grouted standoff.
    /// </summary>
    public class StandoffGrouted : TStandoff
    {
        /// <summary>
        /// Gets or sets the grout used.
        /// </summary>
        public Material Grout { get; set; }
    }
}
