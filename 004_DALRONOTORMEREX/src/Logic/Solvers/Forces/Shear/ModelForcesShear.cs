/*
 * Inputs for in-plane anchor shear: the fixture holes, the point where Fx, Fy and Mz are applied,
 * and those loads.
 */
using DALRONO.TORMEREX.Data.Models.Conditions.Fixtures;
using DALRONO.TORMEREX.Logic.Geometry;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Solvers.Forces.Shear
{
    public class ModelForcesShear
    {
        /// <summary>
        /// Rebuilt on every read, with index i matching FixtureHoles[i].
        /// </summary>
        public List<PointXY> Coordinates => FixtureHoles.Select(p => p.P1).ToList();

        public PointXY AttachmentLocation { get; set; } = new PointXY();

        public List<FixtureHole> FixtureHoles { get; set; } = [];

        public Force Fx { get; set; } = Force.Zero;

        public Force Fy { get; set; } = Force.Zero;

        public Torque Mz { get; set; } = Torque.Zero;
    }
}
