/*
 * Evaluates anchor pullout strength in tension. The largest anchor tension is taken as demand, and
 * the basic pullout strength Np comes from test data for post-installed anchors or from an
 * equation for cast-in headed and hooked bolts. Np is then modified by ψc,P into Npn, and φNpn is
 * checked against the demand. Each early return leaves a fresh, partly filled Result with a
 * statement giving the reason. Computed equations are added to Evaluations in the order they are
 * made, and the seismic check, when it runs, sets the final Info.
 */
using System.Linq;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthTensionPullout : TFailuremode<ConditionTensionPullout, ResultTensionPullout>
    {
        #region Properties

        public override ResultTensionPullout Result { get; set; }
        #endregion

        protected override void Evaluate()
        {
            // A fresh result, as the other failure modes start with, so an early return leaves one.
            Result = new ResultTensionPullout();
            if (Condition == null)
                return;

            // Max() over an empty collection would throw, so the count test comes first; the
            // short-circuit keeps Max from running when there are no forces.
            if (Condition.AnchorForcePoints.Count < 1 || Condition.AnchorForcePoints.Values.Max() <= Force.Zero)
            {
                Statements.Add(new Remark { Reference = "17.6.3", Statement = "No Tensile Demand found for Pullout Strength Evaluation." });
                return;
            }

            // The highest tension governs. A single force point uses the single-anchor Nua
            // variable, and more than one point uses the per-anchor Nuai.
            var nua_tem = Condition.AnchorForcePoints.OrderByDescending(a => a.Value).First().Value;
            Result.Nua = Condition.AnchorForcePoints.Count == 1 ? ACI31819CH02.ACI_Nua : ACI31819CH02.ACI_Nuai;
            Result.Nua.Value = nua_tem;

            if (Condition.AnchorGroup == ClassifyAnchorGroup.PostIn)
            {
                // With a null Strengths list the lifted comparison is false, so this guard does
                // not stop and the null list is passed to the call below.
                if(Condition.Strengths?.Count < 1)
                {
                    Statements.Add(new Remark { Statement = "A Tested Pullout strength was not specified." });
                    return;
                }

                Result.Np = ACI31819CH17.Tensile.Pullout.GetBasicPulloutStrengthPostInstalled(Condition.IsSeismic, Condition.IsServiceLoadCracked, Condition.Strengths, Condition.Fpc);
                if (Result.Np.Value <= Force.Zero)
                {
                    Statements.Add(new Remark { Reference = "See Approval Report", Statement = "Testing indicates pullout strength does not control design strength of this anchor." });
                    return;
                }
            }
            else
            {
                if (Condition.AnchorType == ClassifyAnchorType.CI_HeadedBolt || Condition.AnchorType == ClassifyAnchorType.CI_HeadedStud)
                {
                    var equ1706322A = ACI31819CH17.Tensile.Pullout.ComputeBasicPulloutStrengthBoltsHeaded(Condition.Abrg, Condition.Fpc);
                    Evaluations.Add(equ1706322A);
                    Result.Np = equ1706322A.Np;
                }
                else if (Condition.AnchorType == ClassifyAnchorType.CI_HookedBolt)
                {
                    var equ1706322B = ACI31819CH17.Tensile.Pullout.ComputeBasicPulloutStrengthBoltsHooked(Condition.Fpc, Condition.Hook, Condition.DiameterNominal);
                    Evaluations.Add(equ1706322B);
                    Result.Np = equ1706322B.Np;
                }
                else
                {
                    Statements.Add(new Message { Statement = "Anchor Type not suitable for pullout analysis." });
                    return;
                }
            }

            // Any Np at or below 1 lbf, not only zero, is treated as undefined, which also catches
            // a cast-in equation that returned a value close to zero.
            if (Result.Np.Value <= Force.FromPoundsForce(1))
            {
                Statements.Add(new Message { Statement = "Undefined pullout strength." });
                return;
            }

            Result.PsiCp = ACI31819CH17.Tensile.Pullout.ComputeModificationFactorPulloutCracking(Condition.AnchorGroup, Condition.IsServiceLoadCracked);

            var equ11 = ACI31819CH17.Tensile.Pullout.ComputeNominalPulloutStrength(Result.PsiCp, Result.Np);
            Evaluations.Add(equ11);
            Result.Npn = equ11.Npn;

            Result.Phi = ACI31819CH17.DesignStrength.SelectReductionFactorSlipN(Condition.AnchorGroup, Condition.Category);

            var Evaluation170631 = ACI31819CH17.DesignStrength.ValidateTensionPulloutStrength(Result.Phi, Result.Npn, Result.Nua);
            Evaluations.Add(Evaluation170631);
            Result.Info = Evaluation170631.Info;

            // The seismic check runs after the ordinary one and overwrites Info, so in seismic
            // cases the reported outcome is the seismic one.
            if (Condition.IsSeismic)
            {
                var evaCSeismic05 = ACI31819CH17.Seismic.Tensile.ValidateSeismicTensionPulloutStrength(Result.Phi, Result.Npn, Result.Nua);
                Evaluations.Add(evaCSeismic05);
                Result.Info = evaCSeismic05.Info;
            }
        }
    }
}
