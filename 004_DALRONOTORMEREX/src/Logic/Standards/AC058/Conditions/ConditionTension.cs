/*
 * Groups tension inputs: grouted and sustained flags, the anchor type, and one condition each for
 * steel, pullout, breakout and bond.
 */
using UnitsNet;
using DALRONO.TORMEREX.Data.Models;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Conditions
{
    public class ConditionTension
    {
        public bool IsGrouted { get; set; }
        public bool IsSustained { get; set; }
        public ClassifyAnchorType Type { get; set; }
        /// <summary>
        /// None of the four sub-conditions is created here, so each must be assigned before use.
        /// </summary>
        public ConditionTensionSteel Steel { get; set; }
        public ConditionTensionPullout Pullout { get; set; }
        public ConditionTensionBreakout Breakout { get; set; }
        public ConditionTensionBond Bond { get; set; }
    }
}
