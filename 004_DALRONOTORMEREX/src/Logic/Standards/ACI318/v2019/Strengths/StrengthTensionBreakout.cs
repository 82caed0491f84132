/*
 * Finds the governing concrete breakout case in tension by splitting the loaded anchors into
 * groups and keeping the group with the highest utilisation. Evaluate returns early with a remark
 * when there is no tensile demand or when breakout may be ignored. Otherwise it clusters anchors
 * carrying positive force using 3·hef as the grouping distance, clones the condition for each
 * cluster, and wraps each clone in a StrengthTensionBreakoutGroup. The top group's Result,
 * Statements and Evaluations then replace this instance's own.
 */
using System;

using System.Collections.Generic;
using System.Linq;

using DALRONO.TORMEREX.Data.Models;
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
    public class StrengthTensionBreakout : TFailuremode<ConditionTensionBreakout, ResultTensionBreakout>
    {
        public override ResultTensionBreakout Result { get; set; }

        protected override void Evaluate()
        {
            // A fresh result is made before the null check, so Result is not null after Evaluate
            // even on the early returns.
            Result = new ResultTensionBreakout();
            if (Condition == null)
                return;

            if (Condition.AnchorForcePoints == null || Condition.AnchorForcePoints.Count < 1)
            {
                Statements.Add(new Remark(0) { Reference = "17.6.2", Statement = "No Tensile Demand found for Breakout Strength Evaluation." });
                return;
            }

            // Breakout is skipped only when both permission checks agree; the second check takes
            // no arguments.
            if (ACI31819CH17.DesignStrength.IgnoreBreakoutStrengthPermitted(Condition.AnchorGroup) && ACI31819CH17.DesignStrength.IgnoreBreakoutStrengthTension())
            {
                Statements.Add(new Remark(0) { Reference = "17.5.2.1", Statement = "Design strength of anchor reinforcement shall be used." });
                return;
            }

            Result.LambdaA = ACI31819CH17.ComputeLambdaABreakout(Condition.Lambda, Condition.AnchorType);

            //Find suggested groups of anchors
            var groupedPts = Spatial.GroupPoints(Condition.AnchorForcePoints.Where(p => p.Value > Force.Zero).Select(p => p.Key).ToList(), 3 * Condition.Heff);

            //Produce list of condition dictionaries
            var groupConditionDictionaries = new List<Dictionary<PointXY, Force>>();
            // Only anchors with force above zero are passed to GroupPoints, so unloaded or
            // compressed anchors join no group. With hef = 100 mm the grouping distance is 300 mm.
            foreach (var group in groupedPts)
            {
                var dictionary = new Dictionary<PointXY, Force>();
                foreach (var pt in group)
                {
                    // Each grouped point is looked up in the original dictionary for its force, so
                    // GroupPoints must hand back the same PointXY keys it was given.
                    dictionary.Add(pt, Condition.AnchorForcePoints[pt]);
                }
                groupConditionDictionaries.Add(dictionary);
            }

            // Check Group combinations
            var breakoutGroups = new List<StrengthTensionBreakoutGroup>();
            var groupIndex = 0;

            foreach (var anchorForcePoints in groupConditionDictionaries)
            {
                groupIndex++;
                // Each group works on its own clone, so the AnchorForcePoints set for it sits on
                // that clone rather than on this instance's Condition.
                var checkCondition = (ConditionTensionBreakout)Condition.Clone();
                checkCondition.AnchorForcePoints = anchorForcePoints;

                breakoutGroups.Add(new StrengthTensionBreakoutGroup()
                {
                    Title = $"Group: {groupIndex}",
                    Reference = "",
                    Result = Result,
                    Condition = checkCondition
                });
            }
            
            // Order by utilization
            var resultGroup = breakoutGroups.OrderByDescending(r => r.Result.Info.Utilization).FirstOrDefault();
            // If there is no group, or the highest utilisation is zero or less, a message is added
            // and Result stays as created above.
            if (resultGroup?.Result == null || resultGroup.Result.Info.Utilization <= 0)
            {
                Statements.Add(new Message { Statement = "AINT NO BREAKOUT HUR."});
                return;
            }

            // Set Information
            Statements.Add(MessageBuilder.StateIncludedAnchors(Condition.AnchorForcePoints.Keys, resultGroup.Condition.AnchorForcePoints.Keys));

            // From here on this object reports the governing group's result, statements and
            // evaluations.
            Result = resultGroup.Result;
            Statements = resultGroup.Statements;
            Evaluations = resultGroup.Evaluations;
        }
    }
}
