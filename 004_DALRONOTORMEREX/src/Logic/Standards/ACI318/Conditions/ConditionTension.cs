/*
 * Groups the five tension conditions (steel, breakout, pullout, blowout and bond), and each one is
 * created on construction.
 */
using System.Runtime.CompilerServices;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionTension
    {
        public ConditionTensionSteel Steel { get; set; } = new();
        public ConditionTensionBreakout Breakout { get; set; } = new();
        public ConditionTensionPullout Pullout { get; set; } = new();
        public ConditionTensionBlowout Blowout { get; set; } = new();
        public ConditionTensionBond Bond { get; set; } = new();
    }
}
