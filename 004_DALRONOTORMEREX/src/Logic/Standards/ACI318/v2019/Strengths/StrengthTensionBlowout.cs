/*
 * Evaluates side-face blowout once for every Edge value and reports the edge with the highest
 * utilization. For each edge it selects the anchors close enough to that edge, clones the
 * condition, and sets the edge and its perpendicular axis. It then stores a per-edge failure mode
 * in Results. If no edge has positive utilization, a message is added instead of adopting a
 * result.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using System;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthTensionBlowout : TFailuremode<ConditionTensionBlowout, ResultTensionBlowout>
    {
        public List<StrengthTensionBlowoutEdge> Results { get; private set; } = new List<StrengthTensionBlowoutEdge>();

        public override ResultTensionBlowout Result { get; set; }

        protected override void Evaluate()
        {
            // Result and Results are reset on every call, so entries from an earlier evaluation
            // never mix with the current one.
            Result = new ResultTensionBlowout();
            Results.Clear();
            if (Condition is null)
                return;


            // The loop runs over every defined Edge value as its integer, including any value
            // beyond the four sides.
            foreach (int edge in Enum.GetValues(typeof(Edge)))
            {
                //pre screen anchors
                var anchors = ACI31819CH17.Tensile.Blowout.SelectCloseEdgeAnchors(Condition.Heff, Condition.AnchorForcePoints, Condition.SubstrateBoundry, (Edge)edge);

                // Cloning gives each edge its own condition, so setting anchors, edge and axis
                // leaves the shared Condition unchanged.
                var condition = (ConditionTensionBlowout)Condition.Clone();

                condition.AnchorForcePoints = anchors;
                condition.Edge = (Edge)edge;
                // Odd enum values (XP, XM) map to axis 1 (X) and even ones to axis 2 (Y), which
                // relies on the order of the Edge values.
                condition.Perpendicular = (Axis)(edge % 2 > 0 ? 1 : 2);


                // The title shows the integer value of the edge, not its name.
                Results.Add(new StrengthTensionBlowoutEdge { Title = String.Format("Edge: {0}", edge), Reference = "", Condition = condition });
            }


            // The edge with the highest utilization is chosen; if even that is zero or less, a
            // message is added and Result stays empty.
            var evaluated = Results.OrderByDescending(r => r.Result.Info.Utilization).First();
            if (evaluated == null || evaluated.Result.Info.Utilization <= 0d)
            {
                Statements.Add(new Message { Statement = "AINT NO BLOWOUT HUR." });
                return;
            }


            // The winning edge's statements and evaluations replace this mode's own lists.
            Result = evaluated.Result;
            Statements = evaluated.Statements;
            Evaluations = evaluated.Evaluations;
        }
    }
}
