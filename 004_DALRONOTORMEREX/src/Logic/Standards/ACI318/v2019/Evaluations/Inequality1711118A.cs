/*
 * Checks that hef is at least 2.5 times hsl. The constructor stores both lengths and then runs
 * Compare, so the result is ready as soon as the object exists. Compare records the ratio and
 * raises an ignorable soft validation when it is too low, and Formula prints either ≥ or <
 * depending on the outcome.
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
    public class Inequality1711118A : TInequality
    {
        private const double RatioMin = 2.5;
        public Variable<Length> Hsl { get; set; }
        public Variable<Length> Hef { get; set; }
        public double RatioHefHsl { get; private set; }

        public Inequality1711118A(Variable<Length> hef, Variable<Length> hsl)
        {
            Reference = "17.11.1.1.8a";

            Hef = hef;
            Hsl = hsl;

            // Compare reads Hef and Hsl, so it must run after both are assigned.
            this.Compare();
        }

        protected override void Compare()
        {
            // Dividing one Length by another gives a plain number, so the units cancel. For
            // example, 100 mm / 30 mm = 3.33, which passes, and 100 mm / 50 mm = 2.0, which fails.
            RatioHefHsl = this.Hef.Value / this.Hsl.Value;

            // Only the failing branch writes Satisfied. A passing ratio leaves Satisfied and
            // Message as the base class holds them.
            if (RatioHefHsl < RatioMin)
            {
                Satisfied = false;
                Message = new Validation
                {
                    Ignorable = true,
                    Statement = $"The ratio of hef to hsl is below requirement: {RatioHefHsl} < {RatioMin}",
                    Reference = "ACI 318-19 17.11.1.1.8(a)",
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.V000
                };
            }
        }

        /// <summary>
        /// Both lengths are converted to the short-length unit and precision before they are
        /// printed, so the two sides of the ratio always show in the same unit.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Hsl.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }

        protected override string Formula(string[] s)
        {
            // hef / hsl against the 2.5 minimum ratio.
            return $"{s[0]} ∕ {s[1]} {(Satisfied ? "≥" : "<")} {RatioMin}";
        }
    }
}
