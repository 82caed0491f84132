/*
 * Checks that the projected influence area ANa does not exceed the anchor count n times the
 * single-anchor area ANao. The constructor takes the count as a plain int and wraps it in the
 * chapter's n variable so it can be displayed. It then runs Compare, which sets Satisfied and the
 * symbol and adds an ignorable message on failure.
 */
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality1706511: TInequality
    {
        public Variable<Area> ANa { get; set; }
        public Variable<Area> ANao { get; set; }
        public Variable<int> AnchorCount { get; set; }
        public Inequality1706511(Variable<Area> ana, Variable<Area> anao, int count)
        {
            Reference = "17.6.5.1.1";
            ANa = ana;
            // The shared n variable supplies the notation; its value is overwritten with the count
            // passed in.
            AnchorCount = ACI31819CH02.ACI_n;
            AnchorCount.Value = count;
            ANao = anao;
            DisplayArray = new Collection<TNotation>()
            {
                ANa,
                AnchorCount,
                ANao
            };
            Compare();
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                ANa.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
                AnchorCount.Value.ToString("F0"),
                ANao.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea)
            });
        }
        protected override void Compare()
        {
            // Example: ANao = 324 in² and n = 2 allow up to 648 in², so ANa = 700 in² fails and
            // shows >. An equal area passes.
            if (ANa.Value <= AnchorCount.Value * ANao.Value)
            {
                Satisfied = true;
                Symbol = "≤";
            }
            else
            {
                Satisfied = false;
                Symbol = ">";
                Message = new Validation()
                {
                    Ignorable = true,
                    Statement = "Computed Actual Area Exceeds Limit of Maximum Area Per Anchor",
                    Reference = Reference
                };
            }
        }
        protected override string Formula(string[] s)
        {
            // The order is ANa, n, ANao, as built in DisplayWithValues, with n printed without
            // decimals.
            return $"{s[0]} {Symbol} {s[1]} ∙ {s[2]}";
        }
    }

}
