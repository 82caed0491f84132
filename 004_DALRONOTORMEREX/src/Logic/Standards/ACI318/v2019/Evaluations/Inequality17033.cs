/*
 * Checks an adhesive anchor's effective embedment against a band set by the anchor diameter: at
 * least 4 and at most 20 times da. The constructor fixes both bounds from da and runs Compare at
 * once, so Satisfied, Symbol and any Message are ready as soon as the object exists.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality17033:TInequality
    {
        private readonly Length HefLower;
        private readonly Length HefUpper;


        public Inequality17033(Variable<Length> da, Variable<Length> hef)
        {
            Reference = "17.3.3";
            Hef = hef;
            Da = da;
            // Bounds are taken once from da's value as it is now. For da = 0.5 in the band is 2 in
            // to 10 in, and later changes to Da do not move it.
            HefLower = da.Value*4.0;
            HefUpper = da.Value*20.0;
            Compare();
        }

        //inputs
        public  Variable<Length> Hef { get; set; }
        public  Variable<Length> Da { get; set; }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[0]);
        }

        protected override void Compare()
        {
            // Below-band and above-band cases each set a non-ignorable SOFT message. With da ≥ 0,
            // at most one of them can apply; for example, hef = 1.5 in against a 2 in minimum hits
            // only the first.
            if (Hef.Value < HefLower)
            {
                Message = new Validation()
                {
                    Ignorable = false,
                    Statement = $"Adhesive Anchor Effective Embedment: {Hef.Value} < Effective Embedment Minimum: {HefLower} for adhesive bond analysis.",
                    Reference = Reference,
                    Code = ValidationCode.NONE,
                    Type = ValidationType.SOFT
                };
            }
            if (Hef.Value > HefUpper)
            {
                Message = new Validation()
                {
                    Ignorable = false,
                    Statement = $"Adhesive Anchor Effective Embedment: {Hef.Value} > Effective Embedment Maximum: {HefUpper} for adhesive bond analysis.",
                    Reference = Reference,
                    Code = ValidationCode.NONE,
                    Type = ValidationType.SOFT
                };
            }
            // Reached on every path, so Satisfied reflects whether the embedment lies within both bounds.
            Satisfied = Hef.Value >= HefLower && Hef.Value <= HefUpper;
            Symbol = "≤";
        }

        protected override string Formula(string[] s)
        {
            return string.Join($" {Symbol} ", s);
        }
    }
}
