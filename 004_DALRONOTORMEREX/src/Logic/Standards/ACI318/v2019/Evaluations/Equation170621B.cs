/*
 * Computes the concrete breakout strength Ncbg of an anchor group in tension, in the same way as
 * the single-anchor form but with an extra eccentricity factor ψec,N in the product. It keeps the
 * caller's variables, evaluates in the constructor and writes only Ncbg.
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
    public class Equation170621B : TEquation
    {
        #region Properties

        public Variable<Area> Anc { get; set; }
        public Variable<Area> Anco { get; set; }
        public Variable<double> PsiEcn { get; set; }
        public Variable<double> PsiEdn { get; set; }
        public Variable<double> PsiCn { get; set; }
        public Variable<double> PsiCpn { get; set; }
        public Variable<Force> Nb { get; set; }
        public Variable<Force> Ncbg { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// The eccentricity factor is the sixth argument, after psicpn, which differs from the
        /// property order. All four factors share one type, so a swapped argument still compiles
        /// and quietly changes which factor is which.
        /// </summary>
        public Equation170621B(Variable<Area> anc, Variable<Area> anco, Variable<double> psiedn, Variable<double> psicn, Variable<double> psicpn, Variable<double> psiecn, Variable<Force> nb)
        {
            Reference = "17.6.2.1b";
            Ncbg = ACI31819CH02.ACI_Ncbg;
            Ncbg.Value = Force.Zero;

            Anc = anc;
            Anco = anco;
            PsiEdn = psiedn;
            PsiCn = psicn;
            PsiCpn = psicpn;
            PsiEcn = psiecn;
            Nb = nb;

            // The list holds the constructor arguments, so it keeps those objects even if a
            // property is reassigned later.
            DisplayArray = new Collection<TNotation>
            {
                Ncbg, anc, anco, psiedn, psicn, psicpn, psiecn, nb
            };

            Evaluate(UnitSystem.None);
        }
        #endregion

        #region Methods

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            // Slots 3 to 6 carry ψec,N, ψed,N, ψc,N and ψcp,N in that order, which is the order
            // the formula prints them.
            string[] s = new[]
            {
                Ncbg.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                Anc.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
                Anco.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
                PsiEcn.Value.ToString(units.PrecisionFactor),
                PsiEdn.Value.ToString(units.PrecisionFactor),
                PsiCn.Value.ToString(units.PrecisionFactor),
                PsiCpn.Value.ToString(units.PrecisionFactor),
                Nb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
            };

            return Formula(s);
        }

        protected override string Formula(string[] s)
        {
            // There are eight slots: the result, the two areas, four factors and Nb, with each
            // factor joined by ∙ after the area quotient.
            return $"{s[0]} = {s[1]} ∕ {s[2]} ∙ {s[3]} ∙ {s[4]} ∙ {s[5]} ∙ {s[6]} ∙ {s[7]}";
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // ANco is checked for zero here, as in the single-anchor equation; for example,
            // ANc = 288 and ANco = 144 in², all ψ = 1.0 and Nb = 10,000 lbf give 20,000 lbf.
            if (Anco.Value.SquareMeters == 0)
            {
                Ncbg.Value = Force.Zero;
                return;
            }
            // A zero Nb is not short-circuited here as it is in the single-anchor form; it still
            // yields zero through the product.
            Ncbg.Value = (Anc.Value / Anco.Value) * PsiEcn.Value * PsiEdn.Value * PsiCn.Value * PsiCpn.Value * Nb.Value;
        }
        #endregion
    }
}
