/*
 * Provides static geometry helpers for groups of anchors and base plate outlines. They derive a
 * rotation angle from two moment components, rotate and translate coordinates, find the centroid
 * and Y extent, and sum squared distances about a point. The results fit together: ComputeCentroid
 * yields offsets that TranslateCoordinates and Calc_Inertias accept, and Calc_Theta yields the
 * radian angle that the rotation methods take. The only shared state is the static logger. Every
 * method builds new collections and leaves its input unchanged. Methods with a try block log
 * failures and return whatever they built so far, while ComputeCentroid and ComputeLimits let
 * exceptions propagate.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Core;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations.Forces
{
    public class ForceUtility
    {
        private static IApplicationLogger applicationLogger = ServiceLocator.GetRequiredService<IApplicationLogger>();

        /// <summary>
        /// Across all branches the result equals the angle of the vector (-mxxInitial,
        /// -myyInitial), in the range (-π, π]. For example, mxx=1 and myy=1 give atan(1) - π =
        /// -3π/4, and mxx=1 and myy=-1 give -π/4 + π = 3π/4.
        /// </summary>
        public static double Calc_Theta(double mxxInitial, double myyInitial)
        {
            double theta = 0;
            try
            {
                // Cases where either component is zero are tested separately, so the divisions in
                // the branches below never divide by zero.
                if (mxxInitial == 0 && myyInitial == 0)
                {
                    theta = 0;
                }
                else if (myyInitial < 0 && mxxInitial < 0)
                {
                    theta = Math.Atan(myyInitial / mxxInitial);
                }
                else if (myyInitial > 0 && mxxInitial > 0)
                {
                    // The π shift moves the result into the correct quadrant, because Atan alone
                    // only returns values between -π/2 and π/2.
                    theta = Math.Atan(myyInitial / mxxInitial) - Math.PI;
                }
                else if (myyInitial < 0 && mxxInitial > 0)
                {
                    theta = Math.Atan(myyInitial / mxxInitial) + Math.PI;
                }
                else if (myyInitial > 0 && mxxInitial < 0)
                {
                    theta = Math.Atan(myyInitial / mxxInitial);
                }
                else if (mxxInitial == 0 && myyInitial > 0)
                {
                    theta = -(Math.PI / 2);
                }
                else if (mxxInitial == 0 && myyInitial < 0)
                {
                    theta = (Math.PI / 2);
                }
                else if (myyInitial == 0 && mxxInitial > 0)
                {
                    // A pure positive mxx turns the axes by a half turn, while a pure negative mxx
                    // leaves them unturned.
                    theta = (Math.PI);
                }
                else if (myyInitial == 0 && mxxInitial < 0)
                {
                    theta = (0);
                }
            }
            catch (System.Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in Calc_Theta() in ForceUtility: ", ex);
            }
            // If either input is NaN, no branch matches and the method returns 0.
            return theta;
        }
        /// <summary>
        /// Uses the same rotation as ForceRes.Rotate_Coords but does not round. For θ = π/2, the
        /// point (1,0) gives a tiny nonzero X instead of 0.
        /// </summary>
        public static ObservableCollection<AnchorLocation> Rotate_Coords_New(ObservableCollection<AnchorLocation> anchorLocations, double theta)
        {
            ObservableCollection<AnchorLocation> Rotated_AL_Results = new ObservableCollection<AnchorLocation>();
            try
            {
                foreach (var anchorLocation in anchorLocations)
                {
                    AnchorLocation rotated_Al = new AnchorLocation()
                    {
                        PointX = (anchorLocation.PointX * Math.Cos(theta) + anchorLocation.PointY * Math.Sin(theta)),
                        PointY = ((-1 * anchorLocation.PointX * Math.Sin(theta)) + (anchorLocation.PointY * Math.Cos(theta)))
                    };
                    Rotated_AL_Results.Add(rotated_Al);
                }
            }
            catch (System.Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in Rotate_Coords_New() in ForceUtility: ", ex);
            }
            return Rotated_AL_Results;
        }
        /// <summary>
        /// Uses the same rotation for base plate outline points, with the Y terms written in a
        /// different order.
        /// </summary>
        public static ObservableCollection<BasePlatePoint> Rotate_Coords_New(ObservableCollection<BasePlatePoint> anchorLocations, double theta)
        {
            ObservableCollection<BasePlatePoint> Rotated_AL_Results = new ObservableCollection<BasePlatePoint>();

            try
            {
                foreach (var anchorLocation in anchorLocations)
                {
                    BasePlatePoint rotated_Al = new BasePlatePoint()
                    {
                        PointX = (anchorLocation.PointX * Math.Cos(theta) + anchorLocation.PointY * Math.Sin(theta)),
                        PointY = ((anchorLocation.PointY * Math.Cos(theta)) - (anchorLocation.PointX * Math.Sin(theta)))
                    };
                    Rotated_AL_Results.Add(rotated_Al);
                }
            }
            catch (System.Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in Rotate_Coords_New() in ForceUtility: ", ex);
            }

            return Rotated_AL_Results;
        }
        /// <summary>
        /// Returns a single element in which PointX holds the sum of dy² and PointY holds the sum
        /// of dx², measured from (xbar, ybar). For example, the points (0,0) and (2,0) about (1,0)
        /// give PointX=0 and PointY=2. An empty input yields one element at (0,0).
        /// </summary>
        public static ObservableCollection<AnchorLocation> Calc_Inertias(ObservableCollection<AnchorLocation> a_Coordinates_R, double xbar, double ybar)
        {
            double A2 = 0, I_Xx = 0, I_Yy = 0, dx, dy;

            ObservableCollection<AnchorLocation> A_Inertias_R = new ObservableCollection<AnchorLocation>();
            try
            {
                I_Xx = 0; I_Yy = 0;

                foreach (var a_Ref in a_Coordinates_R)
                {
                    dx = a_Ref.PointX - xbar;
                    dy = a_Ref.PointY - ybar;

                    A2 = Math.Pow(dx, 2);
                    double A3 = Math.Pow(dy, 2);
                    I_Xx = I_Xx + A3;
                    I_Yy = I_Yy + A2;

                };

                A_Inertias_R.Add(new AnchorLocation { PointX = I_Xx, PointY = I_Yy });
            }
            catch (System.Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in Calc_Inertias() in ForceUtility: ", ex);
            }
            return A_Inertias_R;

        }
        /// <summary>
        /// Shifts each point by the given offsets. Passing the centroid from ComputeCentroid places
        /// the group's centroid at the origin.
        /// </summary>
        public static ObservableCollection<AnchorLocation> TranslateCoordinates(ObservableCollection<AnchorLocation> A_Coordinates_R, double X_Bar_R, double Y_Bar_R)
        {
            ObservableCollection<AnchorLocation> a_Coordinates_R = new ObservableCollection<AnchorLocation>();
            try
            {
                foreach (var aRef in A_Coordinates_R)
                {
                    AnchorLocation anchor = new AnchorLocation
                    {
                        PointX = aRef.PointX - X_Bar_R,
                        PointY = aRef.PointY - Y_Bar_R
                    };
                    a_Coordinates_R.Add(anchor);
                }
            }
            catch (System.Exception ex)
            {
                applicationLogger.ErrorAsync("Error Occoured in TranslateCoordinates() in ForceUtility: ", ex);
            }
            return a_Coordinates_R;
        }

        /// <summary>
        /// Takes the arithmetic mean of X and Y. The corners of the square (0,0),(2,0),(2,2),(0,2)
        /// give (1,1). An empty collection divides 0.0 by 0.0 and returns NaN for both values.
        /// </summary>
        public static (double X_Bar_R, double Y_Bar_R) ComputeCentroid(ObservableCollection<AnchorLocation> A_Coordinates_R)
        {
            double X_Bar_R = Convert.ToDouble(A_Coordinates_R.Sum(a => a.PointX)) / Convert.ToDouble(A_Coordinates_R.Count());
            double Y_Bar_R = Convert.ToDouble(A_Coordinates_R.Sum(a => a.PointY)) / Convert.ToDouble(A_Coordinates_R.Count());
            return (X_Bar_R, Y_Bar_R);
        }

        /// <summary>
        /// Returns the largest and smallest Y. Enumerable.Max and Min throw
        /// InvalidOperationException on an empty collection, and there is no catch here.
        /// </summary>
        public static (double Upper_Limit_R, double Lower_Limit_R) ComputeLimits(ObservableCollection<AnchorLocation> Coordinates)
        {
            double Upper_Limit_R = Coordinates.Max(T => T.PointY);
            double Lower_Limit_R = Coordinates.Min(T => T.PointY);
            return (Upper_Limit_R, Lower_Limit_R);
        }

        public static (double Upper_Limit_R, double Lower_Limit_R) ComputeLimits(ObservableCollection<BasePlatePoint> Coordinates)
        {
            double Upper_Limit_R = Coordinates.Max(T => T.PointY);
            double Lower_Limit_R = Coordinates.Min(T => T.PointY);
            return (Upper_Limit_R, Lower_Limit_R);
        }

    }
}
