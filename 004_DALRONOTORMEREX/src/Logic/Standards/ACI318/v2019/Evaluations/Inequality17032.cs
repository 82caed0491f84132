/*
 * Checks that the anchor diameter da does not exceed 4 in. It sets Satisfied and the symbol and,
 * on failure, a soft validation message that is not ignorable. Compare runs once in the
 * constructor. UnitsNet compares lengths across units, so a diameter given in mm is tested against
 * the same 4 in limit.
 */
using UnitsNet;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;
using DALRONO.TORMEREX.Data.Models.Messages;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// 17.3.2 — Anchor diameter for breakout design
    /// </summary>
    public class Inequality17032 : TInequality
    {
        private readonly Length daMax = Length.FromInches(4.0);

        public Variable<Length> Da { get; set; }

        public Inequality17032(Variable<Length> da)
        {
            Reference = "17.3.2";
            Da = da;
            Compare();
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false) 
        {
            // Passes da and then the limit, matching s[0] and s[1] in Formula.
            return Formula(
                Da.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                daMax.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength));
        }


        protected override void Compare()
        {
            // Only a strictly greater value fails, so da of exactly 4 in passes with ≤. For
            // example, 100 mm (≈3.94 in) passes and 102 mm (≈4.02 in) fails.
            if (Da.Value > daMax)
            {
                Symbol = ">";
                Satisfied = false;
                Message = new Validation
                {
                    Ignorable = false,
                    Statement = string.Format("Anchor Diameter: {0} > Anchor Diameter Maximum: {1} for concrete breakout analysis.", Da, daMax),
                    Reference = this.Reference,
                    Code = ValidationCode.NONE,
                    Type = ValidationType.SOFT
                };
            }
            else
            {
                Satisfied = true;
                Symbol = "≤";
            }
        }

    
        protected override string Formula(string[] s)
        {
            return s[0] + " " + Symbol + " " + s[1];
        }
    } // End of Class File
}
