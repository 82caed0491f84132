/*
 * Tests whether the minimum edge distance camin is at least 1.5 times the effective embedment hef.
 * The constructor stores both inputs, lists them for notation display and runs Compare, which sets
 * Satisfied and the symbol without raising any message.
 */
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Data.Models.Interfaces;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality1706241 : TInequality
    {
        public Variable<UnitsNet.Length> Camin { get; set; }
        public Variable<UnitsNet.Length> Hef { get; set; }
       
        private const double C0 = 1.5;

        public Inequality1706241(Variable<UnitsNet.Length> camin,  Variable<UnitsNet.Length> hef)
        {
            Reference = "17.6.2.4.1";
            Camin = camin;
            Hef = hef;
            DisplayArray = new Collection<TNotation>()
            {
                camin,
                hef
            };
            Compare();
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new[]
            {
                Camin.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }

        protected override void Compare()
        {
            // Example: hef = 6 in requires camin ≥ 9 in, so camin = 8 in fails and shows <.
            // Equality passes.
            if (Camin.Value >= C0 * Hef.Value)
            {
                Satisfied = true;
                Symbol = "≥";
            }
            else
            {
                Satisfied = false;
                Symbol = "<";
            }
        }

        protected override string Formula(string[] s)
        {
            // The multiplier is printed with one decimal and is the same C0 used in the
            // comparison.
            return $"{s[0]} {Symbol} {C0:F1} ∙ {s[1]} ∴ ";
        }
    }
}
