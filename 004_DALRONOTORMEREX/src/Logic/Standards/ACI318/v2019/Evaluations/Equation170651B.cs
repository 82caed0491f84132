/*
 * Computes Nag as ANa / ANao times PsiEcNa, PsiEdNa, PsiCpNa and Nba, and renders that formula as
 * text. The constructor stores the supplied input variables, zeroes the output, lists all seven
 * notations for display and evaluates once, so Nag reflects the inputs as they stood at
 * construction. DisplayWithValues formats the stored values and does not recompute them.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation170651B : TEquation
    {
        public Variable<Force> Nag { get; private set; }

        public Variable<Area> ANa { get; set; }

        public Variable<Area> ANao { get; set; }

        public Variable<double> PsiEcNa { get; set; }

        public Variable<double> PsiEdNa { get; set; }

        public Variable<double> PsiCpNa { get; set; }

        public Variable<Force> Nba { get; set; }

        public Equation170651B(
            Variable<Area> ana,
            Variable<Area> anao,
            Variable<double> psiecna,
            Variable<double> psiedna,
            Variable<double> psicpna,
            Variable<Force> nba)
        {
            Reference = "17.6.5.1b";

            Nag = ACI31819CH02.ACI_Nag;
            Nag.Value = Force.Zero;

            ANa = ana;
            ANao = anao;
            PsiEcNa = psiecna;
            PsiEdNa = psiedna;
            PsiCpNa = psicpna;
            Nba = nba;

            DisplayArray = new Collection<TNotation>() { Nag, ANa, ANao, PsiEcNa, PsiEdNa, PsiCpNa, Nba };

            Evaluate(UnitSystem.None);
        }

        /// <summary>
        /// Each string's position must match its slot in Formula: s[0] is Nag, s[1] and s[2] are
        /// the two areas, s[3] to s[5] are the factors and s[6] is Nba.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                Nag.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                ANa.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
                ANao.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
                PsiEcNa.Value.ToString(units.PrecisionFactor),
                PsiEdNa.Value.ToString(units.PrecisionFactor),
                PsiCpNa.Value.ToString(units.PrecisionFactor),
                Nba.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
            });
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Area divided by Area yields a plain double, so the whole product stays a Force.
            // Example: ANa = 200 in², ANao = 100 in², factors 1.0, 0.9 and 1.0, and Nba = 10 kip
            // give Nag = 2 × 0.9 × 10 = 18 kip.
            Nag.Value = ANa.Value / ANao.Value * PsiEcNa.Value * PsiEdNa.Value * PsiCpNa.Value * Nba.Value;
        }

        protected override string Formula(string[] s)
        {
            return s[0] + " = " + s[1] + " / " + s[2] + " ∙ " + s[3] + " ∙ " + s[4] + " ∙ " + s[5] + " ∙ " + s[6];
        }
    }
}
