/*
 * Computes the shear breakout check against one member edge. Evaluate measures the anchor group's
 * distances to that edge and to the two sides perpendicular to it. From welding, a forced flag and
 * the anchor layout it picks which cases apply, and it builds a StrengthShearBreakoutEdgeCase for
 * each. Each case builder selects the critical row of anchors, finds the largest gap between
 * neighbouring anchors along the edge, and packs the distances and that row into a
 * ConditionShearBreakoutCase. The case with the highest utilization then supplies this failure
 * mode's Result, Evaluations and Statements. Edge and Condition must be set before Evaluate runs,
 * because every builder reads them.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.ACI31819CH17.Shear.Breakout;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthShearBreakoutEdge : TFailuremode<ConditionShearBreakout, ResultShearBreakout>
    {
        /// <summary>
        /// Rebuilt on each Evaluate: one entry for a welded fixture or for Case 3, otherwise two
        /// entries, Case 1 then Case 2.
        /// </summary>
        public List<StrengthShearBreakoutEdgeCase> Cases { get; private set; } = new List<StrengthShearBreakoutEdgeCase>();
        /// <summary>
        /// Selects the side being checked; the distances below put XP and XM at Member.XMax and
        /// XMin, and YP and YM at YMax and YMin.
        /// </summary>
        public Edge Edge { get; set; }
        public override ResultShearBreakout Result { get; set; }

        /// <summary>
        /// Clears Result and Cases first, so stale cases never mix into a new run; when Condition
        /// is null the method stops there, and Evaluations and Statements keep whatever they held
        /// before.
        /// </summary>
        protected override void Evaluate()
        {
            // Reset
            Result = new ResultShearBreakout();
            Cases.Clear();

            // Confirm Conditions exist
            if (Condition == null) { return; }

            // ca11 is the edge distance of the anchor nearest the edge and c2 that of the farthest
            // anchor; c3 and c4 are the group's distances to the two sides that meet the chosen
            // edge.
            var ca11 = new Length();
            var c2 = new Length();
            var c3 = new Length();
            var c4 = new Length();
            var conditionB = false;
            switch (Edge)
            {
                case Edge.XP:
                    // Example for XP with Member.XMax = 20 in and anchors at X = 14 and 17: ca11 =
                    // 20 - 17 = 3 in and c2 = 20 - 14 = 6 in.
                    ca11 = Condition.Member.XMax - Condition.AnchorShearPoints.Select(a => a.Key.X).Max();
                    c2 = Condition.Member.XMax - Condition.AnchorShearPoints.Select(a => a.Key.X).Min();
                    c3 = Condition.Member.YMax - Condition.AnchorShearPoints.Select(a => a.Key.Y).Max();
                    c4 = Condition.AnchorShearPoints.Select(a => a.Key.Y).Min() - Condition.Member.YMin;
                    // True when some anchor's edge distance lies strictly between ca11 and 2*ca11;
                    // with ca11 = 3 in, an anchor 5 in from the edge sets it, but one at exactly 6
                    // in or farther does not.
                    conditionB = Condition.AnchorShearPoints.Keys.Any(a => Condition.Member.XMax - a.X > ca11 && Condition.Member.XMax - a.X < 2d * ca11);
                    break;
                case Edge.YP:
                    ca11 = Condition.Member.YMax - Condition.AnchorShearPoints.Select(a => a.Key.Y).Max();
                    c2 = Condition.Member.YMax - Condition.AnchorShearPoints.Select(a => a.Key.Y).Min();
                    // For YP, c3 runs to the XMin side and c4 to the XMax side; each branch pairs
                    // the sides its own way, so CatwoA and CatwoB do not always mean the same
                    // physical side.
                    c3 = Condition.AnchorShearPoints.Select(a => a.Key.X).Min() - Condition.Member.XMin;
                    c4 = Condition.Member.XMax - Condition.AnchorShearPoints.Select(a => a.Key.X).Max();
                    conditionB = Condition.AnchorShearPoints.Keys.Any(a => Condition.Member.YMax - a.Y > ca11 && Condition.Member.YMax - a.Y < 2d * ca11);
                    break;
                case Edge.XM:
                    ca11 = Condition.AnchorShearPoints.Select(a => a.Key.X).Min() - Condition.Member.XMin;
                    c2 = Condition.AnchorShearPoints.Select(a => a.Key.X).Max() - Condition.Member.XMin;
                    c3 = Condition.AnchorShearPoints.Select(a => a.Key.Y).Min() - Condition.Member.YMin;
                    c4 = Condition.Member.YMax - Condition.AnchorShearPoints.Select(a => a.Key.Y).Max();
                    conditionB = Condition.AnchorShearPoints.Keys.Any(a => a.X - Condition.Member.XMin > ca11 && a.X - Condition.Member.XMin < 2d * ca11);
                    break;
                case Edge.YM:
                    ca11 = Condition.AnchorShearPoints.Select(a => a.Key.Y).Min() - Condition.Member.YMin;
                    c2 = Condition.AnchorShearPoints.Select(a => a.Key.Y).Max() - Condition.Member.YMin;
                    c3 = Condition.Member.XMax - Condition.AnchorShearPoints.Select(a => a.Key.X).Max();
                    c4 = Condition.AnchorShearPoints.Select(a => a.Key.X).Min() - Condition.Member.XMin;
                    conditionB = Condition.AnchorShearPoints.Keys.Any(a => a.Y - Condition.Member.YMin > ca11 && a.Y - Condition.Member.YMin < 2d * ca11);
                    break;
                case Edge.None:
                default:
                    ca11 = Length.Zero;
                    c2 = Length.Zero;
                    c3 = Length.Zero;
                    c4 = Length.Zero;
                    // With all distances zero, setting conditionB sends Edge.None to Case 3 unless
                    // the fixture is welded.
                    conditionB = true;
                    break;
            }
            // Welding overrides ForceCaseThree and conditionB and yields Case 2 alone; every
            // branch adds at least one case, so First below always finds an element.
            if (Condition.FixtureWeldToAnchorage)
            {
                Cases.Add(EvaluateCase2(c2, c3, c4));
            }
            else if (Condition.ForceCaseThree || conditionB)
            {
                Cases.Add(EvaluateCase3(ca11, c3, c4));
            }
            else
            {
                Cases.Add(EvaluateCase1(ca11, c3, c4));
                Cases.Add(EvaluateCase2(c2, c3, c4));
            }

            //Determine Governing Case
            var govCase = Cases.OrderByDescending(r => r.Result.Info.Utilization).First();
            // OrderByDescending is stable, so when utilizations tie the case added first, Case 1
            // ahead of Case 2, governs.
            Result = govCase.Result;
            Evaluations = govCase.Evaluations;
            Statements = govCase.Statements;
        }
        /// <summary>
        /// Keeps anchors no farther than ca1 + tol from the active edge, so anchors slightly behind
        /// the nearest one count as the same row. Example: ca1 = 3 in and tol = 0.5 in keep every
        /// anchor within 3.5 in of the edge. Returns a new dictionary with the original point keys
        /// and force pairs; Edge.None gives an empty one.
        /// </summary>
        private Dictionary<DALRONO.TORMEREX.Logic.Geometry.PointXY, (Force force_x, Force force_y)> SelectCriticalRowFront(
    Edge activeEdge,
    Boundry edges,
    Length ca1,
    Length tol)
        {
            Length offset = ca1 + tol;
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
                    return new Dictionary<DALRONO.TORMEREX.Logic.Geometry.PointXY, (Force, Force)>();
            }
        }

        /// <summary>
        /// Keeps anchors at least ca1 - tol from the active edge. Case 2 passes the farthest
        /// anchor's distance c2, so c2 = 6 in with tol = 0.5 in keeps the anchors 5.5 in or more
        /// from the edge.
        /// </summary>
        private Dictionary<DALRONO.TORMEREX.Logic.Geometry.PointXY, (Force force_x, Force force_y)> SelectCriticalRowBack(
            Edge activeEdge,
            Boundry edges,
            Length ca1,
            Length tol)
        {
            Length offset = ca1 - tol;
            switch (activeEdge)
            {
                case Edge.XP:
                    return Condition.AnchorShearPoints
                        .Where(a => edges.XMax - a.Key.X >= offset)
                        .ToDictionary(a => a.Key, a => a.Value);
                case Edge.YP:
                    return Condition.AnchorShearPoints
                        .Where(a => edges.YMax - a.Key.Y >= offset)
                        .ToDictionary(a => a.Key, a => a.Value);
                case Edge.XM:
                    return Condition.AnchorShearPoints
                        .Where(a => a.Key.X - edges.XMin >= offset)
                        .ToDictionary(a => a.Key, a => a.Value);
                case Edge.YM:
                    return Condition.AnchorShearPoints
                        .Where(a => a.Key.Y - edges.YMin >= offset)
                        .ToDictionary(a => a.Key, a => a.Value);
                case Edge.None:
                default:
                    return new Dictionary<DALRONO.TORMEREX.Logic.Geometry.PointXY, (Force, Force)>();
            }
        }

        /// <summary>
        /// Case 1 takes the row nearest the edge, with ca11 as its edge distance and the nominal
        /// anchor diameter as the row tolerance.
        /// </summary>
        private StrengthShearBreakoutEdgeCase EvaluateCase1(Length ca11, Length ca2a, Length ca2b)
        {
            //Select Critical Row
            var anchorRowFront = SelectCriticalRowFront(Edge, Condition.Member, ca11, Condition.DiameterNominal);

            //Order by distance
            var anchorPositions = new List<Length>();
            // Uses the coordinate that runs along the edge, Y for X edges and X for Y edges,
            // sorted high to low by inches so each neighbour difference below is non-negative.
            switch (Edge)
            {
                case Edge.XP:
                case Edge.XM:
                    anchorPositions = anchorRowFront.Select(a => a.Key.Y).OrderByDescending(a => a.Inches).ToList();
                    break;
                case Edge.YP:
                case Edge.YM:
                    anchorPositions = anchorRowFront.Select(a => a.Key.X).OrderByDescending(a => a.Inches).ToList();
                    break;
                case Edge.None:
                default:
                    anchorPositions = new List<Length>();
                    break;
            }

            //Evaluate Max S
            var s = Length.Zero;
            var arrs = new List<Length>();
            // Each neighbour gap is capped at 3*ca11 and s is the largest capped gap. Example:
            // positions 10, 6 and 0 in with ca11 = 1.5 in give gaps 4 and 6, capped to 4 and 4.5,
            // so s = 4.5 in.
            var maxArr = 3 * ca11;
            // With zero or one anchor in the row there is no gap, and s stays zero.
            if (anchorPositions.Count > 1)
            {
                for (int i = 0; i < anchorPositions.Count - 1; i++)
                {
                    var arr = anchorPositions[i] - anchorPositions[i + 1];
                    arrs.Add(arr <= maxArr ? arr : maxArr);
                }
                s = arrs.Max();
            }

            // Each ACI31819CH02 notation getter hands out a new variable, so the values are set on
            // locals that the condition below takes.
            var caOne = ACI31819CH02.ACI_ca1; caOne.Value = ca11;
            var caTwoA = ACI31819CH02.ACI_ca2; caTwoA.Value = ca2a;
            var caTwoB = ACI31819CH02.ACI_ca2; caTwoB.Value = ca2b;
            var spacingMax = ACI31819CH02.ACI_s; spacingMax.Value = s;

            // Copies the shared member, anchor and concrete inputs from Condition, but
            // AnchorShearPoints holds only the selected row, not the whole group.
            var condition = new ConditionShearBreakoutCase()
            {
                Case = ShearBreakoutCase.Case1,
                Edge = Edge,

                AnchorGroup = Condition.AnchorGroup,
                AnchorType = Condition.AnchorType,
                ConstantStiffnessAnchor = Condition.ConstantStiffnessAnchor,
                Heff = Condition.Heff,
                DiameterNominal = Condition.DiameterNominal,
                FixtureThickness = Condition.FixtureThickness,
                Member = Condition.Member,
                MemberThickness = Condition.MemberThickness,
                Lambda = Condition.Lambda,
                ReinforcedCorners = Condition.ReinforcedCorners,
                ReinforcementLevel = Condition.ReinforcementLevel,
                ServiceLoadCracked = Condition.ServiceLoadCracked,
                Fpc = Condition.Fpc,
                FixtureWeldToAnchorage = Condition.FixtureWeldToAnchorage,
                Caone = caOne,
                CatwoA = caTwoA,
                CatwoB = caTwoB,
                SpacingMax = spacingMax,
                AnchorShearPoints = anchorRowFront,
            };

            // Only Reference, Title and Condition are set here; Evaluate afterwards reads the
            // case's Result.Info.Utilization to pick the governing case.
            return new StrengthShearBreakoutEdgeCase()
            {
                Reference = Reference,
                Title = Title,
                Condition = condition,
            };
        }

        /// <summary>
        /// Case 2 measures from the farthest anchor: ca12 is c2, and the row comes from
        /// SelectCriticalRowBack even though the local keeps the front-row name. Gaps are capped at
        /// 3*ca12, exactly as Case 1 caps them at 3*ca11.
        /// </summary>
        private StrengthShearBreakoutEdgeCase EvaluateCase2(Length ca12, Length ca2a, Length ca2b)
        {
            //Select Critical Row
            var anchorRowFront = SelectCriticalRowBack(Edge, Condition.Member, ca12, Condition.DiameterNominal);

            //Order by distance
            var anchorPositions = new List<Length>();
            switch (Edge)
            {
                case Edge.XP:
                case Edge.XM:
                    anchorPositions = anchorRowFront.Select(a => a.Key.Y).OrderByDescending(a => a.Inches).ToList();
                    break;
                case Edge.YP:
                case Edge.YM:
                    anchorPositions = anchorRowFront.Select(a => a.Key.X).OrderByDescending(a => a.Inches).ToList();
                    break;
                case Edge.None:
                default:
                    anchorPositions = new List<Length>();
                    break;
            }

            //Evaluate Max S
            var s = Length.Zero;
            var arrs = new List<Length>();
            var maxArr = 3 * ca12;
            if (anchorPositions.Count > 1)
            {
                for (int i = 0; i < anchorPositions.Count - 1; i++)
                {
                    var arr = anchorPositions[i] - anchorPositions[i + 1];
                    arrs.Add(arr <= maxArr ? arr : maxArr);
                }
                s = arrs.Max();
            }

            // The ca1 reported here is the back-row distance c2; the two ca2 values are the same
            // side distances c3 and c4 that Case 1 receives.
            var caOne = ACI31819CH02.ACI_ca1; caOne.Value = ca12;
            var caTwoA = ACI31819CH02.ACI_ca2; caTwoA.Value = ca2a;
            var caTwoB = ACI31819CH02.ACI_ca2; caTwoB.Value = ca2b;
            var spacingMax = ACI31819CH02.ACI_s; spacingMax.Value = s;

            // Apart from the Case label, the edge distance and the back-row anchor set, this
            // condition copies the same inputs as Case 1.
            var condition = new ConditionShearBreakoutCase()
            {
                Case = ShearBreakoutCase.Case2,
                Edge = Edge,

                AnchorGroup = Condition.AnchorGroup,
                AnchorType = Condition.AnchorType,
                ConstantStiffnessAnchor = Condition.ConstantStiffnessAnchor,
                Heff = Condition.Heff,
                DiameterNominal = Condition.DiameterNominal,
                FixtureThickness = Condition.FixtureThickness,
                Member = Condition.Member,
                MemberThickness = Condition.MemberThickness,
                Lambda = Condition.Lambda,
                ReinforcedCorners = Condition.ReinforcedCorners,
                ReinforcementLevel = Condition.ReinforcementLevel,
                ServiceLoadCracked = Condition.ServiceLoadCracked,
                Fpc = Condition.Fpc,
                FixtureWeldToAnchorage = Condition.FixtureWeldToAnchorage,
                Caone = caOne,
                CatwoA = caTwoA,
                CatwoB = caTwoB,
                SpacingMax = spacingMax,
                AnchorShearPoints = anchorRowFront,
            };

            return new StrengthShearBreakoutEdgeCase()
            {
                Reference = Reference,
                Title = Title,
                Condition = condition,
            };
        }

        /// <summary>
        /// Case 3 selects the same front row with the same ca11 and tolerance as Case 1, and its
        /// condition carries identical fields except Case = Case3.
        /// </summary>
        private StrengthShearBreakoutEdgeCase EvaluateCase3(Length ca11, Length ca2a, Length ca2b)
        {
            //Select Critical Row
            var anchorRow = SelectCriticalRowFront(Edge, Condition.Member, ca11, Condition.DiameterNominal);

            //Order by distance
            var anchorPositions = new List<Length>();
            switch (Edge)
            {
                case Edge.XP:
                case Edge.XM:
                    anchorPositions = anchorRow.Select(a => a.Key.Y).OrderByDescending(a => a.Inches).ToList();
                    break;
                case Edge.YP:
                case Edge.YM:
                    anchorPositions = anchorRow.Select(a => a.Key.X).OrderByDescending(a => a.Inches).ToList();
                    break;
                case Edge.None:
                default:
                    anchorPositions = new List<Length>();
                    break;
            }

            //Evaluate Max S
            var s = Length.Zero;
            var arrs = new List<Length>();
            // Same 3*ca11 cap on gaps; for Edge.None ca11 is zero and the row is empty, so s
            // remains zero.
            var maxArr = 3 * ca11;
            if (anchorPositions.Count > 1)
            {
                for (int i = 0; i < anchorPositions.Count - 1; i++)
                {
                    var arr = anchorPositions[i] - anchorPositions[i + 1];
                    arrs.Add(arr <= maxArr ? arr : maxArr);
                }
                s = arrs.Max();
            }

            var caOne = ACI31819CH02.ACI_ca1; caOne.Value = ca11;
            var caTwoA = ACI31819CH02.ACI_ca2; caTwoA.Value = ca2a;
            var caTwoB = ACI31819CH02.ACI_ca2; caTwoB.Value = ca2b;
            var spacingMax = ACI31819CH02.ACI_s; spacingMax.Value = s;

            // Field order differs from Cases 1 and 2, but the set of fields assigned is the same.
            var condition = new ConditionShearBreakoutCase()
            {
                AnchorGroup = Condition.AnchorGroup,
                AnchorType = Condition.AnchorType,
                ConstantStiffnessAnchor = Condition.ConstantStiffnessAnchor,
                Heff = Condition.Heff,
                DiameterNominal = Condition.DiameterNominal,
                FixtureThickness = Condition.FixtureThickness,
                Member = Condition.Member,
                MemberThickness = Condition.MemberThickness,
                Lambda = Condition.Lambda,
                ReinforcedCorners = Condition.ReinforcedCorners,
                ReinforcementLevel = Condition.ReinforcementLevel,
                ServiceLoadCracked = Condition.ServiceLoadCracked,
                Fpc = Condition.Fpc,
                FixtureWeldToAnchorage = Condition.FixtureWeldToAnchorage,
                Case = ShearBreakoutCase.Case3,
                Edge = Edge,
                Caone = caOne,
                CatwoA = caTwoA,
                CatwoB = caTwoB,
                SpacingMax = spacingMax,
                AnchorShearPoints = anchorRow,
            };

            return new StrengthShearBreakoutEdgeCase()
            {
                Reference = Reference,
                Title = Title,
                Condition = condition,
            };
        }
    }
}
