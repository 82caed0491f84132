/*
 * Computes geometry for anchor and base-plate checks, mostly on an AnchorForce that carries the
 * inputs and receives several of the results. Theta_Angle derives an angle from the two moments
 * and Rotate_Coords turns points into that frame. Tension_Only then spreads tension linearly
 * across the anchors and reports how far the resulting force and moments fall from the applied
 * loads. Polygon helpers give the plate's area, centroid and second moment from its outline
 * points, while Anchor_SpacingsArray, CalculateEdgeSpacing and Calc_Point write spacing arrays,
 * anchor-to-edge distances and governing minimum edge and spacing values. The last two methods
 * order points by angle about the origin and generate points on a circle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.Logging;
using DALRONO.TORMEREX.Shared;
using devDept.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {
        #region PrivateMethods
        /// <summary>
        /// calculates the tension only based on axis, eccentricity and number of anchors
        /// </summary>
        /// <param name="anchorForce"></param>
        ///  <param name="Theta"></param>
        /// <param name="T_Max"></param>
        /// <param name="T_Min"></param>
        /// <returns></returns>
        private List<double> Tension_Only(AnchorForce anchorForce, double Theta, double T_Max, double T_Min)
        {
            // Returns three values: Loading_Pn plus the total anchor tension, then Mxx and Myy
            // minus the moments of those tensions rotated back to the original axes. All three are
            // zero when the linear profile from T_Max to T_Min balances the applied loads.
            ObservableCollection<AnchorLocation> Coordinates_R = new ObservableCollection<AnchorLocation>();
            ObservableCollection<AnchorLocation> Coordinates_R_Cent = new ObservableCollection<AnchorLocation>();
            AnchorLocation A_Coordinates_Ecc = new AnchorLocation();
            AnchorLocation A_Coordinates_Ecc_R = new AnchorLocation();
            List<double> Ts = new List<double>() { 0, 0, 0 };
            List<double> Summation = new List<double>() { 0, 0, 0 };
            AnchorLocation Forces_R = new AnchorLocation();
            List<double> Ti = new List<double>();


            // Anchors are rotated by Theta so the tension can be graded along the rotated y-axis
            // alone.
            Coordinates_R = this.Rotate_Coords(anchorForce.AnchorLocations, Theta);
            // The moment pair is packed into a point so the same rotation routine can turn it into
            // the rotated frame.
            A_Coordinates_Ecc.PointX = anchorForce.Mxx;
            A_Coordinates_Ecc.PointY = anchorForce.Myy;
            ObservableCollection<AnchorLocation> _anchorLocations_T = new ObservableCollection<AnchorLocation> { A_Coordinates_Ecc };
            A_Coordinates_Ecc_R = this.Rotate_Coords(_anchorLocations_T, Theta).FirstOrDefault();
            // The centroid is the plain average of anchorForce.A_Coordinates_R, which must be
            // filled before the call. An empty collection gives 0.0/0.0, which is NaN.
            double Cent_X = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(T => T.PointX) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count()));
            double Cent_Y = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(T => T.PointY) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count()));
            // Coordinates_R_Cent keeps the order of AnchorLocations, so index number refers to the
            // same anchor in every list below.
            foreach (AnchorLocation _point in Coordinates_R)
            {
                AnchorLocation Coordinates_Point = new AnchorLocation()
                {
                    PointX = _point.PointX - Cent_X,
                    PointY = _point.PointY - Cent_Y
                };
                Coordinates_R_Cent.Add(Coordinates_Point);
            }
            A_Coordinates_Ecc_R.PointX = A_Coordinates_Ecc_R.PointX + (anchorForce.Loading_Pn * Cent_Y);
            A_Coordinates_Ecc_R.PointY = A_Coordinates_Ecc_R.PointY - (anchorForce.Loading_Pn * Cent_X);
            double Yc_max = Coordinates_R_Cent.Max(T => T.PointY);
            double Yc_min = Coordinates_R_Cent.Min(T => T.PointY);
            double Sum_TiAi = 0;
            // Pre-filling with zeros lets the next loop assign by index, with one slot per anchor.
            for (int number = 0; number < anchorForce.AnchorLocations.Count; number++)
            {
                Ti.Add(0);
            }
            for (int number = 0; number < anchorForce.AnchorLocations.Count; number++)
            {
                // When every anchor sits on the centroid line, the spread Yc_max − Yc_min is zero
                // and the interpolation below would divide by zero, so each such anchor takes
                // T_Max.
                if (Yc_max == 0 && Yc_min == 0 && Coordinates_R_Cent[number].PointY == 0d && (Yc_max - Yc_min) == 0)
                {
                    Ti[number] = T_Max;
                }
                else
                {
                    // Linear interpolation gives T_Min to the anchor at Yc_max and T_Max to the
                    // one at Yc_min. Example: Yc_max = 4, Yc_min = −4, an anchor at y = 0, T_Max =
                    // 10 and T_Min = 2 give (4 − 0)/8 × 8 + 2 = 6.
                    Ti[number] = (((Yc_max - Coordinates_R_Cent[number].PointY) / (Yc_max - Yc_min)) * (T_Max - T_Min)) + T_Min;
                }
                Sum_TiAi = Ti[number] + Sum_TiAi;
            }
            double Eccentricity_x = 0;
            double Eccentricity_y = 0;
            // First moments of the tensions about the centroid. Coordinates_R has one entry per
            // anchor, so this bound matches the one used for Ti.
            for (int number = 0; number < Coordinates_R.Count; number++)
            {
                double Xi = Coordinates_R_Cent[number].PointX;
                double Yi = Coordinates_R_Cent[number].PointY;
                Eccentricity_x = Eccentricity_x + (Xi * Ti[number]);
                Eccentricity_y = Eccentricity_y + (Yi * Ti[number]);
            }
            //Calculate the resultant tension
            Eccentricity_x = -Eccentricity_x + (anchorForce.Loading_Pn * Cent_X);
            Eccentricity_y = Eccentricity_y - (anchorForce.Loading_Pn * Cent_Y);

            Ts[0] = Sum_TiAi;
            // Forces_R takes the y-arm sum as its x value and the x-arm sum as its y value, since
            // tension times y offset gives the moment about the x-axis. Rotating by −Theta returns
            // both to the unrotated axes, where they are compared with Mxx and Myy.
            Forces_R.PointX = Eccentricity_y;
            Forces_R.PointY = Eccentricity_x;
            ObservableCollection<AnchorLocation> _anchorLocations_To = new ObservableCollection<AnchorLocation> { Forces_R };
            var _anchorLocation = Rotate_Coords(_anchorLocations_To, -Theta).FirstOrDefault();
            Ts[1] = _anchorLocation.PointX;
            Ts[2] = _anchorLocation.PointY;

            Summation[0] = anchorForce.Loading_Pn + Ts[0];
            Summation[1] = anchorForce.Mxx - Ts[1];
            Summation[2] = anchorForce.Myy - Ts[2];
            return Summation;
        }

        /// <summary>
        /// calculates the moment of inertia about x-axis of plate 
        /// </summary>
        /// <param name="Coordinates_R"></param>
        /// <returns></returns>
        private double Moment_Inertia(ObservableCollection<BasePlatePoint> Coordinates_R)
        {
            // Each edge from vertex i to i+1 (the last vertex wraps to the first) adds the x-axis
            // second moment of the strip between the edge and y = 0. That strip is a rectangle of
            // height y_i (the 1/12 and 1/4 terms together give dx·y_i³/3) plus a triangle (its
            // 1/36 term plus area times the square of y_i + dy/3). Edges running in −x subtract,
            // hence the negation on return. Example: rectangle (0,0),(w,0),(w,h),(0,h) gets
            // −w·h³/3 from its top edge only and returns w·h³/3.
            double X_Coordinate_i, Y_Coordinate_i;
            double X_Coordinate_ip; double Y_Coordinate_ip; double X_Coordinate_im;
            double I_x = 0;
            for (int number = 0; number < Coordinates_R.Count; number++)
            {
                X_Coordinate_i = Coordinates_R[number].PointX;
                Y_Coordinate_i = Coordinates_R[number].PointY;
                if (number == Coordinates_R.Count - 1)
                {
                    X_Coordinate_ip = Coordinates_R[0].PointX;
                    Y_Coordinate_ip = Coordinates_R[0].PointY;
                }
                else
                {
                    X_Coordinate_ip = Coordinates_R[number + 1].PointX;
                    Y_Coordinate_ip = Coordinates_R[number + 1].PointY;
                }
                X_Coordinate_im = Coordinates_R[number].PointX;

                I_x = I_x + (Convert.ToDouble(1) / 12) * (X_Coordinate_ip - X_Coordinate_im) * (Math.Pow(Y_Coordinate_i, 3.0)) + (Convert.ToDouble(1) / 36) * (X_Coordinate_ip - X_Coordinate_im) * (Math.Pow((Y_Coordinate_ip - Y_Coordinate_i), 3.0)) + (Convert.ToDouble(1) / 4) * (X_Coordinate_ip - X_Coordinate_im) * (Math.Pow(Y_Coordinate_i, 3.0)) + (Convert.ToDouble(1) / 2) * (X_Coordinate_ip - X_Coordinate_im) * (Y_Coordinate_ip - Y_Coordinate_i) * (Math.Pow((Y_Coordinate_i + ((Y_Coordinate_ip - Y_Coordinate_i) / 3)), 2.0));
            }
            return -(I_x);
        }



        /// <summary>
        /// calculates the sums of squared distances of the anchors from the centroid axes
        /// </summary>
        /// <param name="a_Coordinates_R"></param>
        /// <param name="xbar"></param>
        /// <param name="ybar"></param>
        /// <returns></returns>
        private ObservableCollection<AnchorLocation> X_Inertia(ObservableCollection<AnchorLocation> a_Coordinates_R, double xbar, double ybar)
        {
            // Returns one entry whose PointX is Σ(y − ybar)² and whose PointY is Σ(x − xbar)²,
            // because each squared difference feeds the other axis's sum. Example: anchors (0,0)
            // and (4,2) with xbar = 2 and ybar = 1 give PointX = 2 and PointY = 8.
            double x_bar_difference;
            double y_bar_difference;
            double Ixa;
            double Iya;
            double sum_Ixa = 0;
            double sum_Iya = 0;
            ObservableCollection<AnchorLocation> Ixa_Iya = new ObservableCollection<AnchorLocation>();

            foreach (AnchorLocation a_Coordinates in a_Coordinates_R)
            {
                x_bar_difference = a_Coordinates.PointX - xbar;
                y_bar_difference = a_Coordinates.PointY - ybar;
                Ixa = Math.Pow(x_bar_difference, 2);
                Iya = Math.Pow(y_bar_difference, 2);
                sum_Ixa = sum_Ixa + Iya;
                sum_Iya = sum_Iya + Ixa;
            }
            Ixa_Iya.Add(new AnchorLocation { PointX = sum_Ixa, PointY = sum_Iya });
            return Ixa_Iya;
        }
        /// <summary>
        /// To rotate the points by theta angle
        /// </summary>
        /// <param name="anchorLocations"></param>
        /// <param name="theta"></param>
        /// <returns></returns>
        private ObservableCollection<AnchorLocation> Rotate_Coords(ObservableCollection<AnchorLocation> anchorLocations, double theta)
        {
            // Applies x' = x·cosθ + y·sinθ and y' = −x·sinθ + y·cosθ with θ in radians, turning
            // the axes counterclockwise by θ. Results are new objects in input order, and the
            // input objects are not modified. Rounding to six decimals collapses values such as
            // cos(π/2) to zero, so (1, 0) at θ = π/2 becomes (0, −1).
            ObservableCollection<AnchorLocation> Coordinates_R = new ObservableCollection<AnchorLocation>();
            foreach (AnchorLocation Coordinates in anchorLocations)
            {
                AnchorLocation Coordinates_i = new AnchorLocation()
                {
                    PointX = Math.Round(Coordinates.PointX * Math.Cos(theta) + Coordinates.PointY * Math.Sin(theta), 6),
                    PointY = Math.Round(-1 * Coordinates.PointX * Math.Sin(theta) + Coordinates.PointY * Math.Cos(theta), 6)
                };

                Coordinates_R.Add(Coordinates_i);
            }
            return Coordinates_R;
        }

        /// <summary>
        /// To rotate the points by theta angle
        /// </summary>
        /// <param name="anchorLocations"></param>
        /// <param name="theta"></param>
        /// <returns></returns>
        private ObservableCollection<BasePlatePoint> Rotate_Coords(ObservableCollection<BasePlatePoint> anchorLocations, double theta)
        {
            // Uses the same rotation and rounding as the AnchorLocation overload, applied to plate
            // outline points.
            ObservableCollection<BasePlatePoint> Coordinates_R = new ObservableCollection<BasePlatePoint>();
            foreach (BasePlatePoint Coordinates in anchorLocations)
            {
                BasePlatePoint Coordinates_i = new BasePlatePoint()
                {
                    PointX = Math.Round(Coordinates.PointX * Math.Cos(theta) + Coordinates.PointY * Math.Sin(theta), 6),
                    PointY = Math.Round(Coordinates.PointY * Math.Cos(theta) - Coordinates.PointX * Math.Sin(theta), 6)
                };

                Coordinates_R.Add(Coordinates_i);
            }
            return Coordinates_R;
        }
        /// <summary>
        /// Area_Calculator
        /// </summary>
        /// <param name="basePlatePoints"></param>
        /// <returns></returns>
        private double Area_Calculator(ObservableCollection<BasePlatePoint> basePlatePoints)
        {
            // Uses the trapezoid rule: each edge adds −dx·(y_i + y_ip)/2, so a counterclockwise
            // outline gives a positive area. The last vertex pairs with itself and adds nothing,
            // so the closing edge counts only if the list repeats its first point. Example:
            // (0,0),(2,0),(2,2),(0,2),(0,0) gets 4 from its top edge alone and returns 4.
            double A_x = 0;
            double X_Coordinate_i = 0;
            double Y_Coordinate_i = 0;
            double X_Coordinate_ip = 0;
            double Y_Coordinate_ip = 0;
            for (int number = 0; number < basePlatePoints.Count; number++)
            {
                X_Coordinate_i = basePlatePoints[number].PointX;
                Y_Coordinate_i = basePlatePoints[number].PointY;
                if (number == basePlatePoints.Count - 1)
                {
                    X_Coordinate_ip = basePlatePoints[number].PointX;
                    Y_Coordinate_ip = basePlatePoints[number].PointY;
                }
                else
                {
                    X_Coordinate_ip = basePlatePoints[number + 1].PointX;
                    Y_Coordinate_ip = basePlatePoints[number + 1].PointY;
                }

                A_x = A_x + (-1 * ((X_Coordinate_ip - X_Coordinate_i) * Y_Coordinate_i)) + (-0.5 * ((X_Coordinate_ip - X_Coordinate_i) * (Y_Coordinate_ip - Y_Coordinate_i)));
            }
            return A_x;
        }

        /// <summary>
        /// calculates theta angle based on mxx and myy
        /// </summary>
        /// <param name="mxxInitial"></param>
        /// <param name="myyInitial"></param>
        /// <returns></returns>
        private double Theta_Angle(double mxxInitial, double myyInitial)
        {
            // The branches give the same result as Math.Atan2(−myyInitial, −mxxInitial), the
            // direction of the reversed moment vector, within (−π, π]. Example: mxx = −1 and myy =
            // −1 returns atan(1) = π/4, while mxx = 1 and myy = 0 returns π. Both zero returns 0,
            // and a NaN input matches no branch and also returns 0.
            double Theta = 0;
            if (mxxInitial == 0 && myyInitial == 0)
            {
                Theta = 0;
            }
            else if (myyInitial < 0 && mxxInitial < 0)
            {
                Theta = (Math.Atan(myyInitial / mxxInitial));
            }
            else if (myyInitial > 0 && mxxInitial > 0)
            {
                Theta = (Math.Atan(myyInitial / mxxInitial) - Math.PI);
            }
            else if (myyInitial < 0 && mxxInitial > 0)
            {
                Theta = (Math.Atan(myyInitial / mxxInitial) + Math.PI);
            }
            else if (myyInitial > 0 && mxxInitial < 0)
            {
                Theta = (Math.Atan(myyInitial / mxxInitial));
            }
            else if (mxxInitial == 0 && myyInitial > 0)
            {
                Theta = ((-Math.PI) * 0.5);
            }
            else if (mxxInitial == 0 && myyInitial < 0)
            {
                Theta = (0.5 * Math.PI);
            }
            else if (myyInitial == 0 && mxxInitial > 0)
            {
                Theta = (Math.PI);
            }
            else if (myyInitial == 0 && mxxInitial < 0)
            {
                Theta = 0;
            }

            return Theta;
        }

        /// <summary>
        /// Point distance
        /// </summary>
        /// <param name="X1"></param>
        /// <param name="Y1"></param>
        /// <param name="X2"></param>
        /// <param name="Y2"></param>
        /// <returns></returns>
        private double Point_Distance(double X1, double Y1, double X2, double Y2)
        {
            double _Point_Distance = Math.Sqrt(Math.Pow((X2 - X1), 2) + Math.Pow((Y2 - Y1), 2));
            return _Point_Distance;
        }
        #endregion

        /// <summary>
        /// To form arrays for spacing between two anchors
        /// </summary>
        /// <param name="anchorForce"></param>
        public void Anchor_SpacingsArray(AnchorForce anchorForce)
        {
            //Variable created to check nested loops
            int a = 0;
            // The arrays are n×n for n anchors, but only the upper triangle (a < b) is filled. The
            // diagonal and entries with a > b stay 0 or false, so lookups must put the lower index
            // first.
            int b = 0;

            //Create an array of x,y and diagonal distance between the anchors
            anchorForce.A_Spacings_X = new double[anchorForce.AnchorLocations.Count, anchorForce.AnchorLocations.Count];
            anchorForce.A_Spacings_Y = new double[anchorForce.AnchorLocations.Count, anchorForce.AnchorLocations.Count];
            anchorForce.A_Spacings_D = new double[anchorForce.AnchorLocations.Count, anchorForce.AnchorLocations.Count];
            anchorForce.A_Spacings_Max = new double[anchorForce.AnchorLocations.Count, anchorForce.AnchorLocations.Count];
            anchorForce.A_Spacings_Valid = new bool[anchorForce.AnchorLocations.Count, anchorForce.AnchorLocations.Count];
            // 999999 starts the running minimum and remains when fewer than two anchors skip the
            // loops.
            anchorForce.Samin = 999999;
            if (anchorForce.AnchorLocations.Count >= 2)
            {
                for (a = 0; a < anchorForce.AnchorLocations.Count - 1; a++)
                {
                    for (b = a + 1; b < anchorForce.AnchorLocations.Count; b++)
                    {
                        anchorForce.A_Spacings_X[a, b] = Math.Abs(anchorForce.AnchorLocations[a].PointX - anchorForce.AnchorLocations[b].PointX);
                        anchorForce.A_Spacings_Y[a, b] = Math.Abs(anchorForce.AnchorLocations[a].PointY - anchorForce.AnchorLocations[b].PointY);
                        anchorForce.A_Spacings_D[a, b] = this.Point_Distance(anchorForce.AnchorLocations[a].PointX, anchorForce.AnchorLocations[a].PointY, anchorForce.AnchorLocations[b].PointX, anchorForce.AnchorLocations[b].PointY);
                        // A pair is valid when its straight-line distance is at least A_Smin, and
                        // a null A_Smin marks every pair invalid.
                        anchorForce.A_Spacings_Valid[a, b] = Is_Value_Greater(anchorForce.A_Spacings_D[a, b], anchorForce.A_Smin);
                        anchorForce.Samin = Math.Min(anchorForce.Samin, anchorForce.A_Spacings_D[a, b]);
                        // Example: anchors at (0,0) and (3,4) store X = 3, Y = 4, D = 5 and Max =
                        // 4.
                        anchorForce.A_Spacings_Max[a, b] = Math.Max(anchorForce.A_Spacings_X[a, b], anchorForce.A_Spacings_Y[a, b]);
                    }
                }
            }
        }
        /// <summary>
        /// is value greater
        /// </summary>
        /// <param name="v"></param>
        /// <param name="a_Smin"></param>
        /// <returns></returns>
        private bool Is_Value_Greater(double v, double? a_Smin)
        {
            if (a_Smin != null)
            {
                return v >= a_Smin.Value;
            }
            return false;
        }

        /// <summary>
        /// Calculates edge spacing
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>

        public ObservableCollection<EdgeSpacing> CalculateEdgeSpacing(AnchorForce anchorForce)
        {
            // Builds four entries per anchor in the order XP, XM, YP, YM, so anchor i and edge k
            // sit at index 4·i + k, and From is the 1-based anchor number. Both coordinates and
            // the result are rounded to two decimals. Example: Con_Edge_XP = 10 and anchor x =
            // 3.456 give |10 − 3.46| = 6.54.
            ObservableCollection<EdgeSpacing> EdgeSpacings = new ObservableCollection<EdgeSpacing>();
            try
            {
                double SpaceX_P = 0;
                double SpaceX_M = 0;
                double SpaceY_P = 0;
                double SpaceY_M = 0;
                for (int iterator = 0; iterator < anchorForce.AnchorLocations.Count; iterator++)
                {
                    SpaceX_P = Math.Round(Math.Abs(Math.Round(anchorForce.Con_Edge_XP, 2) - Math.Round(anchorForce.AnchorLocations[iterator].PointX, 2)), 2);
                    SpaceX_M = Math.Round(Math.Abs(Math.Round(anchorForce.AnchorLocations[iterator].PointX, 2) - Math.Round(anchorForce.Con_Edge_XM, 2)), 2);
                    SpaceY_P = Math.Round(Math.Abs(Math.Round(anchorForce.Con_Edge_YP, 2) - Math.Round(anchorForce.AnchorLocations[iterator].PointY, 2)), 2);
                    SpaceY_M = Math.Round(Math.Abs(Math.Round(anchorForce.AnchorLocations[iterator].PointY, 2) - Math.Round(anchorForce.Con_Edge_YM, 2)), 2);
                    EdgeSpacing temp = new EdgeSpacing();

                    temp.Spacing = SpaceX_P;
                    temp.From = iterator + 1;
                    temp.To = EdgePoints.XP;
                    EdgeSpacings.Add(temp);

                    temp = new EdgeSpacing();
                    temp.Spacing = SpaceX_M;
                    temp.From = iterator + 1;
                    temp.To = EdgePoints.XM;
                    EdgeSpacings.Add(temp);

                    temp = new EdgeSpacing();
                    temp.Spacing = SpaceY_P;
                    temp.From = iterator + 1;
                    temp.To = EdgePoints.YP;
                    EdgeSpacings.Add(temp);

                    temp = new EdgeSpacing();
                    temp.Spacing = SpaceY_M;
                    temp.From = iterator + 1;
                    temp.To = EdgePoints.YM;
                    EdgeSpacings.Add(temp);

                }
            }
            catch (Exception ex)
            {
                // After logging, the entries built so far are returned, so the list may hold fewer
                // than four per anchor.
                Log.WriteLog("Error in CalculateEdgeSpacing", LogType.BusniessLogicLogs, ex);
            }
            return EdgeSpacings;

        }

        /// <summary>
        /// Calculate the required Cmin and Smin
        /// </summary>
        /// <param name="cmin"></param>
        /// <param name="smin"></param>
        /// <param name="sminC"></param>
        /// <param name="cminS"></param>
        /// <param name="camin"></param>
        /// <param name="samin"></param>
        /// <param name="anchorForce"></param>
        /// <returns></returns>

        public (double Cmin, double Smin) Calc_Point(double cmin, double smin, double sminC, double cminS, double camin, double samin, AnchorForce anchorForce)
        {
            // Results are written to the Active and Disp fields of anchorForce, and the returned
            // tuple reads them back. An anchor matching none of the three branches leaves all four
            // fields as they were.
            double cmin1 = cminS;
            double cmin2 = cmin;
            double cmin3 = sminC;
            double cmin4 = smin;

            double a = 0;
            double b = 0;
            double cmin_tmp1 = 0;
            double cmin_tmp2 = 0;
            double cminx = camin;
            double cminy = samin;

            // For these family IDs, a torqued anchor gets 6 diameters for both limits. Otherwise
            // spacing is 4 diameters and edge distance is CoverEdge plus half of DistanceC.
            if (anchorForce.SelectedAnchor.AnchorFamilyID == 20 || anchorForce.SelectedAnchor.AnchorFamilyID == 36
                        || anchorForce.SelectedAnchor.AnchorFamilyID == 37 || anchorForce.SelectedAnchor.AnchorFamilyID == 38)
            {
                if (anchorForce.IsTorquedAnchor)
                {

                    anchorForce.A_Smin_Active = 6 * anchorForce.A_Diameter;
                    anchorForce.A_Cmin_Active = 6 * anchorForce.A_Diameter;
                }
                else
                {

                    anchorForce.A_Smin_Active = 4 * anchorForce.A_Diameter;
                    anchorForce.A_Cmin_Active = anchorForce.CoverEdge + (0.5 * anchorForce.DistanceC);
                }

                anchorForce.A_Cmin_Disp = anchorForce.A_Cmin_Active;
                anchorForce.A_Smin_Disp = anchorForce.A_Smin_Active;

            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == 1)
            {
                // The group-1 rule draws a line in (spacing, edge) space through (smin, cminS) and
                // (sminC, cmin), with edge = a·spacing + b. It applies only when cminS or smin is
                // non-zero and sminC is below smin.
                if (cmin1 != 0 || cmin4 != 0)
                {
                    if (cmin3 - cmin4 < 0)
                    {
                        a = (cmin2 - cmin1) / (cmin3 - cmin4);
                        b = cmin1 - (a * cmin4);
                        // cmin_tmp1 is the edge distance on the line at spacing samin, and
                        // cmin_tmp2 is the spacing on the line at edge distance camin. Example:
                        // smin = 6, cminS = 4, sminC = 3 and cmin = 8 give a = −4/3 and b = 12.
                        // Then samin = 4.5 gives cmin_tmp1 = 6 and camin = 5 gives cmin_tmp2 =
                        // 5.25. Equal cmin and cminS make a zero, and cmin_tmp2 becomes infinite
                        // or NaN.
                        cmin_tmp1 = Math.Round((a * cminy) + b, 3);
                        cmin_tmp2 = Math.Round((cminx - b) / a, 3);

                        // The active spacing is sminC when samin is below it, otherwise cmin_tmp2
                        // clamped into [sminC, smin], so 5.25 in the example is kept. A NaN
                        // cmin_tmp2 matches no branch and leaves A_Smin_Active unchanged.
                        if (cminy < cmin3)
                        {
                            anchorForce.A_Smin_Active = cmin3;
                        }
                        else
                        {
                            if (cmin_tmp2 < cmin4 && cmin_tmp2 >= cmin3)
                            {
                                anchorForce.A_Smin_Active = cmin_tmp2;
                            }
                            else if (cmin_tmp2 >= cmin4)
                            {
                                anchorForce.A_Smin_Active = cmin4;
                            }
                            else if (cmin_tmp2 < cmin3)
                            {
                                anchorForce.A_Smin_Active = cmin3;
                            }
                        }
                        // The active edge distance is cminS when camin is below it, otherwise
                        // cmin_tmp1 clamped into the range from cminS to cmin. In the example
                        // camin = 5 ≥ 4 and 6 lies inside, so 6 is kept.
                        if (cminx < cmin1)
                        {
                            anchorForce.A_Cmin_Active = cmin1;
                        }
                        else
                        {
                            if (cmin_tmp1 < cmin2 && cmin_tmp1 >= cmin1)
                            {
                                anchorForce.A_Cmin_Active = cmin_tmp1;
                            }
                            else if (cmin_tmp1 >= cmin2)
                            {
                                anchorForce.A_Cmin_Active = cmin2;
                            }
                            else if (cmin_tmp1 < cmin1)
                            {
                                anchorForce.A_Cmin_Active = cmin1;
                            }
                        }
                        anchorForce.A_Cmin_Disp = cmin1;
                        anchorForce.A_Smin_Disp = cmin3;
                    }
                    else
                    {
                        // When sminC is not below smin, only the Disp values change and the Active
                        // fields keep their earlier values.
                        anchorForce.A_Cmin_Disp = cmin1;
                        anchorForce.A_Smin_Disp = cmin4;
                    }

                }
                else
                {
                    // With cminS and smin both zero, cmin and sminC are used directly for both
                    // Active and Disp.
                    anchorForce.A_Cmin_Disp = cmin2;
                    anchorForce.A_Smin_Disp = cmin3;

                    anchorForce.A_Cmin_Active = cmin2;
                    anchorForce.A_Smin_Active = cmin3;
                }
            }
            else if (anchorForce.SelectedAnchor.AnchorGroupId == 2)
            {
                // Group 2 takes the edge limit from the insert size's adhesive properties, using
                // the reduced value when torqued. The spacing limit comes straight from sminC.
                if (anchorForce.IsTorquedAnchor)
                {
                    anchorForce.A_Cmin_Active = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EdgeMinReduced;
                }
                else
                {
                    anchorForce.A_Cmin_Active = anchorForce.SelectedInsertSize.SelectedInsertSizeAdditionalPropertiesForAdhesiveAnchors.EdgeMin;
                }
                anchorForce.A_Smin_Active = cmin3;

                anchorForce.A_Cmin_Disp = anchorForce.A_Cmin_Active;
                anchorForce.A_Smin_Disp = anchorForce.A_Smin_Active;
            }
            return (anchorForce.A_Cmin_Active, anchorForce.A_Smin_Active);
        }

        /// <summary>
        /// Calculates base-plate area
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        public List<double> Calc_Area_Centroids(AnchorForce anchorForce)
        {
            try
            {
                // Uses the shoelace centroid: each consecutive pair adds its cross product Z times
                // the summed x or y, and the totals are divided by 6·A. Like Area_Calculator, the
                // loop never pairs the last point with the first, so the outline must repeat its
                // first point. Both sums flip sign with the outline's direction, so orientation
                // cancels. Example: (0,0),(2,0),(2,2),(0,2),(0,0) gives sum_Xi_Yi_Zi = 24 and A =
                // 4, so x = 1.
                int iterator = 0;
                double sum_Xi_Yi_Zi = 0;
                double sum_Yi_Zi = 0;
                double Zi = 0;
                double Xi = 0;
                double Yi = 0;
                List<double> temp = new List<double>();
                for (iterator = 0; iterator < anchorForce.BasePlatePoints.Count - 1; iterator++)
                {
                    Zi = (anchorForce.BasePlatePoints[iterator].PointX * anchorForce.BasePlatePoints[iterator + 1].PointY) - (anchorForce.BasePlatePoints[iterator + 1].PointX * anchorForce.BasePlatePoints[iterator].PointY);
                    Xi = anchorForce.BasePlatePoints[iterator].PointX + anchorForce.BasePlatePoints[iterator + 1].PointX;
                    sum_Xi_Yi_Zi = sum_Xi_Yi_Zi + (Xi * Zi);
                    Yi = anchorForce.BasePlatePoints[iterator].PointY + anchorForce.BasePlatePoints[iterator + 1].PointY;
                    sum_Yi_Zi = sum_Yi_Zi + (Yi * Zi);
                }
                double A_x = this.Area_Calculator(anchorForce.BasePlatePoints);
                // Zero area, including an empty list, returns (0, 0) instead of dividing by zero.
                if (A_x == 0)
                {
                    temp.Add(0);
                    temp.Add(0);
                }
                else
                {
                    temp.Add((1 / (6 * A_x)) * sum_Xi_Yi_Zi);
                    temp.Add((1 / (6 * A_x)) * sum_Yi_Zi);
                }
                return temp;
            }
            catch (Exception e)
            {
                Log.WriteLog("Error While Calculating Centroid.", LogType.BusniessLogicLogs, e);
                throw;
            }
        }

        /// <summary>
        /// calculate centroid based on array of points
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        public List<double> GetCentroid(AnchorForce anchorForce)
        {
            // Here j trails i, starting at the last index, so the closing edge is always included
            // and a repeated first point adds only a zero cross product. With j before i,
            // signedArea is −2A for a counterclockwise outline, and dividing by 3·signedArea
            // cancels that sign. Example: (0,0),(2,0),(2,2),(0,2) gives XSum = −24 and
            // 3·signedArea = −24, so x = 1.
            double signedArea = 0;
            double cross = 0;
            double XSum = 0;
            double YSum = 0;
            List<double> result = new List<double>();
            var polygon = anchorForce.BasePlatePoints.ToList();
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++) // j = i-1
            {
                cross = ((polygon[i].PointX * polygon[j].PointY) - (polygon[j].PointX * polygon[i].PointY));
                signedArea += cross;
                XSum += (polygon[i].PointX + polygon[j].PointX) * cross;
                YSum += (polygon[i].PointY + polygon[j].PointY) * cross;

            }
            // Near-zero area returns (0, 0). The threshold is a float literal widened to double.
            if (Math.Abs(signedArea) < 1e-7f) // Using double.Epsilon causes an precision error
            {
                result.Add(0);
                result.Add(0);
                return result;
            }
            signedArea *= 3;
            result.Add(XSum / signedArea);
            result.Add(YSum / signedArea);
            return result;

        }

        /// <summary>
        /// calculates angle between points and sorts it in ascending order
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        public int SortNodesAntiClockwise(Point3D A, Point3D B)
        {
            try
            {
                // Fits Comparison<Point3D>: points are ordered by their Atan2 angle about the
                // origin, within (−π, π], so the order starts just past the negative x-axis and
                // runs counterclockwise. Points on the same ray compare equal whatever their
                // distance, and a point at the origin gets angle 0.
                double angleA = Math.Atan2(A.Y - Point3D.Origin.Y, A.X - Point3D.Origin.X);
                double angleB = Math.Atan2(B.Y - Point3D.Origin.Y, B.X - Point3D.Origin.X);

                if (angleA < angleB)
                {
                    return -1;
                }
                else if (angleA > angleB)
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception ex)
            {

                Log.WriteLog("Exception in function SortNodesAntiClockwise:" + ex.Message + ex.StackTrace, LogType.BusniessLogicLogs);
                return 0;
            }
        }

        /// <summary>
        /// generates list of points that forms circle
        /// </summary>
        /// <param name="radius"></param>
        /// <param name="originX"></param>
        /// <param name="originY"></param>
        /// <param name="pointsCount"></param>
        /// <param name="rotation"></param>
        /// <returns></returns>
        public List<Point3D> GenerateCirclePoints(double radius = 6, double originX = 0, double originY = 0
    , int pointsCount = 75, double rotation = 0)
        {
            // Produces pointsCount points evenly spaced counterclockwise from angle 0, the first
            // at (originX + radius, originY). The last point is one step short of a full turn, so
            // the first is not repeated. The defaults give 75 points 4.8° apart on a radius-6
            // circle, and a pointsCount of zero or less returns an empty list.
            var angle = 0.0; 
            List<Point3D> points = new List<Point3D>();

            for (int i = 0; i < pointsCount; i++)
            {
                var x = originX + (radius * Math.Cos(angle));
                var y = originY + (radius * Math.Sin(angle));
                angle += 2 * Math.PI / pointsCount;

                Point3D point = new Point3D(x, y);
                points.Add(point);
            }
            return points;
        }

    }
}
