/*
 * Carries the outcome of an axial force solve. It records whether the solve could run and the
 * validations raised. It holds the axial force assigned to each anchor point, with flags for
 * whether a distribution was found and whether it is non-zero. Nz and TensionPoints are rebuilt
 * from ForcePoints on every read.
 */
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.Data.Models.Messages;
using UnitsNet;


namespace DALRONO.TORMEREX.Logic.Solvers.Forces.Axial
{
    public class ResultForcesAxial
    {
        public bool IsComputable { get; set; } = true;
        public List<Validation> Validations { get; set; } = new List<Validation>();
        public Dictionary<PointXY, Force> ForcePoints { get; set; } = new Dictionary<PointXY, Force>();
        public bool IsResolved { get; set; }
        public bool IsNonZero { get; set; }
        public List<Force> Nz => ForcePoints?.Select(f => f.Value)?.ToList() ?? new List<Force>();
        /// <summary>
        /// Keeps only strictly positive forces, so zero-force anchors are left out; each read
        /// builds a new dictionary.
        /// </summary>
        public Dictionary<PointXY, Force> TensionPoints => ForcePoints?.Where(F => F.Value > Force.Zero)?.ToDictionary(p => p.Key, p => p.Value) ?? new Dictionary<PointXY, Force>();
        public Force ResultingTensionForce { get; set; } = Force.Zero;
        public Force ResultingCompressionForce { get; set; } = Force.Zero;
        public Pressure MaxConcreteStress{ get; set; } = Pressure.Zero;
        public double MaxConcreteStrain { get; set; }
    }
}
