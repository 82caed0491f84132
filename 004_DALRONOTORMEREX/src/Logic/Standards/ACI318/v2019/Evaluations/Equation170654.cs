/*
 * Computes PsiEdNa from Camin and CNa. The constructor builds an Inequality1706541 on the same two
 * variables before evaluating, because both Evaluate and Formula branch on its Satisfied result.
 * When it is satisfied the factor is 1.0; otherwise it is 0.7 + 0.3 · Camin / CNa. Both display
 * methods put the inequality's own text first, then the factor's notation or value.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation170654 : TEquation
    {
        /// <summary>
        /// C0 and C1 are the constant and the slope of the reduced expression; Formula prints both
        /// with one decimal.
        /// </summary>
        private const double C0 = 0.7;
        private const double C1 = 0.3;

        public Variable<Length> Camin { get; set; }

        public Variable<Length> CNa { get; set; }

        public Inequality1706541 CaminCheck { get; private set; }

        public Variable<double> PsiEdNa { get; private set; }

        public Equation170654(Variable<Length> camin, Variable<Length> cna)
        {
            Reference = "17.6.5.4.1";

            Camin = camin;
            CNa = cna;

            PsiEdNa = ACI31819CH02.ACI_PsiedNa;
            PsiEdNa.Value = 0;

            CaminCheck = new Inequality1706541(camin, cna);

            Evaluate(UnitSystem.None);
        }

        public override string DisplayWithNotation(bool html = false)
        {
            // Plain and HTML modes differ only in which notation strings are fed to Formula.
            if (!html)
            {
                return Formula(new string[] { CaminCheck.DisplayWithNotation(), PsiEdNa.Notation, Camin.Notation, CNa.Notation });
            }
            else
            {
                return Formula(new string[] { CaminCheck.DisplayWithNotation(html), PsiEdNa.NotationHTML, Camin.NotationHTML, CNa.NotationHTML });
            }
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                CaminCheck.DisplayWithValues(units, html),
                PsiEdNa.Value.ToString(units.PrecisionFactor),
                Camin.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                CNa.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }

        protected override string Formula(string[] s)
        {
            if (!CaminCheck.Satisfied)
            {
                return string.Format("{0}{1} = {2:F1} + {3:F1} ∙ {4} / {5}", s[0], s[1], C0, C1, s[2], s[3]);
            }
            else
            {
                return s[0] + s[1] + " = 1.0";
            }
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Each branch also sets the factor's Reference, so the clause shown with the value
            // matches the expression that produced it.
            if (CaminCheck.Satisfied)
            {
                PsiEdNa.Reference = "17.6.5.4.1a";
                PsiEdNa.Value = 1.0;
                return;
            }

            PsiEdNa.Reference = "17.6.5.4.1b";
            // Example: Camin = 3 in and CNa = 6 in give 0.7 + 0.3 × 0.5 = 0.85.
            PsiEdNa.Value = C0 + C1 * Camin.Value / CNa.Value;
        }
    }
}
