/*
 * Checks that eh lies between 3 and 4.5 times the anchor diameter da, inclusive. The constructor
 * fixes both bounds from da and runs Compare, which sets Satisfied, the symbol and a status code.
 * Outside the range, Compare also sets an ignorable SOFT message coded VMIN or VMAX. Formula reads
 * the status to print either the one violated bound or the full lower ≤ eh ≤ upper chain.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality1706322 : TInequality
    {
        public Variable<Length> Da { get; set; }
        public Variable<Length> Eh { get; set; }
        
        private int Status;
        private const double CLB = 3.0;
        private const double CUB = 4.5;
        private readonly Length LowerBound;
        private readonly Length UpperBound;

        public Inequality1706322(Variable<Length> da, Variable<Length> eh)
        {
            Reference = "17.6.3.2.2b";
            Da = da;
            Eh = eh;
            // Bounds are fixed here from da's current value; da = 0.5 in gives 1.5 in to 2.25 in.
            LowerBound = CLB * da.Value;  
            UpperBound = CUB * da.Value;
            Compare();
        }

        protected override void Compare()
        {
            // The message carries its own reference string, the same text as the class Reference.
            if (Eh.Value < LowerBound)
            {
                Satisfied = false;
                Symbol = "<";
                Status = -1;
                Message = new Validation()
                {
                    Ignorable = true,
                    Reference = "17.6.3.2.2b",
                    Statement = "Value Below Minimum Limit, Increase Value",
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.VMIN
                };
            }
            else if (Eh.Value > UpperBound)
            {
                // Above the range, for example eh = 2.5 in with da = 0.5 in, the status is 1 and
                // the message is VMAX.
                Satisfied = false;
                Symbol = ">";
                Status = 1;
                Message = new Validation()
                {
                    Ignorable = true,
                    Reference = "17.6.3.2.2b",
                    Statement = "Value Exceeds Maximum Limit, Reduce Value",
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

        /// <summary>
        /// vars holds lower bound, eh and upper bound. Status -1 prints eh &lt; lower, status 1
        /// prints eh &gt; upper, and 0 prints the chain with ≤ on both sides.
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
                Eh.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                UpperBound.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }
    }
}
