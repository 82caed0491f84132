/*
 * Computes the edge factor ψed,V, choosing between two cases by the Satisfied flag of an
 * Inequality1707241 built from ca1 and ca2. When that check is satisfied the factor is 1.0 under
 * reference 17.7.2.4.1a. Otherwise it is 0.7 + 0.3 ∙ ca2 ∕ (1.5 ∙ ca1) under 17.7.2.4.1b. Formula
 * reads the same flag, so the printed expression matches the evaluated case, and both display
 * methods put the check's own text in front of it.
 */
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    ///  17.7.2.4.1 — Influence of edge distance on shear strength of a single anchor
    /// </summary>
    public class Equation1707241 : TEquation
    {
        /// <summary>
        /// C0 is the value for the satisfied case. C1, C2 and C3 are the coefficients of the other
        /// case.
        /// </summary>
        private readonly double C0 = 1.0;
        private readonly double C1 = 0.7;
        private readonly double C2 = 0.3;
        private readonly double C3 = 1.5;

        public Variable<Length> Caone { get; set; }

        public Variable<Length> Catwo { get; set; }

        public Inequality1707241 CatwoCheck { get; private set; }

        public Variable<double> PsiEdV { get; private set; }

        public Equation1707241(Variable<Length> ca1, Variable<Length> ca2)
        {
            Reference = "17.7.2.4.1";

            PsiEdV = ACI_PsiedV;
            PsiEdV.Value = 0.0;

            Caone = ca1;
            Catwo = ca2;

            // Must be built before Evaluate runs. Evaluate reads CatwoCheck.Satisfied and would
            // otherwise hit a null reference.
            CatwoCheck = new Inequality1707241(ca1, ca2);

            Evaluate(UnitSystem.None);

            DisplayArray = new Collection<TNotation>{PsiEdV, Catwo, Caone};
        }

        /// <summary>
        /// Does not re-evaluate, so the factor shown comes from the last Evaluate call.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(
                CatwoCheck.DisplayWithValues(units, html),
                PsiEdV.Value.ToString(units.PrecisionFactor),
                Catwo.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength), 
                Caone.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength));
        }

        /// <summary>
        /// Overridden so the check's notation, not its values, leads the formula. The html flag
        /// chooses plain or HTML notation for every term.
        /// </summary>
        public override string DisplayWithNotation(bool html = false)
        {
            if (!html)
                return Formula(
                    CatwoCheck.DisplayWithNotation(html),
                    PsiEdV.Notation,
                    Catwo.Notation,
                    Caone.Notation
                );
            else
                return Formula(
                    CatwoCheck.DisplayWithNotation(html),
                    PsiEdV.NotationHTML,
                    Catwo.NotationHTML,
                    Caone.NotationHTML
                );
        }

        /// <summary>
        /// Evaluate
        /// </summary>
        /// <param name="unitSystem"></param>
        protected override void Evaluate(UnitSystem unitSystem)
        {
            if (CatwoCheck.Satisfied)
            {
                // The reference is rewritten on each evaluation so it names the case actually
                // used.
                PsiEdV.Reference = "17.7.2.4.1a";
                PsiEdV.Value = C0;
            }
            else
            {
                PsiEdV.Reference = "17.7.2.4.1b";
                // Example: ca2 = 6 in and ca1 = 8 in give 0.7 + 0.3 ∙ 6 ∕ 12 = 0.85. The Length
                // quotient has no unit, so the unit system does not matter.
                PsiEdV.Value = C1 + C2 * Catwo.Value / (C3 * Caone.Value);
            }

        }

        protected override string Formula(string[] s)
        {
            if (!CatwoCheck.Satisfied)
            {
                // s[0] is the check text and is joined directly to s[1] with no separator. The
                // expected order is check, ψed,V, ca2, ca1.
                return string.Format("{0}{1} = {2:F1} + {3:F1} ∙ ({4} ∕ ({5:F1} ∙ {6})",
                    s[0], s[1], C1, C2, s[2], C3, s[3]);
            }
            else
            {
                return string.Format("{0}{1} = {2:F1} ",
                s[0], s[1], C0);
            }
        }


    } // End of Class File
}
