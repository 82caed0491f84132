using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Fixtures
{
    /// <summary>
    /// Encapsulates a planar, planform fixture.
    /// </summary>
    /// <remarks>Useful for applications that minimize the built-up of stresses in the planform.</remarks>
    public class FixturePlate : TFixture
    {
        /// <summary>
        /// Gets or sets the thickness.
        /// </summary>
        public Length Thickness { get; set; }

        /// <summary>
        /// Gets the internal Angles, each being the angle between two adjacent lines.
        /// </summary>
        /// <remarks>This value is not used directly but may indicate whether the fixture
        /// is deemed a valid geometry.</remarks>
        public List<UnitsNet.Angle> InternalAngles
        {
            // A missing outline is treated as an empty list rather than throwing.
            get
            {
                return Points.ComputeInternalAngles(this.Vertices?.Outline ?? []);
            }
        }

        /// <summary>
        /// Gets the surface area enclosed by the outline.
        /// </summary>
        /// <remarks>This value is not used directly but may indicate whether the fixture
        /// is deemed a valid geometry.</remarks>
        public Area SurfaceArea
        {
            // A missing outline is treated as an empty list, so the area comes from no vertices.
            get
            {
                return Spatial.ComputeArea(this.Vertices?.Outline ?? []);
            }
        }

        /// <summary>
        /// Performs geometric checking of the constructed geometry.
        /// </summary>
        public void CheckConstruction()
        {
            // Valid needs every internal angle above 2°, more than three outline vertices and a
            // positive area; a square with four vertices passes the count.
            this.IsValid = this.InternalAngles.TrueForAll(A => A > UnitsNet.Angle.FromDegrees(2)) &&
                this.Vertices.Outline.Count > 3 && this.SurfaceArea > Area.Zero;
        }

        /// <summary>
        /// Returns the plate thickness, which has no initializer and so defaults to the struct
        /// default.
        /// </summary>
        public override Length GetThickness()
        {
            return this.Thickness;
        }
    }
}
