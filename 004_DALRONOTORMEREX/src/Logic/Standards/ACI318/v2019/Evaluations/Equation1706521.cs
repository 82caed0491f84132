/*
 * Computes Nba as LambdaA · Tau · π · Da · Hef and renders that formula as text. The constructor
 * zeroes Nba, stores the inputs, lists the five notations for display and evaluates once.
 * DisplayWithValues only formats the stored values and does not recompute them.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System;
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation1706521 : TEquation
    {
        public Variable<double> LambdaA { get; set; }

        public Variable<Pressure> Tau { get; set; }

        public Variable<Length> Da { get; set; }

        public Variable<Length> Hef { get; set; }

        public Variable<Force> Nba { get; private set; }

        public Equation1706521(
            Variable<double> lambdaA,
            Variable<Pressure> tau,
            Variable<Length> da,
            Variable<Length> hef)
        {
            Reference = "17.6.5.2.1";

            Nba = ACI31819CH02.ACI_Nba;
            Nba.Value = Force.Zero;

            LambdaA = lambdaA;
            Da = da;
            Hef = hef;
            Tau = tau;

            DisplayArray = new Collection<TNotation>() { Nba, LambdaA, Tau, Da, Hef };

            Evaluate(UnitSystem.None);
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            // The order here fixes the Formula slots: s[0] is Nba, s[1] LambdaA, s[2] Tau, s[3] Da
            // and s[4] Hef, with π written in by Formula itself.
            return Formula(new string[]
            {
                Nba.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                LambdaA.Value.ToString(units.PrecisionFactor),
                Tau.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure),
                Da.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Hef.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength)
            });
        }

        protected override string Formula(string[] s)
        {
            return s[0] + " = " + s[1] + " ∙ " + s[2] + " ∙ π ∙ " + s[3] + " ∙ " + s[4];
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Length times Length gives an Area, and Pressure times Area gives a Force. Example:
            // LambdaA = 1.0, Tau = 1000 psi, Da = 0.5 in and Hef = 4 in give 1000 × π × 2 in² ≈
            // 6283 lbf.
            Nba.Value = LambdaA.Value * Tau.Value * Math.PI * (Da.Value * Hef.Value);
        }
    }
}
