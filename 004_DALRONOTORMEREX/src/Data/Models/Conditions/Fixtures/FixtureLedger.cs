using UnitsNet;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Fixtures
{
    /// <summary>
    /// Encapsulates the ledger used to aggregate fastening actions on eccentrically positioned attachments.
    /// </summary>
    /// <remarks>Used in the aggregation of certain anchors used in remote configurations.</remarks>
    public class FixtureLedger : TFixture
    {
        /// <summary>
        /// Gets or sets a value indicating whether the ledger is bottom running.
        /// </summary>
        public bool OrientationBottom { get; set; }

        /// <summary>
        /// Gets or sets the thickness.
        /// </summary>
        public Length Thickness { get; set; } = Length.Zero;

        /// <summary>
        /// Gets or sets the leg dimension that is perpendicular to the substrate face.
        /// </summary>
        public Length LegPerp { get; set; } = Length.Zero;

        /// <summary>
        /// Gets or sets the leg dimension that is paralell with the substrate face.
        /// </summary>
        public Length LegPara { get; set; } = Length.Zero;

        /// <summary>
        /// Gets or sets the spacing between the anchors on the ledger.
        /// </summary>
        public Length Spacing { get; set; } = Length.Zero;

        /// <summary>
        /// Returns the ledger's own thickness; Zero unless it has been set.
        /// </summary>
        public override Length GetThickness()
        {
            return this.Thickness;
        }
    }
}
