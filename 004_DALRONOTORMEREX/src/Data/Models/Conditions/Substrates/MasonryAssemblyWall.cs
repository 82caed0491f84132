using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Substrates
{
    /// <summary>
    /// Encapsulates the specification for a masonry assembly wall.
    /// </summary>
    /// <remarks>Units are positioned in bond at the given centrode with the given orientation 
    /// unless other courses are overridden separately.</remarks>
    public class MasonryAssemblyWall
    {
        /// <summary>
        /// Gets the assembly courses.
        /// </summary>
        public List<List<MasonryAssemblyUnit>> Courses { get; set; } = [];

        /// <summary>
        /// Gets or sets the structural type.
        /// </summary>
        public MasonryWallStructureType Structure { get; set; }

        /// <summary>
        /// Gets or sets the build definition set.
        /// </summary>
        public MasonryBuild Build { get; set; } = new();

        /// <summary>
        /// Gets or sets the stacking pattern.
        /// </summary>
        public MasonryStackingPattern StackPattern { get; set; }

        /// <summary>
        /// Gets or sets the number of wythes.
        /// </summary>
        public int WytheCount { get; set; }

        /// <summary>
        /// Gets or sets the height, i.e. the sum of all courses.
        /// </summary>
        public Length Height { get; set; }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        public Length Length { get; set; }

        /// <summary>
        /// Gets the thickness.
        /// </summary>
        public Length Thickness { get; }
    }
}
