/*
 * Evaluates anchor steel strength in tension for the anchor and, when present, an insert, checking
 * each against the same governing demand. StrengthTensionSteel takes the largest anchor force as
 * Nua and builds one StrengthTensionSteelElement for each defined component. It then adopts the
 * Result, Statements and Evaluations of the element with the highest utilization. Each element
 * evaluates itself in its constructor: it takes a tabulated nominal strength or computes Nsa,
 * selects φ by ductility and validates φNsa against Nua.
 */
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Conditions;
using DALRONO.TORMEREX.Logic.Geometry;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using DALRONO.TORMEREX.Logic.Standards.ACI318.Results;
using DALRONO.TORMEREX.Data.Models.Evaluations;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Strengths
{
    public class StrengthTensionSteel : TFailuremode<ConditionTensionSteel, ResultTensionSteel>
    {
        #region Properties

        public override ResultTensionSteel Result { get; set; }

        #endregion

        protected override void Evaluate()
        {
            // A fresh result, as the other failure modes start with, so an early return leaves one.
            Result = new ResultTensionSteel();
            if (Condition == null)
                return;

            if (Condition.AnchorForcePoints.Count < 1 || Condition.AnchorForcePoints.Values.Max() <= Force.Zero)
            {
                Statements.Add(new Remark
                {
                    Reference = "17.6.1",
                    Statement = "No Tensile Demand found for Steel Strength Evaluation."
                });
                return;
            }

            // The demand setup matches the pullout mode: the largest force governs, and the number
            // of force points chooses between the Nua and Nuai variables.
            var nua_tem = Condition.AnchorForcePoints.OrderByDescending(a => a.Value).First().Value;
            Result.Nua = Condition.AnchorForcePoints.Count == 1 ? ACI31819CH02.ACI_Nua : ACI31819CH02.ACI_Nuai;
            Result.Nua.Value = nua_tem;

            List<StrengthTensionSteelElement> evalElements = new List<StrengthTensionSteelElement>();
            if (Condition.Anchor != null && Condition.AnchorType != ClassifyAnchorType.None)
            {
                // The object initializer runs after the constructor, so the element has already
                // been evaluated when Reference and Title are set to empty strings.
                var evaSteelA = new StrengthTensionSteelElement(Condition.Anchor, Result.Nua)
                {
                    Reference = "",
                    Title = "",
                };
                evalElements.Add(evaSteelA);
            }
            if (Condition.Insert != null && Condition.InsertType != ClassifyInsertType.None)
            {
                var evaSteelI = new StrengthTensionSteelElement(Condition.Insert, Result.Nua)
                {
                    Reference = "",
                    Title = "",
                };

                evalElements.Add(evaSteelI);
            }


            if (evalElements.Count < 1)
            {
                Statements.Add(new Remark { Reference = "17.6.1", Statement = "No Steel Elements to Evaluate." });
                return;
            }

            // OrderByDescending is a stable sort, so when both elements have equal utilization the
            // anchor, which was added first, is chosen over the insert.
            var evaSteel = evalElements.OrderByDescending(s => s.Result.Info.Utilization).First();

            // The three members are replaced rather than merged, so only the governing element's
            // equations and statements are reported.
            Result = evaSteel.Result;
            Statements = evaSteel.Statements;
            Evaluations = evaSteel.Evaluations;

        }
    }

    public class StrengthTensionSteelElement : TFailuremode<object, ResultTensionSteel>
    {
        #region Properties

        public Data.Models.Tables.Performance.StrengthSteel Performance { get; set; }

        public override ResultTensionSteel Result { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Performance and Result, with the shared Nua, must be set before Evaluate runs, because
        /// Evaluate reads both.
        /// </summary>
        public StrengthTensionSteelElement(Data.Models.Tables.Performance.StrengthSteel performance, Variable<Force> nua)
        {
            Performance = performance;
            Result = new ResultTensionSteel { Nua = nua };
            Evaluate();
        }
        #endregion

        #region Methods

        protected override void Evaluate()
        {
            if(Performance == null)
            {
                Statements.Add(new Message { Statement = "Undefined Component Attributes" });
                return;
            }


            // A positive tabulated nominal strength takes precedence over computing Nsa from area
            // and strengths; a zero or negative value falls through to the equation.
            if (Performance.Nominal > Force.Zero)
            {
                Statements.Add(ACI31819CH17.Tensile.Steel.RemarkOnNominalSteelStrengthTension);
                Result.Nsa = ACI31819CH02.ACI_Nsa;
                Result.Nsa.Value = Performance.Nominal;
            }
            else
            {
                var equ17061b = ACI31819CH17.Tensile.Steel.ComputeNominalSteelStrengthTension(Performance.Ase, Performance.Yield, Performance.Ultimate);
                Evaluations.Add(equ17061b);
                Result.Nsa = equ17061b.Nsa;
            }

            Result.Phi = ACI31819CH17.DesignStrength.SelectReductionFactorSteel(Performance.Ductility, LoadAxis.Axial);

            var eval17051 = ACI31819CH17.DesignStrength.ValidateTensionSteelStrength(Result.Phi, Result.Nsa, Result.Nua);
            Evaluations.Add(eval17051);
            Result.Info = eval17051.Info;

            // The element marks its check as reported and publishes its own equations and
            // references through Result, which the parent then adopts whole.
            Result.Info.IsReported = true;
            Result.Equations = DisplayEquations;
            Result.References = DisplayReferences;
        }
        #endregion

    }
}
