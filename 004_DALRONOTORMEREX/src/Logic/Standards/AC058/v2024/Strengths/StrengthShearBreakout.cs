/*
 * Evaluates shear breakout once for each substrate edge that the anchor shear loads act toward,
 * and reports the edge with the highest utilization. For each Edge value it filters
 * Condition.AnchorShearPoints by the sign of the force component normal to that edge, or by a side
 * component clearly away from zero. It then copies the condition with only those points and wraps
 * the copy in a StrengthShearBreakoutEdge. The edge with the largest utilization supplies this
 * object's Result, Evaluations and Statements.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnitsNet;

using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    public class StrengthShearBreakout : TFailuremode<ConditionShearBreakout, ResultShearBreakout>
    {
        public StrengthShearBreakout() : base()
        {
            Reference = "17.7.2";
            Title = "Breakout Strength of Anchors in Shear";
        }

        /// <summary>
        /// Holds one entry for each edge with shear demand, rebuilt on each evaluation that gets
        /// past the empty checks.
        /// </summary>
        public List<StrengthShearBreakoutEdge> Strengths { get; private set; }

        public override ResultShearBreakout Result { get; set; }

        protected override void Evaluate()
        {
            Result = new ResultShearBreakout();
            if (Condition is null) { return; }

            // With no shear points the method returns before Strengths is rebuilt, so Strengths
            // keeps its earlier value.
            if (Condition.AnchorShearPoints.Count == 0) { return; }
            Strengths = new List<StrengthShearBreakoutEdge>();

            // Iterate through only edges with shear demand
            foreach (var edge in Enum.GetValues(typeof(Edge)))
            {
                Dictionary<PointXY, (Force, Force)> cond_points;

                // Each pair is the X and Y shear on an anchor; an anchor counts for an edge when
                // its normal component points toward that edge or its other component differs from
                // zero by more than 1 lbf, e.g. (500, 0) lbf is kept for XP, YP and YM but not for
                // XM.
                switch ((Edge)edge)
                {
                    case Edge.XP:
                        cond_points = Condition.AnchorShearPoints
                            .Where(a => a.Value.Item1 > Force.Zero || !a.Value.Item2.Equals(Force.Zero, Force.FromPoundsForce(1)))
                            .ToDictionary(a => a.Key, a => a.Value);
                        break;

                    case Edge.YP:
                        cond_points = Condition.AnchorShearPoints
                            .Where(a => a.Value.Item2 > Force.Zero || !a.Value.Item1.Equals(Force.Zero, Force.FromPoundsForce(1)))
                            .ToDictionary(a => a.Key, a => a.Value);
                        break;

                    case Edge.XM:
                        cond_points = Condition.AnchorShearPoints
                            .Where(a => a.Value.Item1 < Force.Zero || !a.Value.Item2.Equals(Force.Zero, Force.FromPoundsForce(1)))
                            .ToDictionary(a => a.Key, a => a.Value);
                        break;

                    case Edge.YM:
                        cond_points = Condition.AnchorShearPoints
                            .Where(a => a.Value.Item2 < Force.Zero || !a.Value.Item1.Equals(Force.Zero, Force.FromPoundsForce(1)))
                            .ToDictionary(a => a.Key, a => a.Value);
                        break;

                    case Edge.None:
                    default:
                        cond_points = new Dictionary<PointXY, (Force, Force)>();
                        break;

                }

                // create a new strength instance if there is shear demand in that edge
                if (cond_points.Count != 0)
                {
                    // The filtered points are set on a clone rather than on Condition, which the
                    // later edges still filter.
                    var new_cond = (ConditionShearBreakout)Condition.Clone();
                    new_cond.AnchorShearPoints = cond_points;

                    this.Strengths.Add(new StrengthShearBreakoutEdge()
                    {
                        Title = this.Title,
                        Reference = this.Reference,
                        Edge = (Edge)edge,
                        Condition = new_cond,
                    });
                }
            }

            // Select the highest breakout utilization
            var maxStrength = this.Strengths != null && this.Strengths.Count > 0 ?
                this.Strengths.OrderByDescending(r => r.Result.Info.Utilization).First() : null;

            // When no edge was created or the highest utilization is zero or below, a message is
            // added and Result stays empty.
            if (maxStrength == null || maxStrength.Result.Info.Utilization <= 0)
            {
                this.Statements.Add(new Message()
                {
                    Statement = $"AINT NO SHEAR BREAKOUT HUR.",
                });

                return;
            }

            // Set Resulting Report
            this.Result = maxStrength.Result;
            // These assignments replace this object's lists with the controlling edge's own, so
            // any statements added here earlier are dropped.
            this.Evaluations = maxStrength.Evaluations;
            this.Statements = maxStrength.Statements;
        }
    }
}
