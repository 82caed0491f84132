using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using System.Collections.Generic;
namespace DALRONO.TORMEREX.Data.Models.Conditions.Substrates
{
    /// <summary>
    /// Encapsulates a masonry substrate.
    /// </summary>
    public partial class SubstrateMasonry : TSubstrate
    {
        /// <summary>
        /// Gets or sets the stacking pattern.
        /// </summary>
        public MasonryStackingPattern Pattern { get; set; }

        /// <summary>
        /// Gets or sets the structural type.
        /// </summary>
        public MasonryWallStructureType Structure { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the masonry is grouted.
        /// </summary>
        public bool Grouted { get; set; }

        /// <summary>
        /// Gets the substrate type.
        /// </summary>
        public override SubstrateType Type { get; } = SubstrateType.Masonry;

        /// <summary>
        /// Gets or sets the grout.
        /// </summary>
        public MasonryElementGrout Grout { get; set; } = new();

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        public MasonryElementUnit Unit { get; set; } = new();

        /// <summary>
        /// Gets or sets the joint.
        /// </summary>
        public MasonryElementJoint Joint { get; set; } = new();

        /// <summary>
        /// Returns an empty string for any units, so a masonry substrate adds no markup of its own.
        /// </summary>
        public override string DisplayHTML(TDesignUnits units)
        {
            return string.Empty;
        }

        ///<inheritdoc/>
        public override Dictionary<int, DataVar> GetDataVars(TDesignUnits units)
        {
            return [];
        }

        ///<inheritdoc/>
        public override void SetDisplayValues(TDesignUnits units)
        {
        }
    }
}
