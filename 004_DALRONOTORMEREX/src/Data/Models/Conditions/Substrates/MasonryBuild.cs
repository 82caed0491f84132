using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.Data.Models.Conditions.Substrates
{
    /// <summary>
    /// Encapsulates the build definition set of a masonry substrate.
    /// </summary>
    public partial class MasonryBuild : TSubstrate
    {
        /// <summary>
        /// Gets the substrate type.
        /// </summary>
        public override SubstrateType Type { get; } = SubstrateType.Masonry;

        /// <summary>
        /// Gets or sets the unit class.
        /// </summary>
        public MasonryUnitClass UnitClass { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the head joints are hollow.
        /// </summary>
        public bool HollowHeadJoints { get; set; }

        /// <summary>
        /// Gets or sets the units for each cut.
        /// </summary>
        public Dictionary<MasonryUnitCut, MasonryElementUnit> UnitSet { get; set; } = [];

        /// <summary>
        /// Gets or sets the grout.
        /// </summary>
        public MasonryElementGrout Grout { get; set; } = new();

        /// <summary>
        /// Gets or sets the joint.
        /// </summary>
        public MasonryElementJoint Joint { get; set; } = new();

        /// <summary>
        /// Returns an empty string for any units, so a masonry build adds no markup of its own.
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
