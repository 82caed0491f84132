/*
 * Groups one shear condition each for steel, breakout, pryout and lug, creating the first three on
 * construction.
 */
using System.Runtime.CompilerServices;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionShear
    {
        public ConditionShearSteel Steel { get; set; } = new();
        public ConditionShearBreakout Breakout { get; set; } = new();
        public ConditionShearPryout Pryout { get; set; } = new();
        public ConditionShearLug Lug { get; set; } = new();
    }
}
