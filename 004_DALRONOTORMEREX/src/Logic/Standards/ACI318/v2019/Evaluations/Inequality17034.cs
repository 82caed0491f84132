/*
 * Validates a screw anchor's effective embedment for concrete breakout against three limits: a
 * fixed 1.5 in minimum, a lower bound of 5 da and an upper bound of 10 da. The constructor derives
 * the bounds from the diameter and calls Compare right away. Compare starts from a pass and lets
 * each failed limit clear Satisfied and replace Message, so the message kept is the one from the
 * last failing check.
 */
using System;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality17034:TInequality
    {
        private readonly Length HefMin;
        private readonly Length HefLower;
        private readonly Length HefUpper;

        public Inequality17034(Variable<Length> da, Variable<Length> hef)
        {
            Reference = "17.3.4";
            Da = da ;
            Hef = hef;
            // Fixed floor in inches that holds whatever the diameter; the diameter-based lower
            // bound below can be higher or lower than it.
            HefMin = Length.FromInches(1.50);
            HefLower = da.Value*5.0;
            HefUpper = da.Value*10.0;
            Compare();
        }

        //inputs
        public  Variable<Length> Da { get; set; }
        public  Variable<Length> Hef { get; set; }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[0]);
        }
        protected override void Compare()
        {
            // Starts satisfied; any of the three checks below can turn this off, and none turns it
            // back on.
            Satisfied = true;
            if (Hef.Value < HefMin)
            {
                Satisfied = false;
                Message = new Validation()
                {
                    Ignorable = false,
                    Statement = $"Screw Anchor Effective Embedment: {Hef.Value} < Effective Embedment Minimum: {HefMin} for concrete breakout analysis.",
                    Reference = Reference,
                    Code = ValidationCode.NONE,
                    Type = ValidationType.SOFT
                };
            }
            // Runs independently of the 1.5 in check, so a shallow anchor can fail both. With da =
            // 0.375 in (lower bound 1.875 in) and hef = 1.25 in, this message overwrites the 1.5
            // in one.
            if (Hef.Value < HefLower)
            {
                Satisfied = false;
                Message = new Validation()
                {
                    Ignorable = false,
                    Statement = $"Screw Anchor Effective Embedment: {Hef.Value} < Effective Embedment Minimum: {HefLower} for concrete breakout analysis.",
                    Reference = Reference,
                    Code = ValidationCode.NONE,
                    Type = ValidationType.SOFT
                };
            }
            // The upper bound is 10 da, for example 3.75 in for da = 0.375 in.
            if (Hef.Value > HefUpper)
            {
                Satisfied = false;
                Message = new Validation()
                {
                    Ignorable = false,
                    Statement = $"Screw Anchor Effective Embedment: {Hef.Value} > Effective Embedment Maximum: {HefUpper} for concrete breakout analysis.",
                    Reference = Reference,
                    Code = ValidationCode.NONE,
                    Type = ValidationType.SOFT
                };
            }
        }

        protected override string Formula(string[] s)
        {
            return string.Join($" {Symbol} ", s);
        }
    }
}
