/*
 * Computes the basic concrete breakout strength Nb of a single anchor in tension using two
 * formulas that differ in coefficient and exponent. Equation1706221 raises hef to 1.5 and takes kc
 * from the caller. Equation1706223 raises hef to 5/3 and uses a fixed coefficient of 16 or 3.9.
 * Each class keeps the input Variables it is given, evaluates once in its constructor so Nb has a
 * result straight away, and evaluates again in DisplayWithValues before formatting. Inputs become
 * plain numbers in MPa and mm or in psi and inches, are combined, and are wrapped back into a
 * Force.
 */
using System;
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;
using static DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters.ACI31819CH02;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// Eq(17.6.2.2.1): Nb
    /// </summary>
    public class Equation1706221 : TEquation
    {
        /// <summary>
        /// Exponent on hef. Its Value drives the arithmetic, but Notation and NotationHTML are
        /// fixed strings, so changing one means changing the others to match.
        /// </summary>
        private Variable<double> E0 { get; set; }
        public Variable<double> Kc { get; set; }
        public Variable<double> LambdaA { get; set; }
        public Variable<Pressure> Fpc { get; set; }
        public Variable<Length> Hef { get; set; }
        public Variable<Force> Nb { get; private set; }

        public Equation1706221(Variable<double> kc, Variable<double> lambdaA, Variable<Pressure> fpc, Variable<Length> hef)
        {
            Reference = "17.6.2.2.1";

            // Compute concrete breakout strength
            Nb = ACI_Nb;
            Nb.Value = Force.Zero;

            Kc = kc;

            LambdaA = lambdaA;
            Fpc = fpc;
            Hef = hef;

            E0 = Const_Double;
            E0.Value = 1.5;
            E0.Notation = "^1.5";
            E0.NotationHTML = "<sup>1.5</sup>";

            DisplayArray = new Collection<TNotation>
            {
                Nb,
                Kc,
                LambdaA,
                Fpc,
                Hef,
                E0,
            };

            // This class's Evaluate does not read the unit system passed here; it picks units from
            // kc instead.
            Evaluate(UnitSystem.Customary);
        }


        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            // Evaluating again before formatting makes the printed Nb follow any change made to
            // the input Variables since construction.
            Evaluate(units.MeasureSystem);
            return Formula(new[]
            {
                Nb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                Kc.Value.ToString(units.PrecisionFactor),
                LambdaA.Value.ToString(units.PrecisionFactor),
                Fpc.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure),
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                html ? E0.NotationHTML : E0.Notation,
            });
        }


        protected override string Formula(string[] s)
        {
            // Slots are: 0 Nb, 1 kc, 2 λa, 3 f'c under the radical, 4 hef inside brackets, and 5
            // the exponent notation placed after the closing bracket.
            return s[0] + " = " + s[1] + " ∙ " + s[2] + " ∙ √" + s[3] + " ∙ (" + s[4] + ")" + s[5];
        }


        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Units come from the size of kc, not from unitSystem. A kc below 12, such as 10,
            // takes the MPa and millimetre branch; 12 or more takes psi and inches. Example: kc
            // 10, λa 1, f'c 28 MPa and hef 150 mm give 10 · 5.29 · 1837 ≈ 97,210 N, stored as
            // about 97.2 kN.
            if (Kc.Value < 12)
            {
                var fpc = Fpc.Value.Megapascals;
                var hef = Hef.Value.Millimeters;

                Nb.Value = Force.FromNewtons(Kc.Value * LambdaA.Value * Math.Sqrt(fpc) * Math.Pow(hef, E0.Value)).ToUnit(UnitsNet.Units.ForceUnit.Kilonewton);
            }
            else
            {
                var fpc = Fpc.Value.PoundsForcePerSquareInch;
                var hef = Hef.Value.Inches;

                // Example: kc 24, λa 1, f'c 4000 psi and hef 6 in give 24 · 63.25 · 14.70 ≈ 22,308
                // lbf, kept in pounds-force.
                Nb.Value = Force.FromPoundsForce(Kc.Value * LambdaA.Value * Math.Sqrt(fpc) * Math.Pow(hef, E0.Value));
            }
        }
    }


    /// <summary>
    /// Eq(17.6.2.2.3): Nb
    /// </summary>
    public class Equation1706223 : TEquation
    {
        public Variable<Force> Nb { get; private set; }
        public Variable<double> C0 { get; private set; }
        public Variable<double> LambdaA { get; set; }
        public Variable<Pressure> Fpc { get; set; }
        public Variable<Length> Hef { get; set; }
        public Variable<double> E0 { get; set; }

        /// <summary>
        /// Built from hef, but Evaluate never consults it, so Nb is computed whatever its outcome.
        /// </summary>
        public Inequality1706223 RangeCheckHef { get; private set; }

        public Equation1706223(Variable<double> lambdaA, Variable<Pressure> fpc, Variable<Length> hef)
        {
            Reference = "17.6.2.2.3";

            // Compute concrete breakout strength
            Nb = ACI_Nb;
            Nb.Value = Force.Zero;

            C0 = Const_Double;
            // Placeholder until Evaluate sets 16 or 3.9 along with the matching notation. Display
            // code reads whatever value the last evaluation left.
            C0.Value = 0;

            LambdaA = lambdaA;
            Fpc = fpc;
            Hef = hef;

            E0 = Const_Double;
            E0.Value = 5 / 3d;
            E0.Notation = "^5/3";
            E0.NotationHTML = "<sup>5/3</sup>";
            E0.Defintion = "-";
            E0.Reference = "17.6.2.2.3";

            DisplayArray = new Collection<TNotation>
            {
                Nb,
                C0,
                LambdaA,
                Fpc,
                Hef,
                E0,
            };

            RangeCheckHef = new Inequality1706223(hef);

            Evaluate(UnitSystem.Customary);
        }


        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            // This passes the display unit system, unlike the constructor's customary call. C0,
            // its notation and Nb therefore switch between the metric and customary forms to match
            // the units being shown.
            Evaluate(units.MeasureSystem);

            return Formula(new[]
            {
                Nb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                C0.Value.ToString("F1"),
                LambdaA.Value.ToString(units.PrecisionFactor),
                Fpc.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure),
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                html ? E0.NotationHTML : E0.Notation,
            });
        }


        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Example: λa 1, f'c 4000 psi and hef 12 in on the customary branch give 16 · 63.25 ·
            // 62.90 ≈ 63,648 lbf. The metric branch uses 3.9 with MPa and mm and returns newtons
            // without converting to kilonewtons.
            if (unitSystem == UnitSystem.Metric)
            {
                // Metric
                var fpc = Fpc.Value.Megapascals;
                var hef = Hef.Value.Millimeters;
                C0.Value = 3.9;
                C0.Notation = "3.9";
                C0.NotationHTML = "3.9";
                Nb.Value = Force.FromNewtons(C0.Value * LambdaA.Value * Math.Sqrt(fpc) * Math.Pow(hef, E0.Value));
            }
            else
            {
                // Customary
                var fpc = Fpc.Value.PoundsForcePerSquareInch;
                var hef = Hef.Value.Inches;
                C0.Value = 16.0;
                C0.Notation = "16";
                C0.NotationHTML = "16";
                Nb.Value = Force.FromPoundsForce(C0.Value * LambdaA.Value * Math.Sqrt(fpc) * Math.Pow(hef, E0.Value));
            }
        }


        protected override string Formula(string[] s)
        {
            return s[0] + " = " + s[1] + " ∙ " + s[2] + " ∙ √(" + s[3] + ") ∙ (" + s[4] + ")" + s[5];
        }
    }
}
