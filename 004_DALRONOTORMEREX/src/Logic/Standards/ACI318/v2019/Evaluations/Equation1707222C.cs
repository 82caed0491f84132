/*
 * Works out the shear strength Vb as C0 ∙ (le ∕ da)^0.2 ∙ √da ∙ λa ∙ √f'c ∙ ca1^1.5 and renders it
 * as a formula with values. The constructor stores the caller's input variables, builds the two
 * exponent variables itself and evaluates once in customary units. DisplayWithValues evaluates
 * again in the requested unit system before formatting, so Vb and the coefficient C0 in the text
 * come from the same branch.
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
    /// 17.7.2.2.2 - When applied load does not exceed side-face blowout strength
    /// </summary>
    public class Equation1707222C : TEquation
    {
        /// <summary>
        /// Exponents on le ∕ da and on ca1. They are Variables rather than constants so they sit in
        /// DisplayArray and print with TDesignUnits.PrecisionExponent, and Evaluate reads their
        /// Value.
        /// </summary>
        private Variable<double> E0 { get; set; }
        private Variable<double> E1 { get; set; }

        /// <summary>
        /// Coefficient printed by Formula. Evaluate resets it on every call, so it only describes
        /// the unit system used in the last evaluation.
        /// </summary>
        private double C0;

        public Variable<Length> Caone { get; set; }
        public Variable<double> LambdaA { get; set; }
        public Variable<Pressure> Fpc { get; set; }

        public Variable<Length> Da { get; set; }
        public Variable<Length> Le { get; set; }

        /// <summary>
        /// Result variable, taken from ACI_Vb and set only by Evaluate.
        /// </summary>
        public Variable<Force> Vb { get; private set; }

        public Equation1707222C(
            Variable<Length> ca1,
            Variable<double> lambdaA,
            Variable<Pressure> fpc,
            Variable<Length> da,
            Variable<Length> le)
        {
            Reference = "17.7.2.2.2";

            Vb = ACI_Vb;
            // Starts at zero so Vb holds a defined value before the evaluation at the end of the
            // constructor.
            Vb.Value = Force.Zero;
            C0 = 8.0;

            Le = le;
            Da = da;
            E0 = new Variable<double>{Defintion = "-", Notation = "⁰ᐧ²", NotationHTML ="<sup>0.2</sup>", Reference = "17.7.2.2.2", Value = 0.20};
            LambdaA = lambdaA;
            Fpc = fpc;
            Caone = ca1;
            E1 = new Variable<double>{Defintion = "-", Notation = "¹ᐧ⁵", NotationHTML ="<sup>1.5</sup>", Reference = "17.7.2.2.2", Value = 1.50};
                
            DisplayArray = new Collection<TNotation>{Vb, Le, Da, E0, LambdaA, Fpc, Caone, E1};

            // Fills Vb in lbf at construction. Any unit system other than Metric takes the
            // customary branch.
            Evaluate(UnitSystem.Customary);
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false) 
        {
            Evaluate(units.MeasureSystem);
            return Formula(
                Vb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                Le.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Da.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                E0.Value.ToString(TDesignUnits.PrecisionExponent),
                LambdaA.Value.ToString(units.PrecisionFactor),
                Fpc.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure),
                Caone.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                E1.Value.ToString(TDesignUnits.PrecisionExponent)
            );
        }

        /// <summary>
        /// Evaluate
        /// </summary>
        /// <param name="unitSystem"></param>
        protected override void Evaluate(UnitSystem unitSystem)
        {

            // The metric branch takes mm, MPa and gives N with coefficient 0.66; the customary
            // branch takes in, psi and gives lbf with coefficient 8. C0 is switched alongside so
            // the displayed formula matches the branch used.
            if (unitSystem == UnitSystem.Metric)
            {
                C0 = 0.66;
                double le = Le.Value.Millimeters, 
                    da = Da.Value.Millimeters, 
                    fpc = Fpc.Value.Megapascals, 
                    ca1 = Caone.Value.Millimeters;
                // Example (metric): le/da = 4, da = 16, λa = 1, f'c = 25, ca1 = 100 gives 0.66 ∙
                // 4^0.2 ∙ 4 ∙ 1 ∙ 5 ∙ 1000 ≈ 17,420, read as N.
                Vb.Value = Force.FromNewtons(0.66 * 
                    Math.Pow(le/ da, E0.Value) * Math.Sqrt(da) * LambdaA.Value * Math.Sqrt(fpc) * Math.Pow( ca1, E1.Value));
            }
            else
            {
                C0 = 8.0;
                // Customary example: le = 4 in, da = 0.5 in, λa = 1, f'c = 4000 psi and ca1 = 4 in
                // give 8 ∙ 8^0.2 ∙ √0.5 ∙ 1 ∙ √4000 ∙ 4^1.5 ≈ 8 ∙ 1.516 ∙ 0.707 ∙ 63.25 ∙ 8 ≈
                // 4,340 lbf.
                double le = Le.Value.Inches, da = Da.Value.Inches, fpc = Fpc.Value.PoundsForcePerSquareInch, ca1 = Caone.Value.Inches;
                // The product uses the literal coefficient, not C0, so this literal and the C0
                // assignment above must be changed together.
                Vb.Value = Force.FromPoundsForce(8.0 * 
                    Math.Pow(le / da, E0.Value) * Math.Sqrt(da) * LambdaA.Value * Math.Sqrt(fpc) * Math.Pow(ca1, E1.Value));
            }
            
        }

        protected override string Formula(string[] s)
        {
            // s[2] (da) fills both {3} and {5}, once in the ratio and once under the root. C0 uses
            // 0.0#, so 8 prints as 8.0 and 0.66 as 0.66. The expected order is Vb, le, da, E0, λa,
            // f'c, ca1, E1, as passed by DisplayWithValues.
            return string.Format("{0} = {1:0.0#} ∙ ({2} ∕ {3}){4} ∙ √({5}) ∙ {6} ∙ √({7}) ∙ ({8}){9}",
                s[0], C0, s[1], s[2], s[3], s[2], s[4], s[5], s[6], s[7]);
        }
    } // end of Class File
}
