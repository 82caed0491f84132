/*
 * Compares two dimensionless ratios, camin / cac and 1.5 ∙ hef / cac, through the
 * TInequalityCheckGTE<double> base. The constructor computes both ratios for the base, then stores
 * the three lengths in ACI variables only so that the formula can be displayed.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Inequality1706261B : TInequalityCheckGTE<double>
    {
        public Variable<Length> Hef { get; set; }
        public Variable<Length> Camin { get; set; }
        public Variable<Length> Cac { get; set; }
        private const double C0 = 1.5;
        /// <summary>
        /// The base constructor runs before this body and uses the arguments directly: camin = 6
        /// in, cac = 12 in and hef = 5 in give 0.5 and 0.625. The literal 1.5 here must stay equal
        /// to C0, which only the display uses.
        /// </summary>
        public Inequality1706261B(Length hef, Length camin, Length cac):base(camin/cac,1.5*hef/cac)
        {
            Reference = "17.6.2.6.1b";
            Hef = ACI31819CH02.ACI_hef;
            Hef.Value = hef;
            Camin = ACI31819CH02.ACI_camin;
            Camin.Value = camin;
            Cac = ACI31819CH02.ACI_cac;
            Cac.Value = cac;
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                Camin.Value.ToUnit(units.MeasureShortLength).ToString(),
                Cac.Value.ToUnit(units.MeasureShortLength).ToString(),
                Hef.Value.ToUnit(units.MeasureShortLength).ToString()
            });
        }

        protected override string Formula(string[] s)
        {
            // Prints both ratios over cac, with C0 at one decimal.
            return $"{s[0]} / {s[1]} {Symbol} {C0:F1} ∙ {s[2]} / {s[1]} ∴";
        }
    }
}
