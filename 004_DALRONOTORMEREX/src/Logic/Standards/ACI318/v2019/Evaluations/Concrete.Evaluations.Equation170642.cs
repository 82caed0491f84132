#nullable enable annotations
using System.Collections.ObjectModel;
using System;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using static System.Math;
using static UnitsNet.Length;
using static UnitsNet.Force;
using static DALRONO.TORMEREX.Data.Models.UnitSystem;







namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// Side-face blowout strength of an anchor group: Nsbg = (1 + s / (6 ∙ ca1)) ∙ Nsb.
    /// </summary>
    public class Equation170642: TEquation
    {
        private const double C1 = 1.0;
        private const double C6 = 6.0;

        #region Constructor

        public Equation170642(Variable<Length> ca1, Variable<Length> hef, Variable<Length> spacing, Variable<Force> nsb)
        {
            // store info based upon code reference
            Reference = "17.6.4.2";
            // initialize results - not really needed since this is calculated unless user enters.  In that case not calc. 0.0 is ok
            Nsbg = ACI31819CH02.ACI_Nsbg;
            Nsbg.Value = Force.Zero;

            Ca1 = ca1;
            // Hef is stored but not used in the calculation or display.
            Hef = hef;
            Spacing = spacing;
            Nsb = nsb;

            // Create a collection for display of this equation
            DisplayArray = new Collection<TNotation>
            {
                Nsbg, Spacing, Ca1, Nsb
            };
            // Perform evaluation based upon established inputs (if any).  Constructor will have no values, but other supporting code may have set some...  
            Evaluate(None);
        }

        #endregion

        #region Properties

        public Variable<Length> Ca1 { get; set; }

        public Variable<Length> Hef { get; set; }
        public Variable<Length> Spacing { get; set; }

        public Variable<Force> Nsb { get; set; }

        public Variable<Force> Nsbg { get; private set; }

        #endregion

        #region Methods

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
            => Formula(
                Nsbg.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                Spacing.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Ca1.Value.ToUnit(units.MeasureShortLength).ToString(units.PrecisionShortLength),
                Nsb.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce));

        protected override string Formula(string[] s) =>
            $"{s[0]} = (1 + {s[1]} / 6 ∙ {s[2]} ) ∙ {s[3]}  ";

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // The spacing ratio is dimensionless, so the result keeps Nsb's force unit; e.g. s = 6
            // in, ca1 = 2 in gives 1.5 ∙ Nsb. A zero ca1 makes the ratio infinite.
            Nsbg.Value = (C1 + Spacing.Value / (C6 * Ca1.Value)) * Nsb.Value;
        }

        #endregion
    }
}
