/*
 * Computes the concrete shear breakout strength toward one chosen member edge for a set of anchors
 * and checks it against the shear demand. Evaluate measures edge distances from the anchor
 * coordinates and the member boundary. It uses SelectCriticalRowFront to find the largest anchor
 * spacing along that edge, then passes these values through the breakout helper calculations,
 * keeping each returned record in Evaluations and its values in Result. Force sums toward and
 * along the edge give a load angle, which scales the strength, and a resultant demand. Edge and
 * Condition must both be set before evaluation, since every step reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    public class StrengthShearBreakoutEdge : TFailuremode<ConditionShearBreakout, ResultShearBreakout>
    {
        /// <summary>
        /// Every direction-dependent step below switches on this value. None, or any unlisted
        /// value, gives zero edge distances, an empty edge name, an empty critical row, zero force
        /// sums and a load angle of pi/2.
        /// </summary>
        public Edge Edge { get; set; }

        public override ResultShearBreakout Result { get; set; }

        protected override void Evaluate()
        {
            // A new result is made on every call, so a null Condition returns an empty result
            // rather than one left from an earlier run.
            Result = new ResultShearBreakout();

            if (Condition == null) { return; }

            // AC58-2.4.12.1, AC58 Table 15.2.1, ACI 318-19 Table 17.6.2.1b
            Result.LambdaA = AC5824CH03.GetLightweightMaterialFactor();

            //AC58-2.4.12.3, Figure 17.6.2.4.2, Figure 17.6.2.4.3
            Result.CaOne = ACI31819CH02.ACI_ca1;
            Result.CaTwoA = ACI31819CH02.ACI_ca2;
            Result.CaTwoB = ACI31819CH02.ACI_ca2;

            // CaOne is the distance from the chosen edge to the nearest anchor. CaTwoA and CaTwoB
            // are the distances from the outermost anchors to the two perpendicular sides. For X+
            // with XMax 30 in and anchors at X 20 and 26, CaOne is 30 - 26 = 4 in. Max and Min
            // throw when AnchorShearPoints is empty, so a real edge needs at least one anchor.
            switch (Edge)
            {
                case Edge.XP:
                    Result.CaOne.Value = (Condition.Member.XMax
                        - Condition.AnchorShearPoints.Select(a => a.Key.X).Max());
                    Result.CaTwoA.Value = (Condition.Member.YMax
                        - Condition.AnchorShearPoints.Select(a => a.Key.Y).Max());
                    Result.CaTwoB.Value = (Condition.AnchorShearPoints.Select(a => a.Key.Y).Min()
                        - Condition.Member.YMin);
                    break;
                case Edge.YP:
                    Result.CaOne.Value = (Condition.Member.YMax
                        - Condition.AnchorShearPoints.Select(a => a.Key.Y).Max());
                    Result.CaTwoA.Value = (Condition.AnchorShearPoints.Select(a => a.Key.X).Min()
                        - Condition.Member.XMin);
                    Result.CaTwoB.Value = (Condition.Member.XMax
                        - Condition.AnchorShearPoints.Select(a => a.Key.X).Max());
                    break;
                case Edge.XM:
                    Result.CaOne.Value = (Condition.AnchorShearPoints.Select(a => a.Key.X).Min()
                        - Condition.Member.XMin);
                    Result.CaTwoA.Value = (Condition.AnchorShearPoints.Select(a => a.Key.Y).Min()
                        - Condition.Member.YMin);
                    Result.CaTwoB.Value = (Condition.Member.YMax
                        - Condition.AnchorShearPoints.Select(a => a.Key.Y).Max());
                    break;
                case Edge.YM:
                    Result.CaOne.Value = (Condition.AnchorShearPoints.Select(a => a.Key.Y).Min()
                        - Condition.Member.YMin);
                    Result.CaTwoA.Value = (Condition.Member.XMax
                        - Condition.AnchorShearPoints.Select(a => a.Key.X).Max());
                    Result.CaTwoB.Value = (Condition.AnchorShearPoints.Select(a => a.Key.X).Min()
                        - Condition.Member.XMin);
                    break;
                case Edge.None:
                default:
                    Result.CaOne.Value = Length.Zero;
                    Result.CaTwoA.Value = Length.Zero;
                    Result.CaTwoB.Value = Length.Zero;
                    break;
            }

            // AC58-2.4.12.2, AC58-2.4.12.3, Appendix A2
            Result.CaseId = "Case 3";

            // The label is text only; later steps switch on Edge itself.
            switch (Edge)
            {
                case Edge.XP:
                    Result.EdgeName = "X+";
                    break;
                case Edge.YP:
                    Result.EdgeName = "Y+";
                    break;
                case Edge.XM:
                    Result.EdgeName = "X-";
                    break;
                case Edge.YM:
                    Result.EdgeName = "Y-";
                    break;
                case Edge.None:
                default:
                    Result.EdgeName = "";
                    break;
            }

            // AC58-2.4.12.3, Figure 17.6.2.4.2, Figure 17.6.2.4.3
            var criticalRows = SelectCriticalRowFront(
                Edge,
                Condition.Member,
                Result.CaOne.Value,
                Condition.DiameterNominal);

            List<Length> edgeOffsets;
            // The critical row's coordinates along the edge are sorted from largest to smallest.
            // This makes each consecutive difference a non-negative spacing between neighbours,
            // and anchors sharing a coordinate give a zero spacing.
            switch (Edge)
            {
                case Edge.XP:
                case Edge.XM:
                    edgeOffsets = [.. criticalRows
                        .Select(a => a.Key.Y)
                        .OrderByDescending(a => a.Inches)];
                    break;
                case Edge.YP:
                case Edge.YM:
                    edgeOffsets = [.. criticalRows
                        .Select(a => a.Key.X)
                        .OrderByDescending(a => a.Inches)];
                    break;
                case Edge.None:
                default:
                    edgeOffsets = [];
                    break;
            }

            List<Length> edgeDifferences = [];
            Length maxEdgeDistance = Length.Zero;

            // Each spacing is capped at three times the unmodified edge distance. The largest
            // capped spacing feeds ComputeCa1Prime, and it stays zero when the row has fewer than
            // two anchors. Example: offsets 12, 6 and 1 in with CaOne 2 in give a cap of 6 in,
            // spacings 6 and 5, and a maximum of 6 in.
            Length sFreeEdge = 3 * Result.CaOne.Value;

            if (edgeOffsets.Count > 1)
            {
                for (int i = 0; i < edgeOffsets.Count - 1; i++)
                {
                    Length edgeDifference = edgeOffsets[i] - edgeOffsets[i + 1];
                    edgeDifferences.Add(edgeDifference <= sFreeEdge ? edgeDifference : sFreeEdge);
                }

                maxEdgeDistance = edgeDifferences.Max();
            }

            // Equation 17.6.2.4.1
            Result.CaOne = ACI31819CH17
                .Shear
                .Breakout
                .ComputeCa1Prime(
                Result.CaOne.Value,
                Result.CaTwoA.Value,
                Result.CaTwoB.Value,
                Condition.MemberThickness,
                maxEdgeDistance);

            // min(Equation 17.6.2.4.2 and 17.6.2.4.3)
            Result.CaTwo = Result.CaTwoA.Value < Result.CaTwoB.Value ? Result.CaTwoA : Result.CaTwoB;

            // AC58-2.4.12.4, Table 17.6.2.6.1
            Result.Le = ACI31819CH17.Shear.Breakout.ComputeLoadBearingLength(Condition.ConstantStiffnessAnchor, Condition.Heff, Condition.DiameterNominal);

            // AC58-2.4.12.5, Equation 17.6.2.1.c
            var e1 = ACI31819CH17.Shear.Breakout.ComputeBasicConcreteBreakoutStrengthFree(Result.CaOne, Result.LambdaA, Condition.Fpm, Condition.DiameterNominal, Result.Le);
            // From ComputeCa1Prime onward, CaOne holds the modified edge distance, so the basic
            // strength, the reference area and the edge and thickness factors all use it. CaTwo is
            // the smaller of the two side distances.
            Evaluations.Add(e1);

            Result.Vb = e1.Vb;

            // AC58-2.4.12.6, Equation 17.6.2.1.2
            var e2 = ACI31819CH17.Shear.Breakout.ComputeProjectedFailureAreaRef(Result.CaOne);
            Evaluations.Add(e2);

            Result.Avmo = e2.Avco;

            // The actual projected area receives every anchor coordinate, not only the critical
            // row, together with the edge, member thickness, modified edge distance and member
            // boundary.
            Result.Avm = ACI31819CH17.Shear.Breakout.ComputeProjectedFailureAreaAct(
                [
                    .. Condition.AnchorShearPoints.Keys
                ],
                Edge,
                Condition.MemberThickness,
                Result.CaOne,
                Condition.Member
            );

            // AC58-2.4.12.7, AC58-2.4.12.8, 17.6.2.4.3, 17.6.2.4.3
            var e5 = ACI31819CH17.Shear.Breakout.ComputeModificaitonFactorBreakoutEdgeEffect(Result.CaOne, Result.CaTwo);
            Evaluations.Add(e5);

            Result.PsiEdv = e5.PsiEdV;

            // This factor depends only on whether the member is cracked at service load.
            Result.PsiMv = AC5824CH03.ChooseBreakoutCrackingFactor(Condition.IsServiceLoadCracked);

            // AC58-2.4.12.9, 17.6.2.6.3
            var e7 = ACI31819CH17.Shear.Breakout.ComputeModificationFactorBreakoutThickness(Result.CaOne, Condition.MemberThickness);
            Evaluations.Add(e7);

            Result.PsiHv = e7.PsiHv;

            // On the edge's own axis, only components pointing toward that edge are summed, for
            // example positive X forces for X+ and negative X forces for X-. On the other axis all
            // components are summed with their signs, so opposing loads cancel. These sums give
            // both the load angle and the final demand.
            Force sumXposForce = Force.Zero;
            Force sumYposForce = Force.Zero;

            switch (Edge)
            {
                case Edge.XP:
                    sumXposForce = Condition.AnchorShearPoints
                        .Where(a => a.Value.Item1 > Force.Zero)
                        .Aggregate(Force.Zero, (V, a) => V + a.Value.Item1);

                    sumYposForce = Condition.AnchorShearPoints
                        .Aggregate(Force.Zero, (V, a) => V + a.Value.Item2);
                    break;
                case Edge.YP:
                    sumXposForce = Condition.AnchorShearPoints
                        .Aggregate(Force.Zero, (V, a) => V + a.Value.Item1);

                    sumYposForce = Condition.AnchorShearPoints
                        .Where(a => a.Value.Item2 > Force.Zero)
                        .Aggregate(Force.Zero, (V, a) => V + a.Value.Item2);
                    break;
                case Edge.XM:
                    sumXposForce = Condition.AnchorShearPoints
                        .Where(a => a.Value.Item1 < Force.Zero)
                        .Aggregate(Force.Zero, (V, a) => V + a.Value.Item1);

                    sumYposForce = Condition.AnchorShearPoints
                        .Aggregate(Force.Zero, (V, a) => V + a.Value.Item2);
                    break;
                case Edge.YM:
                    sumXposForce = Condition.AnchorShearPoints
                        .Aggregate(Force.Zero, (V, a) => V + a.Value.Item1);

                    sumYposForce = Condition.AnchorShearPoints
                        .Where(a => a.Value.Item2 < Force.Zero)
                        .Aggregate(Force.Zero, (V, a) => V + a.Value.Item2);
                    break;
                default:
                    break;
            }

            // The angle is measured from the edge normal. When the sum toward the edge is within 1
            // lbf of zero, the load counts as parallel to the edge (pi/2). The strength is later
            // multiplied by sqrt(1/(cos²θ + (0.5·sinθ)²)), which is 1 at θ = 0 and 2 at pi/2.
            // Example for X+: 300 lbf toward the edge and 400 lbf along it give θ = atan(4/3) ≈
            // 0.927 rad, a factor of sqrt(1/(0.36 + 0.16)) ≈ 1.387, and a demand of sqrt(300² +
            // 400²) = 500 lbf.
            double psiEccentricAngle;
            switch (Edge)
            {
                case Edge.XP:
                case Edge.XM:
                    psiEccentricAngle = sumXposForce.Equals(Force.Zero, Force.FromPoundsForce(1))
                        ? Math.PI / 2
                        : Math.Atan(Math.Abs(sumYposForce / sumXposForce));
                    break;
                case Edge.YP:
                case Edge.YM:
                    psiEccentricAngle = sumYposForce.Equals(Force.Zero, Force.FromPoundsForce(1))
                        ? Math.PI / 2
                        : Math.Atan(Math.Abs(sumXposForce / sumYposForce));
                    break;
                default:
                    psiEccentricAngle = Math.PI / 2;
                    break;
            }

            // Exact equality matches only the branches that assign pi/2 directly. In that case the
            // edge-effect value taken from e5 is overwritten with 1 before the strength equations
            // use it.
            if (psiEccentricAngle.Equals(Math.PI / 2))
            {
                Result.PsiEdv.Value = 1;
            }

            // Equation 17.6.2.5.1c
            if (Condition.AnchorShearPoints.Count > 1)
            {
                // Equation 17.6.2.5.2a
                Result.EprimeV = ACI31819CH17.Shear.Breakout.ComputeShearEccentricity(Condition.AnchorShearPoints, Edge);

                // AC58-2.4.12.9, 17.6.2.5.3
                var e6 = ACI31819CH17.Shear.Breakout.ComputeModificationFactorBreakoutEccentricity(Result.CaOne, Result.EprimeV);
                // With more than one anchor, the eccentricity of the summed shear relative to the
                // edge reduces the strength through PsiEcv.
                Evaluations.Add(e6);

                Result.PsiEcv = e6.PsiEcV;

                // AC58-2.4.12.10, 17.6.2.1.b
                var e3 = ACI31819CH17.Shear.Breakout.ComputeNominalBreakoutStrengthGroup(Result.Avm, Result.Avmo, Result.PsiEcv, Result.PsiEdv, Result.PsiMv, Result.PsiHv, Result.Vb);
                Evaluations.Add(e3);

                Result.Vmb = e3.Vcbg;

                // In either branch only the Value of the chosen demand object is set afterward,
                // from the resultant of the summed forces.
                Result.Vua = ACI31819CH02.ACI_Vuag;
            }
            else
            {
                // Example 19 (page 75 of 282)
                // replacement for Equation 17.6.2.5.1a
                // replaced Equation 58.2.4.12.10
                // https://stackoverflow.com/a/72507960
                var e4 = ACI31819CH17.Shear.Breakout.ComputeNominalBreakoutStrengthSingle(Result.Avm, Result.Avmo, Result.PsiEdv, Result.PsiMv, Result.PsiHv, Result.Vb);
                Evaluations.Add(e4);

                // For a single anchor no eccentricity factor enters, and EprimeV and PsiEcv keep
                // whatever the new result held.
                Result.Vmb = e4.Vcb;

                Result.Vua = ACI31819CH02.ACI_Vua;
            }

            // Section 4.2 and Commentary A4.2: modify the strength to account for orientation of the shear load
            Result.Vmb.Value *= Math.Sqrt(1.0 / (Math.Pow(Math.Cos(psiEccentricAngle), 2) +
                Math.Pow(0.5 * Math.Sin(psiEccentricAngle), 2)));

            // AC58-2.4.12.11
            Result.Vua.Value = Force.FromPoundsForce(
                Math.Sqrt(
                    Math.Pow(sumXposForce.PoundsForce, 2)
                    + Math.Pow(sumYposForce.PoundsForce, 2)
                )
            );

            // AC58-2.4.10.1, Table 17.3.1.3.1
            Result.Phi = ACI31819CH17.DesignStrength.SelectReductionFactorConcreteV(false);

            // AC58-2.4.10.2, Equation 17.5.1.1.a, Inequality 17.5.1.1
            var e17052 = ACI31819CH17.DesignStrength.ValidateShearBreakoutStrength(Result.Phi, Result.Vmb, Result.Vua);
            // The check compares Phi times the orientation-scaled Vmb with the resultant Vua.
            Evaluations.Add(e17052);

            Result.Info = e17052.Info;
            // The check's Info becomes the result's Info and is flagged so that it appears in
            // reports.
            Result.Info.IsReported = true;

            Result.Equations = DisplayEquations;
            Result.References = DisplayReferences;
        }

        /// <summary>
        /// Returns the anchors whose distance to the active edge is at most ca1 + tol, meaning the
        /// nearest anchor plus any lying within tol behind it; Evaluate passes the nominal diameter
        /// as tol. Example: XMax 30 in, anchors at X 26, 25.8 and 20, ca1 4 in and tol 0.5 in give
        /// a limit of 4.5 in. The distances are 4, 4.2 and 10 in, so the first two anchors form the
        /// row. Keys stay unique because they come from an existing dictionary.
        /// </summary>
        private Dictionary<PointXY, (Force, Force)> SelectCriticalRowFront(Edge activeEdge, Boundry edges, Length ca1, Length tol)
        {
            var offset = ca1 + tol;

            switch (activeEdge)
            {
                case Edge.XP:
                    return Condition.AnchorShearPoints
                        .Where(a => edges.XMax - a.Key.X <= offset)
                        .ToDictionary(a => a.Key, a => a.Value);
                case Edge.YP:
                    return Condition.AnchorShearPoints
                        .Where(a => edges.YMax - a.Key.Y <= offset)
                        .ToDictionary(a => a.Key, a => a.Value);
                case Edge.XM:
                    return Condition.AnchorShearPoints
                        .Where(a => a.Key.X - edges.XMin <= offset)
                        .ToDictionary(a => a.Key, a => a.Value);
                case Edge.YM:
                    return Condition.AnchorShearPoints
                        .Where(a => a.Key.Y - edges.YMin <= offset)
                        .ToDictionary(a => a.Key, a => a.Value);
                case Edge.None:
                default:
                    // An unknown edge gives an empty row, which leaves the maximum spacing at
                    // zero.
                    return [];
            }
        }
    }
}
