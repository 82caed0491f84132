/*
 * Scales the shear value Vsa by the grout-pad factor 0.8 and shows the result. DisplayWithValues
 * runs Evaluate again before formatting, so the shown Vsa follows the current VsaInput. Values
 * there are printed with default unit formatting rather than a precision setting.
 */
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation1707121 : TEquation
    {
        public Variable<Force> VsaInput { get; set; }

        public Variable<Force> Vsa { get; private set; }

        /// <summary>
        /// Formula prints this factor with one decimal.
        /// </summary>
        private const double GroutPadFactor = 0.8;

        public Equation1707121(Variable<Force> vsa)
        {
            Reference = "17.7.1.2.1";
            VsaInput = vsa;

            Vsa = ACI31819CH02.ACI_Vsa;
            Vsa.Value = Force.Zero;

            DisplayArray = new Collection<TNotation>() { Vsa, VsaInput };

            Evaluate(UnitSystem.None);
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Example: an input of 10 kip gives 0.8 × 10 = 8 kip.
            Vsa.Value = GroutPadFactor * VsaInput.Value;
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            Evaluate(units.MeasureSystem);

            return Formula(new string[] { Vsa.Value.ToUnit(units.MeasureForce).ToString(), VsaInput.Value.ToUnit(units.MeasureForce).ToString() });
        }

        protected override string Formula(string[] s)
        {
            return string.Format("{0} = {1:F1} ∙ {2}", s[0], GroutPadFactor, s[1]);
        }
    }
}
