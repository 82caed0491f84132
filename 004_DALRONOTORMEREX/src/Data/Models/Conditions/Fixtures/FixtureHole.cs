using DALRONO.TORMEREX.Logic.Geometry;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Fixtures
{
    /// <summary>
    /// Encapsulates a single penetration element in the fixture.
    /// </summary>
    public class FixtureHole
    {
        /// <summary>
        /// Gets or sets the diamater.
        /// </summary>
        public UnitsNet.Length Diameter { get; set; }

        /// <summary>
        /// Gets or sets the first coordinate.
        /// </summary>
        public PointXY P1 { get; set; } = new();

        /// <summary>
        /// Gets or sets the second coordinate.
        /// </summary>
        public PointXY P2 { get; set; } = new();

        /// <summary>
        /// Endpoints closer than 0.001 mm on an axis count as equal, so rounding noise does not
        /// mark a round hole as slotted.
        /// </summary>
        private readonly UnitsNet.Length Tolerance = UnitsNet.Length.FromMillimeters(0.001);

        /// <summary>
        /// Gets a value indicating whether the penetration is slotted in X direction or its projection.
        /// </summary>
        public bool IsSlottedX => !P1.X.Equals(P2.X, Tolerance);

        /// <summary>
        /// Gets a value indicating whether the penetration is slotted in Y direction or its projection.
        /// </summary>
        public bool IsSlottedY => !P1.Y.Equals(P2.Y, Tolerance);
    }
}
