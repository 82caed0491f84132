/*
 * Computes the projected concrete failure area ANco of a single anchor as 9 times the square of
 * the effective embedment depth hef, and evaluates once in the constructor.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation1706214 : TEquation
    {
        private const double C0 = 9;

        #region Properties

        private Variable<double> E0 { get; set; }
        public Variable<Length> Hef { get; set; }
        public Variable<Area> Anco { get; private set; }
        #endregion

        #region Constructors

        public Equation1706214(Variable<Length> hef)
        {
            Reference = "17.6.2.1.4";
            Anco = ACI31819CH02.ACI_ANco;
            Anco.Value = Area.Zero;

            Hef = hef;

            // E0 only supplies the printed exponent; Evaluate squares Hef by multiplying it by
            // itself and never reads E0.
            E0 = ACI31819CH02.Const_Double;
            E0.Value = 2;
            E0.Notation = "^2";
            E0.NotationHTML = "<sup>2</sup>";

            DisplayArray = new Collection<TNotation>
            {
                Anco, Hef, E0
            };

            Evaluate(UnitSystem.None);
        }
        #endregion

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            string[] s = new[]
            {
                Anco.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                html ? E0.NotationHTML : E0.Notation
            };

            return Formula(s);
        }

        protected override string Formula(string[] s)
        {
            // C0 is printed with no decimals, so the text reads like 9 ∙ (4 in)², with the
            // exponent taken from s[2].
            return $"{s[0]} = {C0:F0} ∙ ({s[1]}){s[2]}";
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // For example, hef = 4 in gives ANco = 9 ∙ 16 = 144 in². Hef is the caller's object,
            // so Anco is refreshed only when Evaluate runs again after it changes.
            Anco.Value = C0 * Hef.Value * Hef.Value;
        }
    }
}
