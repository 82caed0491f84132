using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Substrates
{
    /// <summary>
    /// Encapsulates a masonry joint.
    /// </summary>
    public class MasonryElementJoint
    {
        /// <summary>
        /// Gets or sets the thickness.
        /// </summary>
        public Length Thickness { get; set; }

        /// <summary>
        /// Gets or sets the finish.
        /// </summary>
        public MasonryJointFinish Finish { get; set; }

        /// <summary>
        /// Gets or sets the mortar.
        /// </summary>
        public MasonryElementMortar Mortar { get; set; } = new();
    }
}
