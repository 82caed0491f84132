using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Substrates
{
    /// <summary>
    /// Encapsulates a borehole in the substrate.
    /// </summary>
    public class Borehole
    {
        /// <summary>
        /// Gets or sets the drilling means.
        /// </summary>
        public DrillingMeans Means { get; set; }

        /// <summary>
        /// Gets or sets the moisture level.
        /// </summary>
        public BoreholeMoistureLevel Moisture { get; set; }

        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        public Angle Orientation { get; set; }

        /// <summary>
        /// Gets or sets the diameter.
        /// </summary>
        public Length Diameter { get; set; }

        /// <summary>
        /// Gets or sets the depth.
        /// </summary>
        public Length Depth { get; set; }
    }
}
