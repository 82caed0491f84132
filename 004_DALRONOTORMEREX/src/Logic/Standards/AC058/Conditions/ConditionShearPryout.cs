/*
 * Holds pryout inputs: an Heff length plus its own breakout and bond conditions.
 */
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Conditions
{
    public class ConditionShearPryout
    {
        public Length Heff { get; set; } = Length.Zero;
        /// <summary>
        /// Each instance creates its own sub-conditions, so two pryout conditions share none unless
        /// one object is assigned to both.
        /// </summary>
        public ConditionTensionBreakout ModelBreakout { get; set; } = new ConditionTensionBreakout();
        public ConditionTensionBond ModelBond { get; set; } = new ConditionTensionBond();
    }
}
