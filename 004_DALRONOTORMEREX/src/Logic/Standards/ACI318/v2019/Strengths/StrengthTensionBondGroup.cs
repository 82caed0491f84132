/*
 * Computes a tensile strength for one anchor or a group of anchors using the Tensile.Bond
 * equations, and checks it against the summed anchor loads. Evaluate takes anchor positions and
 * loads from Result.Anchors, and diameter, embedment, cac and bond stress from Condition. It
 * builds cNa, then ANao and ANa, then Nba and the edge and splitting factors, and finally picks
 * the single-anchor or group nominal strength by anchor count. Most steps append their evaluation
 * object to Evaluations for reporting. The final check sets Result.Info, and a seismic condition
 * adds a second check whose Info replaces the first.
 */
using System.Linq;

using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;

using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;

using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthTensionBondGroup : TFailuremode<ConditionTensionBond, ResultTensionBond>
    {
        public override ResultTensionBond Result { get; set; }

        protected override void Evaluate()
        {
            // Result is not created here, so it must arrive already holding Anchors, and LambdaA,
            // Tau and Phi, which are read further down but never set in this method.
            if (Condition == null || Result?.Anchors == null)
                return;

            var pts = Result.Anchors.Select(a => a.Key).ToList();
            Result.Camin = ACI31819CH02.ACI_camin;
            // camin is the smallest distance from any anchor point to the substrate boundary, as
            // computed by Spatial.ComputeMinimumEdge over the anchor keys.
            Result.Camin.Value = Spatial.ComputeMinimumEdge(pts, Condition.SubstrateBoundry);

            // Demand is the sum of all anchor loads, so 4 kN and 6 kN give 10 kN. Aggregate has no
            // seed, so Anchors must hold at least one entry or this throws.
            var sumTestLoad = Result.Anchors.Select(a => a.Value).Aggregate((sum, val) => sum + val);

            var _da = ACI31819CH02.ACI_da;
            _da.Value = Condition.DiameterNominal;
            Result.Heff = ACI31819CH02.ACI_hef;
            Result.Heff.Value = Condition.Heff;
            Result.Cac = ACI31819CH02.ACI_cac;
            Result.Cac.Value = Condition.Cac;

            // Projected Influence Distance
            var eqcna = ACI31819CH17.Tensile.Bond.ComputeProjectedInfluenceDistance(_da, Condition.Taus[StrengthLevel.UC].Strength);
            // cNa comes from the UC entry of Condition.Taus and feeds ANao, ANa and both the edge
            // and splitting factors below, so it must be set before them.
            Evaluations.Add(eqcna);
            Result.CNa = eqcna.CNa;

            // Projected Influence Area Ref
            var eqana0 = ACI31819CH17.Tensile.Bond.ComputeProjectedInfluenceAreaRef(Result.CNa);
            Evaluations.Add(eqana0);
            Result.ANao = eqana0.Anao;

            // Projected Influence Area Act
            var eqana = ACI31819CH17.Tensile.Bond.ComputeProjectedInfluenceAreaAct(Result.CNa, Result.ANao, pts, Condition.SubstrateBoundry);
            // ANa is bounded by cNa, ANao, the anchor layout and the substrate outline; this step
            // is stored on Result but not added to Evaluations.
            Result.ANa = eqana.Ana;

            // Nominal Bond Strength Str.
            var eqnba = ACI31819CH17.Tensile.Bond.ComputeBasicStrength(Result.LambdaA, Result.Tau, _da, Result.Heff);
            Evaluations.Add(eqnba);
            Result.Nba = eqnba.Nba;

            // psi NA ed
            var eqPsiEdNag = ACI31819CH17.Tensile.Bond.ComputeModificationFactorEdgeEffect(Result.Camin, Result.CNa);
            Evaluations.Add(eqPsiEdNag);
            Result.PsiEdNa = eqPsiEdNag.PsiEdNa;

            // psi NA cp
            var eqpsicp = ACI31819CH17.Tensile.Bond.ComputeModificationFactorSplitting(Condition.IsServiceLoadCracked,
                                                                                       Condition.HasSplittingReinforcement,
                                                                                       Result.Cac, Result.Camin, Result.CNa);
            Evaluations.Add(eqpsicp);
            Result.PsiCpNa = eqpsicp.PsiCpNa;

            // Nag
            if (Result.Anchors.Count > 1)
            {
                // psi NA ec
                var eqpsiecn = ACI31819CH17.Tensile.Bond.ComputeModificationFactorEccentricity(Result.Anchors, Result.CNa);
                // Only with more than one anchor is ψec,Na worked out from the load distribution
                // and used in the group formula; the demand is then labelled Nuag, while a single
                // anchor uses the formula without ψec and the label Nua.
                Evaluations.Add(eqpsiecn);
                Result.PsiEcNa = eqpsiecn.PsiEcNa;

                // Nominal BS str. group
                var eqnag = ACI31819CH17.Tensile.Bond.ComputeNominalStrengthGroup(Result.ANa, Result.ANao, Result.PsiEcNa, Result.PsiEdNa, Result.PsiCpNa, Result.Nba);
                Evaluations.Add(eqnag);
                Result.Na = eqnag.Nag;

                // Nominal BS req.
                Result.Nua = ACI31819CH02.ACI_Nuag; Result.Nua.Value = sumTestLoad;
            }
            else
            {
                // Nominal BS str. single
                var eqna = ACI31819CH17.Tensile.Bond.ComputeNominalStrengthSingle(Result.ANa, Result.ANao, Result.PsiEdNa, Result.PsiCpNa, Result.Nba);
                Evaluations.Add(eqna);
                Result.Na = eqna.Na;

                // Nominal BS req.
                Result.Nua = ACI31819CH02.ACI_Nua; Result.Nua.Value = sumTestLoad;
            }

            // Validate ACI18-10 17.3.1
            var eq_1706512 = ACI31819CH17.DesignStrength.ValidateTensionPulloutStrength(Result.Phi, Result.Na, Result.Nua);
            Evaluations.Add(eq_1706512);
            // The check compares φ·Na from Result against the summed demand Nua set in whichever
            // branch ran above.
            Result.Info = eq_1706512.Info;

            // For seismic conditions this check runs after the static one, and its Info overwrites
            // Result.Info, so the seismic outcome is the one reported.
            if (Condition.IsSeismic)
            {
                var c5_1y3p4 = ACI31819CH17.Seismic.Tensile.ValidateSeismicTensionBlowoutStrength(Result.Phi, Result.Na, Result.Nua);
                Evaluations.Add(c5_1y3p4);
                Result.Info = c5_1y3p4.Info;
            }
        }
    }
}
