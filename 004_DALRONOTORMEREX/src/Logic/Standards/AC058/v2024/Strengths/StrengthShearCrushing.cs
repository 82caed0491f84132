/*
 * Checks anchors for crushing in shear. It takes the largest anchor shear force as the demand Vua
 * and computes the nominal crushing strength Vmc from Fpm and Ase. It then selects the crushing
 * phi and validates phi times Vmc against Vua. Both the equation and the validation are appended
 * to Evaluations, and the validation's Info becomes the reported result.
 */
using System.Linq;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using DALRONO.TORMEREX.Data.Models.Messages;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    public class StrengthShearCrushing
        : DALRONO.TORMEREX.Data.Models.Design.Reports.TFailuremode<ConditionShearCrushing, ResultShearCrushing>
    {
        public StrengthShearCrushing()
        {
            // 3.3.2.24 
            Reference = "3.3.2.24";
            Title = "Crushing Strength of Anchors in Shear";
        }

        public override ResultShearCrushing Result
        {
            get;
            set;
        }

        /// <summary>
        /// Evaluation starts from a fresh result, so a null Condition or a missing demand leaves an
        /// empty ResultShearCrushing.
        /// </summary>
        protected override void Evaluate()
        {
            Result = new ResultShearCrushing();

            if (this.Condition == null)
                return;

            // find the max applied force
            if (this.Condition.AnchorForcePoints.Count < 1 || this.Condition.AnchorForcePoints.Values.Max() <= Force.Zero)
            {
                // Reached when there are no force points or when no force is above zero; apart
                // from this remark, the result stays empty.
                Statements.Add(new Remark() { Reference = "17.7.1", Statement = "No Shear Demand found for Steel Strength Evaluation." });
                return;
            }
            // The largest force drives the check; for points of 2 kN and 5 kN, maxf is 5 kN.
            var maxf = this.Condition.AnchorForcePoints.OrderByDescending(a =>
                {
                    return a.Value;
                }).First().Value;

            // A single point uses the single-anchor Vua variable and more points use Vuai; in both
            // cases its value is then set to maxf.
            Result.Vua = this.Condition.AnchorForcePoints.Count == 1 ? ACI31819CH02.ACI_Vua : ACI31819CH02.ACI_Vuai;
            Result.Vua.Value = maxf;

            // 3.3.2.24(a): nominal crushing strength of anchor in shear, Vmc
            var equ3324 = AC5824CH03.ComputeCrushingStrength(Condition.Fpm, Condition.Ase);
            this.Evaluations.Add(equ3324);
            Result.Vmc = equ3324.Vmc;

            // 3.3.2.24(b): design crushing strength compared to factored shear applied load, Vua
            Result.Phi = AC5824CH03.SelectPhiCrush();

            var iv = AC5824CH03.ValidateShearCrushingStrength(Result.Phi, Result.Vmc, Result.Vua);
            this.Evaluations.Add(iv);
            Result.Info = iv.Info;
            Result.Info.IsReported = true;
            Result.Equations = DisplayEquations;
            Result.References = DisplayReferences;
        }
    }

}
