/*
 * Computes anchor forces for a base plate under axial load and moments, using a shared AnchorForce
 * object: its anchor and plate coordinates are read, and its tension lists and results are written
 * back. Anchor_Forces_NEQ gives a linear elastic split. It centres the anchors, rotates them by an
 * angle found from the moment-over-inertia ratios, and interpolates each anchor's tension along
 * the rotated y axis. Loop_09 searches instead for a stress, rotation and depth that bring the
 * three residuals from Sum_Forces to zero, using finite-difference Newton steps, then stores
 * anchor tensions and concrete results in OUTPUT. Max_C_New integrates a linearly varying
 * compressive stress over the rotated, shifted plate outline.
 */
using System;
using System.Collections.ObjectModel;
using DALRONO.TORMEREX.DataAccess;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {
        #region 09-(LOOP_09)

        /// <summary>
        /// The loops nest four deep. The outer loop picks a starting angle, the next a trial
        /// stress, the next a starting depth Node stepped in 5% fractions of the plate height, and
        /// the innermost runs up to 20 Newton steps on stress, angle and Node. goon is set only on
        /// convergence and ends every level. first restarts the search at a larger angle.
        /// skip_YLen1 abandons the current stress trial. YLen holds the angle passed to
        /// Rotate_Coords and Sum_Forces, not a length.
        /// </summary>
        private void Loop_09(double Theta_Start, AnchorForce anchorForce)
        {
            bool goon = false;
            bool first = true;
            int c = 0;
            double Theta = 0;
            double Tolerance = 0;
            double delta = 0; double Estimate = 0;
            ObservableCollection<BasePlatePoint> DeltaConcreteArea = new ObservableCollection<BasePlatePoint>();
            ObservableCollection<AnchorLocation> NewPoints = new ObservableCollection<AnchorLocation>();
            ObservableCollection<BasePlatePoint> RotatedPoints = new ObservableCollection<BasePlatePoint>();
            double ymax_Theta = 0;
            double ymin_Theta = 0;
            double MinH = 0;
            double StrainDelta = 0;
            double NodeDelta = 0;
            double ii = 0;
            double Node = 0;
            double YLen = 0; double N1 = 0;
            double TensilDelta = 0;
            double ResultTension = 0;
            double YLen1 = 0;
            int Cycle = 0;
            double StrainInc = 0;
            bool skip_YLen1 = false;
            List<double> arrResults = new List<double>();
            List<double> arrTe = new List<double>();
            List<double> arrCs = new List<double>();
            List<double> arrStressDelta = new List<double>();
            List<double> arrThetaDelta = new List<double>();
            List<double> arrNodeDelta = new List<double>();
            double[,] U = new double[3, 3];
            double[,] Q;
            // Tolerance1 scales the finite-difference steps used to build the Jacobian. Tolerance
            // is the bound that each of the three residuals must fall below.
            int count = 0; double Tolerance1 = 0.0001;
            Tolerance = 0.1;
            c = 0;
            goon = false;
            first = true;
            while (!goon)
            {
                if (first == true)
                {
                    // The angle moves up by 0.001 per restart: the first pass uses Theta_Start
                    // exactly and the third uses Theta_Start + 0.002.
                    if (c == 0)
                    {
                        Theta = Theta_Start;
                    }
                    else
                    {
                        Theta = Theta_Start + c * 0.001;
                    }
                    // Starts one step below zero so that the increment further down makes the
                    // first trial stress exactly 0.
                    Estimate = -0.02 * anchorForce.B_Strength;
                    c++;
                    first = false;
                }

                // YLen starts from the angle and is then updated in place by the Newton steps. The
                // rotated plate's y range is widened to include 0, so YLen1 is never negative.
                // Example: rotated plate y from 40 to 160 gives ymin 0, ymax 160 and YLen1 160.
                YLen = Theta;
                RotatedPoints = Rotate_Coords(anchorForce.BasePlatePoints, YLen);
                ymax_Theta = System.Math.Max(RotatedPoints.Max(T => T.PointY), 0);
                ymin_Theta = System.Math.Min(RotatedPoints.Min(T => T.PointY), 0);
                YLen1 = ymax_Theta - ymin_Theta;
                // Trial stresses climb in steps of 2% of B_Strength. Once they reach twice
                // B_Strength, after about 100 steps, first is set, the inner loops are skipped and
                // the next pass restarts at a new angle. With B_Strength 30 the step is 0.6 and
                // the restart comes when Estimate reaches 60.
                Estimate = Estimate + 0.02 * anchorForce.B_Strength;
                if (Estimate >= 2 * anchorForce.B_Strength)
                {
                    first = true;
                }
                delta = Estimate;
                skip_YLen1 = false;
                // After a full depth sweep StrainInc is left at or above YLen1, so the next pass
                // only sets skip_YLen1 and leaves. Each trial stress therefore gets one sweep,
                // starting at Estimate plus one step. A singular Jacobian or exhausted step
                // halving also sets skip_YLen1.
                while ((!goon) && ((!first) && (!skip_YLen1)))
                {
                    if (StrainInc >= YLen1)
                    {
                        skip_YLen1 = true;
                        first = false;
                    }
                    delta = delta + (0.02 * anchorForce.B_Strength);
                    YLen1 = ymax_Theta - ymin_Theta;
                    StrainInc = 0;
                    while ((StrainInc < YLen1) && ((!goon) && ((!skip_YLen1) && (!first))))
                    {
                        Cycle++;
                        // Starting depths step by 5% of the height. A depth that reaches YLen1
                        // fails the Node < YLen1 test below and is not solved.
                        StrainInc = StrainInc + (0.05 * YLen1);
                        Node = StrainInc;
                        ii = 0;
                        TensilDelta = delta;
                        // Runs at most 20 Newton steps. It stops early when the stress drops to
                        // 0.1 or below or Node leaves the range (0, YLen1). Each step starts from
                        // the stress, angle and depth reached by the previous one.
                        while ((TensilDelta > 0.1) && ((ii < 20) && ((Node > 0) && ((Node < YLen1) && ((!goon) && ((!skip_YLen1) && (!first)))))))
                        {

                            // Coordinates are refreshed for the current angle; ymax_Theta and
                            // ymin_Theta feed YLen1 when the trial-stress loop next recomputes it.
                            NewPoints = Rotate_Coords(anchorForce.AnchorLocations, YLen);
                            RotatedPoints = Rotate_Coords(anchorForce.BasePlatePoints, YLen);
                            ymax_Theta = System.Math.Max(RotatedPoints.Max(T => T.PointY), 0);
                            ymin_Theta = System.Math.Min(RotatedPoints.Min(T => T.PointY), 0);
                            MinH = System.Math.Max(NewPoints.Max(T => T.PointY), 0);
                            MinH = System.Math.Min(NewPoints.Min(T => T.PointY), 0);


                            // Convergence needs only the first three entries of the Sum_Forces
                            // result within Tolerance.
                            arrResults = Sum_Forces(anchorForce, YLen, TensilDelta, Node);
                            if ((System.Math.Abs(arrResults[0]) < Tolerance) && ((System.Math.Abs(arrResults[1]) < Tolerance) && (System.Math.Abs(arrResults[2]) < Tolerance)))
                            {
                                // Setting goon ends every enclosing loop, and the break below
                                // leaves this one at once.
                                goon = true;

                                arrCs = Max_C(anchorForce, YLen, TensilDelta, Node);

                                // Max_T must return at least one entry per anchor. The tensions
                                // are stored negated, and ResultTension is their sum with that
                                // sign. Example: Max_T giving -5 and 3 stores 5 and -3, with
                                // ResultTension 2.
                                arrTe = Max_T(anchorForce, YLen, TensilDelta, Node);
                                ResultTension = 0;
                                // arrResults is reused here as the output buffer, and each of its
                                // anchor entries is overwritten in the loop below.
                                arrResults = DALRONO.TORMEREX.Shared.ObjectCopier.Clone(arrTe);
                                for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                                {
                                    arrResults[i] = -1 * arrTe[i];
                                    ResultTension -= arrTe[i];
                                }
                                // Tension_N is rebuilt with one zero per anchor before filling, so
                                // its length matches the anchor count.
                                anchorForce.Tension_N = new List<double>();
                                for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                                {
                                    anchorForce.Tension_N.Add(0);
                                }
                                for (int Qsa = 0; Qsa < anchorForce.AnchorLocations.Count; Qsa++)
                                {
                                    anchorForce.Tension_N[Qsa] = arrResults[Qsa];
                                    anchorForce.AnchorLocations[Qsa].Tensions_N = arrResults[Qsa];
                                }
                                anchorForce.OUTPUT = new Output();
                                // Strain is stress over Econc, scaled by 1000. Example: stress 20
                                // with Econc 25000 gives 0.8.
                                anchorForce.OUTPUT.MaxConcreteCompressionStrain = (TensilDelta / anchorForce.Econc) * 1000;
                                anchorForce.OUTPUT.MaxConcreteCompressionStress = TensilDelta;
                                anchorForce.OUTPUT.ResultingTensionForce = ResultTension;
                                // The compression force is the negated first entry of the Max_C
                                // result.
                                anchorForce.OUTPUT.ResultingCompressionForce = -arrCs[0];
                                break;
                            }
                            else
                            {
                                // Uses forward differences. Stress and depth are perturbed by
                                // 0.01% of their values. The angle is perturbed by 0.01% of
                                // itself, or by 0.001 when it is zero. Stress above 0.1 and Node
                                // above 0 keep the other two steps positive; stress 15 gives a
                                // step of 0.0015.
                                StrainDelta = System.Math.Abs(Tolerance1 * TensilDelta);
                                NodeDelta = System.Math.Abs(Tolerance1 * Node);
                                N1 = System.Math.Abs(Tolerance1 * YLen);
                                if (YLen == 0)
                                {
                                    N1 = 0.001;
                                }
                                arrStressDelta = Sum_Forces(anchorForce, YLen, TensilDelta + StrainDelta, Node);
                                arrThetaDelta = Sum_Forces(anchorForce, YLen + N1, TensilDelta, Node);
                                arrNodeDelta = Sum_Forces(anchorForce, YLen, TensilDelta, Node + NodeDelta);
                                // Row k of U holds the change in the three residuals per unit
                                // change of one unknown: stress, angle, then depth. Transposing
                                // puts each unknown in a column, so Q[i][j] is the derivative of
                                // residual i with respect to unknown j.
                                U[0, 0] = ((arrStressDelta[0] - arrResults[0]) / StrainDelta);
                                U[0, 1] = ((arrStressDelta[1] - arrResults[1]) / StrainDelta);
                                U[0, 2] = ((arrStressDelta[2] - arrResults[2]) / StrainDelta);
                                U[1, 0] = ((arrThetaDelta[0] - arrResults[0]) / N1);
                                U[1, 1] = ((arrThetaDelta[1] - arrResults[1]) / N1);
                                U[1, 2] = ((arrThetaDelta[2] - arrResults[2]) / N1);
                                U[2, 0] = ((arrNodeDelta[0] - arrResults[0]) / NodeDelta);
                                U[2, 1] = ((arrNodeDelta[1] - arrResults[1]) / NodeDelta);
                                U[2, 2] = ((arrNodeDelta[2] - arrResults[2]) / NodeDelta);

                                double[][] testArray1 = DALRONO.TORMEREX.Shared.Utilities.MatrixCreate(3, 1, true);
                                testArray1[0][0] = arrResults[0];
                                testArray1[1][0] = arrResults[1];
                                testArray1[2][0] = arrResults[2];

                                Q = Transpose(U);

                                // Only an exactly zero determinant abandons this trial stress; a
                                // near-singular Q still goes on to inversion.
                                if (DALRONO.TORMEREX.Shared.Utilities.MatrixDeterminant(DALRONO.TORMEREX.Shared.Utilities.ToJaggedArray(Q)) == 0)
                                {
                                    skip_YLen1 = true;
                                }
                                else
                                {
                                    var Kss = DALRONO.TORMEREX.Shared.Utilities.ToJaggedArray(Q);
                                    var tt = DALRONO.TORMEREX.Shared.Utilities.MatrixInverse(Kss);
                                    // P is the inverse of Q times the residual vector: the Newton
                                    // correction subtracted from stress, angle and depth in that
                                    // order.
                                    double[][] P = DALRONO.TORMEREX.Shared.Utilities.MatrixProduct(tt, testArray1);
                                    TensilDelta = TensilDelta - P[0][0];
                                    YLen = YLen - P[1][0];
                                    Node = Node - P[2][0];
                                    count = 1;
                                    // If the step drives the stress negative, each pass adds back
                                    // P/2^count, so the net step halves each time: P/2, then P/4.
                                    // Example: stress 2 with P[0][0] 6 gives -4, then -1, then
                                    // 0.5, and stops after two halvings. The angle and depth
                                    // shrink by the same factor.
                                    while (TensilDelta < 0 && (count < 1024))
                                    {
                                        TensilDelta = TensilDelta + (P[0][0] / System.Math.Pow(2, (count - 1))) - (P[0][0] / System.Math.Pow(2, (count)));
                                        YLen = YLen + (P[1][0] / System.Math.Pow(2, (count - 1))) -
                                               (P[1][0] / System.Math.Pow(2, (count)));
                                        Node = Node + (P[2][0] / System.Math.Pow(2, (count - 1))) - (P[2][0] / System.Math.Pow(2, (count)));
                                        count++;
                                    }

                                    // Hitting the halving limit abandons this trial stress. ii
                                    // counts Newton steps toward the cap of 20.
                                    if (count >= 1023)
                                    {
                                        skip_YLen1 = true;
                                    }
                                    ii = ii + 1;

                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 10-((LOOP_10))

        /// <summary>
        /// Integrates a compressive stress that grows linearly from 0 at y = 0 to Stress at y =
        /// Y_Length over the rotated plate outline. It returns the Compression_Sums list with its
        /// first three entries replaced by the force and its moments with y and x lever arms. The
        /// outline is shifted so its highest rotated point sits at Y_Length: with MaxY 150 and
        /// Y_Length 100, every point moves down 50.
        /// </summary>
        private List<double> Max_C_New(AnchorForce anchorForce, double Theta, double Stress, double Y_Length)
        {
            List<double> arrSumPoints = new List<double>();
            ObservableCollection<AnchorLocation> RotatedAnchorPoints = new ObservableCollection<AnchorLocation>();
            double MaxY, MinH, Cx, Cc;
            double T_Area = 0, T_Mu = 0, T_Nu = 0, Y1, X11;
            double X21, Y2;
            ObservableCollection<BasePlatePoint> RotatedPoints_2 = new ObservableCollection<BasePlatePoint>();
            RotatedAnchorPoints = Rotate_Coords_New(anchorForce.AnchorLocations, Theta);
            RotatedPoints_2 = Rotate_Coords_New(anchorForce.BasePlatePoints, Theta);
            MaxY = RotatedPoints_2.Max(T => T.PointY);
            MinH = RotatedAnchorPoints.Min(T => T.PointY);
            ObservableCollection<BasePlatePoint> ShiftedPoints = new ObservableCollection<BasePlatePoint>();
            foreach (BasePlatePoint point in RotatedPoints_2)
            {
                BasePlatePoint newPoint = new BasePlatePoint();
                newPoint.PointX = point.PointX;
                newPoint.PointY = point.PointY + Y_Length - MaxY;

                ShiftedPoints.Add(newPoint);
            }
            RotatedPoints_2 = ShiftedPoints;
            for (int i = 0; i < RotatedPoints_2.Count; i++)
            {
                X11 = RotatedPoints_2[i].PointX;
                Y1 = RotatedPoints_2[i].PointY;
                // Each edge runs from point i to point i+1. The last point is paired with itself,
                // giving zero width, so this loop does not close the outline back to its first
                // point.
                if (i == RotatedPoints_2.Count - 1)
                {
                    X21 = RotatedPoints_2[i].PointX;
                    Y2 = RotatedPoints_2[i].PointY;
                }
                else
                {
                    X21 = RotatedPoints_2[i + 1].PointX;
                    Y2 = RotatedPoints_2[i + 1].PointY;
                }
                // Stress at each end is proportional to y, so it is negative below y = 0 when
                // Stress/Y_Length is positive.
                Cx = (Stress / Y_Length) * Y1;
                Cc = (Stress / Y_Length) * Y2;
                // An edge crossing y = 0 is cut at the crossing, and the part below is dropped.
                // Example: Y1 -10, Y2 30, X11 0, X21 40 moves the start to x 10, y 0.
                if (Y1 < 0 && Y2 > 0 && Cx < 0 && Cc > 0)
                {
                    X11 = ((-Y1 / (Y2 - Y1)) * (X21 - X11) + X11);
                    Y1 = 0;
                    Cx = 0;
                }
                if (Y1 > 0 && Y2 < 0 && Cx > 0 && Cc < 0)
                {
                    X21 = ((-Y1 / (Y2 - Y1)) * (X21 - X11) + X11);
                    Y2 = 0;
                    Cc = 0;
                }
                // Clamping keeps any remaining part below y = 0 from adding negative stress.
                if (Cx < 0)
                {
                    Cx = 0;
                }
                if (Cc < 0)
                {
                    Cc = 0;
                }
                // Each edge adds the stress volume between it and y = 0, plus that volume's
                // moments. The terms are signed by X21 - X11, so edges running in opposite x
                // directions subtract, and the traversal direction sets the sign of the totals.
                T_Area = T_Area + 0.5 * (X21 - X11) * Y1 * Cx + 0.5 * (X21 - X11) * (Y2 - Y1) * Cx + (1.0 / 6) * (X21 - X11) * (Y2 - Y1) * (Cc - Cx);
                T_Mu = T_Mu + 0.5 * (X21 - X11) * Y1 * Cx * 2 / 3 * Y1 + 0.5 * (X21 - X11) * (Y2 - Y1) * Cx * 1 / 3 * (Y2 + 2 * Y1) + (1.0 / 6) * (X21 - X11) * (Y2 - Y1) * (Cc - Cx) * 1 / 2 * (Y2 + Y1);
                T_Nu = T_Nu + 0.5 * (X21 - X11) * Y1 * Cx * 1 / 2 * (X21 + X11) + 0.5 * (X21 - X11) * (Y2 - Y1) * Cx * 1 / 3 * (2 * X21 + X11) + (1.0 / 6) * (X21 - X11) * (Y2 - Y1) * (Cc - Cx) * 1 / 4 * (3 * X21 + X11);

            }
            // Compression_Sums must return at least three entries; only the entries after the
            // third keep its own values.
            arrSumPoints = Compression_Sums(anchorForce, RotatedPoints_2, Y_Length, Stress);
            arrSumPoints[0] = T_Area;
            arrSumPoints[1] = T_Mu;
            arrSumPoints[2] = T_Nu;
            return (arrSumPoints);
        }

        #endregion

        #region 08-(Anchor_Forces_NEQ)

        /// <summary>
        /// Gives each anchor an elastic tension from the axial load and moments, assuming a linear
        /// distribution across the anchor group. The result goes into Tension_N and onto each
        /// anchor. The centroid, inertias, rotated coordinates, Moments_R, T_Max and T_Min are left
        /// on anchorForce as well.
        /// </summary>
        public AnchorForce Anchor_Forces_NEQ(AnchorForce anchorForce)
        {
            try
            {
                ObservableCollection<AnchorLocation> Rotated_E_Coordinates_Array = new ObservableCollection<AnchorLocation>();
                ObservableCollection<AnchorLocation> Rotated_Tension_Sums = new ObservableCollection<AnchorLocation>();
                double N, Mux, Muy;
                ObservableCollection<AnchorLocation> arrPoint = new ObservableCollection<AnchorLocation>();
                AnchorLocation anchorLocation1 = new AnchorLocation();
                AnchorLocation anchorLocation2 = new AnchorLocation();
                ObservableCollection<AnchorLocation> Anchor_Parmvectors_NEQ = new ObservableCollection<AnchorLocation>();

                // Nuz is negated so that -N / n below is each anchor's share of the axial force.
                // Example: Nuz 40 over 4 anchors gives N -40 and a share of 10.
                N = -anchorForce.Nuz;
                Mux = anchorForce.Mux;
                Muy = anchorForce.Muy;

                // With no anchors these divisions give NaN rather than throwing.
                anchorForce.Xbar = Convert.ToDouble(anchorForce.AnchorLocations.Sum(a => a.PointX) / Convert.ToDouble(anchorForce.AnchorLocations.Count()));
                anchorForce.Ybar = Convert.ToDouble(anchorForce.AnchorLocations.Sum(a => a.PointY) / Convert.ToDouble(anchorForce.AnchorLocations.Count()));


                foreach (AnchorLocation anchorLocation in anchorForce.AnchorLocations)
                {
                    AnchorLocation arrAnchorLocation = new AnchorLocation()
                    {
                        PointX = anchorLocation.PointX - anchorForce.Xbar,
                        PointY = anchorLocation.PointY - anchorForce.Ybar
                    };
                    arrPoint.Add(arrAnchorLocation);
                }

                // After centring, xBar and yBar are zero apart from rounding, so the eccentricity
                // terms N * yBar and N * xBar are near zero. The inertias are taken about this
                // centre.
                double xBar = Convert.ToDouble(arrPoint.Sum(a => a.PointX) / Convert.ToDouble(arrPoint.Count()));
                double yBar = Convert.ToDouble(arrPoint.Sum(a => a.PointY) / Convert.ToDouble(arrPoint.Count()));
                anchorForce.Arr_Ixy = Calc_Inertias(arrPoint, xBar, yBar);
                anchorForce.Ix = anchorForce.Arr_Ixy[0].PointX;
                anchorForce.Iy = anchorForce.Arr_Ixy[0].PointY;

                anchorForce.Moments = new AnchorLocation()
                {
                    PointX = (Mux + N * yBar),
                    PointY = (Muy - N * xBar)
                };
                // The rotated set's inertias are recomputed below. Its Ix is the one that T_Max
                // and T_Min use.
                double Theta = Calc_Theta(anchorForce.Moments.PointX / anchorForce.Ix, anchorForce.Moments.PointY / anchorForce.Iy);
                anchorForce.A_Coordinates_R = Rotate_Coords(arrPoint, Theta);

                var A_Coordinates_R = anchorForce.A_Coordinates_R.Max(T => T.PointY);//max anchor y
                var MinY = anchorForce.A_Coordinates_R.Min(T => T.PointY);//min anchor y

                double right_x = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointX) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count()));
                double right_y = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointY) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count()));
                anchorForce.Arr_Ixy = Calc_Inertias(anchorForce.A_Coordinates_R, right_x, right_y);
                anchorForce.Ix = anchorForce.Arr_Ixy[0].PointX;
                anchorForce.Iy = anchorForce.Arr_Ixy[0].PointY;

                // The moments are reset to the raw Mux and Muy and rotated as if they were a
                // point, giving their components in the rotated axes.
                anchorForce.Moments = new AnchorLocation()
                {
                    PointX = Mux,
                    PointY = Muy
                };

                ObservableCollection<AnchorLocation> arrMoments = new ObservableCollection<AnchorLocation>() { anchorForce.Moments };

                anchorForce.Moments_R = Rotate_Coords(arrMoments, Theta).FirstOrDefault();

                // Each bound is the axial share minus the bending term at the highest or lowest
                // rotated anchor y. Example: N -40 over 4 anchors, bending ratio 0.1, y range -50
                // to 50 gives T_Max 5 and T_Min 15.
                anchorForce.T_Max = (-N / Convert.ToDouble(anchorForce.AnchorLocations.Count)) - ((anchorForce.Moments_R.PointX + N * yBar) / anchorForce.Ix) * A_Coordinates_R;
                anchorForce.T_Min = (-N / Convert.ToDouble(anchorForce.AnchorLocations.Count)) - ((anchorForce.Moments_R.PointX + N * yBar) / anchorForce.Ix) * MinY;

                double T_All = 0;
                double T_Cube = 0;
                double C_all = 0;

                List<double> Tension = new List<double>();
                for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {
                    Tension.Add(0);
                }

                for (int Node = 0; Node < anchorForce.AnchorLocations.Count; Node++)
                {
                    // When every rotated y is zero, the interpolation would divide by zero, so
                    // each anchor takes T_Max. Otherwise tension varies linearly with rotated y
                    // between the two bounds: with the values above, an anchor at y 0 gets 10.
                    if (A_Coordinates_R == 0 && MinY == 0)
                    {
                        Tension[Node] = anchorForce.T_Max;
                    }
                    else
                    {
                        Tension[Node] = (((anchorForce.A_Coordinates_R[Node].PointY - MinY) / (A_Coordinates_R - MinY)) * (anchorForce.T_Min - anchorForce.T_Max)) + anchorForce.T_Max;
                    }

                    T_All = T_All + Tension[Node];
                    if (Tension[Node] > 0)
                    {
                        T_Cube = T_Cube + Tension[Node];
                    }
                    if (Tension[Node] < 0)
                    {
                        C_all = C_all - Tension[Node];
                    }
                }
                // Tension_N is rebuilt rather than cleared, so its length always matches the
                // anchor count.
                anchorForce.Tension_N = new List<double>();
                for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {
                    anchorForce.Tension_N.Add(0);
                }
                for (int Qsa = 0; Qsa < anchorForce.AnchorLocations.Count; Qsa++)
                {
                    anchorForce.Tension_N[Qsa] = Tension[Qsa];
                    anchorForce.AnchorLocations[Qsa].Tensions_N = Tension[Qsa];
                }

                return anchorForce;
            }
            catch (Exception ex)
            {
                // Any exception is logged, and the object is returned with whatever fields were
                // set before the failure.
                Logging.Log.WriteLog("Error While Calculating Anchor_Forces_NEQ()", Logging.LogType.Error, ex);
                return anchorForce;
            }
        }
        #endregion




    }
}
