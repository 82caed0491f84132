/*
 * Computes Vsa as 0.6 · AseV · Futa and pairs it with an Inequality170712 built from futa and fya.
 * The inequality's HTML blocks come before this equation's own. The constructor evaluates once,
 * and fya is passed through to the inequality without being stored.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation170712B : TEquation
    {
        /// <summary>
        /// Formula prints this factor with one decimal, as 0.6.
        /// </summary>
        private const double C0 = 0.6;

        public Variable<Force> Vsa { get; private set; }

        public Variable<Area> AseV { get; set; }

        public Variable<Pressure> Futa { get; set; }

        public Inequality170712 FutaLimit { get; private set; }

        public Equation170712B(Variable<Area> asev, Variable<Pressure> fya, Variable<Pressure> futa)
        {
            Reference = "17.7.1.2b";

            Vsa = ACI31819CH02.ACI_Vsa;
            Vsa.Value = Force.Zero;

            AseV = asev;
            Futa = futa;

            FutaLimit = new Inequality170712(futa, fya);

            Evaluate(UnitSystem.None);
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                Vsa.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                AseV.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionSmallArea),
                Futa.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure)
            });
        }

        protected override string Formula(string[] s)
        {
            return string.Format("{0} = {1:F1} ∙ {2} ∙ {3}", s[0], C0, s[1], s[2]);
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Example: AseV = 0.334 in² and Futa = 60000 psi give 0.6 × 20040 = 12024 lbf.
            Vsa.Value = C0 * AseV.Value * Futa.Value;
        }

        public override (string, string) GetDisplayBlockHTML(TDesignUnits units, int index, out int next)
        {
            (string Block1, string Block2) = FutaLimit.GetDisplayBlockHTML(units, index, out index);
            (string Block3, string Block4) = base.GetDisplayBlockHTML(units, index, out index);

            next = index;
            return (Block1 + Block3, Block2 + Block4);
        }
    }
}
