/*
 * Computes the splitting modification factor ψcp,N in three forms. Equation1706261 chooses the
 * case itself: when its edge-distance check against cac holds, the factor is 1.0. Otherwise it
 * runs a second check and uses either camin/cac or 1.5·hef/cac, and records on the factor's
 * Reference which sub-clause applied. Equation1706261A is the constant 1.0 case and
 * Equation1706261B1 is the plain camin/cac ratio, and each can be used on its own. Display strings
 * put the check's own text before the formula, so the chosen case appears beside it.
 */
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// Eq(17.6.2.6.1): psi_cp,N
    /// </summary>
    public class Equation1706261 : TEquation
    {
        public Variable<Length> Hef { get; set; }
        public Variable<Length> Cac { get; set; }
        public Variable<Length> Camin { get; set; }

        private const double C0 = 1.5;

        public Variable<double> PsiCpN { get; private set; }

        /// <summary>
        /// Must exist before Evaluate runs, because Evaluate reads its result first.
        /// </summary>
        public Inequality1706261 CaminCheck { get; private set; }

        /// <summary>
        /// Stays null when CaminCheck is satisfied, because Evaluate returns before creating it.
        /// Code that reads it must allow for that.
        /// </summary>
        public Inequality1706261B PsiCpNCheck { get; private set; }


        public Equation1706261(Variable<Length> camin, Variable<Length> cac, Variable<Length> hef)
        {
            Reference = "17.6.2.6.1";

            PsiCpN = ACI_PsicpN;
            PsiCpN.Value = 1.0;

            Camin = camin;
            Cac = cac;
            Hef = hef;

            CaminCheck = new Inequality1706261(camin, cac);

            Evaluate(UnitSystem.None);
        }


        /// <summary>
        /// Slot 0 carries the text of CaminCheck, so the governing condition is printed ahead of
        /// the equation.
        /// </summary>
        public override string DisplayWithNotation(bool html = false)
        {
            if (html)
            {
                return Formula(new[]
                {
                    CaminCheck.DisplayWithNotation(html),
                    PsiCpN.NotationHTML,
                    Camin.NotationHTML,
                    Cac.NotationHTML,
                    Hef.NotationHTML,
                });
            }
            else
            {
                return Formula(new[]
                {
                    CaminCheck.DisplayWithNotation(),
                    PsiCpN.Notation,
                    Camin.Notation,
                    Cac.Notation,
                    Hef.Notation,
                });
            }
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            if (CaminCheck.Satisfied)
            {
                PsiCpN.Reference = "17.6.2.6.1a";
                PsiCpN.Value = 1.0;
                return;
            }

            PsiCpNCheck = new Inequality1706261B(Hef.Value, Camin.Value, Cac.Value);

            PsiCpN.Reference = "17.6.2.6.1b";
            // Example: camin 4 in, cac 12 in and hef 6 in give 4 / 12 ≈ 0.333 when PsiCpNCheck is
            // satisfied, and 1.5 · 6 / 12 = 0.75 when it is not.
            PsiCpN.Value = PsiCpNCheck.Satisfied ? Camin.Value / Cac.Value : C0 * Hef.Value / Cac.Value;
        }


        /// <summary>
        /// Uses the value set at construction without evaluating again. Slot 1 is the factor's
        /// symbol, not its number.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new[]
            {
                CaminCheck.DisplayWithValues(units, html),
                html ? PsiCpN.NotationHTML : PsiCpN.Notation,
                Camin.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Cac.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
            });
        }


        protected override string Formula(string[] s)
        {
            if (!CaminCheck.Satisfied)
            {
                // s[3] appears twice because cac is the denominator of both candidate ratios; C0
                // prints as 1.5.
                return string.Format("{0}{1} = {2} ∕ {3} ≥ ({4:F1} {5}) ∕ {6}", s[0], s[1], s[2], s[3], C0, s[4], s[3]);
            }
            else
            {
                // When the check holds, only the check text and the symbol precede the fixed 1.0.
                return s[0] + s[1] + " = 1.0";
            }
        }
    }


    /// <summary>
    /// Eq(17.6.2.6.1a): psi_cp,N
    /// </summary>
    public class Equation1706261A : TEquation
    {
        private const double C0 = 1.0;

        public Variable<double> PsiCpN { get; set; }

        public Equation1706261A()
        {
            Reference = "17.6.2.6.1a";

            PsiCpN = ACI_PsicpN;
            PsiCpN.Value = 1.0;
        }

        /// <summary>
        /// Nothing to compute, because the constructor fixes the factor at 1.0.
        /// </summary>
        protected override void Evaluate(UnitSystem unitSystem)
        {
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new[]
            {
                PsiCpN.Value.ToString(units.PrecisionFactor),
            });
        }


        protected override string Formula(string[] s)
        {
            // C0 prints with one decimal, as 1.0, on the right-hand side.
            return string.Format("{0} = {1:F1}", s[0], C0);
        }
    }


    /// <summary>
    /// Eq(17.6.2.6.1b): psi_cp, N = cmin / cac
    /// </summary>
    public class Equation1706261B1 : TEquation
    {
        public Variable<Length> Camin { get; set; }
        public Variable<Length> Cac { get; set; }

        public Variable<double> PsiCpN { get; private set; }

        public Equation1706261B1(Variable<Length> camin, Variable<Length> cac)
        {
            Reference = "17.6.2.6.1b";

            PsiCpN = ACI_PsicpN;
            PsiCpN.Value = 0.0;

            Camin = camin;
            Cac = cac;

            DisplayArray = new Collection<TNotation>
            {
                PsiCpN,
                Camin,
                Cac
            };

            // Evaluated once here, and the result stays until Evaluate runs again.
            Evaluate(UnitSystem.Customary);
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Example: camin 4 in over cac 12 in gives about 0.333.
            PsiCpN.Value = Camin.Value / Cac.Value;
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new[]
            {
                PsiCpN.Value.ToString(units.PrecisionFactor),
                Camin.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Cac.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
            });
        }

        protected override string Formula(string[] s)
        {
            return s[0] + " = " + s[1] + " ∕ " + s[2];
        }
    }
}
