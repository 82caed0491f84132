/*
 * Computes a basic force Nsb = 160 ∙ ca1 ∙ √Abrg ∙ λa ∙ √f'c from an edge distance, a bearing
 * area, a factor and a concrete strength. The constant only fits inch-pound inputs, so Evaluate
 * converts each quantity to inches, square inches and psi, works on plain doubles, and wraps the
 * result as pounds-force. Two constructors mirror each other: one fills chapter-2 notation
 * variables with the given values, and the other adopts the caller's Variable objects. Both zero
 * the output, build the display list and evaluate once. DisplayWithValues then converts every term
 * into the user's display units.
 */
#nullable enable annotations
using System.Collections.ObjectModel;
using System;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using static UnitsNet.Force;
using static UnitsNet.Units.ForceUnit;
using static DALRONO.TORMEREX.Data.Models.UnitSystem;


namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation170641: TEquation
    {
        private const string _reference = "17.6.4.1";
        /// <summary>
        /// Valid only for inches, square inches and psi; Evaluate converts to those units first, so
        /// the inputs may be given in any unit.
        /// </summary>
        private const double C0 = 160.0;

        #region Constructors

        public Equation170641(Length caone, Area abrg, double lambdaA, Pressure fpc)
        {
            Reference = _reference;
            
            Nsb = ACI31819CH02.ACI_Nsb;
            Nsb.Value = Force.Zero;
            
            Caone = ACI31819CH02.ACI_ca1;
            Caone.Value = caone;

            Abrg = ACI31819CH02.ACI_Abrg;
            Abrg.Value = abrg;

            LambdaA = ACI31819CH02.ACI_lambdaa;
            LambdaA.Value = lambdaA;

            Fpc = ACI31819CH02.ACI_fprimec;
            Fpc.Value = fpc;

            DisplayArray = new Collection<TNotation>
            {
                Nsb, Caone, Abrg, LambdaA, Fpc
            };

            Evaluate(None);
        }

        /// <summary>
        /// Takes the caller's variables as they are, without writing values, so whatever they hold
        /// at construction feeds the first evaluation.
        /// </summary>
        public Equation170641(Variable<Length> caone, Variable<Area> abrg, Variable<double> lambdaA, Variable<Pressure> fpc)
        {
            Reference = _reference;
            
            Nsb = ACI31819CH02.ACI_Nsb;
            Nsb.Value = Force.Zero;

            Caone = caone;
            Abrg = abrg;
            LambdaA = lambdaA;
            Fpc = fpc;
            

            DisplayArray = new Collection<TNotation>
            {
                Nsb, Caone, Abrg, LambdaA, Fpc
            };
            
            Evaluate(None);
        }

        #endregion

        #region Input Properties

        public Variable<Length> Caone { get; set; }
        public Variable<Area> Abrg { get; set; }
        public Variable<double> LambdaA { get; set; }
        public Variable<Pressure> Fpc { get; set; }

        #endregion

        #region Output Properties

        public Variable<Force> Nsb { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Argument order must match the placeholders in Formula: s[0] Nsb, s[1] ca1, s[2] Abrg,
        /// s[3] λa, s[4] f'c.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false)
            => Formula(
                Nsb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                Caone.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Abrg.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionSmallArea),
                LambdaA.Value.ToString(units.PrecisionFactor),
                Fpc.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure));
        

        protected override string Formula(string[] s) =>
            $"{s[0]} = {C0:F0} ∙ {s[1]} ∙ √{s[2]} * {s[3]} * √{s[4]}";

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Example: ca1 = 4 in, Abrg = 4 in², λa = 1 and f'c = 4000 psi give 160 ∙ 4 ∙ 2 ∙ 1 ∙
            // 63.25 ≈ 80,954 lbf. A negative area or pressure makes Math.Sqrt return NaN, and that
            // value carries into Nsb.
            Nsb.Value = FromPoundsForce(C0 * Caone.Value.Inches * Math.Sqrt(Abrg.Value.SquareInches) *
                                        LambdaA.Value * Math.Sqrt(Fpc.Value.PoundsForcePerSquareInch));
        }

        #endregion
    }
}
