/*
 * Computes PsiCpNa from Camin, Cac and CNa, together with flags for cracking and for splitting
 * reinforcement. The constructor builds an Inequality1706551 on Camin and Cac before evaluating,
 * because both Evaluate and Formula branch on its Satisfied result. Evaluate also records in the
 * factor's Reference which clause produced the value. Display output starts with the inequality's
 * text, followed by either the ratio expression or "= 1.0".
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation170655 : TEquation
    {
        /// <summary>
        /// Within this class, Cracking and SplittingRebar are read only by Evaluate, so changing
        /// them alters PsiCpNa only when Evaluate runs again.
        /// </summary>
        public bool Cracking { get; set; }

        public bool SplittingRebar { get; set; }

        public Variable<Length> Camin { get; set; }

        public Variable<Length> Cac { get; set; }

        public Variable<Length> CNa { get; set; }

        public Inequality1706551 CaminCheck { get; private set; }

        public Variable<double> PsiCpNa { get; private set; }

        public Equation170655(Variable<Length> camin, Variable<Length> cac, Variable<Length> cNa, bool cracking, bool splittingRebar)
        {
            Reference = "17.6.5.5";

            Cracking = cracking;
            SplittingRebar = splittingRebar;

            Camin = camin;
            Cac = cac;
            CNa = cNa;

            PsiCpNa = ACI31819CH02.ACI_PsicpNa;
            PsiCpNa.Value = 0;

            CaminCheck = new Inequality1706551(camin, cac);

            Evaluate(UnitSystem.None);
        }

        public override string DisplayWithNotation(bool html = false)
        {
            if (!html)
            {
                return Formula(new string[] { CaminCheck.DisplayWithNotation(), PsiCpNa.Notation, Camin.Notation, Cac.Notation, CNa.Notation });
            }
            else
            {
                return Formula(new string[] { CaminCheck.DisplayWithNotation(html), PsiCpNa.NotationHTML, Camin.NotationHTML, Cac.NotationHTML, CNa.NotationHTML });
            }
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                CaminCheck.DisplayWithValues(units, html),
                PsiCpNa.Value.ToString(units.PrecisionFactor),
                Camin.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Cac.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                CNa.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }

        protected override string Formula(string[] s)
        {
            // The choice of text depends on the inequality alone. s[3], which is Cac, appears
            // twice as the divisor of both ratios.
            if (!CaminCheck.Satisfied)
            {
                return s[0] + s[1] + " = " + s[2] + " / " + s[3] + " ≥ " + s[4] + " / " + s[3];
            }
            else
            {
                return s[0] + s[1] + " = 1.0";
            }
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Uncracked concrete without splitting reinforcement takes the 17.6.5.5.1 rules. Any
            // other case takes 17.6.5.5.2, with a factor of 1.
            if (!Cracking && !SplittingRebar)
            {
                if (CaminCheck.Satisfied)
                {
                    PsiCpNa.Reference = "17.6.5.5.1a";
                    PsiCpNa.Value = 1.0;
                }
                else
                {
                    // Both ratios share Cac as their divisor, so they are plain doubles that can
                    // be compared directly.
                    var FirstTerm = Camin.Value / Cac.Value;
                    var SecondTerm = CNa.Value / Cac.Value;

                    PsiCpNa.Reference = "17.6.5.5.1b";
                    // The larger ratio wins. Example: Camin = 4 in, CNa = 5 in and Cac = 10 in
                    // give 0.4 and 0.5, so PsiCpNa = 0.5.
                    PsiCpNa.Value = FirstTerm < SecondTerm ? SecondTerm : FirstTerm;
                }
            }
            else
            {
                PsiCpNa.Reference = "17.6.5.5.2";
                PsiCpNa.Value = 1;
            }
        }
    }
}
