/*
 * Checks that the interaction exponent σ lies in the inclusive range 1 to 2. The constructor sets
 * σ and runs Compare, which sets Satisfied, the symbol, a Status of -1, 0 or 1, and an ignorable
 * soft validation naming the limit that was crossed. Formula uses Status to decide how the line is
 * laid out.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System;
using System.Runtime.CompilerServices;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class InequalityR1708B : TInequality
    {
        private int Status;
        public Variable<double> Sigma { get; set; }

        private const double SigmaMin = 1;
        private const double SigmaMax = 2;

        public InequalityR1708B(double sigma)
        {
            Reference = "R17.8";

            // Sigma takes the notation from ACI31819CH02.ACI_sigma, and its Value is then replaced
            // with the argument.
            Sigma = ACI31819CH02.ACI_sigma;
            Sigma.Value = sigma;
            Compare();
            DisplayArray = [Sigma];
        }

        protected override void Compare()
        {
            // Both bounds are inclusive, so σ = 1 and σ = 2 each pass. The default of 5/3 lies in
            // between.
            if (Sigma.Value < SigmaMin)
            {
                Satisfied = false;
                Symbol = "<";
                // Status records which side failed, so that Formula can print only the limit that
                // was broken.
                Status = -1;

                Message = new Validation
                {
                    Ignorable = true,
                    Reference = Reference,
                    Statement = $"Value Below Minimum Limit, Increase Value",
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.VMIN
                };
            }
            else if (Sigma.Value > SigmaMax)
            {
                Satisfied = false;
                Symbol = ">";
                Status = 1;

                Message = new Validation
                {
                    Ignorable = true,
                    Reference = Reference,
                    Statement = $"Value Exceeds Maximum Limit, Reduce Value",
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.VMAX
                };
            }
            else
            {
                Satisfied = true;
                Symbol = "≤";
                Status = 0;
            }
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula([
                Sigma.Value.ToString(TDesignUnits.PrecisionExponent)
                ]);
        }

        protected override string Formula(string[] s)
        {
            // For example, σ = 0.8 prints as 0.8 < 1, σ = 2.5 prints as 2.5 > 2, and a value in
            // range prints as the chain 1 ≤ σ ≤ 2 with the value in the middle.
            if (Status == -1) return $"{s[0]} {Symbol} {SigmaMin}";
            if (Status == 1) return $"{s[0]} {Symbol} {SigmaMax}";
            return $"{SigmaMin} {Symbol} {s[0]} {Symbol} {SigmaMax}";

        }
    }
}
