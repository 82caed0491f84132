/*
 * Plane-geometry helpers for a section given as a list of points: rotating, shifting, averaging
 * and bounding the points, polygon second moments, angles picked from moment signs, and
 * stress-plane coefficients. RotateCoordinates underlies RotateMoments, ComputeNeutralAxis and
 * ComputeStressFunction. Those methods turn into a frame rotated by Theta with x*cos + y*sin and
 * y*cos - x*sin, and come back by rotating with -Theta. The area formulas read the list as an
 * ordered closed polygon whose last vertex joins the first. ComputeNeutralAxis and
 * ComputeStressFunction read coordinates as inches and return planes whose x and y are in
 * millimetres. Nothing is kept between calls.
 */
namespace DALRONO.TORMEREX.BusinessLogic.DTO.CBP.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DALRONO.TORMEREX.Shared;
    using UnitsNet;

    public static class ForcesUtilityDTO
    {
        /// <summary>
        /// Rotates every point by ThetaI radians, which expresses the points in axes turned
        /// counterclockwise by that angle. For example, (1, 0) with ThetaI = pi/2 gives (0, -1). A
        /// new list comes back in the same order, and an empty list gives an empty list.
        /// </summary>
        public static List<PointXY> RotateCoordinates(List<PointXY> CoordinatesOld, double ThetaI)
        {
            List<PointXY> RotatedCoordinates = new List<PointXY>();

            foreach (var point in CoordinatesOld)
            {
                double RotatedX = point.X * Math.Cos(ThetaI) + point.Y * Math.Sin(ThetaI);
                double RotatedY = point.Y * Math.Cos(ThetaI) - point.X * Math.Sin(ThetaI);

                // Rounding to 12 decimals turns residues such as cos(pi/2), about 6e-17, into
                // exact zeros, so later exact comparisons with zero see 0 rather than noise.
                RotatedX = Math.Round(RotatedX, 12);
                RotatedY = Math.Round(RotatedY, 12);
                PointXY RotatedPoint = new PointXY(RotatedX, RotatedY);

                RotatedCoordinates.Add(RotatedPoint);
            }

            return RotatedCoordinates;
        }

        /// <summary>
        /// Shifts points so that Translation becomes the origin by subtracting it from each point.
        /// For example, (5, 7) with Translation (2, 3) becomes (3, 4).
        /// </summary>
        public static List<PointXY> TranslateCoordinates(List<PointXY> CoordinatesOld, PointXY Translation)
        {
            // A zero shift returns the very same list object rather than a new one, so changes to
            // the result also change the caller's input list.
            if (Translation.X == 0 && Translation.Y == 0)
            {
                return CoordinatesOld;
            }

            List<PointXY> TranslatedCoordinates = new List<PointXY>();

            foreach (var point in CoordinatesOld)
            {
                double X = point.X - Translation.X;
                double Y = point.Y - Translation.Y;
                PointXY TranslatedPoint = new PointXY(X, Y);

                TranslatedCoordinates.Add(TranslatedPoint);
            }

            return TranslatedCoordinates;
        }

        /// <summary>
        /// Takes the plain average of the vertices, not an area-weighted centroid; the two agree
        /// for a rectangle's four corners.
        /// </summary>
        public static PointXY ComputeCentroid(List<PointXY> Coordinates)
        {
            double Cx = 0;
            double Cy = 0;

            foreach (var point in Coordinates)
            {
                Cx += point.X;
                Cy += point.Y;
            }

            // An empty list divides 0 by 0 here, so both coordinates come out as NaN.
            Cx /= Coordinates.Count;
            Cy /= Coordinates.Count;
            return new PointXY(Cx, Cy);
        }

        /// <summary>
        /// Treats each point as a unit weight. Ix sums the squared Y offsets from Centroid and Iy
        /// the squared X offsets, and the result is packed as X = Ix, Y = Iy. For (0, 1) and (0,
        /// -1) about (0, 0) this gives Ix = 2 and Iy = 0.
        /// </summary>
        public static PointXY ComputeInertias(List<PointXY> Coordinates, PointXY Centroid)
        {
            // Reference : https://en.wikipedia.org/wiki/List_of_second_moments_of_area
            double Ix = 0;
            double Iy = 0;
            foreach (var point in Coordinates)
            {
                Ix += Math.Pow(point.Y - Centroid.Y, 2);
                Iy += Math.Pow(point.X - Centroid.X, 2);
            }

            return new PointXY(Ix, Iy);
        }

        /// <summary>
        /// Polygon second moments about the coordinate origin, built from edge sums whose sign
        /// follows vertex order (positive for counterclockwise). For the unit square
        /// (0,0),(1,0),(1,1),(0,1) the sums are a = 4, b = 4 and c = 6, giving Ix = Iy = 1/3 and
        /// Ixy = 1/4. Moments about the centroid need the points shifted to it first.
        /// </summary>
        public static Dictionary<string, double> SecondMomentOfArea(List<PointXY> Coordinates_R)
        {
            Dictionary<string, double> MOA = new Dictionary<string, double>();
            // A series of formula qith 3 unknown variable were developed as per instructed in the book:
            //https://blog.endaq.com/centroid-and-second-moments-of-area-of-polygons
            // I:X, I:Y, I:XY

            double a = 0;
            double b = 0;
            double c = 0;

            double x, y, xplus, yplus;

            for (int i = 0; i < Coordinates_R.Count; i++)
            {
                x = Coordinates_R[i].X;
                y = Coordinates_R[i].Y;

                // Wrapping the last vertex back to the first closes the polygon without the first
                // point being repeated in the list.
                if (i == Coordinates_R.Count - 1)
                {
                    xplus = Coordinates_R[0].X;
                    yplus = Coordinates_R[0].Y;
                }
                else
                {
                    xplus = Coordinates_R[i + 1].X;
                    yplus = Coordinates_R[i + 1].Y;
                }

                // Each edge's cross product x*yplus - xplus*y is twice the signed area of its
                // triangle with the origin. It is weighted by the matching quadratic term: b feeds
                // Iy, a feeds Ix and c feeds Ixy.
                b += (x * yplus - xplus * y) * (Math.Pow(x, 2) + x * xplus + Math.Pow(xplus, 2));
                a += (x * yplus - xplus * y) * (Math.Pow(y, 2) + y * yplus + Math.Pow(yplus, 2));
                c += (x * yplus - xplus * y) * (x * yplus + 2 * x * y + 2 * xplus * yplus + xplus * y);
            }

            MOA.Add("Iy", b / 12);
            MOA.Add("Ix", a / 12);
            MOA.Add("Ixy", c / 24);

            return MOA;
        }

        /// <summary>
        /// Second moment about the X axis, built edge by edge from trapezoids that reach down to y
        /// = 0, so the list must be an ordered closed polygon. For the counterclockwise unit square
        /// only the top edge (1,1) to (0,1) has width. It gives ICore = -1/12 - 1/4 = -1/3, so 1/3
        /// is returned.
        /// </summary>
        public static double ComputeMomentOfInertia(List<PointXY> Coordinates_R)
        {
            // https://stackoverflow.com/questions/14115096/how-to-find-the-inertia-in-a-set-of-points
            // Returns the moment with the same sign convention as the Mathcad, which is opposite to most references
            double x, y, xPlus, yPlus;
            double ICore = 0;
            for (int i = 0; i <= Coordinates_R.Count - 1; i++)
            {
                x = Coordinates_R[i].X;
                y = Coordinates_R[i].Y;

                if (i == Coordinates_R.Count - 1)
                {
                    xPlus = Coordinates_R[0].X;
                    yPlus = Coordinates_R[0].Y;
                }
                else
                {
                    xPlus = Coordinates_R[i + 1].X;
                    yPlus = Coordinates_R[i + 1].Y;
                }

                // For an edge of width w = xPlus - x and rise h = yPlus - y, the terms w*y^3/12 +
                // w*y^3/4 = w*y^3/3 cover the rectangle from 0 to y. The terms w*h^3/36 +
                // (w*h/2)*(y + h/3)^2 cover the triangle above it, moved to the axis by the
                // parallel-axis rule. Edges running toward -x subtract, which cancels the area
                // lying outside the shape.
                ICore += (1 / 12d) * (xPlus - x) * Math.Pow(y, 3) + (1 / 36d) * (xPlus - x) * Math.Pow(yPlus - y, 3) + (1 / 4d) * (xPlus - x) * Math.Pow(y, 3) + (1 / 2d) * (xPlus - x) * (yPlus - y) * Math.Pow(y + (yPlus - y) / 3, 2);
            }

            return -ICore;
        }

        /// <summary>
        /// Picks an angle in radians from the signs of the two moments. Every nonzero case gives
        /// the direction of the vector (-MomentX, -MomentY): (-1, -1) gives pi/4, (1, 1) gives
        /// -3pi/4, (1, -1) gives 3pi/4 and (-1, 1) gives -pi/4.
        /// </summary>
        public static double ComputeTheta(double MomentX, double MomentY)
        {
            Angle angle;
            // Both moments zero has no direction, so 0 is used.
            if (MomentX == 0 && MomentY == 0)
            {
                angle = Angle.Zero;
            }
            else if (MomentX < 0 && MomentY < 0)
            {
                angle = Angle.FromRadians(Math.Atan(MomentY / MomentX));
            }
            else if (MomentX > 0 && MomentY > 0)
            {
                angle = Angle.FromRadians(Math.Atan(MomentY / MomentX) - Math.PI);
            }
            else if (MomentX > 0 && MomentY < 0)
            {
                angle = Angle.FromRadians(Math.Atan(MomentY / MomentX) + Math.PI);
            }
            else if (MomentX < 0 && MomentY > 0)
            {
                angle = Angle.FromRadians(Math.Atan(MomentY / MomentX));
            }
            else if (MomentX == 0 && MomentY > 0)
            {
                angle = Angle.FromRadians(-(Math.PI / 2));
            }
            else if (MomentX == 0 && MomentY < 0)
            {
                angle = Angle.FromRadians(Math.PI / 2);
            }
            else if (MomentX > 0 && MomentY == 0)
            {
                // The positive X axis maps to +pi rather than -pi, so results run from just above
                // -pi up to pi.
                angle = Angle.FromRadians(Math.PI);
            }
            else if (MomentX < 0 && MomentY == 0)
            {
                angle = Angle.Zero;
            }
            else
            {
                // Reached only when every comparison fails, as with a NaN moment, and then gives
                // 0.
                angle = Angle.Zero;
            }

            return angle.Radians;
        }

        /// <summary>
        /// The moment signs only pick the branch. In the four quadrant cases the angle is
        /// atan(DeltaStressY / DeltaStressX), plus pi/2 when MomentY &lt; 0 and minus pi/2 when
        /// MomentY &gt; 0. For example, MomentX &lt; 0, MomentY &lt; 0 and equal deltas give pi/4 +
        /// pi/2 = 3pi/4. On an axis the stress deltas are ignored and a fixed angle is returned.
        /// </summary>
        public static double ComputeThetaB(double MomentX, double MomentY, double DeltaStressX, double DeltaStressY)
        {
            // As it's arctan, each quadrant of rotation have its own equation. Then Crawdad was referenced to match its results.
            if (MomentX == 0 && MomentY == 0)
            {
                return 0;
            }
            else if (MomentX < 0 && MomentY < 0)
            {
                // A zero DeltaStressX makes the ratio plus or minus infinity, so Atan gives plus
                // or minus pi/2; with both deltas zero the ratio and result are NaN.
                return Math.Atan(DeltaStressY / DeltaStressX) + (Math.PI / 2);
            }
            else if (MomentX > 0 && MomentY > 0)
            {
                return Math.Atan(DeltaStressY / DeltaStressX) - (Math.PI / 2);
            }
            else if (MomentX > 0 && MomentY < 0)
            {
                return Math.Atan(DeltaStressY / DeltaStressX) + (Math.PI / 2);
            }
            else if (MomentX < 0 && MomentY > 0)
            {
                return Math.Atan(DeltaStressY / DeltaStressX) - (Math.PI / 2);
            }
            else if (MomentX == 0 && MomentY > 0)
            {
                return -(Math.PI / 2);
            }
            else if (MomentX == 0 && MomentY < 0)
            {
                return Math.PI / 2;
            }
            else if (MomentX > 0 && MomentY == 0)
            {
                return Math.PI;
            }
            else if (MomentX < 0)
            {
                // Reached when MomentX < 0 and MomentY is zero or NaN; like the final branch it
                // returns 0.
                return 0;
            }
            else
            {
                return 0;
            }
        }

        public static void Calc_Inertias()
        {
            throw new NotImplementedException("ComputeInertias Code not developed");
        }

        /// <summary>
        /// Bounding box of the points under the keys "Max" and "Min". With ZeroLimit the search
        /// starts at 0, so the box always contains the origin. Points (2,3) and (5,7) give Min
        /// (2,3) normally but Min (0,0) with ZeroLimit, and Max (5,7) either way.
        /// </summary>
        public static Dictionary<string, PointXY> ComputeLimits(List<PointXY> Coordinates, bool ZeroLimit = false)
        {
            double xMax;
            double yMax;
            double xMin;
            double yMin;
            if (ZeroLimit == false)
            {
                // Starting at the infinities lets the first point set all four limits. An empty
                // list therefore returns Max (-inf, -inf) and Min (+inf, +inf).
                xMax = Double.NegativeInfinity;
                yMax = Double.NegativeInfinity;
                xMin = Double.PositiveInfinity;
                yMin = Double.PositiveInfinity;
            }
            else
            {
                xMax = 0;
                yMax = 0;
                xMin = 0;
                yMin = 0;
            }

            foreach (var point in Coordinates)
            {
                xMax = Math.Max(xMax, point.X);
                yMax = Math.Max(yMax, point.Y);
                xMin = Math.Min(xMin, point.X);
                yMin = Math.Min(yMin, point.Y);
            }

            PointXY max = new PointXY(xMax, yMax);
            PointXY min = new PointXY(xMin, yMin);
            var minMax = new Dictionary<string, PointXY>
            {
                { "Max", max },
                { "Min", min },
            };
            return minMax;
        }

        /// <summary>
        /// Treats the moment pair as a vector and rotates it with RotateCoordinates' convention and
        /// rounding. For example, (0, 1) with Theta = pi/2 gives (1, 0).
        /// </summary>
        public static PointXY RotateMoments(double MomentX, double MomentY, double Theta)
        {
            PointXY Moments = new PointXY(MomentX, MomentY);
            var ListPoint = new List<PointXY>() { Moments };
            var Rotation = ForcesUtilityDTO.RotateCoordinates(ListPoint, Theta) ?? new List<PointXY>();
            // The single input point is the only element, so index 0 holds the rotated moments.
            return Rotation[0];
        }

        /// <summary>
        /// Moves the moments to new axes when the axial force Tension acts at Centroid: MomentX
        /// gains Tension*Centroid.Y and MomentY loses Tension*Centroid.X. For example, moments (10,
        /// 20), Tension 2 and Centroid (3, 4) give (18, 14).
        /// </summary>
        public static PointXY TranslateMoments(PointXY Moments, double Tension, PointXY Centroid)
        {
            double MomentX_T;
            double MomentY_T;
            MomentX_T = Moments.X + Tension * Centroid.Y;
            MomentY_T = Moments.Y - Tension * Centroid.X;
            return new PointXY(MomentX_T, MomentY_T);
        }

        /// <summary>
        /// Builds a plane z = A*x + B*y + C that is zero along the bearing line and equals
        /// StressPoint.Z at StressPoint's X and Y. The bearing line sits BearingLength below the
        /// section's highest point in the frame turned by Theta, and is then rotated back. A
        /// StressPoint lying on that line gives a zero check value and a non-finite result.
        /// </summary>
        public static (double A, double B, double C) ComputeNeutralAxis(List<PointXY> Coordinates, double Theta, double BearingLength, double Ratio, PointXYZ StressPoint)
        {
            var CoordinatesRotated = ForcesUtilityDTO.RotateCoordinates(Coordinates, Theta);
            var ThetaL = Angle.FromRadians(Theta);

            // Applied cross-check function
            var stressPoint = CoordinatesRotated.OrderBy(p => p.Y).Last();

            double BearingLinestTemp = CoordinatesRotated.Select(p => p.Y).Max();
            // Coordinates and BearingLength are read as inches and the line is placed in
            // millimetres. For example, a top at 10 in with BearingLength 2 in gives 254 - 50.8 =
            // 203.2 mm.
            double BearingLinest = Length.FromInches(BearingLinestTemp).Millimeters - Length.FromInches(BearingLength).Millimeters;

            // Orders that the negative value is always first X
            PointXY Bearing1 = new PointXY(valx: -100, valy: BearingLinest);
            // The two points at x = -100 and x = 100 are far apart in x, so LinearCoeff uses its
            // slope branch unless Theta is close to plus or minus pi/2.
            PointXY Bearing2 = new PointXY(valx: 100, valy: BearingLinest);

            double ThetaBack = -Theta;
            // Rotating by -Theta undoes RotateCoordinates' turn and takes both points back to the
            // frame of the input coordinates.
            double Bearing1_x = Bearing1.X * Math.Cos(ThetaBack) + Bearing1.Y * Math.Sin(ThetaBack);
            double Bearing1_y = Bearing1.Y * Math.Cos(ThetaBack) - Bearing1.X * Math.Sin(ThetaBack);
            double Bearing2_x = Bearing2.X * Math.Cos(ThetaBack) + Bearing2.Y * Math.Sin(ThetaBack);
            double Bearing2_y = Bearing2.Y * Math.Cos(ThetaBack) - Bearing2.X * Math.Sin(ThetaBack);

            LinearCoeff(Bearing1_x, Bearing1_y, Bearing2_x, Bearing2_y, out double CoeffA, out double CoeffB, out double CoeffC);
            // The norm is at least 1 because LinearCoeff always sets A or B to 1, so these
            // divisions never divide by zero.
            double CoeffNorm = Math.Sqrt(Math.Pow(CoeffA, 2) + Math.Pow(CoeffB, 2) + Math.Pow(CoeffC, 2));
            CoeffA /= CoeffNorm;
            CoeffB /= CoeffNorm;
            CoeffC /= CoeffNorm;

            // Evaluates the line at StressPoint, and dividing StressPoint.Z by that value scales
            // the plane to pass through the given stress. With Theta = 0, the line y = 203.2 and
            // StressPoint (0, 254, -5), the result is A = 0, B = -5/50.8 (about -0.0984) and C =
            // 20. That plane gives -5 at y = 254 and 0 at y = 203.2.
            double CheckStress = CoeffA * StressPoint.X + CoeffB * StressPoint.Y + CoeffC;
            double AdjustAmount = StressPoint.Z / CheckStress;
            CoeffA *= AdjustAmount;
            CoeffB *= AdjustAmount;
            CoeffC *= AdjustAmount;

            return (CoeffA, CoeffB, CoeffC);
        }

        /// <summary>
        /// Writes the line through the two points as A*x + B*y + C = 0. Normally y = slope*x +
        /// intercept becomes -slope*x + y - intercept = 0; for example, (0, 1) and (2, 5) give A =
        /// -2, B = 1, C = -1. Points within 0.001 in x are treated as a vertical line, x - X1 = 0.
        /// </summary>
        private static void LinearCoeff(double X1, double Y1, double X2, double Y2, out double CoeffA, out double CoeffB, out double CoeffC)
        {
            double denominator = (X2 - X1);

            if (Math.Abs(denominator) > 0.001)
            {
                double slope = (Y2 - Y1) / denominator;
                double intercept = Y1 - slope * X1;

                CoeffA = -slope;
                CoeffB = 1;
                CoeffC = -intercept;
            }
            else
            {
                CoeffA = 1;
                CoeffB = 0;
                CoeffC = -X1;
            }
        }

        /// <summary>
        /// Builds a plane z = A*x + B*y + C for a linear stress. It equals -Sc at the section's
        /// highest point in the frame turned by Theta and reaches 0 at BearingLength below it.
        /// Coordinates and BearingLength are read as inches and Sc as psi; the plane's x and y are
        /// in millimetres and z in megapascals.
        /// </summary>
        public static (double CoeffA, double CoeffB, double CoeffC) ComputeStressFunction(double Theta, double BearingLength, double Sc, List<PointXY> Coordinates)
        {
            var CoordinatesRotated = ForcesUtilityDTO.RotateCoordinates(Coordinates, Theta);
            double BearingLinest = Length.FromInches(BearingLength).Millimeters;
            double Ymax = Length.FromInches(CoordinatesRotated.Select(p => p.Y).Max()).Millimeters;
            // Sc is negated, so 1000 psi becomes about -6.895 MPa.
            double bearingStress = Pressure.FromPoundsForcePerSquareInch(-Sc).Megapascals;

            PointXYZ stressPoint = new PointXYZ(valx: 0, valy: Ymax, valz: bearingStress);
            PointXYZ bearing2Point = new PointXYZ(valx: 0, valy: Ymax - BearingLinest, valz: 0);

            // Rotate points based on the theta angle
            double ThetaBack = -Theta;
            // Rotating by -Theta returns both points from the turned frame to the frame of the
            // input coordinates.
            double point1_x = stressPoint.X * Math.Cos(ThetaBack) + stressPoint.Y * Math.Sin(ThetaBack);
            double point1_y = stressPoint.Y * Math.Cos(ThetaBack) - stressPoint.X * Math.Sin(ThetaBack);
            double point1_z = stressPoint.Z; // No rotation required for Z
            double Bearing2_x = bearing2Point.X * Math.Cos(ThetaBack) + bearing2Point.Y * Math.Sin(ThetaBack);
            double Bearing2_y = bearing2Point.Y * Math.Cos(ThetaBack) - bearing2Point.X * Math.Sin(ThetaBack);
            double Bearing2_z = bearing2Point.Z; // No rotation required for Z

            double slopeX = Bearing2_x - point1_x;
            double slopeY = Bearing2_y - point1_y;
            double slopeZ = Bearing2_z - point1_z;
            // slopeLenSq equals BearingLength squared in millimetres. With Theta = 0, a top of 254
            // mm, BearingLength 50.8 mm and Sc = 1000 psi: slopeX = 0 so A = 0, B =
            // 6.895*(-50.8)/2580.64 (about -0.1357), and C is about -6.895 + 0.1357*254 = 27.58.
            // That plane gives 0 at y = 203.2.
            double slopeLenSq = slopeX * slopeX + slopeY * slopeY;

            double CoeffA;
            // Each slope is divided by the squared bearing length, slopeX*slopeX + slopeY*slopeY.
            // A run of 0.001 or less along an axis gives a zero slope for that axis.
            if (Math.Abs(slopeX) > 0.001)
            {
                CoeffA = slopeZ * slopeX / slopeLenSq;
            }
            else
            {
                CoeffA = 0;
            }

            double CoeffB;
            if (Math.Abs(slopeY) > 0.001)
            {
                CoeffB = slopeZ * slopeY / slopeLenSq;
            }
            else
            {
                CoeffB = 0;
            }

            // C is chosen so the plane reproduces bearingStress at the first point.
            double CoeffC = bearingStress - (CoeffA * point1_x + CoeffB * point1_y);
            return (CoeffA, CoeffB, CoeffC);
        }
    }
}
