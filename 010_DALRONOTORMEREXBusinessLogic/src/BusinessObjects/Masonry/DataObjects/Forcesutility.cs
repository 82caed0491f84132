/*
 * Provides plane-geometry and stress helpers for a cross-section given as a list of PointXY
 * vertices, plus a small report record of nullable numbers. RotateCoordinates turns coordinates
 * into a frame aligned with an angle in radians. ComputeNeutralAxis, ComputeStressFunction and
 * RotateMoments all reuse it, and the first two then turn two reference points back by the negated
 * angle to build a linear stress plane in the original frame. Section properties come from the
 * vertex list either as polygon integrals (SecondMomentOfArea, ComputeMomentOfInertia) or as plain
 * point sums (ComputeCentroid, ComputeInertias). The static helpers keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects;

using UnitsNet;
using DALRONO.TORMEREX.Shared;
namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.Masonry.DataObjects
{
    /// <summary>
    /// Serializable record of seven nullable numbers. Each starts at 0 rather than null, so a
    /// default instance reports zeros until a caller assigns null explicitly.
    /// </summary>
    [Serializable]
    public class LoadDistributionReport
    {
        public double? Nz { get; set; } = 0;
        public double? Vt { get; set; } = 0;
        public double? Vx { get; set; } = 0;
        public double? Vy { get; set; } = 0;
        public double? X { get; set; } = 0;
        public double? Y { get; set; } = 0;
        public double? V { get; set; } = 0;

        #region Business Methods
        public LoadDistributionReport()
        {
        }

        /// <summary>
        /// Copies the seven values one by one. A null source throws before any assignment is made.
        /// </summary>
        public LoadDistributionReport(LoadDistributionReport source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            this.Nz = source.Nz;
            this.Vt = source.Vt;
            this.Vx = source.Vx;
            this.Vy = source.Vy;
            this.X = source.X;
            this.Y = source.Y;
            this.V = source.V;
        }
        #endregion
    }
    public static class ForcesUtility
    {
        /// <summary>
        /// Rotates each point by −ThetaI (ThetaI in radians), which expresses it in axes turned by
        /// +ThetaI, and collects the results in a new list. The input list is not modified.
        /// </summary>
        public static List<PointXY> RotateCoordinates(List<PointXY> CoordinatesOld, double ThetaI)
        {
            List<PointXY> CoordinatesRotated = new List<PointXY>();
            foreach (var p in CoordinatesOld)
            {
                double x1 = p.X * Math.Cos(ThetaI) + p.Y * Math.Sin(ThetaI);
                double y1 = p.Y * Math.Cos(ThetaI) - p.X * Math.Sin(ThetaI);
                // Rounding to 12 decimals turns trig noise such as cos(π/2) ≈ 6e-17 into exactly
                // 0. With ThetaI = π/2, the point (1, 0) becomes exactly (0, −1).
                double x2 = Math.Round(x1, 12);
                y1 = Math.Round(y1, 12);

                PointXY NewPoint = new PointXY(x2, y1);
                CoordinatesRotated.Add(NewPoint);
            }
            return CoordinatesRotated;
        }

        public static List<PointXY> TranslateCoordinates(List<PointXY> CoordinatesOld, PointXY Translation)
        {
            // When the shift is zero, returns the very same list instance, so a caller that
            // modifies the result also modifies the input. Otherwise each point is shifted by
            // −Translation into a new list.
            if (Translation.X == 0 && Translation.Y == 0) return CoordinatesOld;
            List<PointXY> CoordinatesTranslated = new List<PointXY>();
            foreach (var p in CoordinatesOld)
            {
                double x = p.X - Translation.X;
                double y = p.Y - Translation.Y;
                PointXY NewPoint = new PointXY(x, y);
                CoordinatesTranslated.Add(NewPoint);
            }
            return CoordinatesTranslated;
        }

        /// <summary>
        /// Returns the arithmetic mean of the listed points, not an area-weighted polygon centroid:
        /// (0,0), (2,0), (2,2) give (4/3, 2/3). An empty list divides 0 by 0 and yields NaN for
        /// both coordinates.
        /// </summary>
        public static PointXY ComputeCentroid(List<PointXY> Coordinates)
        {
            double Ox = 0;
            double Oy = 0;
            foreach (var p in Coordinates)
            {
                Ox += p.X;
                Oy += p.Y;
            }
            Ox /= Coordinates.Count;
            Oy /= Coordinates.Count;
            return new PointXY(Ox, Oy);
        }

        /// <summary>
        /// Sums squared distances from the centroid with unit weight per point. The returned X
        /// holds Σ(y − cy)² and the returned Y holds Σ(x − cx)².
        /// </summary>
        public static PointXY ComputeInertias(List<PointXY> Coordinates, PointXY Centroid)
        {
            double Ix = 0;
            double Iy = 0;
            foreach (var p in Coordinates)
            {
                Ix += Math.Pow(p.Y - Centroid.Y, 2);
                Iy += Math.Pow(p.X - Centroid.X, 2);
            }
            return new PointXY(Ix, Iy);
        }

        /// <summary>
        /// Applies shoelace-style polygon formulas about the origin, with the list treated as a
        /// closed polygon. The sign follows vertex order: the unit square listed counter-clockwise
        /// gives Ix = Iy = 4/12 = 1/3 and Ixy = 6/24 = 1/4, while clockwise order negates all
        /// three. A list with no enclosed area gives zeros.
        /// </summary>
        public static Dictionary<string, double> SecondMomentOfArea(List<PointXY> Coordinates_R)
        {
            Dictionary<string, double> momentOfInertias = new Dictionary<string, double>();
            double IX = 0;
            double IY = 0;
            double IXY = 0;
            double X1, Y1, X2, Y2;
            for (int j = 0; j <= Coordinates_R.Count - 1; j++)
            {
                X1 = Coordinates_R[j].X;
                Y1 = Coordinates_R[j].Y;
                // The final edge joins the last vertex back to the first, which closes the
                // polygon.
                if (j == Coordinates_R.Count - 1)
                {
                    X2 = Coordinates_R[0].X;
                    Y2 = Coordinates_R[0].Y;
                }
                else
                {
                    X2 = Coordinates_R[j + 1].X;
                    Y2 = Coordinates_R[j + 1].Y;
                }
                IY = IY + (X1 * Y2 - X2 * Y1) * (Math.Pow(X1, 2) + X1 * X2 + Math.Pow(X2, 2));
                IX = IX + (X1 * Y2 - X2 * Y1) * (Math.Pow(Y1, 2) + Y1 * Y2 + Math.Pow(Y2, 2));
                IXY = IXY + (X1 * Y2 - X2 * Y1) * (X1 * Y2 + 2 * X1 * Y1 + 2 * X2 * Y2 + X2 * Y1);
            }
            momentOfInertias.Add("Iy", IY / 12);
            momentOfInertias.Add("Ix", IX / 12);
            momentOfInertias.Add("Ixy", IXY / 24);
            return momentOfInertias;
        }
        /// <summary>
        /// Computes the second moment about the x-axis through the origin, edge by edge. The strip
        /// between each edge and y = 0 is split into a rectangle of height Y1, contributing
        /// ΔX·Y1³/12 + ΔX·Y1·(Y1/2)², and a triangle of height ΔY, contributing ΔX·ΔY³/36 +
        /// ΔX·ΔY/2·(Y1 + ΔY/3)². Vertical edges add nothing because ΔX = 0.
        /// </summary>
        public static double ComputeMomentOfInertia(List<PointXY> Coordinates_R)
        {
            double X1, Y1, X2, Y2;
            double Unit_A = 0;
            for (int j = 0; j <= Coordinates_R.Count - 1; j++)
            {
                X1 = Coordinates_R[j].X;
                Y1 = Coordinates_R[j].Y;
                if (j == Coordinates_R.Count - 1)
                {
                    X2 = Coordinates_R[0].X;
                    Y2 = Coordinates_R[0].Y;
                }
                else
                {
                    X2 = Coordinates_R[j + 1].X;
                    Y2 = Coordinates_R[j + 1].Y;
                }
                Unit_A = Unit_A + (1.0 / 12.0) * (X2 - X1) * (Math.Pow(Y1, 3)) + (1.0 / 36.0) * (X2 - X1) * (Math.Pow((Y2 - Y1), 3)) + (1.0 / 4.0) * (X2 - X1) * (Math.Pow(Y1, 3)) + (1.0 / 2.0) * (X2 - X1) * (Y2 - Y1) * (Math.Pow(Y1 + (Y2 - Y1) / 3, 2));
            }
            // Negation makes counter-clockwise polygons positive. For the unit square, only the
            // top edge (1,1)→(0,1) contributes: −1/12 − 1/4 = −1/3, so the method returns 1/3,
            // matching Ix from SecondMomentOfArea.
            return -Unit_A;
        }

        /// <summary>
        /// Computes the angle of the load vector.
        /// </summary>
        /// <param name="MomentX">The Moment at x.</param>
        /// <param name="MomentY">The moment at y.</param>
        /// <returns>The angel of the load vector.</returns>
        public static double ComputeTheta(double MomentX, double MomentY)
        {
            Angle angle;

            // The branches give the direction of the reversed vector (−MomentX, −MomentY) in (−π,
            // π]. Moments (1, 1) give π/4 − π = −3π/4, and (1, −1) give −π/4 + π = 3π/4. Positive
            // MomentX with zero MomentY gives π. A zero vector returns 0, and NaN inputs match no
            // comparison and also end at 0.
            if (MomentX == 0 && MomentY == 0)
                angle = Angle.Zero;
            else if (MomentX < 0 && MomentY < 0)
                angle = Angle.FromRadians(Math.Atan(MomentY / MomentX));
            else if (MomentX > 0 && MomentY > 0)
                angle = Angle.FromRadians(Math.Atan(MomentY / MomentX) - Math.PI);
            else if (MomentX > 0 && MomentY < 0)
                angle = Angle.FromRadians(Math.Atan(MomentY / MomentX) + Math.PI);
            else if (MomentX < 0 && MomentY > 0)
                angle = Angle.FromRadians(Math.Atan(MomentY / MomentX));
            else if (MomentX == 0 && MomentY > 0)
                angle = Angle.FromRadians(-Math.PI / 2);
            else if (MomentX == 0 && MomentY < 0)
                angle = Angle.FromRadians(Math.PI / 2);
            else if (MomentX > 0 && MomentY == 0)
                angle = Angle.FromRadians(Math.PI);
            else if (MomentX < 0 && MomentY == 0)
                angle = Angle.Zero;
            else
                angle = Angle.Zero;

            return angle.Radians;
        }

        /// <summary>
        /// The moment signs only choose an offset added to the slope angle of the stress deltas:
        /// −π/2 when MomentY &gt; 0 and +π/2 when MomentY &lt; 0, whatever the sign of MomentX.
        /// When either moment is zero, the same fixed angles as in ComputeTheta are returned.
        /// Deltas (1, 1) with MomentY &lt; 0 give π/4 + π/2 = 3π/4. A zero DeltaStressX gives
        /// Atan(±∞) = ±π/2, and if both deltas are zero the result is NaN.
        /// </summary>
        public static double ComputeThetaB(double MomentX, double MomentY, double DeltaStressX, double DeltaStressY)
        {
            if (MomentX == 0 && MomentY == 0)
                return 0;
            else if (MomentX < 0 && MomentY < 0)
                return Math.Atan(DeltaStressY / DeltaStressX) + Math.PI / 2; //+90
            else if (MomentX > 0 && MomentY > 0)
                return Math.Atan(DeltaStressY / DeltaStressX) - Math.PI / 2;//- 90
            else if (MomentX > 0 && MomentY < 0)
                return Math.Atan(DeltaStressY / DeltaStressX) + Math.PI / 2;//+90
            else if (MomentX < 0 && MomentY > 0)
                return Math.Atan(DeltaStressY / DeltaStressX) - Math.PI / 2;//-90
            else if (MomentX == 0 && MomentY > 0)
                return -Math.PI / 2; //-90;
            else if (MomentX == 0 && MomentY < 0)
                return Math.PI / 2; //90;
            else if (MomentX > 0 && MomentY == 0)
                return Math.PI;// 180;
            else if (MomentX < 0)
                return 0;
            else
                return 0;
        }
        public static void Calc_Inertias()
        {
            throw new NotImplementedException("ComputeInertias Code not developed");
        }

        /// <summary>
        /// Returns the bounding box under the keys "Max" and "Min". With ZeroLimit the box starts
        /// at the origin and so always contains it: points (2,3) and (5,1) give Min (0,0) instead
        /// of (2,1). Without ZeroLimit, an empty list leaves Max at (−∞, −∞) and Min at (+∞, +∞).
        /// </summary>
        public static Dictionary<string, PointXY> ComputeLimits(List<PointXY> Coordinates, bool ZeroLimit = false)
        {
            double xMax;
            double yMax;
            double xMin;
            double yMin;
            if (ZeroLimit == false)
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

            foreach (var point in Coordinates)
            {
                xMax = Math.Max(xMax, point.X);
                yMax = Math.Max(yMax, point.Y);
                xMin = Math.Min(xMin, point.X);
                yMin = Math.Min(yMin, point.Y);
            }
            PointXY Max = new PointXY(xMax, yMax);
            PointXY Min = new PointXY(xMin, yMin);
            return new Dictionary<string, PointXY> { { "Max", Max }, { "Min", Min } };
        }


        /// <summary>
        /// Treats the moment pair as a single point, so it gets the same rotation and 12-decimal
        /// rounding as the section coordinates.
        /// </summary>
        public static PointXY RotateMoments(double MomentX, double MomentY, double Theta)
        {
            PointXY Moment = new PointXY(MomentX, MomentY);
            List<PointXY> MomentCoordinates = new List<PointXY> { Moment };
            //Rotate moments
            return RotateCoordinates(MomentCoordinates, Theta)[0];
        }

        /// <summary>
        /// Shifts the moments for an axial force acting at Centroid, giving (Moments.X +
        /// Tension·Centroid.Y, Moments.Y − Tension·Centroid.X). The local named Y holds the X
        /// component. Moments (10, 20), Tension 2 and centroid (3, 4) give (18, 14).
        /// </summary>
        public static PointXY TranslateMoments(PointXY Moments, double Tension, PointXY Centroid)
        {

            double Y = Moments.X + Tension * Centroid.Y;
            double X = Moments.Y - Tension * Centroid.X;
            return new PointXY(Y, X);
        }

        /// <summary>
        /// Builds coefficients for z = A·x + B·y + C whose zero line lies BearingLength below the
        /// section's highest point in the frame rotated by Theta. Two points on that line at x =
        /// ±100 are turned back by −Theta, and LinearCoeff then gives the line through them.
        /// </summary>
        public static (double A, double B, double C) ComputeNeutralAxis(List<PointXY> Coordinates, double Theta, double BearingLength, double Ratio, PointXYZ StressPoint)
        {
            List<PointXY> Coordinates_R = ForcesUtility.RotateCoordinates(Coordinates, Theta);
            Angle newAngle = Angle.FromRadians(Theta);

            PointXY Esq = Coordinates_R.OrderBy(p => p.Y).Last();

            //dynamic bearing
            Length BearSize = Length.FromInches(Coordinates_R.Select(p => p.Y).Max());
            Length BearLength = Length.FromInches(BearingLength);
            // Both lengths start in inches, so BearWidth is (max rotated y − BearingLength)·25.4
            // in millimetres. A max y of 10 and a BearingLength of 4 give 152.4.
            double BearWidth = BearSize.Millimeters - BearLength.Millimeters;
            PointXY TempP1 = new PointXY(-100, BearWidth);
            PointXY TempP2 = new PointXY(100, BearWidth);
            double NThet = -Theta;
            // Uses the same formula as RotateCoordinates but with −Theta and no rounding, which
            // maps the rotated-frame points back to the original orientation.
            double P1X = TempP1.X * Math.Cos(NThet) + TempP1.Y * Math.Sin(NThet);
            double P1Y = TempP1.Y * Math.Cos(NThet) - TempP1.X * Math.Sin(NThet);
            double P2X = TempP2.X * Math.Cos(NThet) + TempP2.Y * Math.Sin(NThet);
            double P2Y = TempP2.Y * Math.Cos(NThet) - TempP2.X * Math.Sin(NThet);
            //get linear coefficeient X*A+Y*B+C=0
            double A, B, C;
            LinearCoeff(P1X, P1Y, P2X, P2Y, out A, out B, out C);
            // compute normal stress
            double VectSize = Math.Sqrt(Math.Pow(A,2) + Math.Pow(B,2) + Math.Pow(C,2));
            A = A / VectSize;
            B = B / VectSize;
            C = C / VectSize;

            double ZP = A * StressPoint.X + B * StressPoint.Y + C;
            double Ratio1 = StressPoint.Z / ZP;

            A = A * Ratio1;
            B = B * Ratio1;
            C = C * Ratio1;

            return (A, B, C);
        }

        /// <summary>
        /// Writes the line through two points as A·x + B·y + C = 0. When the x values differ by
        /// more than 0.001, it gives (−slope, 1, −intercept). Otherwise the line is treated as
        /// vertical: x − X1 = 0, giving (1, 0, −X1).
        /// </summary>
        private static void LinearCoeff(double X1, double Y1, double X2, double Y2, out double CoeffA, out double CoeffB, out double CoeffC)
        {
            double DeltaX = X2 - X1;
            if (Math.Abs(DeltaX) > 0.001)
            {
                double M = (Y2 - Y1) / DeltaX;
                double C = Y1 - M * X1;
                CoeffA = -M;
                CoeffB = 1.0;
                CoeffC = -C;
            }
            else
            {
                CoeffA = 1.0;
                CoeffB = 0.0;
                CoeffC = -X1;
            }
        }


        /// <summary>
        /// Returns the plane z = SlopeX·x + SlopeY·y + CenterZ that equals −Sc at the highest
        /// rotated point and 0 one BearingLength below it along the rotated y-axis. Lengths go from
        /// inches to millimetres and stress from psi to MPa, and both reference points sit at x = 0
        /// in the rotated frame.
        /// </summary>
        public static (double SlopeX, double SlopeY, double CenterZ) ComputeStressFunction(double Theta, double BearingLength, double Sc, List<PointXY> Coordinates)
        {
            List<PointXY> Coordinates_R = ForcesUtility.RotateCoordinates(Coordinates, Theta);
            //dynamic bearing
            double BearLength = Length.FromInches(BearingLength).Millimeters;
            double BearSize = Length.FromInches(Coordinates_R.Select(p => p.Y).Max()).Millimeters;
            // Sc is negated before conversion, so a positive input gives a negative stress at P1:
            // 1000 psi becomes about −6.8948 MPa.
            double Scompressio = Pressure.FromPoundsForcePerSquareInch(-Sc).Megapascals;

            PointXYZ P1 = new PointXYZ(0, BearSize, Scompressio);
            PointXYZ P2 = new PointXYZ(0, BearSize - BearLength, 0);
            double NThet = -Theta;
            // Applies the same back-rotation by −Theta as ComputeNeutralAxis; the stress values
            // P1Z and P2Z carry over unchanged.
            double P1X = P1.X * Math.Cos(NThet) + P1.Y * Math.Sin(NThet);
            double P1Y = P1.Y * Math.Cos(NThet) - P1.X * Math.Sin(NThet);
            double P1Z = P1.Z;
            double P2X = P2.X * Math.Cos(NThet) + P2.Y * Math.Sin(NThet);
            double P2Y = P2.Y * Math.Cos(NThet) - P2.X * Math.Sin(NThet);
            double P2Z = P2.Z;
            //Compute gradient of stress function
            //U = a*X + b*Y + c
            // du/dx = a
            // dU/dY = b
            double DeltaX = P2X - P1X;
            double DeltaY = P2Y - P1Y;
            double DeltaZ = P2Z - P1Z;
            // Each slope is ΔZ times that component of Δ, divided by |Δ|², which gives a plane
            // that varies only along P1→P2; a component under 0.001 is set to 0. With Theta 0, a
            // top of 10 in (254 mm), a BearingLength of 4 in (101.6 mm) and Sc 1000 psi, SlopeX =
            // 0 and SlopeY ≈ −6.8948/101.6 ≈ −0.0679.
            double StressXGradient;
            if (Math.Abs(DeltaX) > 0.001)
                StressXGradient = DeltaZ * DeltaX / (DeltaX * DeltaX + DeltaY * DeltaY);
            else
                StressXGradient = 0;
            double StressYGradient;
            if (Math.Abs(DeltaY) > 0.001)
                StressYGradient = DeltaZ * DeltaY / (DeltaX * DeltaX + DeltaY * DeltaY);
            else
                StressYGradient = 0;
            //Compute Center
            double CenterZ = Scompressio - (StressXGradient * P1X + StressYGradient * P1Y);
            // CenterZ is chosen so the plane passes through P1's stress. In the example, −6.8948 +
            // 0.0679·254 ≈ 10.34, so z is 0 at y = 152.4 mm.
            return (StressXGradient, StressYGradient, CenterZ);
        }
    }

}
