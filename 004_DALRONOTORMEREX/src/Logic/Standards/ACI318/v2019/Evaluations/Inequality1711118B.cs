/*
 * Checks that hef is at least 2.5 times csl. The constructor assigns both lengths and then calls
 * Compare. Compare stores the ratio and, when it falls below 2.5, marks the check unsatisfied with
 * an ignorable soft validation. Formula shows ≥ or < according to Satisfied.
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
    public class Inequality1711118B : TInequality
    {
        private const double RatioMin = 2.5;
        public Variable<Length> Csl { get; set; }
        public Variable<Length> Hef { get; set; }
        public double RatioHefCsl { get; private set; }

        public Inequality1711118B(Variable<Length> hef, Variable<Length> csl)
        {
            Reference = "17.11.1.1.8b";

            Csl = csl;
            Hef = hef;

            // This has to follow the two assignments, because Compare divides Hef by Csl.
            this.Compare();
        }

        protected override void Compare()
        {
            // Length divided by Length gives a unitless ratio. For example, hef 120 mm over csl 40
            // mm gives 3.0, which passes, while over csl 60 mm it gives 2.0, which fails.
            RatioHefCsl = this.Hef.Value / this.Csl.Value;

            // Satisfied is set only to false and only here. When the ratio passes, Satisfied keeps
            // the base class value.
            if (RatioHefCsl < RatioMin)
            {
                Satisfied = false;
                Message = new Validation
                {
                    Ignorable = true,
                    Statement = $"The ratio of hef to csl is below requirement: {RatioHefCsl} < {RatioMin}",
                    Reference = "ACI 318-19 17.11.1.1.8(b)",
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.V000
                };
            }
        }

        /// <summary>
        /// Hef and Csl are converted to the same short-length unit and precision so the printed
        /// ratio matches the computed one.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Csl.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }

        protected override string Formula(string[] s)
        {
            // hef / csl against the 2.5 minimum ratio.
            return $"{s[0]} ∕ {s[1]} {(Satisfied ? "≥" : "<")} {RatioMin}";
        }
    }
}
