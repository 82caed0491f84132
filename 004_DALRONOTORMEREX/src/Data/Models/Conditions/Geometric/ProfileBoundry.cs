using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Geometric
{
    /// <summary>
    /// Encapsulates a dimensioned planar 2D profile with an optional void.
    /// </summary>
    /// <remarks>Useful for assigning common profiles or import from a CAD detail.
    /// If providing a void, the boundry without a void is the outline, while the
    /// boundry with the void is the inline.</remarks>
    public class ProfileBoundry
    {
        /// <summary>
        /// Gets or sets the vertex coordinates of the outline or outer boundry.
        /// </summary>
        public List<PointXY>? Outline { get; set; }

        /// <summary>
        /// Gets or sets the vertex coordinates of an internal void, if any is defined.
        /// </summary>
        public List<PointXY>? Inline { get; set; }
    }
}
