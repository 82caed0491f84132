using DALRONO.TORMEREX.Data.Models.Conditions.Attributes;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Standoff
{
    /// <summary>
    /// Encapsulates for a solid shimmed standoff, e.g. HDPE snims.
    /// </summary>
    public class StandoffUnclampedShimmed : TStandoff
    {
        /// <summary>
        /// Gets or sets the shim material used.
        /// </summary>
        public Material Shim { get; set; }
    }
}
