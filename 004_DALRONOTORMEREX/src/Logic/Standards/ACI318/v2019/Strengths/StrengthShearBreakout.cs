/*
 * Checks concrete breakout under shear by splitting one anchor-group condition into a separate
 * check for each loaded edge direction, then reporting the governing one. Evaluate resets its
 * state, returns early when there is nothing to check or breakout may be ignored, and builds one
 * StrengthShearBreakoutEdge per direction that has anchors. The edge with the highest utilization
 * then supplies this check's result, evaluations and statements.
 */
using System;
using System.Linq;
using UnitsNet;

using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Logic.Geometry;
namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthShearBreakout : Data.Models.Design.Reports.TFailuremode<ConditionShearBreakout, ResultShearBreakout>
    {
        public override ResultShearBreakout Result { get; set; }
        public System.Collections.Generic.List<StrengthShearBreakoutEdge> Strengths { get; private set; } = new System.Collections.Generic.List<StrengthShearBreakoutEdge>();


        /// <summary>
        /// Result and Strengths are reset first, so a repeated call never keeps edges or results
        /// from an earlier run, and each early return leaves an empty Result.
        /// </summary>
        protected override void Evaluate()
        {
            Result = new ResultShearBreakout();
            Strengths.Clear();
            if (Condition == null)
                return;
            if (Condition.AnchorShearPoints.Count == 0)
                return;
            // Both tests must hold for the check to be skipped; if either fails, every edge is
            // still evaluated.
            if (ACI31819CH17.DesignStrength.IgnoreBreakoutStrengthPermitted(Condition.AnchorGroup) &&
                ACI31819CH17.DesignStrength.IgnoreBreakoutStrengthShear())
                return;


            // Edge.None, and any value not named below, gets an empty point set and so adds no
            // edge check.
            foreach (Edge edge in Enum.GetValues(typeof(Edge)))
            {
                System.Collections.Generic.Dictionary<PointXY, (Force forceX, Force forceY)> points;

                switch (edge)
                {
                    case Edge.XP:
                        // An anchor joins an edge when its force pushes toward that edge, or when
                        // its perpendicular force is more than 1 lbf from zero. For example,
                        // forceX = -3 lbf and forceY = 0.5 lbf gives XM and YP, plus YM through
                        // its X force, but not XP.
                        points = Condition.AnchorShearPoints.Where(a => a.Value.forceX > Force.Zero || !a.Value.forceY.Equals(Force.Zero, Force.FromPoundsForce(1))).ToDictionary(a => a.Key, a => a.Value);
                        break;
                    case Edge.YP:
                        points = Condition.AnchorShearPoints.Where(a => a.Value.forceY > Force.Zero || !a.Value.forceX.Equals(Force.Zero, Force.FromPoundsForce(1))).ToDictionary(a => a.Key, a => a.Value);
                        break;
                    case Edge.XM:
                        points = Condition.AnchorShearPoints.Where(a => a.Value.forceX < Force.Zero || !a.Value.forceY.Equals(Force.Zero, Force.FromPoundsForce(1))).ToDictionary(a => a.Key, a => a.Value);
                        break;
                    case Edge.YM:
                        points = Condition.AnchorShearPoints.Where(a => a.Value.forceY < Force.Zero || !a.Value.forceX.Equals(Force.Zero, Force.FromPoundsForce(1))).ToDictionary(a => a.Key, a => a.Value);
                        break;
                    case Edge.None:
                    default:
                        points = new System.Collections.Generic.Dictionary<PointXY, (Force forceX, Force forceY)>();
                        break;
                }

                // Each edge check gets its own clone of the condition, carrying only that edge's
                // filtered anchors.
                if (points.Count != 0)
                {
                    var condition = (ConditionShearBreakout)Condition.Clone();
                    condition.AnchorShearPoints = points;

                    Strengths.Add(new StrengthShearBreakoutEdge()
                    {
                        Title = "",
                        Reference = "",
                        Edge = edge,
                        Condition = condition
                    });
                }
            }

            // Picks the edge with the highest utilization; its result, evaluations and statements
            // become this check's own. If no edge collected any points, for example when every
            // anchor carries zero shear in both directions, Result stays as the empty one.
            var strengthEdge = Strengths.OrderByDescending(r => r.Result.Info.Utilization).FirstOrDefault();
            if (strengthEdge == null)
                return;

            Result = strengthEdge.Result;
            Evaluations = strengthEdge.Evaluations;
            Statements = strengthEdge.Statements;
            // Records which case and edge governed, so the report shows where the chosen result
            // came from.
            Statements.Add(new Data.Models.Messages.Message { Statement = $"Case: {(int)strengthEdge.Result.Case} Edge: {strengthEdge.Result.Edge}" });

            return;
        }
    }
}
