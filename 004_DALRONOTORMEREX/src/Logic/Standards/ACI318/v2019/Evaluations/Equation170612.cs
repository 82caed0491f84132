/*
 * Computes nominal steel tension strength Nsa as effective area AseN times tensile strength futa.
 * Before that product is taken, futa is checked against a limit that an Inequality170612 derives
 * from fya. Both constructors put the same variables into DisplayArray and into the inequality,
 * then evaluate at once, so a new instance already holds Nsa. The HTML block places the
 * inequality's block before this equation's and carries the running index through both.
 */
using DALRONO.TORMEREX.Data.Models;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation170612 : TEquation
    {
        #region Fields

        const string _reference = "17.6.1.2";
        #endregion

        #region Properties

        public Variable<Area> AseN { get; set; }
        public Variable<Pressure> Futa { get; set; }
        public Variable<Force> Nsa { get; private set; }

        public Inequality170612 FutaLimit { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Builds its own variables from the chapter definitions and fills them with the given
        /// quantities. fya is needed only by the limit check, so it lives in a local variable
        /// rather than a property.
        /// </summary>
        public Equation170612(Area aseN, Pressure fya, Pressure futa)
        {
            Reference = _reference;

            Nsa = ACI31819CH02.ACI_Nsa;
            Nsa.Value = Force.Zero;

            AseN = ACI31819CH02.ACI_AseN;
            AseN.Value = aseN;

            Futa = ACI31819CH02.ACI_futa;
            Futa.Value = futa;

            DisplayArray = new Collection<TNotation>
            {
                Nsa, AseN, Futa
            };

            Variable<Pressure> fyaVariable = ACI31819CH02.ACI_fya;
            fyaVariable.Value = fya;
            FutaLimit = new Inequality170612(Futa, fyaVariable);

            Evaluate(UnitSystem.Customary);
        }

        /// <summary>
        /// Uses the caller's variable objects as they are, so a futa cap applied in Evaluate also
        /// changes the caller's futa variable.
        /// </summary>
        public Equation170612(Variable<Area> aseN, Variable<Pressure> fya, Variable<Pressure> futa)
        {
            Reference = _reference;

            Nsa = ACI31819CH02.ACI_Nsa;
            Nsa.Value = Force.Zero;

            AseN = aseN;

            Futa = futa;

            DisplayArray = new Collection<TNotation>
            {
                Nsa, AseN, Futa
            };

            FutaLimit = new Inequality170612(futa, fya);

            Evaluate(UnitSystem.Customary);
        }
        #endregion

        #region Methods

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            string[] s = new[]
            {
                Nsa.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                AseN.Value.ToUnit(units.MeasureArea).ToString(units.PrecisionSmallArea),
                Futa.Value.ToUnit(units.MeasurePressure).ToString(units.PrecisionPressure)
            };
            return Formula(s);
        }

        protected override string Formula(string[] s)
        {
            return $"{s[0]} = {s[1]} ∙ {s[2]}";
        }

        protected override void Evaluate(UnitSystem unitSystem)
        {
            // When the limit is not met, futa takes the value held by the inequality's Futa before
            // the product is taken.
            if (FutaLimit.Satisfied == false)
                Futa.Value = FutaLimit.Futa.Value;

            // For example, AseN = 0.0775 in² and futa = 58,000 psi give Nsa = 4,495 lbf.
            Nsa.Value = AseN.Value * Futa.Value;
        }

        public override (string, string) GetDisplayBlockHTML(TDesignUnits units, int index, out int next)
        {
            (string reportString, string displayString) values1 = FutaLimit.GetDisplayBlockHTML(units, index, out index);
            (string reportString, string displayString) values2 = base.GetDisplayBlockHTML(units, index, out index);

            next = index;

            return (values1.reportString + values2.reportString, values1.displayString + values2.displayString);
        }
        #endregion
    }
}
