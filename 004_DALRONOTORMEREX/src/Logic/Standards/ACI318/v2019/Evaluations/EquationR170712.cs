/*
 * Computes the effective shear area of a threaded anchor as Ase,V = π ∕ 4 ∙ (da − 0.9743 ∕ nt)²,
 * with nt in threads per inch, and formats it with values. The constructor takes a raw diameter
 * and thread count, stores them in the ACI_da and ACI_nt variables and evaluates in customary
 * units. DisplayWithValues evaluates again in the requested system so the area matches its
 * displayed unit.
 */
using System;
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
    /// Appendix R.17.7.1.2 — Effective cross-sectional area of a threaded anchor in shear
    /// ASME B1.1-2019 Formula
    /// </summary>
    public class EquationR170712 : TEquation
    {
        /// <summary>
        /// C0 and E0 feed only the displayed text, because Evaluate writes 4.0 and 2.0 itself.
        /// Changing them alters the display but not the result. C1 is used in both.
        /// </summary>
        private const double C0 = 4.0;
        private const double C1 = 0.9743;
        private const double E0 = 2.0;
        
        public Variable<Length> Da { get; set; }
        public Variable<float> Nt { get; set; }
        public Variable<Area> AseV { get; private set; }

        public EquationR170712(
            Length da,
            float nt)
        {
            Reference = "ASME B1.1-2019";
            Da = ACI_da;
            Da.Value = da;
            Nt = ACI_nt;
            Nt.Value = nt;

            AseV = ACI_AseV;
            AseV.Value = Area.Zero;

            Evaluate(UnitSystem.Customary);
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            Evaluate(units.MeasureSystem);
            return Formula(
                AseV.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionSmallArea),
                C0.ToString("F0"),
                Da.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                C1.ToString("F4"),
                Nt.Value.ToString("F1"),
                html ? string.Format("<sup>{0:F0}</sup>", E0) : string.Format("^{0:F0}", E0)
            );
        }

        protected override string Formula(string[] s)
        {
            // Expects area, 4, da, 0.9743, nt and the exponent. s[5] is already wrapped as
            // <sup>2</sup> or ^2 by DisplayWithValues.
            return s[0] + " = π/" + s[1] + " ∙ (" + s[2] + " - " + s[3] + "/" + s[4] + ")" + s[5];
        }

        /// <summary>
        /// Evaluate
        /// </summary>
        /// <param name="unitSystem"></param>
        protected override void Evaluate(UnitSystem unitSystem)
        {
            // A thread count of zero would divide by zero in the thread term, so any nt ≤ 0 yields
            // a zero area instead.
            if (Nt.Value <= 0)
            {
                AseV.Value = Area.Zero;
                return;
            }
            if (unitSystem == UnitSystem.Metric)
            {
                double da = Da.Value.Millimeters;
                // The diameter and 1/nt must share a length unit: Nt is in threads per inch,
                // so the thread term is converted to mm in metric. Nt itself is not converted.
                AseV.Value = 
                    Area.FromSquareMillimeters(Math.PI / 4.0 * (Math.Pow(da - Length.FromInches(C1 / Nt.Value).Millimeters, 2.0)));
            }
            else
            {
                // Example: da = 0.75 in and nt = 10 give 0.75 − 0.09743 = 0.6526 in, squared
                // 0.4258, times π ∕ 4 ≈ 0.334 in².
                double da = Da.Value.Inches;
                AseV.Value =
                    Area.FromSquareInches(Math.PI / 4.0 * (Math.Pow(da - C1 / Nt.Value, 2.0)));
            }
        }
    } // End of Class File
}
