/*
 * Holds shear crushing inputs: anchor forces keyed by point, plus an Ase area and an Fpm pressure,
 * both starting at zero.
 */
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Standards.AC058.Conditions
{
    public class ConditionShearCrushing
    {
        public Dictionary<Geometry.PointXY, Force> AnchorForcePoints { get; set; } = new();
        public Area Ase { get; set; } = Area.Zero;
        public Pressure Fpm { get; set; } = Pressure.Zero;
    }
}
