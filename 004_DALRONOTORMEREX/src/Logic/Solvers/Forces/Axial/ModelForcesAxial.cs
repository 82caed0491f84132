/*
 * Holds the input for the axial anchor-force solve: anchor size, steel and concrete stiffness and
 * strength, the anchor and fixture outlines as plan points, the point where the axial load acts,
 * and the axial force Fz with moments Mx and My. Unit values default to zero and the point lists
 * start empty.
 */
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Solvers.Forces.Axial
{
    public class ModelForcesAxial
    {
        public Length AnchorDiameter { get; set; } = Length.Zero;
        public Area AnchorCrossSectionalArea { get; set; } = Area.Zero;
        public Pressure ElasticModulusSteel { get; set; } = Pressure.Zero;
        public Pressure ElasticModulusConcrete { get; set; } = Pressure.Zero;
        public Pressure StrengthConcrete { get; set; } = Pressure.Zero;
        /// <summary>
        /// SolverForcesAxial.Compute adds Fz times this point's Y to Mx and subtracts Fz times its
        /// X from My, working in inches.
        /// </summary>
        public PointXY LoadingCoordinate { get; set; } = new PointXY();
        public List<PointXY> AnchorCoordinates { get; set; } = new List<PointXY>();
        public List<PointXY> FixtureCoordinates { get; set; } = new List<PointXY>();
        /// <summary>
        /// Becomes true once any fixture point is listed, which is what the solver's baseplate
        /// checks test.
        /// </summary>
        public bool HasFixture => FixtureCoordinates.Count > 0;
        public bool HasStandoff { get; set; }
        public Force Fz { get; set; } = Force.Zero;
        public Torque Mx { get; set; } = Torque.Zero;
        public Torque My { get; set; } = Torque.Zero;
    }
}
