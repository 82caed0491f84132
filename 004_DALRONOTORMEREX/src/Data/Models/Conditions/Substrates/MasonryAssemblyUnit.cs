using DALRONO.TORMEREX.Logic.Geometry;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Substrates
{
    /// <summary>
    /// Encapsulates the specification for a masonry assembly unit.
    /// </summary>
    /// <remarks>Units are positioned in bond at the given centroid with the given orientation.</remarks>
    public class MasonryAssemblyUnit
    {
        /// <summary>
        /// Gets or sets the orientation.
        /// </summary>
        public MasonryUnitOrientation Orientation { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        public MasonryElementUnit Unit { get; set; } = new();

        /// <summary>
        /// Gets or sets the head joint.
        /// </summary>
        public MasonryElementJoint Head { get; set; } = new();

        /// <summary>
        /// Gets or sets the bed joint.
        /// </summary>
        public MasonryElementJoint Bed { get; set; } = new();

        /// <summary>
        /// Gets or sets the centroid in Cold Formed Steel coordinates.
        /// </summary>
        public PointXYZ Centroid { get; set; } = new();
    }
}
