/*
 * Plane geometry and stress helpers working on raw doubles: rotating, translating and bounding
 * point lists; the centroid and second moments of a polygon; angles chosen from a pair of moments;
 * and line or plane coefficients for a neutral axis and a linear stress field. ComputeNeutralAxis
 * and ComputeStressFunction both rotate the coordinates by Theta, measure the bearing length down
 * from the highest rotated Y, and rotate the result back by -Theta before building coefficients.
 * Along the way they convert inch and psi inputs to millimetres and megapascals.
 */
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;
using static System.Math;

namespace DALRONO.TORMEREX.MasonryLogic.ForceRes
{
    public static class ForcesUtility
    {
        /// <summary>
        /// Expresses each point in axes turned by ThetaI radians; for example, (1, 0) with pi/2
        /// gives (0, -1). Rounding to 12 decimals turns sine and cosine noise near zero into 0. New
        /// points are returned.
        /// </summary>
        public static List<PointXY> RotateCoordinates(List<PointXY> CoordinatesOld, double ThetaI)
        {
            var CoordinatesNew = new List<PointXY>();
            foreach (var temp in CoordinatesOld)
            {
                var x = temp.X * Cos(ThetaI) + temp.Y * Sin(ThetaI);
                var y = temp.Y * Cos(ThetaI) - temp.X * Sin(ThetaI);

                x = Math.Round(x, 12);
                y = Math.Round(y, 12);
                var tempPoint = new PointXY(x, y);
                CoordinatesNew.Add(tempPoint);
            }
            return CoordinatesNew;
        }

        public static List<PointXY> TranslateCoordinates(List<PointXY> CoordinatesOld, PointXY Translation)
        {
            // A zero translation returns the same list instance; otherwise Translation is
            // subtracted from every point, moving the origin to Translation.
            if (Translation.X == 0 && Translation.Y == 0)
            {
                return CoordinatesOld;
            }

            var CoordinatesNew = new List<PointXY>();
            foreach (var temp in CoordinatesOld)
            {
                var x = temp.X - Translation.X;
                var y = temp.Y - Translation.Y;

                var tempPoint = new PointXY(x, y);
                CoordinatesNew.Add(tempPoint);
            }

            return CoordinatesNew;
        }

        /// <summary>
        /// Averages the vertices, not the enclosed area; an empty list gives 0/0, which is NaN.
        /// </summary>
        public static PointXY ComputeCentroid(List<PointXY> Coordinates)
        {
            double cx = 0, cy = 0;
            foreach (var coordinate in Coordinates)
            {
                cx += coordinate.X;
                cy += coordinate.Y;
            }

            cx = cx / Coordinates.Count;
            cy = cy / Coordinates.Count;

            return new PointXY(cx, cy);
        }

        /// <summary>
        /// The result's X holds the sum of squared Y deviations from Centroid, and its Y the sum of
        /// squared X deviations.
        /// </summary>
        public static PointXY ComputeInertias(List<PointXY> Coordinates, PointXY Centroid)
        {
            double y = 0;
            double x = 0;
            foreach (var coordinate in Coordinates)
            {
                y += Pow(coordinate.Y - Centroid.Y, 2);
                x += Pow(coordinate.X - Centroid.X, 2);
            }

            return new PointXY(y, x);
        }

        /// <summary>
        /// For each edge to the next vertex, wrapping to vertex 0, the cross product x1*y2 - x2*y1
        /// scales a coordinate term; the totals are about the origin and are positive for
        /// counter-clockwise order. The unit square (0,0),(1,0),(1,1),(0,1) gives Ix = 4/12 = 1/3.
        /// </summary>
        public static Dictionary<string, double> SecondMomentOfArea(List<PointXY> Coordinates_R)
        {
            Dictionary<string, double> result = new Dictionary<string, double>();
            double x1, y1, x2, y2;
            double Iy = 0, Ix = 0, Ixy = 0;

            for (int i = 0; i < Coordinates_R.Count; i++)
            {
                x1 = Coordinates_R[i].X;
                y1 = Coordinates_R[i].Y;

                if (i == Coordinates_R.Count - 1)
                {
                    x2 = Coordinates_R[0].X;
                    y2 = Coordinates_R[0].Y;
                }
                else
                {
                    x2 = Coordinates_R[i + 1].X;
                    y2 = Coordinates_R[i + 1].Y;
                }


                Iy = Iy + (x1 * y2 - x2 * y1) * (Pow(x1, 2) + x1 * x2 + Pow(x2, 2));
                Ix = Ix + (x1 * y2 - x2 * y1) * (Pow(y1, 2) + y1 * y2 + Pow(y2, 2));
                Ixy = Ixy + (x1 * y2 - x2 * y1) * (x1 * y2 + 2 * x1 * y1 + 2 * x2 * y2 + x2 * y1);
            }

            result.Add("Iy", Iy / 12);
            result.Add("Ix", Ix / 12);
            result.Add("Ixy", Ixy / 24);
            return result;

        }

        /// <summary>
        /// Each edge adds the rectangle under it (b*y1³/12 plus its parallel-axis term b*y1³/4) and
        /// the triangle above that, about the X axis, with b = x2 - x1. Negating makes
        /// counter-clockwise order positive: the unit square gives 1/3.
        /// </summary>
        public static double ComputeMomentOfInertia(List<PointXY> Coordinates_R)
        {
            double x1, y1, x2, y2;

            double m = 0;

            for (int i = 0; i <= Coordinates_R.Count - 1; i++)
            {
                x1 = Coordinates_R[i].X;
                y1 = Coordinates_R[i].Y;

                if (i == Coordinates_R.Count - 1)
                {
                    x2 = Coordinates_R[0].X;
                    y2 = Coordinates_R[0].Y;
                }
                else
                {
                    x2 = Coordinates_R[i + 1].X;
                    y2 = Coordinates_R[i + 1].Y;
                }

                m = m + 1.0 / 12.0 * (x2 - x1) * Pow(y1, 3) + 1.0 / 36.0 * (x2 - x1) * Pow((y2 - y1), 3) + 1.0 / 4.0 * (x2 - x1) * Pow(y1, 3) + 1.0 / 2.0 * (x2 - x1) * (y2 - y1) * Pow((y1 + (y2 - y1) / 3), 2);
            }
            return -m;
        }

        /// <summary>
        /// For nonzero moments the result matches Math.Atan2(-MomentY, -MomentX), the direction
        /// opposite the moment vector; for example, (1, 1) gives pi/4 - pi = -3pi/4. Every sign
        /// combination is listed, so the last else is reached only for NaN input.
        /// </summary>
        public static double ComputeTheta(double MomentX, double MomentY)
        {
            Angle theta;
            if (MomentX == 0 && MomentY == 0)
            {
                theta = Angle.Zero;
            }
            else if (MomentX < 0 && MomentY < 0)
            {
                theta = Angle.FromRadians(Math.Atan(MomentY / MomentX));
            }
            else if (MomentX > 0 && MomentY > 0)
            {
                theta = Angle.FromRadians(Math.Atan(MomentY / MomentX) - Math.PI);
            }
            else if (MomentX > 0 && MomentY < 0)
            {
                theta = Angle.FromRadians(Math.Atan(MomentY / MomentX) + Math.PI);
            }
            else if (MomentX < 0 && MomentY > 0)
            {
                theta = Angle.FromRadians(Math.Atan(MomentY / MomentX));
            }
            else if (MomentX == 0 && MomentY > 0)
            {
                theta = Angle.FromRadians((-Math.PI / 2));
            }
            else if (MomentX == 0 && MomentY < 0)
            {
                theta = Angle.FromRadians((Math.PI / 2));
            }
            else if (MomentX > 0 && MomentY == 0)
            {
                theta = Angle.FromRadians((Math.PI));
            }
            else if (MomentX < 0 && MomentY == 0)
            {
                theta = Angle.Zero;
            }
            else
            {
                theta = Angle.Zero;
            }

            return theta.Radians;
        }

        /// <summary>
        /// With both moments nonzero, only the sign of MomentY matters: the angle is
        /// Atan(DeltaStressY / DeltaStressX) plus pi/2 when MomentY &lt; 0 and minus pi/2 when
        /// MomentY &gt; 0. When a moment is zero, the stress deltas are ignored and the same axis
        /// angles as ComputeTheta are returned.
        /// </summary>
        public static double ComputeThetaB(double MomentX, double MomentY, double DeltaStressX, double DeltaStressY)
        {
            if (MomentX == 0 && MomentY == 0)
            {
                return 0;
            }
            else if (MomentX < 0 && MomentY < 0)
            {
                return (Atan(DeltaStressY / DeltaStressX) + (Math.PI / 2));
            }
            else if (MomentX > 0 && MomentY > 0)
            {
                return (Atan(DeltaStressY / DeltaStressX) - (Math.PI / 2));
            }
            else if (MomentX > 0 && MomentY < 0)//2nd Quadrant, X = + ve, Y = -ve
            {
                return (Atan(DeltaStressY / DeltaStressX) + (Math.PI / 2));
            }
            else if (MomentX < 0 && MomentY > 0) //1st Quadrant, X = -ve, Y = +ve
            {
                return (Atan(DeltaStressY / DeltaStressX) - (Math.PI / 2));
            }
            else if (MomentX == 0 && MomentY > 0)
            {
                return (-(Math.PI / 2));
            }
            else if (MomentX == 0 && MomentY < 0)
            {
                return ((Math.PI / 2));
            }
            else if (MomentX > 0 && MomentY == 0)
            {
                return (Math.PI);
            }
            else if (MomentX < 0 && MomentY == 0)
            {
                return (0);
            }
            else
            {
                return (0);
            }
        }

        /// <summary>
        /// With no points and no ZeroLimit, the Max and Min corners stay infinite. ZeroLimit starts
        /// from the origin, so the box always includes it; for example, (2,3) and (5,4) give Min
        /// (0,0) and Max (5,4).
        /// </summary>
        public static Dictionary<string, PointXY> ComputeLimits(List<PointXY> Coordinates, bool ZeroLimit = false)
        {
            double xMax, yMax, xMin, yMin;
            if (!ZeroLimit)
            {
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


            foreach (var c in Coordinates)
            {
                xMax = Max(xMax, c.X);
                yMax = Max(yMax, c.Y);
                xMin = Min(xMin, c.X);
                yMin = Min(yMin, c.Y);
            }

            var max = new PointXY(xMax, yMax);
            var min = new PointXY(xMin, yMin);

            return new Dictionary<string, PointXY> { { "Max", max }, { "Min", min } };
        }

        /// <summary>
        /// The moment pair goes through RotateCoordinates as one point, so it gets the same
        /// 12-decimal rounding.
        /// </summary>
        public static PointXY RotateMoments(double MomentX, double MomentY, double Theta)
        {
            var coordinate = new PointXY(MomentX, MomentY);
            var result = RotateCoordinates(new List<PointXY> { coordinate }, Theta) ?? new List<PointXY>();
            return result[0];
        }

        /// <summary>
        /// The result's X is MomentX + Tension*Centroid.Y and its Y is MomentY -
        /// Tension*Centroid.X; for example, zero moments, Tension 2 and Centroid (1,3) give (6,
        /// -2).
        /// </summary>
        public static PointXY TranslateMoments(PointXY Moments, double Tension, PointXY Centroid)
        {
            var newY = Moments.X + (Tension * (Centroid.Y));
            var newX = (Moments.Y - Tension * (Centroid.X));
            return new PointXY(newY, newX);
        }

        public static (double, double, double) ComputeNeutralAxis(List<PointXY> Coordinates, double Theta, double BearingLength, double Ratio, PointXYZ StressPoint)
        {
            var NewCoordinates = RotateCoordinates(Coordinates, Theta);
            var Phy = Angle.FromRadians(Theta);
            var temp = NewCoordinates.OrderBy(p => p.Y).Last();

            // The neutral axis lies BearingLength below the highest rotated point, with both
            // values read as inches and converted to millimetres.
            var ymax = Length.FromInches(NewCoordinates.Select(p => p.Y).Max()).Millimeters;
            var yn = Length.FromInches(BearingLength).Millimeters;
            var yNeutral = ymax - yn;
            // Two points 200 mm apart mark the axis in the rotated frame, and rotating them by
            // -Theta puts the line back in the original axes.
            var Line1P1 = new PointXY(-100, yNeutral);
            var Line1P2 = new PointXY(100, yNeutral);

            var ThetaN = -Theta;

            var x1 = Line1P1.X * Cos(ThetaN) + Line1P1.Y * Sin(ThetaN);
            var x1d = Line1P1.Y * Cos(ThetaN) - Line1P1.X * Sin(ThetaN);

            var x2 = Line1P2.X * Cos(ThetaN) + Line1P2.Y * Sin(ThetaN);
            var x2d = Line1P2.Y * Cos(ThetaN) - Line1P2.X * Sin(ThetaN);

            // The triple (A, B, C), including C, is scaled to unit length.
            LinearCoeff(x1, x1d, x2, x2d, out double coA, out double coB, out double coC);

            var mag = Sqrt(Pow(coA, 2) + Pow(coB, 2) + Pow(coC, 2));

            coA = coA / mag;
            coB = coB / mag;
            coC = coC / mag;


            // Scaling by Z / InterMed makes a*x + b*y + c equal StressPoint.Z at that point and
            // zero along the axis. If StressPoint lies on the axis, InterMed is 0 and the
            // coefficients become infinite or NaN.
            var InterMed = coA * StressPoint.X + coB * StressPoint.Y + coC;
            double Kz = StressPoint.Z / InterMed;

            coA *= Kz;
            coB *= Kz;
            coC *= Kz;


            return (coA, coB, coC);
        }

        /// <summary>
        /// Gives the line through two points as A*x + B*y + C = 0. When X changes by more than
        /// 0.001 it uses slope form with B = 1; for example, (0,1) and (2,5) give A = -2, B = 1, C
        /// = -1. Otherwise it returns the vertical line x = X1.
        /// </summary>
        private static void LinearCoeff(double X1, double Y1, double X2, double Y2, out double CoeffA, out double CoeffB, out double CoeffC)
        {
            var XDelta = X2 - X1;

            if (Abs(XDelta) > 0.001)
            {
                var m = (Y2 - Y1) / XDelta;
                var Mi = Y1 - m * X1;
                CoeffA = -m;
                CoeffB = 1;
                CoeffC = -Mi;
            }
            else
            {
                CoeffA = 1;
                CoeffB = 0;
                CoeffC = -X1;
            }
        }

        /// <summary>
        /// Builds the plane z = Ac*x + Bc*y + Cc: stress fb (the negated Sc, in MPa) at the top
        /// rotated point and zero BearingLength below it.
        /// </summary>
        public static (double, double, double) ComputeStressFunction(double Theta, double BearingLength, double Sc, List<PointXY> Coordinates)
        {
            var NewCoordinates = RotateCoordinates(Coordinates, Theta);
            var yn = Length.FromInches(BearingLength).Millimeters;
            var ye = Length.FromInches(NewCoordinates.Max(p => p.Y)).Millimeters;
            var fb = Pressure.FromPoundsForcePerSquareInch(-Sc).Megapascals;

            // Both points sit at x = 0 in the rotated frame; rotating by -Theta returns them to
            // the original axes.
            var P1 = new PointXYZ(0, ye, fb);
            var P2 = new PointXYZ(0, ye - yn, 0);

            var ThetaN = -Theta;

            var x1Old = P1.X * Cos(ThetaN) + P1.Y * Sin(ThetaN);
            var y1Old = P1.Y * Cos(ThetaN) - P1.X * Sin(ThetaN);
            var z1Old = P1.Z;

            var x2Old = P2.X * Cos(ThetaN) + P2.Y * Sin(ThetaN);
            var y2Old = P2.Y * Cos(ThetaN) - P2.X * Sin(ThetaN);
            var z2Old = P2.Z;

            // The gradient runs along P1 to P2 with size deltZ over the distance. With Theta 0,
            // deltX is 0, so Ac = 0 and Bc = fb/yn, giving fb at ye and 0 at ye - yn.
            var deltX = x2Old - x1Old;
            var deltY = y2Old - y1Old;
            var deltZ = z2Old - z1Old;
            var deltLengthSquared = deltX * deltX + deltY * deltY;

            double Ac;
            // A component under 0.001 mm is treated as no slope along that axis.
            if (Abs(deltX) > 0.001)
            {
                Ac = deltZ * deltX / deltLengthSquared;
            }
            else
            {
                Ac = 0;
            }

            double Bc;
            if (Abs(deltY) > 0.001)
            {
                Bc = deltZ * deltY / deltLengthSquared;
            }
            else
            {
                Bc = 0;
            }

            // Cc puts P1 on the plane with stress fb.
            var Cc = fb - (Ac * x1Old + Bc * y1Old);

            return (Ac, Bc, Cc);


        }
    }
}
