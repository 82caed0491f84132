/*
 * Gathers the pryout shear inputs: the seismic flag, the anchor classification and embedment, and
 * a tension breakout condition and a tension bond condition as references.
 */
using DALRONO.TORMEREX.Data.Models;
using System.Runtime.CompilerServices;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions
{
    public class ConditionShearPryout
    {

        public bool IsSeismic { get; set; }

        public ClassifyAnchorGroup AnchorGroup { get; set; }
        public ClassifyAnchorType AnchorType { get; set; }
        public Length Heff { get; set; }


        public ConditionTensionBreakout ModelBreakout { get; set; }
        public ConditionTensionBond ModelBond { get; set; }
    }
}
