using DALRONO.TORMEREX.Data.Models.Conditions.Attributes;
using DALRONO.TORMEREX.Logic.Geometry;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Substrates
{
    /// <summary>
    /// Encapsulates a masonry unit.
    /// </summary>
    public class MasonryElementUnit
    {
        /// <summary>
        /// Gets or sets the unit class.
        /// </summary>
        public MasonryUnitClass Type { get; set; }

        /// <summary>
        /// Gets or sets the form.
        /// </summary>
        public MasonryUnitForm Form { get; set; }

        /// <summary>
        /// Gets or sets the surface finish.
        /// </summary>
        public MasonrySurfaceFinish Finish { get; set; }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        public Cuboid Size { get; set; }

        /// <summary>
        /// Gets or sets the material.
        /// </summary>
        public Material Material { get; set; }
    }
}
