/*
 * Checks the steel strength of anchors in shear by delegating to per-element checks. After taking
 * the largest shear force as Vua, it builds a StrengthShearSteelElement for the anchor and one for
 * the insert, each only when present and classified. Each element receives the same demand, grout
 * pad flag and seismic flag. The element with the highest utilization wins, and its Result,
 * Statements and Evaluations replace this instance's own.
 */
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Data.Models.Messages;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    //3.4.3.2(a)
    //ACI318-19 17.5.2, Shear, Steel Strength
    //Ductile Steel Element

    public class StrengthShearSteel
        : DALRONO.TORMEREX.Data.Models.Design.Reports.TFailuremode<ConditionShearSteel, ResultShearSteel>
    {
        public StrengthShearSteel()
        {
            //ACI 318-19 17.5.2
            Reference = "17.7.1";
            Title = "Steel Strength of Anchors in Shear";
        }

        public override ResultShearSteel Result
        {
            get;
            set;
        }

        protected override void Evaluate()
        {
            Result = new ResultShearSteel();

            //nothing to see here...
            if (this.Condition == null)
                return;

            // find the max applied force
            if (this.Condition.AnchorForcePoints.Count < 1 || this.Condition.AnchorForcePoints.Values.Max() <= Force.Zero)
            {
                // Reached when there are no force points or when none is above zero; the result
                // stays empty.
                Statements.Add(new Remark() { Reference = "17.7.1", Statement = "No Shear Demand found for Steel Strength Evaluation." });
                return;
            }
            var maxf = this.Condition.AnchorForcePoints.OrderByDescending(a =>
            {
                return a.Value;
            }).First().Value;

            // One force point uses the single-anchor Vua variable and more points use Vuai; either
            // one carries the maximum force.
            Result.Vua = this.Condition.AnchorForcePoints.Count == 1 ? ACI31819CH02.ACI_Vua : ACI31819CH02.ACI_Vuai;
            Result.Vua.Value = maxf;

            var results = new List<StrengthShearSteelElement>();

            if (Condition.Anchor != null && Condition.AnchorType != Data.Models.ClassifyAnchorType.None)
            {
                //ductile element
                var ea = new StrengthShearSteelElement(Condition.AnchorType, Condition.Anchor, Result.Vua, Condition.HasGroutPad, Condition.IsSeismic)
                {
                    Reference = Reference,
                    Title = Title
                };
                results.Add(ea);
            }
            if (Condition.Insert != null && Condition.InsertType != Data.Models.ClassifyInsertType.None)
            {
                //ductile element
                var ei = new StrengthShearSteelElement(Condition.AnchorType, Condition.Insert, Result.Vua, Condition.HasGroutPad, Condition.IsSeismic)
                {
                    Reference = Reference,
                    Title = Title
                };
                results.Add(ei);
            }
            // If the anchor and the insert have equal utilization, the anchor is kept, because it
            // was added first and OrderByDescending is a stable sort.
            var best = results != null && results.Count > 0 ? results.OrderByDescending(s => s.Result.Info.Utilization).First() : null;
            // With no element built, or a winning utilization of zero or less, the check ends with
            // this message and the empty result.
            if (best == null || best.Result.Info.Utilization <= 0.0)
            {
                Statements.Add(new Message() { Statement = "AINT NO SHEAR STEEL HUR."});
                return;
            }
            // The collections are replaced rather than merged, so only the winning element is
            // reported; for utilizations of 0.3 and 0.9, the 0.9 element's statements and
            // evaluations are shown.
            Result = best.Result;
            this.Statements = best.Statements;
            this.Evaluations = best.Evaluations;
        }
    }
}
