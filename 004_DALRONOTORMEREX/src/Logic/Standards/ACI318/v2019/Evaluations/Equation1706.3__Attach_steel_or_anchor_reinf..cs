/*
 * Holds a fixed, unitless strength reduction factor Φ of 0.75 under the reference Table 17.5.3(c),
 * and displays it as only its own formatted value.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation17053C : TEquation
    {
        #region Properties

        public Variable<double> Phi { get; private set; } = ACI31819CH02.ACI_phi;
        #endregion

        public Equation17053C()
        {
            Reference = "Table 17.5.3(c)";
            Evaluate(UnitSystem.None);
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            // The single formatted factor is the whole formula, so no name or equals sign is
            // shown.
            return Formula(new[] { Phi.Value.ToString(units.PrecisionFactor) });
        }
        protected override string Formula(string[] s)
        {
            return $"{s[0]}";  // Φ
        }
        protected override void Evaluate(UnitSystem unitSystem)
        {
            // This value is set every time, so any earlier Phi.Value is overwritten whenever
            // Evaluate runs, whatever unit system is passed.
            Phi.Value = 0.75;
        }
    }
}
