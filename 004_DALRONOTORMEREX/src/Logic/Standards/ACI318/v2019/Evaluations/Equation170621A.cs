/*
 * Computes the concrete breakout strength Ncb of a single anchor in tension. It scales the basic
 * strength Nb by the area ratio ANc/ANco and by three ψ modification factors. All inputs are the
 * caller's variable objects, so the equation reads whatever values they hold when Evaluate runs,
 * and it writes only its own Ncb variable.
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
    public class Equation170621A : TEquation
    {
        #region Properties

        public Variable<Area> Anc { get; set; }
        public Variable<Area> Anco { get; set; }
        public Variable<double> PsiEdn { get; set; }
        public Variable<double> PsiCn { get; set; }
        public Variable<double> PsiCpn { get; set; }
        public Variable<Force> Nb { get; set; }
        public Variable<Force> Ncb { get; private set; }
        #endregion

        #region Constructor

        public Equation170621A(Variable<Area> anc, Variable<Area> anco, Variable<double> psiedn, Variable<double> psicn, Variable<double> psicpn, Variable<Force> nb)
        {
            Reference = "17.6.2.1a";
            Ncb = ACI31819CH02.ACI_Ncb;
            Ncb.Value = Force.Zero;

            Anc = anc;
            Anco = anco;
            PsiEdn = psiedn;
            PsiCn = psicn;
            PsiCpn = psicpn;
            Nb = nb;

            // The list holds the constructor arguments, which are the same objects as the
            // properties only until a property is reassigned.
            DisplayArray = new Collection<TNotation>
            {
                Ncb, anc, anco, psiedn, psicn, psicpn, nb
            };

            Evaluate(UnitSystem.None);
        }
        #endregion

        #region Methods

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            string[] s = new[]
            {
                   Ncb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                   Anc.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
                   Anco.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionLargeArea),
                   PsiEdn.Value.ToString(units.PrecisionFactor),
                   PsiCn.Value.ToString(units.PrecisionFactor),
                   PsiCpn.Value.ToString(units.PrecisionFactor),
                  Nb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
            };

            return Formula(s);
        }

        protected override string Formula(string[] s)
        {
            // Slots 3 to 5 print ψed,N, ψc,N and ψcp,N in that order, matching the array built in
            // DisplayWithValues.
            return $"{s[0]} = {s[1]} ∕ {s[2]} ∙ {s[3]} ∙ {s[4]} ∙ {s[5]} ∙ {s[6]}";
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // A zero ANco would make the area ratio divide by zero, and a zero Nb gives zero
            // anyway, so both cases return Ncb = 0 directly.
            if (Anco.Value == Area.Zero || Nb.Value == Force.Zero)
            {
                Ncb.Value = Force.Zero;
                return;
            }

            // For example, ANc = 100 in², ANco = 144 in², ψed,N = 0.9, the other factors 1.0 and
            // Nb = 10,000 lbf give 0.694 ∙ 0.9 ∙ 10,000 = 6,250 lbf.
            Ncb.Value = (Anc.Value / Anco.Value) * PsiEdn.Value * PsiCn.Value * PsiCpn.Value * Nb.Value;
        }
        #endregion
    }
}
