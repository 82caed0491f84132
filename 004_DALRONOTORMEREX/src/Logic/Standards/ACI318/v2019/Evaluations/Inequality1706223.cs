/*
 * Checks that the effective embedment lies between 11 in and 25 in, inclusive. Compare, run from
 * the constructor, sets Satisfied, the symbol and a status code. The status decides which part of
 * the lower ≤ hef ≤ upper chain Formula prints; no message is raised.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality1706223 : TInequality
    {
        public Variable<Length> Hef { get; set; }
        /// <summary>
        /// -1 means below the range, 1 above it, and 0 within it.
        /// </summary>
        private int Status;
        readonly Length LowerBound =  Length.FromInches(11);
        readonly Length UpperBound = Length.FromInches(25);
        public Inequality1706223(Variable<Length> hef)
        {
            Reference = "17.6.2.2.3";
            Hef = hef;
            Compare();
        }

        protected override void Compare()
        {
            if (Hef.Value < LowerBound)
            {
                Satisfied = false;
                Symbol = "<";
                Status = -1;
            }
            else if (Hef.Value > UpperBound)
            {
                Satisfied = false;
                Symbol = ">";
                Status = 1;
            }
            else
            {
                Satisfied = true;
                Symbol = "≤";
                Status = 0;
            }
        }

        /// <summary>
        /// vars must be lower bound, hef and upper bound, in that order. hef = 8 in prints hef &lt;
        /// lower (8 &lt; 11), and hef = 30 in prints hef &gt; upper (30 &gt; 25).
        /// </summary>
        protected override string Formula(string[] vars)
        {
            if (Status == -1)
            {
                return $"{vars[1]} {Symbol} {vars[0]}";
            }
            if (Status == 1)
            {
                return $"{vars[1]} {Symbol} {vars[2]}";
            }
            return $"{vars[0]} {Symbol} {vars[1]} {Symbol} {vars[2]}";
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                LowerBound.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                UpperBound.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }
    }
}
