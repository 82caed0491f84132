/*
 * Distributes an in-plane shear Fx, Fy and twist Mz over a group of anchors. Setting Condition
 * runs Compute, which finds the shear centroid, then each anchor's offsets from it in the shared
 * dx and dy lists, then the polar moment Iz and the moment about the centroid, and finally splits
 * direct and torsional shear per anchor. Holes slotted in X carry no X shear and holes slotted in
 * Y carry no Y shear.
 */
using DALRONO.TORMEREX.Data.Models.Conditions.Fixtures;
using DALRONO.TORMEREX.Logic.Geometry;
using System;
using System.Collections.Generic;
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Solvers.Forces.Shear
{
    public class SolverForcesShear
    {
        private ModelForcesShear condition;
        public ModelForcesShear Condition
        {
            get { return condition; }
            set
            {
                // Condition must not be null, because CheckComputable reads it straight away.
                condition = value;
                Compute();
            }
        }

        public ResultForcesShear Result { get; private set; }
        
        private void Compute()
        {
            // A fresh result on each run, so no shear points carry over from an earlier Condition.
            Result = new ResultForcesShear();
            CheckComputable();
            if (!Result.IsComputable)
            {
                return;
            }

            // A single anchor takes the whole load, with slots ignored; CheckComputable has
            // already ruled out a nonzero Mz. E.g. Fx = 3 lbf and Fy = 4 lbf give net 5 lbf.
            if (Condition.Coordinates.Count == 1)
            {
                Force fx = Condition.Fx;
                Force fy = Condition.Fy;
                Force n = Force.FromPoundsForce(Math.Sqrt(Math.Pow(Condition.Fx.PoundsForce, 2) + Math.Pow(Condition.Fy.PoundsForce, 2)));
                Result.ShearPoints.Add(Condition.Coordinates[0], (n, fx, fy));

                Result.IsNonZero = true;
                Result.IsResolved = true;
                return;
            }

            // Order matters: the centroid feeds the offsets, and dx and dy feed Iz and the loop
            // below.
            ComputeShearCentroid(Condition.Coordinates, Condition.FixtureHoles);

            ComputeMomentArms(Condition.Coordinates, Result.CentroidShear);

            ComputeSecondPolarMomentOfArea(dx, dy, Condition.FixtureHoles);

            // Moment about the shear centroid, equal to Mz + (Xa − Xc)·Fy − (Ya − Yc)·Fx. E.g. Mz
            // = 0, Fy = 10 lbf at Xa = 5 in and a centroid at x = 0 give 50 lbf·in.
            Torque Mzn = Condition.Mz 
                + Condition.AttachmentLocation.X * Condition.Fy
                - Condition.AttachmentLocation.Y * Condition.Fx
                + Result.CentroidShear.Y * Condition.Fx
                - Result.CentroidShear.X * Condition.Fy;

            for (int i = 0; i < Condition.Coordinates.Count; i++)
            {
                Force vxx = Force.Zero;
                Force vxy = Force.Zero;
                Force vyx = Force.Zero;
                Force vyy = Force.Zero;

                if (!Condition.FixtureHoles[i].IsSlottedY)
                {
                    // Direct Y shear is split equally over holes not slotted in Y. This hole is
                    // one of them, so CountVy is at least 1 here.
                    vyx = Condition.Fy / Result.CountVy;
                    if (Result.Iz.InchesToTheFourth != 0)
                    {
                        // Torsional shear is Mzn*|d|/Iz. For Mzn = 100 lbf·in, |dx| = 2 in and Iz
                        // = 8 in^4 this gives 25 lbf. The sign is set below from the position.
                        vyy = Force.FromPoundsForce(Mzn.PoundForceInches * (UnitMath.Abs(dx[i])).Inches / Result.Iz.InchesToTheFourth);
                    }
                    else
                    {
                        vyy = Force.Zero;
                    }
                }

                if (!Condition.FixtureHoles[i].IsSlottedX)
                {
                    vxx = Condition.Fx / Result.CountVx;
                    if (Result.Iz.InchesToTheFourth != 0)
                    {
                        vxy = Force.FromPoundsForce(Mzn.PoundForceInches * UnitMath.Abs(dy[i]).Inches / Result.Iz.InchesToTheFourth);
                    }
                    else
                    {
                        vxy = Force.Zero;
                    }
                }

                // Signs follow counter-clockwise turning for positive Mzn: anchors right of the
                // centroid get +Y and those left get −Y, while anchors above get −X and those
                // below get +X.
                if (dx[i] < Length.Zero)
                {
                    vyy *= -1;
                }

                if (dy[i] > Length.Zero)
                {
                    vxy *= -1;
                }

                Result.IsNonZero = true;
                Result.IsResolved = true;

                //combine to create final x or y value
                Force vx = vxx + vxy;
                Force vy = vyx + vyy;

                Force net = Force.FromPoundsForce(Math.Sqrt(Math.Pow(vx.PoundsForce, 2) + Math.Pow(vy.PoundsForce, 2)));
                Result.ShearPoints.Add(Condition.Coordinates[i], (net, vx, vy));
            }
        }

        private void CheckComputable()
        {
            // Torsion needs at least two anchors. Comparing Value makes the test hold in whatever
            // unit Mz is stored.
            if (condition.Mz.Value != Torque.Zero.Value && condition.FixtureHoles.Count <= 1)
            {
                Result.IsComputable = false;
                return;
            }

            Result.IsComputable = true;
        }

        private void ComputeShearCentroid(List<PointXY> anchors, List<FixtureHole> holes)
        {
            int couX = 0;
            int couY = 0;
            var totX = Length.Zero;
            var totY = Length.Zero;
            for (int i = 0; i < anchors.Count; i++)
            {
                // Y shear acts only on holes not slotted in Y, so only their X positions set the
                // centroid's X. Likewise, holes not slotted in X set its Y.
                if (!holes[i].IsSlottedY)
                {
                    totX += anchors[i].X;
                    couX++;
                }

                if (!holes[i].IsSlottedX)
                {
                    totY += anchors[i].Y;
                    couY++;
                }
            }

            Length Xcentroid = Length.Zero;
            Length Ycentroid = Length.Zero;
            if (couX != 0)
            {
                Xcentroid = totX / couX;
            }

            if (couY != 0)
            {
                Ycentroid = totY / couY;
            }

            // The counts cross over: holes counted for the X centroid carry Vy, and those counted
            // for Y carry Vx.
            Result.CountVx = couY;
            Result.CountVy = couX;
            Result.CentroidShear = new PointXY(Xcentroid, Ycentroid);
        }

        private void ComputeMomentArms(List<PointXY> anchors, PointXY shearCentroid)
        {
            dx.Clear();
            dy.Clear();
            foreach (var anchor in anchors)
            {
                dx.Add(anchor.X - shearCentroid.X);
                dy.Add(anchor.Y - shearCentroid.Y);
            }
        }

        /// <summary>
        /// The parameters shadow the fields of the same names. Iz sums dy² over holes not slotted
        /// in X and dx² over holes not slotted in Y; e.g. unslotted holes at (±2, 0) in give 4 + 4
        /// = 8 in⁴.
        /// </summary>
        private void ComputeSecondPolarMomentOfArea(List<Length> dx, List<Length> dy, List<FixtureHole> holes)
        {
            AreaMomentOfInertia Ix = AreaMomentOfInertia.Zero;
            AreaMomentOfInertia Iy = AreaMomentOfInertia.Zero;
            List<AreaMomentOfInertia> Qx = [];
            List<AreaMomentOfInertia> Qy = [];
            for (int i = 0; i < dx.Count; i++)
            {
                Qx.Add(AreaMomentOfInertia.FromInchesToTheFourth(dx[i].Inches * dx[i].Inches));
                Qy.Add(AreaMomentOfInertia.FromInchesToTheFourth(dy[i].Inches * dy[i].Inches));
                if (!holes[i].IsSlottedX)
                {
                    Ix += Qy[i];
                }

                if (!holes[i].IsSlottedY)
                {
                    Iy += Qx[i];
                }
            }

            Result.Iz = Ix + Iy;
        }

        /// <summary>
        /// Per-anchor offsets from the shear centroid, indexed like Condition.Coordinates, and
        /// cleared and refilled on each Compute.
        /// </summary>
        private List<Length> dx = new List<Length>();
        private List<Length> dy = new List<Length>();
    }
}
