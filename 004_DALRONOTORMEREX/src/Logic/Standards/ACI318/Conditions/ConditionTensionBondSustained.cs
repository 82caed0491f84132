/*
 * Holds the sustained tension, the bond strength, the bond phi factor and a group flag.
 */
using System.Runtime.CompilerServices;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionTensionBondSustained
    {
        public Force Nuas { get; set; }
        public Force Nba { get; set; }
        public double PhiBond { get; set; }
        public bool IsGroup { get; set; }
    }
}
