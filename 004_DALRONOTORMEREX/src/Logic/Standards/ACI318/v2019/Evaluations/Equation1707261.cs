/*
 * Computes the factor ψh,V = √(1.5 ∙ ca1 ∕ ha), never below 1.0, and formats it with values. The
 * constructor evaluates once. ca1 ∕ ha is a quotient of lengths, so the result depends on neither
 * units nor the unit system passed.
 */
using System;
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
    /// 17.7.2.6.1 — Influence of a nonuniform stress distribution
    /// </summary>
    public class Equation1707261 : TEquation
    {
        private const double C0 = 1.5;
        private const double PsiHvLimit = 1.0;

        public Variable<Length> Ha { get; set; }
        public Variable<Length> Ca1 { get; set; }

        public Variable<double> PsiHv { get; private set; }

        public Equation1707261(
            Variable<Length> caone,
            Variable<Length> ha)
        {
            Reference = "17.7.2.6.1";

            Ca1 = caone;
            Ha = ha;

            PsiHv = ACI_Psihv;
            PsiHv.Value = 0.0;

            Evaluate(UnitSystem.Customary);

            DisplayArray = new Collection<TNotation>{PsiHv, Ca1, Ha};
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Example: ca1 = 8 in and ha = 6 in give √(12 ∕ 6) ≈ 1.414. ca1 = 4 in and ha = 12 in
            // give √0.5 ≈ 0.707, which the next line lifts to 1.0.
            double checkVal = Math.Sqrt(C0 * Ca1.Value / Ha.Value);
            PsiHv.Value = checkVal >= PsiHvLimit ? checkVal : PsiHvLimit;
        }

        /// <summary>
        /// Does not re-evaluate, so it prints PsiHv from the last Evaluate call.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false) 
        {
            return Formula(
                PsiHv.Value.ToString(units.PrecisionFactor),
                Ca1.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Ha.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            );
        }

        protected override string Formula(string[] s)
        {
            // The printed ≥ bound is drawn from PsiHvLimit, so it follows that constant.
            return string.Format("{0} = √(({1:F1} ∙ {2}) ∕ {3}) ≥ {4:F1}",
                s[0], C0, s[1], s[2], PsiHvLimit);
        }
    } // End of Class File
}
