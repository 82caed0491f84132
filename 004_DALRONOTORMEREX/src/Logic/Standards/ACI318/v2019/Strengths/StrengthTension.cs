/*
 * Collects the tension failure modes for one condition into Failuremodes. Steel and concrete
 * breakout are always computed. Pullout, side-face blowout and bond are added only when their own
 * sub-condition's anchor type calls for them. Each check reads its own sub-condition, so the
 * anchor types are tested separately.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthTension : TFailuremodeGroup<ConditionTension>
    {
        protected override void Evaluate()
        {
            if (Condition is null)
                return;

            
            // Steel and breakout are added for every non-null Condition, whatever the anchor type.
            var resultSteel = ACI31819CH17.Tensile.Steel.ComputeStrength(Condition.Steel);
            Failuremodes.Add(FailureModeType.N_Steel, resultSteel);
            
            var resultBreakout = ACI31819CH17.Tensile.Breakout.ComputeStrength(Condition.Breakout);
            Failuremodes.Add(FailureModeType.N_Breakout, resultBreakout);

            // Pullout applies only to the two expansion types, screw and undercut anchors.
            if (Condition.Pullout.AnchorType == ClassifyAnchorType.PI_Expansion_TC ||
                Condition.Pullout.AnchorType == ClassifyAnchorType.PI_Expansion_DC ||
                Condition.Pullout.AnchorType == ClassifyAnchorType.PI_Screw ||
                Condition.Pullout.AnchorType == ClassifyAnchorType.PI_Undercut)
            {
                var resultPullout = ACI31819CH17.Tensile.Pullout.ComputeStrength(Condition.Pullout);

                Failuremodes.Add(FailureModeType.N_Pullout, resultPullout);
            }

            // Blowout is added only for headed bolts, and bond only for adhesive anchors below.
            if (Condition.Blowout.AnchorType == ClassifyAnchorType.CI_HeadedBolt)
            {
                var resultBlowout = ACI31819CH17.Tensile.Blowout.ComputeStrength(Condition.Blowout);
                Failuremodes.Add(FailureModeType.N_Blowout, resultBlowout);
            }

            if (Condition.Bond.AnchorType == ClassifyAnchorType.PI_Adhesive)
            {
                var resultBond = ACI31819CH17.Tensile.Bond.ComputeStrength(Condition.Bond);
                Failuremodes.Add(FailureModeType.N_Bond, resultBond);
            }
        }
    }
}
