/*
 * Computes concrete pryout strength in shear from a tension strength the code has already
 * computed. Evaluate first runs tensile breakout and, for adhesive anchors, bond as well, and
 * keeps whichever of the two has the higher utilization as Ncp. It then picks a coefficient from
 * Heff and applies the group or single pryout equation based on how many anchor force points there
 * are. The check with the slip-related reduction factor fills Result.Info.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthShearPryout : TFailuremode<ConditionShearPryout, ResultShearPryout>
    {

        public override ResultShearPryout Result { get; set; }


        protected override void Evaluate()
        {
            // Result is created before the null check, so callers always get a non-null result
            // even when nothing is computed.
            Result = new ResultShearPryout();
            if (Condition is null)
                return;

            var resultBreakout = ACI31819CH17.Tensile.Breakout.ComputeStrength(Condition.ModelBreakout);
            // Without a breakout Ncb a message is added and the method stops, leaving Result with
            // only defaults.
            if (resultBreakout.Result.Ncb is null)
            {
                Statements.Add(new Message { Statement = "Breakout not Calculated?" });
                return;
            }

            Force Nua;


            //Tension Bond
            if (Condition.AnchorType == ClassifyAnchorType.PI_Adhesive)
            {
                //Evaluate:
                var resultBond = ACI31819CH17.Tensile.Bond.ComputeStrength(Condition.ModelBond);
                if (resultBond.Result.Na is null)
                {
                    Statements.Add(new Message { Statement = "Bond not Calculated?" });
                    return;
                }

                // The higher tension utilization governs; when the two are equal, breakout is
                // used, e.g. bond 0.8 against breakout 0.6 takes bond Na and its Nua.
                if (resultBond.Result.Info.Utilization > resultBreakout.Result.Info.Utilization)
                {
                    Result.Ncp = resultBond.Result.Na;
                    Nua = resultBond.Result.Nua.Value;
                }
                else
                {
                    Result.Ncp = resultBreakout.Result.Ncb;
                    Nua = resultBreakout.Result.Nua.Value;
                }
            }
            else
            {
                Result.Ncp = resultBreakout.Result.Ncb;
                Nua = resultBreakout.Result.Nua.Value;
            }

            //Pryout Strength all
            Result.Kcp = ACI31819CH17.Shear.Pryout.SelectPryoutStrengthCoefficent(Condition.Heff);

            // The count comes from the breakout model's anchor force points, not from a separate
            // shear set.
            if (Condition.ModelBreakout.AnchorForcePoints.Count > 1)
            {
                var eqVcpg = ACI31819CH17.Shear.Pryout.ComputeNominalPryoutStrengthGroup(Result.Kcp, Result.Ncp);
                Evaluations.Add(eqVcpg);
                Result.Vcp = eqVcpg.Vcpg;
                Result.Vua = ACI31819CH02.ACI_Vuag;
                // The demand value placed in Vua is the Nua taken from whichever tension result
                // set Ncp.
                Result.Vua.Value = Nua;
            }
            else
            {
                var eqVcp = ACI31819CH17.Shear.Pryout.ComputeNominalPryoutStrengthSingle(Result.Kcp, Result.Ncp);
                Evaluations.Add(eqVcp);
                Result.Vcp = eqVcp.Vcp;
                Result.Vua = ACI31819CH02.ACI_Vua;
                Result.Vua.Value = Nua;
            }

            //Reduction Strength
            Result.Phi = ACI31819CH17.DesignStrength.SelectReductionFactorSlipV();
            var eqReportPryout = ACI31819CH17.DesignStrength.ValidateShearPryoutStrength(Result.Phi, Result.Vcp, Result.Vua);
            Evaluations.Add(eqReportPryout);
            Result.Info = eqReportPryout.Info;
        }
    }
}
