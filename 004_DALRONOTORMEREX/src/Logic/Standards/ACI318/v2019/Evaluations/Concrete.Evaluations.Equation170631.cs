/*
 * Computes a nominal force as a factor times a force, Npn = PsicP ∙ Np, and formats it for
 * display. The first constructor writes raw values into notation variables taken from the
 * chapter-2 definitions. The second keeps the caller's Variable objects as given. Both zero the
 * output, build the display list and evaluate once, so Npn only changes when Evaluate runs again.
 */
#nullable enable annotations
using System.Collections.ObjectModel;
using UnitsNet;
using UnitSystem = DALRONO.TORMEREX.Data.Models.UnitSystem;
using DALRONO.TORMEREX.Data.Models.Design.Units;
using DALRONO.TORMEREX.Data.Models.Evaluations;
using DALRONO.TORMEREX.Data.Models.Interfaces;
using DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Chapters;
using static DALRONO.TORMEREX.Data.Models.UnitSystem;

namespace DALRONO.TORMEREX.Logic.Standards.ACI318.v2019.Evaluations
{
    public class Equation170631: TEquation
    {
        private const string _reference ="17.6.3.1";

        public Equation170631(double psicP, Force np)
        {
            Reference = _reference;
            // initialize notation
            Npn = ACI31819CH02.ACI_Npn;
            Npn.Value = Force.Zero;

            PsicP = ACI31819CH02.ACI_PsicP;
            PsicP.Value = psicP;

            Np = ACI31819CH02.ACI_Np;
            Np.Value = np;
            
            DisplayArray = new Collection<TNotation>()
            {
                Npn, PsicP, Np
            };


            // Runs after PsicP and Np are assigned, because Evaluate reads both of them.
            Evaluate(None);

        }

        public Equation170631(Variable<double> psicP, Variable<Force> np)
        {
            Reference = _reference;
            // initialize notation
            Npn = ACI31819CH02.ACI_Npn;
            Npn.Value = Force.Zero;

            // Stored as passed, with no value written, so Evaluate uses whatever values these
            // variables carry.
            PsicP = psicP;
            Np = np;

            DisplayArray = new Collection<TNotation>()
            {
                Npn, PsicP, Np
            };


            Evaluate(None);

        }
        
        // INPUT
        public Variable<double> PsicP { get; set; }

        public Variable<Force> Np { get; set; }
        // OUTPUT

        // Eq 17.6.3.1
        public Variable<Force> Npn { get; private set; }
        /// <summary>
        /// Forces are converted to units.MeasureForce before formatting, while the factor is
        /// formatted as a plain number; argument order gives Formula s[0] = result, s[1] = factor,
        /// s[2] = force.
        /// </summary>
        public override string DisplayWithValues(TDesignUnits units, bool html = false) =>
            Formula(
                Npn.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce),
                PsicP.Value.ToString(units.PrecisionFactor),
                Np.Value.ToUnit(units.MeasureForce).ToString(units.PrecisionForce));

        protected override string Formula(string []s) => $"{s[0]} = {s[1]} ∙ {s[2]}";

        /// <summary>
        /// Evaluate the Equation
        /// </summary>
        protected override void Evaluate(UnitSystem unitSystem)
        {
            // Example: PsicP = 1.4 and Np = 10 kN give Npn = 14 kN; multiplying a UnitsNet Force
            // by a double keeps the result a Force.
            Npn.Value = PsicP.Value * Np.Value;
        }
    }
}
