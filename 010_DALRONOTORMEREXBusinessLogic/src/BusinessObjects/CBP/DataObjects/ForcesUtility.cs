/*
 * Static helpers for planar section geometry and linear stress fields. Vertex lists are rotated by
 * an angle in radians, shifted, and reduced to centroids, bounding limits and second moments, and
 * sign rules turn a pair of moments into an angle. ComputeNeutralAxis and ComputeStressFunction
 * follow one path: they rotate the section with RotateCoordinates, take its top Y in that frame
 * and convert inches to millimetres. They then rotate the new points back by −Theta, so the
 * returned coefficients act in the unrotated frame. Nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using UnitsNet;
using UnitsNet.Units;
using DALRONO.TORMEREX.BusinessLogic.Models.CBP;


using CQuantityType = BusinessObjects.QuantityAttribute.QuantityType;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects
{
    public static class ForcesUtility
    {
        /// <summary>
        /// Expresses each point in axes turned by ThetaI, using x' = x·cos θ + y·sin θ and y' =
        /// y·cos θ − x·sin θ, and builds a new list in input order. Calling again with −ThetaI maps
        /// the points back. Example: (1, 0) with θ = π/2 gives (0, −1).
        /// </summary>
        public static List<PointXY> RotateCoordinates(List<PointXY> CoordinatesOld, double ThetaI)
        {
            List<PointXY> CoordinatesNew = new List<PointXY>();

            foreach (PointXY point in CoordinatesOld)
            {
                double xn = (point.X * Math.Cos(ThetaI) + point.Y * Math.Sin(ThetaI));
                double yn = (point.Y * Math.Cos(ThetaI) - point.X * Math.Sin(ThetaI));


                // Rounding to 12 decimals clears floating residue such as cos(π/2) ≈ 6e-17, so
                // coordinates that should be 0 come out as exactly 0.
                double xnRounded = Math.Round(xn, 12);
                yn = Math.Round(yn, 12);

                PointXY P4 = new PointXY(xnRounded, yn);

                CoordinatesNew.Add(P4);

            }

            return CoordinatesNew;
        }



        public static List<PointXY> TranslateCoordinates(List<PointXY> CoordinatesOld, PointXY Translation)
        {
            // A zero shift returns the caller's own list, not a copy, so only in that case does
            // changing the result also change the input.
            if (Translation.X == 0 && Translation.Y == 0)
            { return CoordinatesOld; }

            List<PointXY> CoordinatesNew = new List<PointXY>();

            foreach (PointXY point in CoordinatesOld)
            {
                double xn = (point.X - Translation.X);
                double yn = (point.Y - Translation.Y);

                PointXY P4 = new PointXY(xn, yn);

                CoordinatesNew.Add(P4);

            }

            return CoordinatesNew;
        }


        /// <summary>
        /// Averages the vertices themselves, not the area they bound, so extra points along one
        /// edge pull the result toward that edge. An empty list gives NaN from 0/0.
        /// </summary>
        public static PointXY ComputeCentroid(List<PointXY> Coordinates)
        {
            double x_centroid = 0;
            double y_centroid = 0;

            foreach (PointXY point in Coordinates)
            {
                x_centroid = x_centroid + point.X;
                y_centroid = y_centroid + point.Y;
            }

            x_centroid = x_centroid / Coordinates.Count;
            y_centroid = y_centroid / Coordinates.Count;

            PointXY MomentArm = new PointXY(x_centroid, y_centroid);
            return MomentArm;
        }


        /// <summary>
        /// Treats each point as a unit mass: X sums (y − cy)² and Y sums (x − cx)². Example: (0, 1)
        /// and (0, −1) about (0, 0) give (2, 0).
        /// </summary>
        public static PointXY ComputeInertias(List<PointXY> Coordinates, PointXY Centroid)
        {
            double Inertia_XX = 0;
            double Inertia_YY = 0;


            foreach (PointXY point in Coordinates)
            {
                Inertia_XX = Inertia_XX + Math.Pow(point.Y - Centroid.Y, 2);
                Inertia_YY = Inertia_YY + Math.Pow(point.X - Centroid.X, 2);
            }

            PointXY MomentArm = new PointXY(Inertia_XX, Inertia_YY);
            return MomentArm;
        }

        /// <summary>
        /// Closed-polygon formulas for area second moments about the origin, with each edge
        /// weighted by the cross product x1·y2 − x2·y1. Counterclockwise vertices give positive Ix
        /// and Iy, and clockwise order flips every sign because sign stays 1. Example: the unit
        /// square (0,0),(1,0),(1,1),(0,1) gives Ix = Iy = 1/3 and Ixy = 1/4. Fewer than three
        /// points give zeros, and a repeated closing point adds a zero-length edge that contributes
        /// 0.
        /// </summary>
        public static Dictionary<string, double> SecondMomentOfArea(List<PointXY> Coordinates_R)
        {
            Dictionary<string, double> Inertia = new Dictionary<string, double>();

            double x1, y1, x2, y2; // prefix 1 - initial point n, 2 - final point n+1

            double sign = 1;
            double sum_Ix = 0;
            double sum_Iy = 0;
            double sum_Ixy = 0;

            for (int index = 0; index <= Coordinates_R.Count - 1; index++)
            {
                x1 = Coordinates_R[index].X;
                y1 = Coordinates_R[index].Y;

                if (index == Coordinates_R.Count - 1)
                {
                    x2 = Coordinates_R[0].X;
                    y2 = Coordinates_R[0].Y;
                }
                else
                {
                    x2 = Coordinates_R[index + 1].X;
                    y2 = Coordinates_R[index + 1].Y;
                }

                sum_Iy = sum_Iy + sign * (x1 * y2 - x2 * y1) * (Math.Pow(x1, 2) + x1 * x2 + Math.Pow(x2, 2));
                sum_Ix = sum_Ix + sign * (x1 * y2 - x2 * y1) * (Math.Pow(y1, 2) + y1 * y2 + Math.Pow(y2, 2));
                sum_Ixy = sum_Ixy + sign * (x1 * y2 - x2 * y1) * (x1 * y2 + 2 * x1 * y1 + 2 * x2 * y2 + x2 * y1);
                
            }
            Inertia.Add("Iy", sum_Iy/12);
            Inertia.Add("Ix", sum_Ix/12);
            Inertia.Add("Ixy", sum_Ixy/24);

            return Inertia;
        }

        /// <summary>
        /// Moment of inertia about y = 0, built from the strip under each edge, with signed width w
        /// = x2 − x1. Each strip is a rectangle of height y1 (w·y1³/12 about its centre plus a
        /// w·y1³/4 transfer term) and a triangle of rise y2 − y1 (its own w·dy³/36 plus its area
        /// times the squared height of its centroid).
        /// </summary>
        public static double ComputeMomentOfInertia(List<PointXY> Coordinates_R) {

            double x1, y1, x2, y2; // prefix 1 - initial point n, 2 - final point n+1
            double sign = 1;
            double sum_I = 0.0;

            for (int index = 0; index <= Coordinates_R.Count-1; index++)
            {
                x1 = Coordinates_R[index].X;
                y1 = Coordinates_R[index].Y;

                if (index == Coordinates_R.Count - 1)
                {
                    x2 = Coordinates_R[0].X;
                    y2 = Coordinates_R[0].Y;
                }
                else
                {
                    x2 = Coordinates_R[index + 1].X;
                    y2 = Coordinates_R[index + 1].Y;
                }

                // Parallelogram
                sum_I = sum_I + (1.0 / 12.0) * (x2 - x1) * Math.Pow(y1, 3) + (1.0 / 36.0) * (x2 - x1) * Math.Pow(y2 - y1, 3) + (1.0 / 4.0) * (x2 - x1) * Math.Pow(y1, 3) + (1.0 / 2.0) * (x2 - x1) * (y2 - y1) * Math.Pow(y1 + (y2 - y1) / 3, 2);
            }
            
            // With counterclockwise vertices the top edges run toward −x, so the raw sum is
            // negative. Example: the unit square sums to −1/3 and returns 1/3, matching Ix from
            // SecondMomentOfArea. Clockwise order returns a negative value.
            return - sum_I;
        }

        /// <summary>
        /// For finite moments, in every sign case including the axes, the result equals the
        /// direction of (−MomentX, −MomentY) in (−π, π]. Example: MomentX = MomentY = 1 gives
        /// atan(1) − π = −3π/4. Both moments zero give 0.
        /// </summary>
        public static double ComputeTheta(double MomentX, double MomentY)
        {
            Angle Alpha;

            if (MomentX == 0 && MomentY == 0)
            {
                Alpha = UnitsNet.Angle.Zero;
            }
            else if (MomentX < 0 && MomentY < 0)
            {
                Alpha = UnitsNet.Angle.FromRadians(Math.Atan(MomentY / MomentX));
            }
            else if (MomentX > 0 && MomentY > 0)
            {
                Alpha = UnitsNet.Angle.FromRadians(Math.Atan(MomentY / MomentX) - Math.PI);
            }
            else if (MomentX > 0 && MomentY < 0)
            {
                Alpha = UnitsNet.Angle.FromRadians(Math.Atan(MomentY / MomentX) + Math.PI);
            }
            else if (MomentX < 0 && MomentY > 0)
            {
                Alpha = UnitsNet.Angle.FromRadians(Math.Atan(MomentY / MomentX));
            }
            else if (MomentX == 0 && MomentY > 0)
            {
                Alpha = UnitsNet.Angle.FromRadians(-1.5707963267948966);
            }
            else if (MomentX == 0 && MomentY < 0)
            {
                Alpha = UnitsNet.Angle.FromRadians(1.5707963267948966);
            }
            else if (MomentX > 0 && MomentY == 0)
            {
                Alpha = UnitsNet.Angle.FromRadians(Math.PI);
            }
            else if (MomentX < 0 && MomentY == 0)
            {
                Alpha = UnitsNet.Angle.Zero;
            }
            else
            {
                // Only a NaN input fails every test above and lands here, returning 0.
                Alpha = UnitsNet.Angle.Zero;
            }
            
            return Alpha.Radians;
        }

        /// <summary>
        /// When both moments are nonzero, the sign of MomentY only picks the offset added to
        /// atan(DeltaStressY / DeltaStressX): +π/2 if it is negative, −π/2 if it is positive. Equal
        /// deltas with MomentY &lt; 0 give 3π/4. If either moment is zero, the deltas are ignored
        /// and the same fixed angles as ComputeTheta are returned.
        /// </summary>
        public static double ComputeThetaB(double MomentX, double MomentY, double DeltaStressX, double DeltaStressY)
        {
            if (MomentX == 0 && MomentY == 0)
            {
                return 0;
            }
            else if (MomentX < 0 && MomentY < 0)
            {
                return Math.Atan(DeltaStressY / DeltaStressX) + Math.PI / 2;
            }
            else if (MomentX > 0 && MomentY > 0)
            {
                return Math.Atan(DeltaStressY / DeltaStressX) - Math.PI / 2;
            }
            else if (MomentX > 0 && MomentY < 0)
            {
                return Math.Atan(DeltaStressY / DeltaStressX) + Math.PI / 2;
            }
            else if (MomentX < 0 && MomentY > 0)
            {
                return Math.Atan(DeltaStressY / DeltaStressX) - Math.PI / 2;
            }
            else if (MomentX == 0 && MomentY > 0)
            {
                return -Math.PI / 2;
            }
            else if (MomentX == 0 && MomentY < 0)
            {
                return Math.PI / 2;
            }
            else if (MomentX > 0 && MomentY == 0)
            {
                return Math.PI;
            }
            else if (MomentX < 0 && MomentY == 0)
            {
                return 0;
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Bounding box returned under the keys "Max" and "Min". By default the box starts
        /// inverted, so an empty list gives Max (−∞, −∞) and Min (+∞, +∞).
        /// </summary>
        public static Dictionary<string, PointXY> ComputeLimits(List<PointXY> Coordinates, bool ZeroLimit = false)
        {
            double xmax;
            double ymax;
            double xmin;
            double ymin;

            if (!ZeroLimit)
            {
                xmax = Double.NegativeInfinity;
                ymax = Double.NegativeInfinity;
                xmin = Double.PositiveInfinity;
                ymin = Double.PositiveInfinity;
            }
            else
            {
                // With ZeroLimit the box always includes the origin: points (2, 3) and (4, 5) give
                // Min (0, 0) and Max (4, 5).
                xmax = 0;
                ymax = 0;
                xmin = 0;
                ymin = 0;
            }

            foreach (PointXY point in Coordinates)
            {
                xmax = Math.Max(xmax, point.X);
                ymax = Math.Max(ymax, point.Y);
                xmin = Math.Min(xmin, point.X);
                ymin = Math.Min(ymin, point.Y);
            }

            PointXY Max = new PointXY(xmax, ymax);
            PointXY Min = new PointXY(xmin, ymin);

            Dictionary<string, PointXY> Output = new Dictionary<string, PointXY> { { "Max", Max }, { "Min", Min } };


            return Output;
        }

        /// <summary>
        /// Rotates the moment vector with the same convention and 12-decimal rounding as
        /// RotateCoordinates. One point goes in and one comes out, so index 0 exists.
        /// </summary>
        public static PointXY RotateMoments(double MomentX, double MomentY, double Theta)
        {
            PointXY Moment = new PointXY(MomentX, MomentY);
            List<PointXY> MomentList = new List<PointXY> { Moment };

            MomentList = ForcesUtility.RotateCoordinates(MomentList, Theta) ?? new List<PointXY>();
            return MomentList[0];
        }

        /// <summary>
        /// Adds the moment of Tension acting at Centroid. Example: Tension 10 at (2, 3) on zero
        /// moments gives (30, −20).
        /// </summary>
        public static PointXY TranslateMoments(PointXY Moments, double Tension, PointXY Centroid)
        {
            double NewMomentX = Moments.X + Tension * Centroid.Y;
            double NewMomentY = Moments.Y - Tension * Centroid.X;
            return new PointXY(NewMomentX, NewMomentY);
        }

        /// <summary>
        /// Returns A, B, C of f(x, y) = A·x + B·y + C, which is zero along the neutral axis and
        /// equals StressPoint.Z at StressPoint, in millimetres in the unrotated frame. The axis
        /// lies BearingLength below the section's top in the frame rotated by Theta. An empty
        /// Coordinates list makes Max throw, and a StressPoint on or near the axis drives Coef
        /// toward 0, so the result becomes huge, infinite or NaN.
        /// </summary>
        public static (double, double, double) ComputeNeutralAxis(List<PointXY> Coordinates, double Theta, double BearingLength, double Ratio, PointXYZ StressPoint)
        {

            List<PointXY> Coordinates_R = ForcesUtility.RotateCoordinates(Coordinates, Theta);

            double y_cr = Length.FromInches(Coordinates_R.Select(p => p.Y).Max()).Millimeters - Length.FromInches(BearingLength).Millimeters;

            PointXY P5 = new PointXY(-100, y_cr);
            PointXY P6 = new PointXY(100, y_cr);

            double Theta_R = -Theta;

            double P5_rX = (P5.X * Math.Cos(Theta_R) + P5.Y * Math.Sin(Theta_R));
            double P5_rY = (P5.Y * Math.Cos(Theta_R) - P5.X * Math.Sin(Theta_R));

            double P6_rX = (P6.X * Math.Cos(Theta_R) + P6.Y * Math.Sin(Theta_R));
            double P6_rY = (P6.Y * Math.Cos(Theta_R) - P6.X * Math.Sin(Theta_R));

            ForcesUtility.LinearCoeff(P5_rX, P5_rY, P6_rX, P6_rY, out double CoeffA, out double CoeffB, out double CoeffC);

            double Norm = Math.Sqrt(Math.Pow(CoeffA, 2) + Math.Pow(CoeffB, 2) + Math.Pow(CoeffC, 2));
            CoeffA /= Norm;
            CoeffB /= Norm;
            CoeffC /= Norm;

            // Scaling by StressPoint.Z / Coef makes f equal Z at StressPoint while the axis stays
            // at 0. Example: line (0, 1, −100) with StressPoint (0, 50, −20) ends as (0, 0.4,
            // −40).
            double Coef = CoeffA * StressPoint.X + CoeffB * StressPoint.Y + CoeffC;
            var NewStress = StressPoint.Z / Coef;
            CoeffA *= NewStress;
            CoeffB *= NewStress;
            CoeffC *= NewStress;

            return (CoeffA, CoeffB, CoeffC);
        }



        /// <summary>
        /// Writes the line through two points as A·x + B·y + C = 0, derived from y = m·x + b as
        /// −m·x + y − b = 0. Example: (0, 0) and (2, 2) give (−1, 1, 0). A run within 0.001 is
        /// treated as the vertical line x − X1 = 0.
        /// </summary>
        private static void LinearCoeff(double X1, double Y1, double X2, double Y2, out double CoeffA, out double CoeffB, out double CoeffC)
        {
            double Num = X2 - X1;

            if (Math.Abs(Num) > 0.001)
            {

                double Slope = (Y2 - Y1) / Num;
                double Intercept = Y1 - Slope * X1;




                CoeffA = -(Slope);
                CoeffB = 1;
                CoeffC = -Intercept;

            }
            else
            {
                CoeffA = 1;
                CoeffB = 0;
                CoeffC = -X1;
            }
        }


        /// <summary>
        /// Returns (a, b, c) of σ(x, y) = a·x + b·y + c in mm and MPa, in the unrotated frame. The
        /// stress is −Sc at the top of the section rotated by Theta and 0 at BearingLength below
        /// it, varying only along the line between them. Example: Sc = 4000 psi gives about −27.58
        /// MPa at the top.
        /// </summary>
        public static (double, double, double) ComputeStressFunction(double Theta, double BearingLength, double Sc, List<PointXY> Coordinates)
        {
            List<PointXY> Coordinates_R = ForcesUtility.RotateCoordinates(Coordinates, Theta);

            double BL = Length.FromInches(BearingLength).Millimeters;
            double Ymax = Length.FromInches(Coordinates_R.Select(p => p.Y).Max()).Millimeters;
            double concreteFCK = Pressure.FromPoundsForcePerSquareInch(-Sc).Megapascals;

            PointXYZ P1 = new PointXYZ(0, Ymax, concreteFCK);
            PointXYZ P2 = new PointXYZ(0, Ymax - BL, 0);

            double Theta_R = -Theta;

            double P1_rX = (P1.X * Math.Cos(Theta_R) + P1.Y * Math.Sin(Theta_R));
            double P1_rY = (P1.Y * Math.Cos(Theta_R) - P1.X * Math.Sin(Theta_R));
            double P1_rZ = P1.Z;

            double P2_rX = (P2.X * Math.Cos(Theta_R) + P2.Y * Math.Sin(Theta_R));
            double P2_rY = (P2.Y * Math.Cos(Theta_R) - P2.X * Math.Sin(Theta_R));
            double P2_rZ = P2.Z;

            double xDelta = (P2_rX - P1_rX);
            double yDelta = (P2_rY - P1_rY);
            double zDelta = (P2_rZ - P1_rZ);

            double slopeX1;
            double slopeY1;

            // The gradient zDelta·d/|d|², taken along d = (xDelta, yDelta), changes the stress by
            // exactly zDelta from P1 to P2; a slope whose delta is within 0.001 is set to 0.
            // Example: Theta 0, top 254 mm, BearingLength 50.8 mm and Sc 4000 psi give slopeX1 = 0
            // and slopeY1 ≈ 27.58·(−50.8)/50.8² ≈ −0.543 per mm.
            if (Math.Abs(xDelta) > 0.001)
            {
                slopeX1 = zDelta * xDelta / (xDelta * xDelta + yDelta * yDelta);
            }
            else
            {
                slopeX1 = 0;
            }

            if (Math.Abs(yDelta) > 0.001)
            {
                slopeY1 = zDelta * yDelta / (xDelta * xDelta + yDelta * yDelta);
            }
            else
            {
                slopeY1 = 0;
            }

            // The intercept makes the field pass through P1's stress at P1. Continuing the
            // example, b1 ≈ −27.58 + 0.543·254 ≈ 110.3, so the stress reaches 0 at y = 203.2 mm. A
            // BearingLength of 0 leaves both slopes 0 and gives a uniform field.
            double b1 = concreteFCK - (slopeX1 * P1_rX + slopeY1 * P1_rY);

            return (slopeX1, slopeY1, b1);

        }


    }
}
