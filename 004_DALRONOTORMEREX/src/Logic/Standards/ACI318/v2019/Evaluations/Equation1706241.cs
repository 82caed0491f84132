/*
 * Computes the edge-effect modification factor ψed,N for anchors in tension. When the check built
 * from camin and hef is satisfied, the factor is 1.0 under sub-clause a. Otherwise it is 0.7 +
 * 0.3·camin/(1.5·hef) under sub-clause b. The result is computed once at construction. Both
 * display methods place the check's text before the formula that the same check selects.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// Eq(17.6.2.4.1): psi_ed,N
    /// </summary>
    public class Equation1706241 : TEquation
    {
        public Variable<Length> Camin { get; set; }
        public Variable<Length> Hef { get; set; }

        private const double C0 = 0.7;
        private const double C1 = 0.3;
        private const double C2 = 1.5;

        public Variable<double> PsiEdN { get; private set; }


        public Inequality1706241 CaminCheck { get; private set; }

        public Equation1706241(Variable<Length> camin, Variable<Length> hef)
        {
            Reference = "17.6.2.4.1";

            PsiEdN = ACI318.v2019.Chapters.ACI31819CH02.ACI_PsiedN;
            PsiEdN.Value = 0.0;

            Camin = camin;
            Hef = hef;

            // Created before Evaluate, which reads its result to pick the case.
            CaminCheck = new Inequality1706241(camin, hef);

            Evaluate(UnitSystem.None);
        }


        public override string DisplayWithNotation(bool html = false)
        {
            if (html)
            {
                return Formula(new[]
                {
                    CaminCheck.DisplayWithNotation(html),
                    PsiEdN.NotationHTML,
                    Camin.NotationHTML,
                    Hef.NotationHTML,
                });
            }
            else
            {
                return Formula(new[]{
                    CaminCheck.DisplayWithNotation(),
                    PsiEdN.Notation,
                    Camin.Notation,
                    Hef.Notation,
                });
            }
        }

        /// <summary>
        /// Slot 1 is the computed factor rather than its symbol, so the value form shows a number
        /// on the left-hand side. Nothing is evaluated again here.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new[]
            {
                CaminCheck.DisplayWithValues(units, html),
                PsiEdN.Value.ToString(units.PrecisionFactor),
                Camin.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
            });
        }


        protected override void Evaluate(UnitSystem unitSystem)
        {
            if (CaminCheck.Satisfied)
            {
                PsiEdN.Reference = "17.6.2.4.1a";
                PsiEdN.Value = 1.0;
                return;
            }

            PsiEdN.Reference = "17.6.2.4.1b";
            // Example: camin 6 in and hef 6 in give 0.7 + 0.3 · 6 / 9 = 0.9.
            PsiEdN.Value = C0 + C1 * Camin.Value / (C2 * Hef.Value);
        }


        protected override string Formula(string[] s)
        {
            if (!CaminCheck.Satisfied)
            {
                // The constants print with one decimal, as 0.7, 0.3 and 1.5, around the camin and
                // hef slots.
                return string.Format("{0}{1} = {2:F1} + {3:F1} ∙ {4} ∕ ({5:F1} ∙ {6})", s[0], s[1], C0, C1, s[2], C2, s[3]);
            }
            else
            {
                return s[0] + s[1] + " = 1.0";
            }
        }
    }
}
