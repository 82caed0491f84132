/*
 * Holds two pryout equations that multiply the factor kcp by a force. Equation170731A gives Vcp
 * from Ncp for a single anchor, and Equation170731B gives Vcpg from Ncpg for a group. Each
 * constructor stores its inputs, takes its result variable from the ACI_ definitions, zeroes it
 * and evaluates once. A UnitsNet Force multiplied by a number keeps its unit, so neither Evaluate
 * uses the unit system it is given.
 */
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
    /// 17.7.3.1 — Pryout strength for a single anchor under shear
    /// </summary>
    public class Equation170731A : TEquation
    {
        public Variable<double> Kcp { get; set; }
        public Variable<Force> Ncp { get; set; }

        public Variable<Force> Vcp { get; private set; }

        public Equation170731A(
            Variable<double> kcp,
            Variable<Force> ncp
        )
        {
            Reference = "17.7.3.1a";
            
            Vcp = ACI_Vcp;
            // Zeroed so Vcp has a defined value before the evaluation at the end of the
            // constructor.
            Vcp.Value = Force.Zero;

            Kcp = kcp;
            Ncp = ncp;

            DisplayArray = new Collection<TNotation>{Vcp, Kcp, Ncp};

            Evaluate(UnitSystem.Customary);
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            // Re-evaluates first so the printed Vcp reflects the current Kcp and Ncp values.
            Evaluate(units.MeasureSystem);
            return Formula(
                Vcp.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                Kcp.Value.ToString(units.PrecisionFactor),
                Ncp.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
            );
        }

        protected override string Formula(string[] s)
        {
            // Expects Vcp, kcp and Ncp in that order, as DisplayWithValues passes them.
            return s[0] + " = " + s[1] + " ∙ " + s[2];
        }

        /// <summary>
        /// Evaluate
        /// </summary>
        /// <param name="unitSystem"></param>
        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Example: kcp = 2 and Ncp = 10,000 lbf give Vcp = 20,000 lbf. The product keeps Ncp's
            // force unit.
            Vcp.Value = Kcp.Value * Ncp.Value;
        }
    }

    /// <summary>
    /// 17.7.3.1 — Pryout strength for a group of anchors under shear
    /// </summary>
    public class Equation170731B : TEquation
    {
        public Variable<double> Kcp { get; set; }
        public Variable<Force> Ncpg { get; set; }

        public Variable<Force> Vcpg { get; private set; }

        public Equation170731B(
            Variable<double> kcp,
            Variable<Force> ncpg
        )
        {
            Reference = "17.7.3.1b";

            Vcpg = ACI_Vcpg;
            Vcpg.Value = Force.Zero;

            Kcp = kcp;
            Ncpg = ncpg;

            DisplayArray = new Collection<TNotation>{Vcpg, Kcp, Ncpg};

            Evaluate(UnitSystem.Customary);
        }

        public override string DisplayWithValues(TDesignUnits units, bool html = false)
        {
            // Unlike Equation170731A, this does not call Evaluate first, so it prints Vcpg from
            // the last evaluation.
            return Formula(
                Vcpg.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                Kcp.Value.ToString(units.PrecisionFactor),
                Ncpg.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce)
            );
        }

        protected override string Formula(string[] s)
        {
            return s[0] + " = " + s[1] + " ∙ " + s[2];
        }

        /// <summary>
        /// Evaluate
        /// </summary>
        /// <param name="unitSystem"></param>
        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Same rule as Vcp: kcp = 1 and Ncpg = 15,000 lbf give Vcpg = 15,000 lbf.
            Vcpg.Value = Kcp.Value * Ncpg.Value;
        }
    }

} // end of Class File
