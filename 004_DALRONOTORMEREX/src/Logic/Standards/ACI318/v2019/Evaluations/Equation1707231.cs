/*
 * Computes the eccentricity factor ψec,V = 1 ∕ (1 + e'V ∕ (1.5 ∙ ca1)), capped at 1.0, and formats
 * it with values. The constructor evaluates once. Both terms are lengths, so their quotient is a
 * plain number and the unit system passed to Evaluate has no effect.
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
    /// 17.7.2.3.1 — For a single anchor in shear near three edges
    /// 17.7.2.3.2—For multiple anchors in shear near three edges, and for anchors in a group near a corner
    /// </summary>
    public class Equation1707231 : TEquation
    {
        private const double C0 = 1.0;
        private const double C1 = 1.5;

        public Variable<Length> Caone { get; set; }

        public Variable<Length> eVPrime { get; private set; }

        public Variable<double> PsiEcV { get; private set; }

        public Equation1707231(Variable<Length> ca1, Variable<Length> epv)
        {
            Reference = "17.7.2.3.1";

            Caone = ca1;
            eVPrime = epv;
            PsiEcV = ACI_PsiecV;
            PsiEcV.Value = 0.0;

            Evaluate(UnitSystem.None);

            DisplayArray = new Collection<TNotation>{PsiEcV, eVPrime, Caone};
        }

        /// <summary>
        /// Does not re-evaluate. It prints PsiEcV as set by the last Evaluate call.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                PsiEcV.Value.ToString(units.PrecisionFactor),
                eVPrime.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Caone.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }

        /// <summary>
        /// Evaluate
        /// </summary>
        /// <param name="unitSystem"></param>
        protected override void Evaluate(UnitSystem unitSystem)
        {
            double one = 1.0,
                checkVal = 1.0 / (1.0 + (eVPrime.Value / (C1 * Caone.Value)));
            // A negative e'V would push the quotient above 1, so the result is held at 1.0.
            PsiEcV.Value = checkVal > one ? one : checkVal;
        }

        protected override string Formula(string[] s) 
        {
            // {1:F0} prints 1.0 as 1 and {4:F1} prints C1 as 1.5. s is expected as ψec,V, e'V,
            // ca1.
            return string.Format("{0} = {1:F0} / ({2:F0} + ({3} / ({4:F1} ∙ {5}))",
                s[0], 1.0, 1.0, s[1], C1, s[2]);
        }
    }
}
