/*
 * Checks concrete breakout of anchors in tension by splitting the anchors with positive force into
 * spatial groups and evaluating each group separately. Each group is evaluated on a cloned
 * condition. The group with the highest utilization supplies the reported result, statements and
 * evaluations.
 */
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using DALRONO.TORMEREX.Data.Models.Tables.Performance;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;
using DALRONO.TORMEREX.Data.Models;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    public class StrengthTensionBreakout : TFailuremode<ConditionTensionBreakout, ResultTensionBreakout>
    {
        public StrengthTensionBreakout()
        {
            Reference = "17.6.2";
            Title = "Breakout Strength of Anchors in Tension, Nmb";
        }

        public override ResultTensionBreakout Result { get; set; }

        protected override void Evaluate()
        {

            Result = new ResultTensionBreakout();

            if (Condition == null) return;

            // A null or empty force map ends the check with a remark.
            if (Condition.AnchorForcePoints == null || Condition.AnchorForcePoints.Count < 1)
            {
                Statements.Add(new Remark { Reference = "17.6.2", Statement = "No Tensile Demand found for Breakout Strength Evaluation." });
                return;
            }

            // Only anchors with force strictly above zero take part in grouping.
            var estimatedAnchors = Condition.AnchorForcePoints.Where(p => p.Value > Force.Zero).Select(p => p.Key).ToList();

            // The grouping distance passed to GroupPoints is three times the effective embedment.
            // For example, an hef of 100 gives 300.
            var estimatedGroups = Spatial.GroupPoints(estimatedAnchors, 3.0 * Condition.Heff);

            var anchorGroups = new List<Dictionary<PointXY, Force>>();
            foreach (var g in estimatedGroups)
            {
                var group = new Dictionary<PointXY, Force>();
                foreach (var p in g)
                {
                    // The force is looked up in the original map, where every grouped point exists
                    // because the points were drawn from its keys.
                    group.Add(p, Condition.AnchorForcePoints[p]);
                }
                anchorGroups.Add(group);
            }

            var candidates = new List<StrengthTensionBreakoutGroup>();
            var count = 0;

            foreach (var group in anchorGroups)
            {
                count++;
                // Each candidate evaluates on its own clone that holds only its group's anchors.
                var newCondition = (ConditionTensionBreakout)Condition.Clone();
                newCondition.AnchorForcePoints = group;
                candidates.Add(new StrengthTensionBreakoutGroup { Title = string.Format("Group: {0}", count), Reference = "", Condition = newCondition });
            }

            // The group with the largest utilization controls. If no groups were formed,
            // controlling stays null and the check ends with a message.
            var controlling = (candidates != null && candidates.Count > 0) ? candidates.OrderByDescending(r => r.Result.Info.Utilization).First() : null;
            if (controlling is null || controlling.Result.Info.Utilization <= 0)
            {
                Statements.Add(new Message { Statement = "AINT NO BREAKOUT HUR." });
                return;
            }

            Statements.Add(Data.Models.Messages.MessageBuilder.StateIncludedAnchors(Condition.AnchorForcePoints.Keys, controlling.Condition.AnchorForcePoints.Keys));

            Result = controlling.Result;
            Statements = controlling.Statements;
            Evaluations = controlling.Evaluations;
        }
    }
}
