/*
 * Derives a length cNa = 10 ∙ da ∙ √(TauUc / 1100 psi) from a diameter and a bond stress. The 1100
 * psi divisor is held as a Variable, so it sits in the display list and is formatted in the user's
 * pressure unit like the other terms. Dividing one Pressure by another gives a plain number, so
 * the square root is taken on a unitless ratio whatever units the inputs use. Here the constructor
 * evaluates before it builds DisplayArray.
 */
#nullable enable annotations
using System;
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;


using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using static UnitsNet.Pressure;
using static UnitsNet.Force;
using static UnitsNet.Units.PressureUnit;

using static DALRONO.TORMEREX.Data.Models.UnitSystem;


namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    // 17.6.5.1.2(b)
    public class Equation1706512B: TEquation
    {
        private const double C0 = 10.0;
        /// <summary>
        /// Divisor with its own notation so it can be listed and formatted beside the inputs; it is
        /// readonly, so it stays 1100 psi.
        /// </summary>
        private readonly Variable<Pressure> C1 = new()
        {
            Value = FromPoundsForcePerSquareInch(1100), Reference = "", Notation = "Factor", NotationHTML = "<em>Factor</em>"
        };
        #region Constructor

        public Equation1706512B(Variable<Length> da, Variable<Pressure> tauUc)
        {
            // store info based upon code reference    
            Reference = "17.6.5.1.2b";
            // initialize results - not really needed since this is calculated unless user enters.  In that case not calc. 0.0 is ok
            CNa = ACI31819CH02.ACI_cNa;
            CNa.Value = Length.Zero;
            
            Da = da;
            TauUc = tauUc;
            // Evaluate reads only CNa, Da, TauUc and C1, so running it before DisplayArray exists
            // does not change the result.
            Evaluate(None);
            // Create a collection for display of this equation
            DisplayArray = new Collection<TNotation>
            {
                CNa, Da, TauUc, C1
            };

            
        }

        #endregion

        #region Properties

        public Variable<Length> CNa { get; private set; }

        public Variable<Length> Da { get; set; }

        public Variable<Pressure> TauUc { get; set; }
        #endregion

        #region Methods

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
            => Formula(
                CNa.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Da.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                TauUc.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure),
                C1.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure));

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Example: da = 0.5 in with TauUc = 1100 psi gives a ratio of 1 and cNa = 5 in, while
            // TauUc = 275 psi gives √0.25 = 0.5 and cNa = 2.5 in. A negative TauUc makes the root
            // NaN.
            CNa.Value = C0 * Da.Value * Math.Sqrt(TauUc.Value / C1.Value);
            
        }
        /// <summary>
        /// C0 prints with one decimal, as 10.0, and the divisor text comes from C1.Value itself.
        /// </summary>
        protected override string Formula(string []s) => $"{s[0]} = {C0:F1} ∙ {s[1]} ∙ √({s[2]} / {C1.Value})";


        #endregion
    }
}
