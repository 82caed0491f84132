/*
 * Output of SolverForcesShear, with every flag false until a solve sets it.
 */
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Solvers.Forces.Shear
{
    public class ResultForcesShear
    {
        public bool IsComputable { get; set; }

        public bool IsNonZero { get; set; }

        public bool IsResolved { get; set; }

        public AreaMomentOfInertia Iz { get; set; }

        public int CountVx { get; set; }

        public int CountVy { get; set; }

        /// <summary>
        /// Holds (net, Vx, Vy) per anchor, where net is the vector magnitude of the other two.
        /// </summary>
        public Dictionary<PointXY, (Force, Force, Force)> ShearPoints { get; set; } = [];

        public PointXY CentroidShear { get; set; } = new PointXY();
    }
}
