/*
 * Computes concrete shear breakout for anchors loaded toward one edge and stores each intermediate
 * value on a ResultShearBreakout. Evaluate first builds the adjusted edge distance, then picks the
 * welded or free basic strength. It then forms the projected areas and modification factors, and
 * picks the group or single-anchor nominal strength based on how many shear points there are. The
 * demand is taken along the axis of the chosen edge and made positive before the design check.
 * Each equation object is added to Evaluations in the order it is computed, and the final
 * utilization ends up in Result.Info.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System.Linq;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthShearBreakoutEdgeCase : TFailuremode<ConditionShearBreakoutCase, ResultShearBreakout>
    {
        public override ResultShearBreakout Result { get; set; }

        protected override void Evaluate()
        {
            // With no Condition the method returns before touching Result, so any earlier Result
            // stays as it was.
            if (Condition is null)
                return;

            // A result assigned before Evaluate runs is kept; otherwise a new one is made.
            Result ??= new ResultShearBreakout();
            Result.Case = Condition.Case;
            Result.Edge = Condition.Edge;
            Result.LambdaA = ACI31819CH17.ComputeLambdaABreakout(Condition.Lambda, Condition.AnchorType);
            // ComputeCa1Prime takes the raw ca1, both ca2 distances, member thickness and largest
            // spacing, and every later breakout term uses this adjusted value instead of the raw
            // ca1.
            Result.Caone = ACI31819CH17.Shear.Breakout.ComputeCa1Prime(Condition.Caone.Value, Condition.CatwoA.Value, Condition.CatwoB.Value, Condition.MemberThickness, Condition.SpacingMax.Value);
            // Keeps the smaller of the two side distances; when they are equal, CatwoB is taken.
            Result.Catwo = Condition.CatwoA.Value < Condition.CatwoB.Value ? Condition.CatwoA : Condition.CatwoB;
            Result.Le = ACI31819CH17.Shear.Breakout.ComputeLoadBearingLength(Condition.ConstantStiffnessAnchor, Condition.Heff, Condition.DiameterNominal);

            // The welded-plate equation applies only when the group is cast-in, the fixture is
            // welded, and the checks on the smaller ca2, Heff, diameter, fixture thickness,
            // spacings and reinforced corners all pass; every other case uses the free-anchor
            // equation.
            if (Condition.AnchorGroup == ClassifyAnchorGroup.CastIn && Condition.FixtureWeldToAnchorage && ACI31819CH17.Shear.Breakout.CheckWeldedPlateConditionsSatisified(Condition.Case, Result.Catwo.Value, Condition.Heff, Condition.DiameterNominal, Condition.FixtureThickness, Condition.AnchorSpacings, Condition.ReinforcedCorners))
            {
                var eqVb = ACI31819CH17.Shear.Breakout.ComputeBasicConcreteBreakoutStrengthWeld(Result.Caone, Result.LambdaA, Condition.Fpc, Condition.DiameterNominal, Result.Le);
                Evaluations.Add(eqVb);
                Result.Vb = eqVb.Vb;
            }
            else
            {
                var eqVb = ACI31819CH17.Shear.Breakout.ComputeBasicConcreteBreakoutStrengthFree(Result.Caone, Result.LambdaA, Condition.Fpc, Condition.DiameterNominal, Result.Le);
                Evaluations.Add(eqVb);
                Result.Vb = eqVb.Vb;
            }


            // Avco depends only on the adjusted ca1, while Avc is built from the anchor positions
            // (the dictionary keys), the edge, the thickness and the member outline.
            var eqAvco = ACI31819CH17.Shear.Breakout.ComputeProjectedFailureAreaRef(Result.Caone);
            Evaluations.Add(eqAvco);
            Result.Avco = eqAvco.Avco;
            Result.Avc = ACI31819CH17.Shear.Breakout.ComputeProjectedFailureAreaAct(Condition.AnchorShearPoints.Keys.ToList(), Condition.Edge, Condition.MemberThickness, Result.Caone, Condition.Member);

            //17.7.2.4.1 PSI_EDV : Breakout
            var eqPsiEdV = ACI31819CH17.Shear.Breakout.ComputeModificaitonFactorBreakoutEdgeEffect(Result.Caone, Result.Catwo);
            Evaluations.Add(eqPsiEdV);
            Result.PsiEdV = eqPsiEdV.PsiEdV;

            //17.7.2.4.3 PSI_CV : Breakout
            Result.PsiCV = ACI31819CH17.Shear.Breakout.ComputeModificationFactorBreakoutCracking(Condition.ServiceLoadCracked, Condition.ReinforcementLevel);

            //17.7.2.7.1 PSI_HV : Breakout
            var eqPsiHV = ACI31819CH17.Shear.Breakout.ComputeModificationFactorBreakoutThickness(Result.Caone, Condition.MemberThickness);
            Evaluations.Add(eqPsiHV);
            Result.PsiHV = eqPsiHV.PsiHv;


            // More than one shear point selects the group path, which adds the eccentricity factor
            // from the load offset toward the edge; a count of one or zero goes to the
            // single-anchor path.
            if (Condition.AnchorShearPoints.Count > 1)
            {
                Result.EprimeV = ACI31819CH17.Shear.Breakout.ComputeShearEccentricity(Condition.AnchorShearPoints, Condition.Edge);

                var eqPsiEcV = ACI31819CH17.Shear.Breakout.ComputeModificationFactorBreakoutEccentricity(Result.Caone, Result.EprimeV);
                Evaluations.Add(eqPsiEcV);
                Result.PsiEcV = eqPsiEcV.PsiEcV;

                var eqVcbg = ACI31819CH17.Shear.Breakout.ComputeNominalBreakoutStrengthGroup(Result.Avc, Result.Avco, Result.PsiEcV, Result.PsiEdV, Result.PsiCV, Result.PsiHV, Result.Vb);
                Evaluations.Add(eqVcbg);
                Result.Vcb = eqVcbg.Vcbg;

                //define quantity
                Result.Vua = ACI31819CH02.ACI_Vuag;
                switch (Condition.Edge)
                {
                    case Edge.XP:
                    case Edge.XM:
                        // Group demand sums each anchor's X component for X edges, e.g. forceX of
                        // 3 kN and 5 kN gives 8 kN, while 3 kN and -5 kN give -2 kN before the
                        // sign is dropped below.
                        Result.Vua.Value = Condition.AnchorShearPoints.Aggregate(Force.Zero, (V, a) => V + a.Value.forceX);
                        break;

                    case Edge.YP:
                    case Edge.YM:
                        Result.Vua.Value = Condition.AnchorShearPoints.Aggregate(Force.Zero, (V, a) => V + a.Value.forceY);
                        break;

                    default:
                        Result.Vua.Value = Force.Zero;
                        break;
                }
            }
            else
            {
                var eqVcb = ACI31819CH17.Shear.Breakout.ComputeNominalBreakoutStrengthSingle(Result.Avc, Result.Avco, Result.PsiEdV, Result.PsiCV, Result.PsiHV, Result.Vb);
                Evaluations.Add(eqVcb);
                Result.Vcb = eqVcb.Vcb;

                //define quantity
                Result.Vua = ACI31819CH02.ACI_Vua;
                switch (Condition.Edge)
                {
                    case Edge.XP:
                    case Edge.XM:
                        // The single path reads only the first entry, so AnchorShearPoints needs
                        // at least one entry here.
                        Result.Vua.Value = Condition.AnchorShearPoints.First().Value.forceX;
                        break;

                    case Edge.YP:
                    case Edge.YM:
                        Result.Vua.Value = Condition.AnchorShearPoints.First().Value.forceY;
                        break;

                    default:
                        Result.Vua.Value = Force.Zero;
                        break;
                }
            }

            // Shear toward the XM or YM edge has a negative component; the demand is its size.
            if (Result.Vua.Value < Force.Zero)
                Result.Vua.Value = -Result.Vua.Value;

            //Reduction Strength
            Result.Phi = ACI31819CH17.DesignStrength.SelectReductionFactorConcreteV(false);
            // Phi, the nominal Vcb and the positive Vua go into the check, and its Info becomes
            // the utilization for this edge case.
            var eqReportTensionBreakout = ACI31819CH17.DesignStrength.ValidateShearBreakoutStrength(Result.Phi, Result.Vcb, Result.Vua);
            Evaluations.Add(eqReportTensionBreakout);
            Result.Info = eqReportTensionBreakout.Info;
        }
    }
}
