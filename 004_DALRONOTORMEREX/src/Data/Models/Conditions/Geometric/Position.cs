using DALRONO.TORMEREX.Logic.Geometry;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Geometric
{
    /// <summary>
    /// Encapsulates a radial position with respect to a defined origin.
    /// </summary>
    public class Position
    {
        /// <summary>
        /// Gets or sets the coordinate of the position.
        /// </summary>
        public PointXY Coordinate { get; set; } = new();

        /// <summary>
        /// Gets or sets the radial rotation of the position.
        /// </summary>
        public UnitsNet.Angle Rotation { get; set; } = UnitsNet.Angle.Zero;
    }
}
