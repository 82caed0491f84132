/*
 * Groups a bearing and a breakout condition for a shear lug, and neither class holds any data yet.
 */
using System.Runtime.CompilerServices;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionShearLug
    {
        public ConditionShearLugBearing Bearing { get; set; }
        public ConditionShearLugBreakout Breakout { get; set; }
    }

    public class ConditionShearLugBreakout
    {

    }

    public class ConditionShearLugBearing
    {
    }
}
