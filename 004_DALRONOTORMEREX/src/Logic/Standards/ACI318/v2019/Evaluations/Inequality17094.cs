/*
 * Checks that the effective embedment hef does not exceed the larger of 2/3·ha and ha − 4 in, and
 * raises a soft message on failure. The constructor derives both limits from ha into readonly
 * fields before calling Compare, which takes their maximum. DisplayWithValues shows both limits so
 * the reader can see which one is larger.
 */
using System;
using System.Runtime.ConstrainedExecution;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality17094 : TInequality
    {
        #region Field(s)

        private readonly UnitsNet.Length HefLimitA;

        private readonly UnitsNet.Length HefLimitB;

        #endregion

        #region Constructor(s)

        public Inequality17094(UnitsNet.Length ha, Variable<UnitsNet.Length> hef)
        {
            Reference = "17.9.4";
            Hef = hef;

            // Example: ha 18 in gives 12 in and 14 in, so the second limit governs. ha 9 in gives
            // 6 in and 5 in, so the first governs. The two meet at ha 12 in, where both are 8 in.
            HefLimitA = ha * 2.0 / 3.0;
            HefLimitB = ha - UnitsNet.Length.FromInches(4.00);

            Compare();
        }
        #endregion

        #region Properties

        public UnitsNet.Length Ha {get;set;}

        public Variable<UnitsNet.Length> Hef {get;set;}

        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // On a tie HefLimitB is picked, and it has the same value.
            UnitsNet.Length max = HefLimitA > HefLimitB ? HefLimitA : HefLimitB;

            // An hef exactly equal to the larger limit passes.
            if(Hef.Value > max)
            {
                Symbol = ">";
                Satisfied = false;
                Message = new()
                {
                    Statement = string.Format("Effective Embedment: {0} > effective Embedment Limit: {1} to avoid back face blowout.", Hef, max),
                    Reference = "17.9.4",
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.V000,
                    Ignorable = false,
                };
                // Returning early keeps the passing assignments below from overwriting the failure
                // state.
                return;
            }

            Satisfied = true;
            Symbol = "≤";
        }

        #endregion

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                HefLimitA.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                HefLimitB.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }

        protected override string Formula(string[] s)
        {
            // Slots: hef, 2/3·ha and ha − 4 in.
            return $"{s[0]} {Symbol} MAX[{s[1]}, {s[2]}]";
        }
    }
}
