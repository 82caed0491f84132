/*
 * Checks tension and shear interaction as (Nua/Nn)^σ + (Vua/Vn)^σ ≤ 1. The constructor stores the
 * four forces, sets σ, builds an InequalityR1708B that range-checks the same σ, and then runs
 * Compare. The outcome of the σ range check does not feed into the interaction result.
 * GetDisplayBlockHTML renders the σ range block first and then this check, and it threads the
 * block index through both.
 */
using DALRONO.TORMEREX.Data.Models.Design.Reports;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System;
using System.Runtime.CompilerServices;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class InequalityR1708 : TInequality
    {
        private const double InteractionLimit = 1;

        public double Interaction { get; private set; }
        public Variable<double> Sigma { get; set; }
        public Variable<Force> Nn { get; set; }
        public Variable<Force> Nua { get; set; }
        public Variable<Force> Vn { get; set; }
        public Variable<Force> Vua { get; set; }
        public InequalityR1708B SigmaRange { get; set; }

        public InequalityR1708(Variable<Force> nn, Variable<Force> nua, Variable<Force> vn, Variable<Force> vua, double sigma = 5.0 / 3.0)
        {
            Reference = "R17.8";

            Nn = nn;
            Nua = nua;

            Vn = vn;
            Vua = vua;

            // Sigma takes the notation from ACI31819CH02.ACI_sigma, and its Value is then
            // overwritten with the exponent passed in.
            Sigma = ACI31819CH02.ACI_sigma;
            Sigma.Value = sigma;

            SigmaRange = new InequalityR1708B(sigma);

            // Compare has to run after the forces and σ are set, because it reads all five.
            Compare();

            DisplayArray = [Nua, Nn, Vua, Vn, Sigma];
        }

        protected override void Compare()
        {
            // Both nominal strengths must be positive, or the interaction is taken as 0, which
            // passes. For example, Nua/Nn = 0.6 and Vua/Vn = 0.5 with σ = 5/3 give 0.427 + 0.315 ≈
            // 0.74, which is ≤ 1 and passes.
            Interaction = Nn.Value > Force.Zero && Vn.Value > Force.Zero ?
                Math.Pow(Nua.Value / Nn.Value, Sigma.Value) + Math.Pow(Vua.Value / Vn.Value, Sigma.Value)
                : 0;

            if (Interaction <= InteractionLimit)
            {
                Symbol = "≤";
                Satisfied = true;
            }
            else
            {
                Symbol = ">";
                Satisfied = false;
                // Unlike the σ range check, this validation is hard and cannot be ignored.
                Message = new Validation
                {
                    Ignorable = false,
                    Reference = "R17.8",
                    Statement = "Tension and Shear Interaction effects exceed limit, reduce utilization of tension or shear.",
                    Code = ValidationCode.UTIL,
                    Type = ValidationType.HARD
                };
            }
        }
        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            // In HTML the exponent is shown as a superscript, and in plain text it is written
            // after a caret.
            var sigma = Sigma.Value.ToString(TDesignUnits.PrecisionExponent);

            var B = new[]
            {
                Nua.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                    Nn  .Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                    Vua .Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                    Vn  .Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                    html ? $"<sup>{sigma}</sup>" : "^" + sigma
            };

            return Formula(B);
        }
        protected override string Formula(string[] s)
        {
            return $"({s[0]} / {s[1]}){s[4]} + ({s[2]} / {s[3]}){s[4]} {Symbol} {InteractionLimit:F1}";
        }

        public override (string, string) GetDisplayBlockHTML(TDesignUnits units, int index, out int next)
        {
            // The σ range block comes first and returns the next free index, which the base block
            // then starts from. The caller gets back the index that follows both blocks.
            var (s1, h1) = this.SigmaRange.GetDisplayBlockHTML(units, index, out index);
            var (s0, h0) = base.GetDisplayBlockHTML(units, index, out index);

            next = index;
            return (s1 + s0, h1 + h0);
        }
    }
}
