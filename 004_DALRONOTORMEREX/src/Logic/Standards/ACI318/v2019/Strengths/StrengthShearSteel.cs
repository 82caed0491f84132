/*
 * Checks anchor steel strength in shear for the most loaded anchor. StrengthShearSteel rejects
 * missing or non-positive demand, then builds one StrengthShearSteelElement for the anchor and one
 * for the insert when each is defined. It adopts the element with the higher utilization, along
 * with that element's statements and evaluations. Each element computes its own nominal strength:
 * a tabulated value first, otherwise an equation chosen by component type. It then applies the
 * grout pad and seismic adjustments, the steel reduction factor and the check.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthShearSteel : TFailuremode<ConditionShearSteel, ResultShearSteel>
    {

        public override ResultShearSteel Result { get; set; }

        protected override void Evaluate()
        {
            Result = new ResultShearSteel();
            if (Condition is null)
                return;

            // No force points, or a largest force of zero or less, adds a remark and returns with
            // an empty Result.
            if (Condition.AnchorForcePoints.Count < 1 || Condition.AnchorForcePoints.Values.Max() <= UnitsNet.Force.Zero)
            {
                Statements.Add(new Remark(0) { Reference = "17.7.1", Statement = "No Shear Demand found for Steel Strength Evaluation." });
                return;
            }

            // Demand is the largest single anchor force; for points of 2, 7 and 4 kN it is 7 kN.
            // With more than one point, the Vuai variable is used instead of Vua.
            var vua = Condition.AnchorForcePoints.OrderByDescending(a => a.Value).First().Value;
            Result.Vua = Condition.AnchorForcePoints.Count == 1 ? ACI31819CH02.ACI_Vua : ACI31819CH02.ACI_Vuai;
            Result.Vua.Value = vua;



            //evaluate for both anchor and insert if applicable; return subgroup with the highest utilization
            //and pass the statements and of evaluations with the failuremode

            var list = new List<StrengthShearSteelElement>();
            if (Condition.Anchor != null && Condition.AnchorType != ClassifyAnchorType.None)
            {
                // Each element receives the same Vua variable and copies this mode's Reference and
                // Title.
                var anchor = new StrengthShearSteelElement(Condition.AnchorType, Condition.Anchor, Result.Vua, Condition.HasGroutPad)
                {
                    Reference = Reference,
                    Title = Title
                };
                list.Add(anchor);
            }

            if (Condition.Insert != null && Condition.InsertType != ClassifyInsertType.None)
            {
                var insert = new StrengthShearSteelElement(Condition.AnchorType, Condition.Insert, Result.Vua, Condition.HasGroutPad)
                {
                    Reference = Reference,
                    Title = Title
                };
                list.Add(insert);
            }



            // If neither anchor nor insert is defined the list is empty and the attributes are reported as undefined.
            if (list.Count < 1)
            {
                Statements.Add(new Message { Statement = "Undefined Component Attributes" });
                return;
            }
            // The element with the highest utilization wins, and its Statements and Evaluations
            // replace this mode's lists instead of being merged into them.
            var evaluated = list.OrderByDescending(s => s.Result.Info.Utilization).First();
            Result = evaluated.Result;
            Statements = evaluated.Statements;
            Evaluations = evaluated.Evaluations;
        }
    }

    /// <summary>
    /// Evaluates one steel component as soon as it is constructed, so its Result, Statements and
    /// Evaluations are ready once the constructor returns.
    /// </summary>
    public class StrengthShearSteelElement : TFailuremode<object, ResultShearSteel>
    {
        public StrengthShearSteelElement(ClassifyAnchorType component, Data.Models.Tables.Performance.StrengthSteel performance, Data.Models.Evaluations.Variable<UnitsNet.Force> vua, bool hasGP = false, bool isSeismic = false)
        {
            // Result has to exist with Vua set before Evaluate runs, because every later step
            // writes into it and the check reads Vua.
            Result = new ResultShearSteel { Vua = vua };
            Component = component;
            Performance = performance;
            HasGroutPad = hasGP;
            IsSeismic = isSeismic;
            Evaluate();
        }
        public ClassifyAnchorType Component { get; set; }

        public Data.Models.Tables.Performance.StrengthSteel Performance { get; set; }

        public bool HasGroutPad { get; set; }

        public bool IsSeismic { get; set; }
        public override ResultShearSteel Result { get; set; }
        protected override void Evaluate()
        {
            if (Performance is null)
            {
                Statements.Add(new Message { Statement = "Undefined Component Attributes" });
                return;
            }

            // A positive tabulated nominal strength takes precedence over both equations and adds
            // no Evaluation entry.
            if (Performance.Nominal > UnitsNet.Force.Zero)
            {
                Result.Vsa = ACI31819CH02.ACI_Vsa;
                Result.Vsa.Value = Performance.Nominal;
            }
            else if (Component == ClassifyAnchorType.CI_HeadedStud)
            {
                var eqVsaA = ACI31819CH17.Shear.Steel.ComputeNominalStrengthA(Performance.Ase, Performance.Yield, Performance.Ultimate);
                Evaluations.Add(eqVsaA);
                Result.Vsa = eqVsaA.Vsa;
            }
            else if (Component == ClassifyAnchorType.CI_HookedBolt ||
                     Component == ClassifyAnchorType.CI_HeadedBolt ||
                     Component == ClassifyAnchorType.PI_Adhesive)
            {
                var eqVsaB = ACI31819CH17.Shear.Steel.ComputeNominalStrengthB(Performance.Ase, Performance.Yield, Performance.Ultimate);
                Evaluations.Add(eqVsaB);
                Result.Vsa = eqVsaB.Vsa;
            }
            else
            {
                Statements.Add(new Message { Statement = "Undefined Shear Steel Strength." });
                return;
            }


            //17.7.1.2.1 : Check effect of grout pad
            if (HasGroutPad)
            {
                var eqVsaPad = ACI31819CH17.Shear.Steel.ModifyNominalStrengthForGroutPad(Result.Vsa);
                Evaluations.Add(eqVsaPad);
                Result.Vsa = eqVsaPad.Vsa;
            }

            //17.7.1.2.4 : Check adjustment for seismic (Earthquake)
            if (IsSeismic)
            {
                // The seismic value scales the current Vsa, e.g. an AlphaV of 0.6 times 20 kN
                // gives 12 kN, and it is stored in a separate seismic variable.
                var value = Performance.AlphaV * Result.Vsa.Value;
                Result.Vsa = ACI31819CH02.ACI_VsaEQ;
                Result.Vsa.Value = value;
            }

            //Reduction Strength
            Result.Phi = ACI31819CH17.DesignStrength.SelectReductionFactorSteel(Performance.Ductility, LoadAxis.Shear);
            var eqReportShearSteel = ACI31819CH17.DesignStrength.ValidateTensionSteelStrength(Result.Phi, Result.Vsa, Result.Vua);
            Evaluations.Add(eqReportShearSteel);
            Result.Info = eqReportShearSteel.Info;

            // Only elements that reach the check are marked reported and get the display equations
            // and references.
            Result.Info.IsReported = true;
            Result.Equations = DisplayEquations;
            Result.References = DisplayReferences;
        }
    }
}
