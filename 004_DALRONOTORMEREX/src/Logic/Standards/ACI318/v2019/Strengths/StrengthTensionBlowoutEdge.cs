/*
 * Checks side-face blowout of tension anchors along one substrate edge. StrengthTensionBlowoutEdge
 * measures ca1 from the edge to the anchor nearest it. It splits the anchors into groups along
 * that edge and builds one StrengthTensionBlowoutEdgeGroup per group, each with a cloned condition
 * that holds only that group's anchors. Each group turns ca1 into a single-anchor blowout
 * strength, and then into either a group strength (several anchors) or a strength reduced for a
 * perpendicular edge (one anchor). It then compares that strength with the factored demand. The
 * group with the highest utilization supplies the outer result, statements and evaluations.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;
using UnitsNet.Units;


namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths {

    public class StrengthTensionBlowoutEdge : TFailuremode<ConditionTensionBlowout, ResultTensionBlowout> {

        public override ResultTensionBlowout Result { get; set; }

        public List<StrengthTensionBlowoutEdgeGroup> Results { get; private set; } = [];

        protected override void Evaluate()
        {
            Result = new ResultTensionBlowout();
            Results.Clear();

            if (Condition == null)
                return;

            // With no anchors the result stays empty; GroupAnchors and the First call below both
            // need at least one anchor.
            if (Condition.AnchorForcePoints.Count < 1) {
                Statements.Add(new Remark(0) {
                    Reference = "No anchors meet Conditions for side-face blowout failure."
                });
                return;
            }

            List<PointXY> anchorPoints = Condition.AnchorForcePoints.Select(anch => anch.Key).ToList();

            // ca1 is the distance from the chosen edge to the anchor nearest it: for XP it is XMax
            // minus the largest anchor X, and for XM it is the smallest anchor X minus XMin.
            // Example: XMax 24 in with anchors at X 10 and 18 in gives ca1 = 6 in. Any other edge
            // value gives zero.
            Length caOne = Condition.Edge switch {
                Edge.XP => Condition.SubstrateBoundry.XMax - anchorPoints.Select(p => p.X).Max(),
                Edge.YP => Condition.SubstrateBoundry.YMax - anchorPoints.Select(p => p.Y).Max(),
                Edge.XM => anchorPoints.Select(p => p.X).Min() - Condition.SubstrateBoundry.XMin,
                Edge.YM => anchorPoints.Select(p => p.Y).Min() - Condition.SubstrateBoundry.YMin,
                _ => Length.Zero,
            };
            Result.CaOne = ACI31819CH02.ACI_ca1;
            // GroupAnchors reads this value for its spacing limit, so it must be set before the
            // loop below.
            Result.CaOne.Value = caOne;

            foreach (Dictionary<PointXY, Force> group in GroupAnchors()) {
                ConditionTensionBlowout conditionAnchorGroup = (ConditionTensionBlowout)Condition.Clone();
                conditionAnchorGroup.AnchorForcePoints = group;

                // Every group is handed the same ca1, so all groups measure blowout from the one
                // anchor nearest the edge.
                this.Results.Add(new StrengthTensionBlowoutEdgeGroup() {
                    Title = "",
                    Reference = "",
                    Result = new ResultTensionBlowout() { CaOne = this.Result.CaOne },
                    Condition = conditionAnchorGroup
                });
            }
            // Utilization alone picks the governing group; First cannot fail because an anchor
            // exists here and GroupAnchors returns at least one group.
            StrengthTensionBlowoutEdgeGroup resultStrength = this.Results.OrderByDescending(r => r.Result.Info.Utilization).First();

            this.Result = resultStrength.Result;
            this.Statements = resultStrength.Statements;
            this.Evaluations = resultStrength.Evaluations;

            this.Statements.Add(new Remark() {
                Statement = $"Edge: {resultStrength.Condition.Edge}"
            });
            // Reports which of the edge's anchors belong to the governing group.
            this.Statements.Add(MessageBuilder.StateIncludedAnchors(Condition.AnchorForcePoints.Keys, resultStrength.Condition.AnchorForcePoints.Keys));
        }

        /// <summary>
        /// Splits the anchors into runs along the edge: anchors are sorted by the coordinate
        /// parallel to the edge, and a new group starts wherever the gap to the previous anchor
        /// exceeds 6 ca1. Example: ca1 = 2 in gives a limit of 12 in; anchors at X 0, 6 and 20 in
        /// have gaps of 6 and 14 in, so the groups are {0, 6} and {20}. Groups keep the sorted
        /// order.
        /// </summary>
        private List<Dictionary<PointXY, Force>> GroupAnchors()
        {
            List<KeyValuePair<PointXY, Force>> anchorsOrdered = Condition.Perpendicular == Axis.Y ?
                Condition.AnchorForcePoints.OrderBy(a => a.Key.X).ToList() :
                Condition.AnchorForcePoints.OrderBy(a => a.Key.Y).ToList();

            List<Dictionary<PointXY, Force>> result = [];
            Dictionary<PointXY, Force> group = new() {
                { anchorsOrdered.First().Key, anchorsOrdered.First().Value }
            };

            if (anchorsOrdered.Count <= 1) {
                result.Add(group);
                return result;
            }

            Length dmax = 6 *Result.CaOne.Value;

            for (int i = 1; i < anchorsOrdered.Count; i++) {
                Length delta = Condition.Perpendicular != Axis.Y
                    ? anchorsOrdered[i].Key.Y - anchorsOrdered[i - 1].Key.Y
                    : anchorsOrdered[i].Key.X - anchorsOrdered[i - 1].Key.X;

                // A gap equal to 6 ca1 still joins the current group; because the list is sorted,
                // delta is never negative.
                if (delta <= dmax)
                    group.Add(anchorsOrdered[i].Key, anchorsOrdered[i].Value);
                else {
                    result.Add(group);
                    group = new Dictionary<PointXY, Force>() {
                        { anchorsOrdered[i].Key, anchorsOrdered[i].Value }
                    };
                }
            }

            // The last open group is added after the loop.
            result.Add(group);  
            return result;
        }

    }

    /// <summary>
    /// Blowout check for one group of anchors; its Result must already carry ca1 when it is
    /// evaluated.
    /// </summary>
    public class StrengthTensionBlowoutEdgeGroup : TFailuremode<ConditionTensionBlowout, ResultTensionBlowout> {

        public override ResultTensionBlowout Result { get; set; }

        protected override void Evaluate()
        {
            // Result is replaced below, so ca1 is saved first; a null Result leaves ca1 null.
            var caOneGroup = Result?.CaOne;
            Result = new ResultTensionBlowout();
            Result.CaOne = caOneGroup;

            if (Condition == null)
                return;

            // Result.CaOne is carried over from the Result that was set before Evaluate runs.
            Result.LambdaA = ACI31819CH17.ComputeLambdaABreakout(Condition.Lambda, Condition.AnchorType);

            Equation170641 equation170641 = ACI31819CH17.Tensile.Blowout.ComputeNominalBlowoutStrengthSingle(Result.CaOne, Condition.Abrg, Result.LambdaA, Condition.Fpc);
            Evaluations.Add(equation170641);

            Result.Nsbi = equation170641.Nsb;

            /**
             *  Assert Calculations in Group
             **/

            if (Condition.AnchorForcePoints.Count > 1) {
                // Group demand is the sum of all anchor forces; Aggregate has no seed, which works
                // because this branch has at least two anchors.
                Force anchorNua = Condition.AnchorForcePoints.Select(anch => anch.Value).Aggregate((sum, val) => sum + val);
                Result.Nua = ACI31819CH02.ACI_Nuag;
                Result.Nua.Value = anchorNua;

                // The axis picked here is the same as the one used to order anchors in
                // GroupAnchors; the width is the spread of these coordinates.
                List<Length> edgePositions = Condition.Perpendicular == Axis.Y
                    ? Condition.AnchorForcePoints.Select(anch => anch.Key.X).ToList()
                    : Condition.AnchorForcePoints.Select(anch => anch.Key.Y).ToList();

                Result.GroupWidth = ACI31819CH02.ACI_s;
                Result.GroupWidth.Value = ComputeGroupWidth(edgePositions);

                Equation170642 equation170642 = ACI31819CH17.Tensile.Blowout.ComputeNominalBlowoutStrengthGroup(Result.CaOne, Condition.Heff, Result.GroupWidth, Result.Nsbi);
                this.Evaluations.Add(equation170642);

                Result.Nsbg = equation170642.Nsbg;
                Result.Nsb = Result.Nsbg;
            } else {
                var anchor = Condition.AnchorForcePoints.First();
                PointXY anchFirst = anchor.Key;

                Result.Nua = ACI31819CH02.ACI_Nua;
                Result.Nua.Value = anchor.Value;

                Length anchSpanToEdgePerpendicular = Condition.Perpendicular == Axis.X
                    ? Condition.SubstrateBoundry.YMax - anchFirst.Y
                    : Condition.SubstrateBoundry.XMax - anchFirst.X;

                Length anchSpanToEdgePrinciple = Condition.Perpendicular == Axis.X
                    ? anchFirst.Y - Condition.SubstrateBoundry.YMin
                    : anchFirst.X - Condition.SubstrateBoundry.XMin;

                // ca2 is the smaller distance from the anchor to the two edges across the other
                // axis. Example: with Perpendicular X, YMin 0, YMax 30 in and the anchor at Y 8
                // in, the spans are 22 and 8 in, so ca2 = 8 in.
                Result.CaTwo = ACI31819CH02.ACI_ca2;
                Result.CaTwo.Value = anchSpanToEdgePerpendicular > anchSpanToEdgePrinciple
                    ? anchSpanToEdgePrinciple
                    : anchSpanToEdgePerpendicular;

                // The perpendicular-edge factor is applied only when ca2 < 3 ca1; otherwise Nsb is
                // the unmodified Nsbi.
                if (Result.CaTwo.Value < 3 * Result.CaOne.Value) {
                    Equation1706411 equation1706411 = ACI31819CH17.Tensile.Blowout.ComputeModificationFactorPerpendicularEdge(Result.CaOne, Result.CaTwo);
                    this.Evaluations.Add(equation1706411);

                    // The factor changes Nsbi in place, so the reported Nsbi already includes it.
                    Result.Nsbi.Value *= equation1706411.Factor;
                }
                Result.Nsb = Result.Nsbi;
            }

            /**
             *  Validate Results for Normal and, maybe, Seismic
             **/

            Result.Phi = ACI31819CH17.DesignStrength.SelectReductionFactorConcreteN(Condition.HasSupplementalReinforcement, Condition.AnchorGroup, ClassifyAnchorSensitivity.None);

            Inequality17051 inequality17051 = ACI31819CH17.DesignStrength.ValidateTensionPulloutStrength(Result.Phi, Result.Nsb, Result.Nua);
            this.Evaluations.Add(inequality17051);
            Result.Info = inequality17051.Info;

            if (Condition.IsSeismic) {
                Inequality1751054 inequality1751054 = ACI31819CH17.Seismic.Tensile.ValidateSeismicTensionBlowoutStrength(Result.Phi, Result.Nsb, Result.Nua);
                this.Evaluations.Add(inequality1751054);
                // Under seismic loading the seismic inequality's info replaces the normal one, so
                // its utilization is what the edge class ranks groups by.
                Result.Info = inequality1751054.Info;
            }
        }

        /// <summary>
        /// Sums the absolute gaps between consecutive positions in list order. Example: 0, 6 and 10
        /// in give 6 + 4 = 10 in, the spread of an ascending list. A single position gives zero.
        /// </summary>
        private static Length ComputeGroupWidth(List<Length> edgePositions)
        {
            Length totalWidth = Length.Zero;

            for (int i = 0; i < edgePositions.Count - 1; i++) {
                Length delta = Length.FromInches(System.Math.Abs(edgePositions[i].Inches - edgePositions[i + 1].Inches));
                totalWidth += delta;
            }

            return totalWidth;
        }

    }
}
