/*
 * Holds shear ledger inputs as Variable values (Vsa, Vmb, Vmc, Vmp, Shoriz) and a pair of top and
 * bottom anchor shear forces.
 */
using DALRONO.TORMEREX.Data.Models.Evaluations;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Conditions
{
    public class ConditionShearLedger
    {
        public Variable<Force> Vsa { get; set; }
        public Variable<Force> Vmb { get; set; }
        public Variable<Force> Vmc { get; set; }
        public Variable<Force> Vmp { get; set; }
        public Variable<Length> Shoriz { get; set; }

        /// <summary>
        /// Both members of the pair start at Force.Zero until the pair is assigned.
        /// </summary>
        public (Force Top, Force Bottom) AnchorShearPoints { get; set; } = (Force.Zero, Force.Zero);
    }
}
