using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Data.Models.Messages;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    /// <summary>
    /// This inequality represents section 17.10.5.3(a) in which the Concrete Breakout Strength for shear strength of an anchor or group of anchors in shear away from an edge of the anchor group is to be evaluated.
    /// The value is a shear force capacity that must not exceed the steel strength as the shear area of concrete can not exceed that of the steel.
    /// </summary>
    public class Inequality171053A : TInequality
    {
        #region Constructor(s)

        public Inequality171053A()
        {
            Reference = "17.10.5.3(a)";
        }
        #endregion

        #region Properties
        /// <summary>
        /// shear strength of an anchor or group of anchors in shear; defined in section 17.6.1.2 of ACI 318 - single anchors in tension; equation 17.6.1.2 of ACI 318
        /// </summary>
        public Variable<UnitsNet.Force> Nsa { get; set; }

        /// <summary>
        /// Concrete breakout strength of an anchor or group of anchors in shear; determined in accordance with section 17.10.5.2 of ACI 318
        /// </summary>
        public Variable<UnitsNet.Force> Csa { get; set; }
        #endregion

        #region Method(s) - protected override void Compare()

        protected override void Compare()
        {
            // Fails evaluation
            if (Csa.Value > Nsa.Value)
            {
                Symbol = ">";
                Satisfied = false;
                Message = new()
                {
                    Reference = "17.9.4",
                    Type = ValidationType.SOFT,
                    Code = ValidationCode.V000,
                    Ignorable = false,
                };
                // The early return preserves the failing state set above.
                return;
            }

            Satisfied = true;
            Symbol = "≤";
        }

        #endregion

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            return Formula(new string[]
            {
                Csa.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                Nsa.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
            });
        }

        protected override string Formula(string[] s)
        {
            return $"{s[0]} {Symbol} {s[1]}";
        }
    }
}
