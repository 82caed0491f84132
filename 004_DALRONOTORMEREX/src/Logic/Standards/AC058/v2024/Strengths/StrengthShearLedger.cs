/*
 * Checks a horizontal ledger in shear by comparing the shear demands in the two directions, as
 * magnitudes, against separate horizontal and vertical capacities. For each direction it selects a
 * governing capacity from Vsa, Vmb, Vmc and Vmp and turns it into a ledger capacity using Shoriz.
 * Each capacity is validated with phi fixed at 1.0 through the ACI 318-19 shear breakout check.
 * The direction with the higher utilization supplies the reported Info.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.AC058.Conditions;
using DALRONO.TORMEREX.Logic.Standards.AC058.Results;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Chapters;
using DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019;
using UnitsNet;
using UnitsNet.Units;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.v2024.Strengths
{
    /// <summary>
    /// Ledger - Shear Strength
    /// </summary>
    /// <remarks>3.3.2.25</remarks>
    public class StrengthShearLedger
        : DALRONO.TORMEREX.Data.Models.Design.Reports.TFailuremode<ConditionShearLedger, ResultShearLedger>
    {
        public StrengthShearLedger()
        {
            Reference = "3.3.2.25";
            Title = "Strength of Horizontal Ledger in Shear";
        }

        public override ResultShearLedger Result
        {
            get;
            set;
        }

        /// <summary>
        /// Evaluation starts from a fresh result, so a null Condition leaves an empty
        /// ResultShearLedger.
        /// </summary>
        protected override void Evaluate()
        {
            Result = new ResultShearLedger();

            if (this.Condition == null)
                return;

            //Demands
            var vx = this.Condition.AnchorShearPoints.Item1;
            // Only the magnitude is used; a demand of -3 kN is stored as 3 kN.
            if (vx < Force.Zero)
                vx *= -1d; //safety
            Result.VuaX = new Variable<Force>()
            {
                Notation = "Vua,x",
                NotationHTML = "<em>V<sub>ua,x</sub></em>",
                Reference = "TBD",
                Defintion = $"TBD, {ForceUnit.PoundForce}",
                Value = vx
            };

            // VuaX reads AnchorShearPoints.Item1 and VuaY reads AnchorShearPoints.Item2, so each
            // direction receives its own magnitude.
            var vy = this.Condition.AnchorShearPoints.Item2;
            if (vy < Force.Zero)
                vy *= -1d; //safety
            Result.VuaY = new Variable<Force>()
            {
                Notation = "Vua,y",
                NotationHTML = "<em>V<sub>ua,y</sub></em>",
                Reference = "TBD",
                Defintion = $"TBD, {ForceUnit.PoundForce}",
                Value = vy
            };

            //2) Determine governing shear capacity and apply shear breakout correction factor, Validated Manually.
            Result.VgovH = AC5824CH03.SelectGoverningShearCapacityHorizontal(this.Condition.Vsa, this.Condition.Vmb, this.Condition.Vmc, this.Condition.Vmp);
            // The horizontal capacity is kept both as VmbH for the check below and as an
            // evaluation for display.
            var equb1 = AC5824CH03.ComputeShearCapacityHorizontal(Result.VgovH, this.Condition.Shoriz);
            Result.VmbH = equb1.Vmb;
            this.Evaluations.Add(equb1);

            Result.VgovV = AC5824CH03.SelectGoverningShearCapacityVertical(this.Condition.Vsa, this.Condition.Vmb, this.Condition.Vmc, this.Condition.Vmp);
            // The vertical capacity follows the same steps and is stored as VmbV.
            var equb2 = AC5824CH03.ComputeShearCapacityVertical(Result.VgovV, this.Condition.Shoriz);
            Result.VmbV = equb2.Vmb;
            this.Evaluations.Add(equb2);

            //valid
            var phi = new Variable<double>()
            {
                Notation = "φ",
                NotationHTML = "<em>φ</em>",
                Value = 1d
            };
            // Because phi is 1.0, each check compares the unreduced capacity with its own
            // directional demand.
            var ivbx = ACI31819CH17.DesignStrength.ValidateShearBreakoutStrength(phi, Result.VmbH, Result.VuaX);
            this.Evaluations.Add(ivbx);
            var ivby = ACI31819CH17.DesignStrength.ValidateShearBreakoutStrength(phi, Result.VmbV, Result.VuaY);
            this.Evaluations.Add(ivby);

            // When the utilizations are equal, the vertical check's Info is kept; for 0.4
            // horizontal and 0.7 vertical, ivby is chosen.
            Result.Info = ivbx.Utilization > ivby.Utilization ? ivbx.Info : ivby.Info;

            Result.Info.IsReported = true;
            Result.Equations = DisplayEquations;
            Result.References = DisplayReferences;
        }
    }
}
