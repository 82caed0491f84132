/*
 * Pairs the axial and shear load inputs that ForceResult hands to their solvers.
 */
using DALRONO.TORMEREX.Logic.Solvers.Forces.Axial;
using DALRONO.TORMEREX.Logic.Solvers.Forces.Shear;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Solvers.Forces
{
    public class ConditionForces
    {
        public ModelForcesAxial Axial { get; set; }

        public ModelForcesShear Shear { get; set; }
    }
}
