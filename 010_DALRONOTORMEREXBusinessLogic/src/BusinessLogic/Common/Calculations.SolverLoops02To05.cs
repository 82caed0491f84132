/*
 * Four Newton–Raphson solvers. Each searches for three unknowns that bring every residual returned
 * by Tension_Only_New or Sum_Forces below 0.1 in absolute value. Each builds a forward-difference
 * Jacobian with relative steps of 0.0001 and inverts its transpose with the Utilities matrix
 * helpers to get a step; it halves that step while a constrained unknown is negative. Loop_02
 * solves over a rotation and two tension values. Loop_03 to Loop_05 solve over a stress, a
 * rotation and a length from grids of starting guesses. On success each writes per-anchor tensions
 * into anchorForce.Tension_N and each AnchorLocations[i].Tensions_N, sets anchorForce.OUTPUT and
 * returns true; every other exit returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Shared;
using devDept.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {

        /// <summary>
        /// Newton iteration on (theta, T_Max, T_Min) against Tension_Only_New, starting from the
        /// given values and updating the local copies. It returns true only when the residuals
        /// converge and the linear tension profile, extrapolated to the plate's Y extremes, stays
        /// positive at both edges.
        /// </summary>
        bool Loop_02(AnchorForce anchorForce, double theta, double T_Max, double T_Min)
        {
            int I;
            double P, T, v, X, Y, DELETA_X, Tolerance;
            double MEAN_Tension;
            bool sign;
            ObservableCollection<AnchorLocation> Rotated_Anchors = new ObservableCollection<AnchorLocation>();
            ObservableCollection<AnchorLocation> Rotated_Anchors_Centered_New = new ObservableCollection<AnchorLocation>();
            ObservableCollection<BasePlatePoint> A_BasePointGlob = new ObservableCollection<BasePlatePoint>();
            double CX, CY, PLATE_ymax, PLATE_ymin;
            List<double> ATX = new List<double> { };
            double[,] JAC_MATRIX = new double[3, 3];
            List<double> DETERMINANT_new = new List<double> { };
            List<double> DETERMINANT_new1 = new List<double> { };
            List<double> DETERMINANT_new2 = new List<double> { };
            List<double> DETERMINANT_new3 = new List<double> { };
            double APO, APO1;
            // Y is the relative finite-difference step and Tolerance the bound each of the three
            // residuals must fall below.
            Y = 0.0001;
            Tolerance = 0.1;
            sign = false;
            // T_Minimum is set here from anchorForce's own T_Max and T_Min and is not changed in
            // the body. The loop therefore ends only through sign or a return, and a non-positive
            // value skips solving and returns false.
            anchorForce.T_Minimum = P = Math.Min(anchorForce.T_Max, anchorForce.T_Min);
            while (anchorForce.T_Minimum > 0 && !sign)
            {
                // Residuals at the current guess; they are reused as the base point of every
                // finite difference below.
                DETERMINANT_new = Tension_Only_New(anchorForce, theta, T_Max, T_Min);
                if (Math.Abs(DETERMINANT_new[0]) < Tolerance && Math.Abs(DETERMINANT_new[1]) < Tolerance && Math.Abs(DETERMINANT_new[2]) < Tolerance)
                {
                    sign = true;
                    // Anchors and plate points are rotated by the converged theta, but the
                    // centroid CX, CY is averaged over A_Coordinates_R, not over Rotated_Anchors.
                    Rotated_Anchors = Rotate_Coords_New(anchorForce.AnchorLocations, theta);
                    A_BasePointGlob = Rotate_Coords_New(anchorForce.BasePlatePoints, theta);
                    CX = Convert.ToDouble((from a in anchorForce.A_Coordinates_R select a.PointX).Sum()) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());
                    CY = Convert.ToDouble((from a in anchorForce.A_Coordinates_R select a.PointY).Sum()) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());

                    foreach (var i in Rotated_Anchors)
                    {
                        AnchorLocation getcoord = new AnchorLocation { PointX = i.PointX - CX, PointY = i.PointY - CY };
                        Rotated_Anchors_Centered_New.Add(getcoord);
                    }

                    // The Y extent of the centered anchors is the interpolation range for their
                    // tensions.
                    PLATE_ymax = (from pt in Rotated_Anchors_Centered_New select pt.PointY).Max();
                    PLATE_ymin = (from pt in Rotated_Anchors_Centered_New select pt.PointY).Min();
                    DELETA_X = 0;
                    // ATX is filled with zeros first so it can be written by index in the next
                    // loop.
                    for (int i = 0; i < anchorForce.AnchorLocations.Count; i++) { ATX.Add(0); }
                    for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                    {
                        // When both extremes are zero, the anchors cannot be interpolated, so
                        // every anchor gets T_Max.
                        if (PLATE_ymax == 0 && PLATE_ymin == 0) { ATX[i] = T_Max; }
                        else
                        {
                            // Linear interpolation: an anchor at PLATE_ymax gets T_Min and one at
                            // PLATE_ymin gets T_Max. Example: ymax 100, ymin -100, anchor at 0,
                            // T_Max 10, T_Min 2 gives (100/200)*8 + 2 = 6.
                            ATX[i] = ((PLATE_ymax - Rotated_Anchors_Centered_New[i].PointY) / (PLATE_ymax - PLATE_ymin)) * (T_Max - T_Min) + T_Min;
                        }

                        // DELETA_X sums the anchor tensions and is reported as
                        // ResultingTensionForce.
                        DELETA_X = ATX[i] + DELETA_X;
                    }
                    // Tension_N is replaced by a new list sized to the anchor count. It and each
                    // anchor's Tensions_N are written before the edge check below, so a false
                    // return from that check leaves them set.
                    anchorForce.Tension_N = new List<double> { };
                    for (int i = 0; i < anchorForce.AnchorLocations.Count; i++) { anchorForce.Tension_N.Add(0); }
                    for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                    {
                        anchorForce.Tension_N[i] = ATX[i];
                        anchorForce.AnchorLocations[i].Tensions_N = ATX[i];
                    }

                    anchorForce.OUTPUT = new Output { MaxConcreteCompressionStrain = 0, MaxConcreteCompressionStress = 0, ResultingTensionForce = DELETA_X, ResultingCompressionForce = 0 };

                    //GEOMETREY
                    var ANCHOR_xmax = (from pt in Rotated_Anchors select pt.PointY).Max();
                    // Despite the x in these names, all four extents are taken on PointY of the
                    // rotated, uncentered anchors and plate points.
                    var ANCHOR_xmin = (from pt in Rotated_Anchors select pt.PointY).Min();
                    var BASE_xmax = (from pt in A_BasePointGlob select pt.PointY).Max();
                    var BASE_xmin = (from pt in A_BasePointGlob select pt.PointY).Min();
                    // MEAN_Tension is the change in tension per unit Y across the anchors; equal
                    // extremes give a flat profile and avoid division by zero.
                    if (ANCHOR_xmax == ANCHOR_xmin) { MEAN_Tension = 0; }
                    else
                    {
                        MEAN_Tension = (T_Max - T_Min) / (ANCHOR_xmax - ANCHOR_xmin);
                    }
                    // APO and APO1 extend that gradient to the plate's max-Y and min-Y edges.
                    // Example: anchors from -50 to 50, plate from -75 to 75, T_Max 10, T_Min 2:
                    // slope 0.08, APO = 2 - 0.08*25 = 0 and APO1 = 10 - 0.08*(-25) = 12.
                    APO = T_Min - MEAN_Tension * (BASE_xmax - ANCHOR_xmax);
                    APO1 = T_Max - MEAN_Tension * (BASE_xmin - ANCHOR_xmin);
                    // Both edge values must be strictly positive. In the example the smaller one
                    // is 0, so the method falls through with sign already true, leaves the loop
                    // and returns false.
                    if ((APO1 < APO ? APO1 : APO) > 0)
                    {
                        return true;
                    }
                }
                else
                {

                    // Each perturbation is 0.0001 of its unknown's magnitude. At theta 0 a
                    // relative step would be zero, so 0.001 is used.
                    X = Math.Abs(T_Max * Y);
                    v = Math.Abs(T_Min * Y);
                    T = Math.Abs(theta * Y);
                    if (theta == 0) { T = 0.001; }
                    // Three more residual evaluations, each moving one unknown, give the
                    // forward-difference derivatives.
                    DETERMINANT_new1 = Tension_Only_New(anchorForce, (theta + T), T_Max, T_Min);
                    DETERMINANT_new2 = Tension_Only_New(anchorForce, theta, (T_Max + X), T_Min);
                    DETERMINANT_new3 = Tension_Only_New(anchorForce, theta, T_Max, (T_Min + v));

                    // Row k holds the derivatives of all three residuals with respect to unknown k
                    // (theta, T_Max, T_Min in that order). The transpose below is the usual
                    // residual-by-unknown Jacobian.
                    JAC_MATRIX[0, 0] = (DETERMINANT_new1[0] - DETERMINANT_new[0]) / T;
                    JAC_MATRIX[0, 1] = (DETERMINANT_new1[1] - DETERMINANT_new[1]) / T;
                    JAC_MATRIX[0, 2] = (DETERMINANT_new1[2] - DETERMINANT_new[2]) / T;
                    JAC_MATRIX[1, 0] = (DETERMINANT_new2[0] - DETERMINANT_new[0]) / X;
                    JAC_MATRIX[1, 1] = (DETERMINANT_new2[1] - DETERMINANT_new[1]) / X;
                    JAC_MATRIX[1, 2] = (DETERMINANT_new2[2] - DETERMINANT_new[2]) / X;
                    JAC_MATRIX[2, 0] = (DETERMINANT_new3[0] - DETERMINANT_new[0]) / v;
                    JAC_MATRIX[2, 1] = (DETERMINANT_new3[1] - DETERMINANT_new[1]) / v;
                    JAC_MATRIX[2, 2] = (DETERMINANT_new3[2] - DETERMINANT_new[2]) / v;

                    double[,] TRANSPOSE_JAC_MATRIX = Transpose(JAC_MATRIX);

                    // A singular Jacobian gives no Newton step, so the solve stops and returns
                    // false.
                    if (DALRONO.TORMEREX.Shared.Utilities.MatrixDeterminant(Utilities.ToJaggedArray(TRANSPOSE_JAC_MATRIX)) == 0)
                    {
                        sign = true;
                        return false;
                    }
                    double[][] D = Utilities.MatrixCreate(3, 1, true);
                    D[0][0] = DETERMINANT_new[0];
                    D[1][0] = DETERMINANT_new[1];
                    D[2][0] = DETERMINANT_new[2];
                    // Newton step B = J^-1 F. Its entries are subtracted from theta, T_Max and
                    // T_Min in the Jacobian's row order.
                    double[][] B = Utilities.MatrixProduct(Utilities.MatrixInverse(Utilities.ToJaggedArray(TRANSPOSE_JAC_MATRIX)), D);
                    theta = theta - B[0][0];
                    T_Max = T_Max - B[1][0];
                    T_Min = T_Min - B[2][0];
                    // P is the smaller of the two tensions and drives the back-off loop.
                    P = T_Max < T_Min ? T_Max : T_Min;
                    // While either tension is negative, the step is halved, up to 100 times. Each
                    // pass adds back B/2^I, so the net step goes B, B/2, B/4 and so on. If a
                    // tension is still negative after 100 passes, the iteration continues from
                    // that value.
                    for (I = 1; P < 0 && I <= 100; I++)
                    {
                        T_Min = T_Min + (B[2][0] / Math.Pow(2, (I - 1))) - (B[2][0] / Math.Pow(2, I));
                        theta = theta + (B[0][0] / Math.Pow(2, (I - 1))) - (B[0][0] / Math.Pow(2, I));
                        T_Max = T_Max + (B[1][0] / Math.Pow(2, (I - 1))) - (B[1][0] / Math.Pow(2, I));
                        P = T_Max < T_Min ? T_Max : T_Min;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Newton solve over (Placement_Length, ThetaI, v) against Sum_Forces, restarted from a
        /// grid of starting values. Placement_Length runs from 0.02 to 10 times B_Strength in steps
        /// of 0.02*B_Strength, and v from 5% to 100% of Length_Max in 5% steps. ThetaI is not reset
        /// between starts, so each start begins from the rotation the previous one ended on.
        /// </summary>
        bool Loop_03(AnchorForce anchorForce, double ThetaI, double Length_Max)
        {

            double v;
            bool sign;
            double T = 0;
            double Placement_Length = 0;
            List<double> MAX_C = new List<double> { };
            List<double> MAX_T = new List<double> { };
            List<double> MAXM = new List<double> { };
            double Min, a, BPO, Max;
            // DELTA_X is the relative finite-difference step and X the tolerance on each residual.
            double DELTA_X = 0.0001;
            List<double> DETERMINANT_new5 = new List<double> { };
            List<double> MOF = new List<double> { };
            List<double> DETERMINANT_new6 = new List<double> { };
            List<double> DETERMINANT_new7 = new List<double> { };
            double[,] JAC_MATRIX = new double[3, 3];
            double X = 0.1;
            double[,] TRANSPOSE_JAC_MATRIX;

            int Count = 0;
            a = 0;
            sign = false;
            while (a < anchorForce.B_Strength * 10 && !sign)
            {
                // The stress guess advances before use, so the first value is 0.02*B_Strength, not
                // zero.
                a = a + (0.02 * anchorForce.B_Strength);
                T = 0;
                while (T < Length_Max && !sign)
                {
                    T = T + (0.05 * Length_Max);
                    Count = 0;
                    v = T;
                    Placement_Length = a;
                    // Each start gets at most 20 Newton iterations. It is abandoned once
                    // Placement_Length drops to 0.1 or below, or v to zero or below.
                    while (Placement_Length > 0.1 && Count < 20 && v > 0 && !sign)
                    {
                        MOF = Sum_Forces(anchorForce, ThetaI, Placement_Length, v);
                        if (Math.Abs(MOF[0]) < X && Math.Abs(MOF[1]) < X && Math.Abs(MOF[2]) < X)
                        {
                            sign = true;
                            MAX_C = Max_C(anchorForce, ThetaI, Placement_Length, v);
                            MAX_T = Max_T(anchorForce, ThetaI, Placement_Length, v);
                            Max = 0;
                            // MAXM starts as ObjectCopier.Clone of MAX_T, and each entry is then
                            // overwritten with its negation. Max sums those negated values and
                            // becomes the reported total tension.
                            MAXM = ObjectCopier.Clone<List<double>>(MAX_T);
                            for (int j = 0; j < anchorForce.AnchorLocations.Count; j++)
                            {
                                MAXM[j] = (-1) * MAX_T[j];
                                Max = Max - MAX_T[j];
                            }
                            anchorForce.Tension_N = new List<double> { };
                            for (int j = 0; j < anchorForce.AnchorLocations.Count; j++) { anchorForce.Tension_N.Add(0); }
                            for (int j = 0; j < anchorForce.AnchorLocations.Count; j++)
                            {
                                anchorForce.Tension_N[j] = MAXM[j];
                                anchorForce.AnchorLocations[j].Tensions_N = MAXM[j];
                            }

                            // Strain is the converged stress divided by Econc and scaled by 1000.
                            // The compression force is the negated first entry of Max_C.
                            anchorForce.OUTPUT = new Output { MaxConcreteCompressionStrain = (Placement_Length / anchorForce.Econc) * 1000, MaxConcreteCompressionStress = Placement_Length, ResultingTensionForce = Max, ResultingCompressionForce = (-1) * MAX_C[0] };

                            return true;
                        }
                        // Steps are 0.0001 of each unknown's magnitude, with 0.001 for the
                        // rotation when ThetaI is exactly zero.
                        Min = Math.Abs(DELTA_X * Placement_Length);
                        BPO = Math.Abs(DELTA_X * v);
                        Max = Math.Abs(DELTA_X * ThetaI);
                        if (ThetaI == 0) { Max = 0.001; }
                        DETERMINANT_new5 = Sum_Forces(anchorForce, ThetaI, Placement_Length + Min, v);
                        DETERMINANT_new6 = Sum_Forces(anchorForce, ThetaI + Max, Placement_Length, v);
                        DETERMINANT_new7 = Sum_Forces(anchorForce, ThetaI, Placement_Length, v + BPO);
                        // Rows follow the unknowns Placement_Length, ThetaI, v, matching the order
                        // of the update below.
                        JAC_MATRIX[0, 0] = (DETERMINANT_new5[0] - MOF[0]) / (Min);
                        JAC_MATRIX[0, 1] = (DETERMINANT_new5[1] - MOF[1]) / (Min);
                        JAC_MATRIX[0, 2] = (DETERMINANT_new5[2] - MOF[2]) / (Min);
                        JAC_MATRIX[1, 0] = (DETERMINANT_new6[0] - MOF[0]) / (Max);
                        JAC_MATRIX[1, 1] = (DETERMINANT_new6[1] - MOF[1]) / (Max);
                        JAC_MATRIX[1, 2] = (DETERMINANT_new6[2] - MOF[2]) / (Max);
                        JAC_MATRIX[2, 0] = (DETERMINANT_new7[0] - MOF[0]) / (BPO);
                        JAC_MATRIX[2, 1] = (DETERMINANT_new7[1] - MOF[1]) / (BPO);
                        JAC_MATRIX[2, 2] = (DETERMINANT_new7[2] - MOF[2]) / (BPO);

                        TRANSPOSE_JAC_MATRIX = Transpose(JAC_MATRIX);

                        // A singular Jacobian sets sign and jumps to the loop test. Because every
                        // loop level checks sign, no further starts are tried and the method
                        // returns false.
                        if (DALRONO.TORMEREX.Shared.Utilities.MatrixDeterminant(Utilities.ToJaggedArray(TRANSPOSE_JAC_MATRIX)) == 0)
                        {
                            sign = true;
                            continue;
                        }
                        double[][] DV = Utilities.MatrixCreate(3, 1, true);
                        DV[0][0] = MOF[0];
                        DV[1][0] = MOF[1];
                        DV[2][0] = MOF[2];

                        double[][] DVFM = Utilities.MatrixProduct(Utilities.MatrixInverse(Utilities.ToJaggedArray(TRANSPOSE_JAC_MATRIX)), DV);

                        // The Newton update is applied to all three unknowns at once, in Jacobian
                        // row order.
                        Placement_Length = Placement_Length - DVFM[0][0];
                        ThetaI = ThetaI - DVFM[1][0];
                        v = v - DVFM[2][0];
                        int i = 1;
                        // While the stress is negative, the step is halved, as in Loop_02; here
                        // the limit is 1023 passes and only Placement_Length is checked.
                        while (Placement_Length < 0 && i < 1024)
                        {

                            Placement_Length = Placement_Length + (DVFM[0][0] / Math.Pow(2, (i - 1))) - (DVFM[0][0] / Math.Pow(2, i));
                            ThetaI = ThetaI + (DVFM[1][0] / Math.Pow(2, (i - 1))) - (DVFM[1][0] / Math.Pow(2, i));
                            v = v + (DVFM[2][0] / Math.Pow(2, (i - 1))) - (DVFM[2][0] / Math.Pow(2, i));
                            i = i + 1;
                        }
                        // When i reaches 1023, the back-off ran to or near its limit; sign is set,
                        // which ends every loop and returns false.
                        if (i >= 1023)
                        {
                            sign = true;
                        }
                        Count = Count + 1;

                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Like Loop_03, but when a rotation yields no solution it restarts with the rotation
        /// raised by 0.001 per attempt, up to a quarter turn. The scan of the second unknown is
        /// bounded by the rotated plate's Y extent rather than by a given length.
        /// </summary>
        bool Loop_04(AnchorForce anchorForce, double Theta_Start)
        {
            double B, ADL, BPO, DELTA_X, Max, Max2, Min, T, dummy, ATX3;
            double ThetaI = 0;
            double ADV = 0;
            bool sign, New_Theta, Diverged;
            int Count, i, k;
            ObservableCollection<BasePlatePoint> A_BasePointGlob = new ObservableCollection<BasePlatePoint>();
            List<double> DETERMINANT_new = new List<double> { };
            List<double> DETERMINANT_new8 = new List<double> { };
            List<double> DETERMINANT_new9 = new List<double> { };
            List<double> DETERMINANT_new10 = new List<double> { };
            List<double> MAX_C = new List<double> { };
            List<double> MAX_T = new List<double> { };
            List<double> MAXM = new List<double> { };
            double[,] JAC_MATRIX = new double[3, 3];
            double X = 0.1;
            double Y = 0.0001;
            double[,] TRANSPOSE_JAC_MATRIX;

            X = 0.1;
            Count = 0;
            sign = false;
            New_Theta = true;
            // Each pass either starts a new rotation when New_Theta is set, or raises the lower
            // bound ADV of the stress scan by 0.02*B_Strength. Count 0 uses Theta_Start; the next
            // rotation uses Theta_Start + 0.001.
            while (!sign && Count * 0.001 < Math.PI / 2.0)
            {
                if (New_Theta)
                {
                    if (Count == 0)
                    {
                        ThetaI = Theta_Start;
                    }
                    else
                    {
                        ThetaI = Theta_Start + (Count * 0.001);
                    }
                    // ADV starts one step below zero, so the increment further down makes its
                    // first value 0.
                    ADV = (-0.02) * anchorForce.B_Strength;
                    Count = Count + 1;
                    New_Theta = false;
                }
                // ATX3 is the rotation Newton updates. It resets to ThetaI once per outer pass but
                // carries over between starts within that pass.
                ATX3 = ThetaI;
                // B, the limit of the length scan, is the Y extent of the plate rotated by this
                // pass's starting rotation.
                A_BasePointGlob = Rotate_Coords(anchorForce.BasePlatePoints, ATX3);
                Max = (from pt in A_BasePointGlob select pt.PointY).Max();
                Min = (from pt in A_BasePointGlob select pt.PointY).Min();
                Max2 = Max - Min;
                B = Max2;
                ADV = ADV + (0.02 * anchorForce.B_Strength);
                // Once ADV reaches B_Strength this rotation is exhausted: the inner loops are
                // skipped and the next pass picks a new rotation.
                if (ADV >= anchorForce.B_Strength)
                {
                    New_Theta = true;
                }
                ADL = ADV;
                Diverged = false;
                // Stress starts run from ADV plus one step up to B_Strength, so each outer pass
                // rescans the range above a lower bound one step higher than before. Diverged ends
                // only the current pass, since it is cleared at the start of the next.
                while (!sign && !Diverged && !New_Theta && ADL < anchorForce.B_Strength)
                {
                    ADL = ADL + (0.02 * anchorForce.B_Strength);
                    T = 0;
                    while (T < B && !sign && !Diverged && !New_Theta)
                    {
                        // Length starts run from 5% to 100% of the plate extent B in 5% steps.
                        T = T + (0.05 * B);
                        i = 0;
                        DELTA_X = T;
                        dummy = ADL;
                        // At most 20 Newton iterations per start, while both the stress dummy and
                        // the length DELTA_X stay positive.
                        while (dummy > 0 && DELTA_X > 0 && i < 20 && !sign && !Diverged && !New_Theta)
                        {
                            DETERMINANT_new = Sum_Forces(anchorForce, ATX3, dummy, DELTA_X);
                            if (Math.Abs(DETERMINANT_new[0]) < X && Math.Abs(DETERMINANT_new[1]) < X && Math.Abs(DETERMINANT_new[2]) < X)
                            {
                                sign = true;
                                MAX_C = Max_C(anchorForce, ATX3, dummy, DELTA_X);
                                MAX_T = Max_T(anchorForce, ATX3, dummy, DELTA_X);
                                Max = 0;
                                MAXM = ObjectCopier.Clone<List<double>>(MAX_T);
                                for (int j = 0; j < anchorForce.AnchorLocations.Count; j++)
                                {
                                    MAXM[j] = (-1) * MAX_T[j];
                                    Max = Max - MAX_T[j];
                                }
                                anchorForce.Tension_N = new List<double> { };
                                for (int j = 0; j < anchorForce.AnchorLocations.Count; j++) { anchorForce.Tension_N.Add(0); }
                                for (int j = 0; j < anchorForce.AnchorLocations.Count; j++)
                                {
                                    anchorForce.Tension_N[j] = MAXM[j];
                                    anchorForce.AnchorLocations[j].Tensions_N = MAXM[j];
                                }

                                anchorForce.OUTPUT = new Output { MaxConcreteCompressionStrain = (dummy / anchorForce.Econc) * 1000, MaxConcreteCompressionStress = dummy, ResultingTensionForce = Max, ResultingCompressionForce = (-1) * MAX_C[0] };

                                return true;
                            }
                            // Relative steps of 0.0001 per unknown; the rotation uses 0.001 when
                            // ATX3 is exactly zero.
                            Min = Math.Abs(Y * dummy);
                            BPO = Math.Abs(Y * DELTA_X);
                            Max2 = Math.Abs(Y * ATX3);
                            if (ATX3 == 0) { Max2 = 0.001; }
                            DETERMINANT_new8 = Sum_Forces(anchorForce, ATX3, dummy + Min, DELTA_X);
                            DETERMINANT_new9 = Sum_Forces(anchorForce, ATX3 + Max2, dummy, DELTA_X);
                            DETERMINANT_new10 = Sum_Forces(anchorForce, ATX3, dummy, DELTA_X + BPO);
                            // Rows follow the unknowns dummy, ATX3, DELTA_X, matching the update
                            // order below.
                            JAC_MATRIX[0, 0] = (DETERMINANT_new8[0] - DETERMINANT_new[0]) / Min;
                            JAC_MATRIX[0, 1] = (DETERMINANT_new8[1] - DETERMINANT_new[1]) / Min;
                            JAC_MATRIX[0, 2] = (DETERMINANT_new8[2] - DETERMINANT_new[2]) / Min;
                            JAC_MATRIX[1, 0] = (DETERMINANT_new9[0] - DETERMINANT_new[0]) / Max2;
                            JAC_MATRIX[1, 1] = (DETERMINANT_new9[1] - DETERMINANT_new[1]) / Max2;
                            JAC_MATRIX[1, 2] = (DETERMINANT_new9[2] - DETERMINANT_new[2]) / Max2;
                            JAC_MATRIX[2, 0] = (DETERMINANT_new10[0] - DETERMINANT_new[0]) / BPO;
                            JAC_MATRIX[2, 1] = (DETERMINANT_new10[1] - DETERMINANT_new[1]) / BPO;
                            JAC_MATRIX[2, 2] = (DETERMINANT_new10[2] - DETERMINANT_new[2]) / BPO;

                            TRANSPOSE_JAC_MATRIX = Transpose(JAC_MATRIX);

                            // A singular Jacobian marks the pass diverged instead of returning, so
                            // the search goes on with the next outer pass.
                            if (DALRONO.TORMEREX.Shared.Utilities.MatrixDeterminant(Utilities.ToJaggedArray(TRANSPOSE_JAC_MATRIX)) == 0)
                            {
                                Diverged = true;
                            }
                            else
                            {
                                double[][] DG = Utilities.MatrixCreate(3, 1, true);
                                DG[0][0] = DETERMINANT_new[0];
                                DG[1][0] = DETERMINANT_new[1];
                                DG[2][0] = DETERMINANT_new[2];

                                double[][] DGH = Utilities.MatrixProduct(Utilities.MatrixInverse(Utilities.ToJaggedArray(TRANSPOSE_JAC_MATRIX)), DG);

                                dummy = dummy - DGH[0][0];
                                ATX3 = ATX3 - DGH[1][0];
                                DELTA_X = DELTA_X - DGH[2][0];
                                k = 1;
                                // The stress back-off halves the step while dummy is negative, up
                                // to 1023 passes.
                                while (dummy < 0 && k < 1024)
                                {
                                    dummy = dummy + (DGH[0][0] / Math.Pow(2, (k - 1))) - (DGH[0][0] / Math.Pow(2, k));
                                    ATX3 = ATX3 + (DGH[1][0] / Math.Pow(2, (k - 1))) - (DGH[1][0] / Math.Pow(2, k));
                                    DELTA_X = DELTA_X + (DGH[2][0] / Math.Pow(2, (k - 1))) - (DGH[2][0] / Math.Pow(2, k));
                                    k = k + 1;
                                }
                                // A back-off at its limit also marks the pass diverged rather than
                                // ending the search.
                                if (k >= 1023)
                                {
                                    Diverged = true;
                                }
                                i = i + 1;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same Newton scheme as Loop_03, but every starting guess restarts from Theta_Start, and
        /// the stress scan stops at 10 times B_Strength, as in Loop_03. Iterations stop when the
        /// stress falls to 0.01 or below.
        /// </summary>
        bool Loop_05(AnchorForce anchorForce, double Theta_Start, double Length_Max)
        {
            double a, BPOL, BPOZ, BPOZ1, FORM, FORM1, T, ThetaI, Y, v;
            bool sign;
            int Count, i;
            List<double> DETERMINANT_new = new List<double> { };
            List<double> DETERMINANT_new8 = new List<double> { };
            List<double> DETERMINANT_new9 = new List<double> { };
            List<double> DETERMINANT_new10 = new List<double> { };
            List<double> MAX_C = new List<double> { };
            List<double> MAX_T = new List<double> { };
            List<double> MAXM = new List<double> { };
            double X = 0.1;
            double DELTA_X = 0.0001;
            double Min;
            double BPO;
            double Max;
            double[,] JAC_MATRIX = new double[3, 3];
            double[,] TRANSPOSE_JAC_MATRIX;
            a = 0;
            X = 0.1;
            sign = false;
            // Stress guesses a and length guesses T use the same grids as Loop_03, and every start
            // resets ThetaI to Theta_Start.
            while (sign == false && a < anchorForce.B_Strength * 10)
            {
                a = a + (0.02 * anchorForce.B_Strength);
                T = 0;
                while (T < Length_Max && sign == false)
                {
                    T = T + (0.05 * Length_Max);
                    v = T;
                    Count = 0;
                    Y = a;
                    ThetaI = Theta_Start;
                    // At most 20 Newton iterations per start; any positive stress above 0.01 with
                    // a positive v keeps the start alive.
                    while (Y > 0.01 && Count < 20 && v > 0 && sign == false)
                    {
                        DETERMINANT_new = Sum_Forces(anchorForce, ThetaI, Y, v);
                        if (Math.Abs(DETERMINANT_new[0]) < X && Math.Abs(DETERMINANT_new[1]) < X && Math.Abs(DETERMINANT_new[2]) < X)
                        {
                            sign = true;
                            MAX_C = Max_C(anchorForce, ThetaI, Y, v);
                            MAX_T = Max_T(anchorForce, ThetaI, Y, v);
                            Max = 0;
                            MAXM = ObjectCopier.Clone<List<double>>(MAX_T);
                            for (int j = 0; j < anchorForce.AnchorLocations.Count; j++)
                            {
                                MAXM[j] = (-1) * MAX_T[j];
                                Max = Max - MAX_T[j];
                            }
                            anchorForce.Tension_N = new List<double> { };
                            for (int j = 0; j < anchorForce.AnchorLocations.Count; j++) { anchorForce.Tension_N.Add(0); }
                            for (int j = 0; j < anchorForce.AnchorLocations.Count; j++)
                            {
                                anchorForce.Tension_N[j] = MAXM[j];
                                anchorForce.AnchorLocations[j].Tensions_N = MAXM[j];
                            }

                            // Strain, stress, total tension and compression force are derived
                            // exactly as in Loop_03.
                            anchorForce.OUTPUT = new Output { MaxConcreteCompressionStrain = (Y / anchorForce.Econc) * 1000, MaxConcreteCompressionStress = Y, ResultingTensionForce = Max, ResultingCompressionForce = (-1) * MAX_C[0] };
                            return true;
                        }
                        // Relative steps of 0.0001 per unknown; the rotation uses 0.001 when
                        // ThetaI is exactly zero.
                        Min = Math.Abs(DELTA_X * Y);
                        BPO = Math.Abs(DELTA_X * v);
                        Max = Math.Abs(DELTA_X * ThetaI);
                        if (ThetaI == 0) { Max = 0.001; }
                        DETERMINANT_new8 = Sum_Forces(anchorForce, ThetaI, Y + Min, v);
                        // BPOZ, BPOZ1, FORM, FORM1 and BPOL only hold residual entries for the
                        // Jacobian. They equal the direct list reads used for the remaining
                        // entries.
                        BPOZ = DETERMINANT_new8[0];
                        BPOZ1 = DETERMINANT_new8[1];
                        DETERMINANT_new9 = Sum_Forces(anchorForce, ThetaI + Max, Y, v);
                        FORM = DETERMINANT_new9[0];
                        FORM1 = DETERMINANT_new9[1];
                        DETERMINANT_new10 = Sum_Forces(anchorForce, ThetaI, Y, v + BPO);
                        BPOL = DETERMINANT_new10[0];
                        JAC_MATRIX[0, 0] = (BPOZ - DETERMINANT_new[0]) / Min;
                        JAC_MATRIX[0, 1] = (BPOZ1 - DETERMINANT_new[1]) / Min;
                        JAC_MATRIX[0, 2] = (DETERMINANT_new8[2] - DETERMINANT_new[2]) / Min;
                        JAC_MATRIX[1, 0] = (FORM - DETERMINANT_new[0]) / Max;
                        JAC_MATRIX[1, 1] = (FORM1 - DETERMINANT_new[1]) / Max;
                        JAC_MATRIX[1, 2] = (DETERMINANT_new9[2] - DETERMINANT_new[2]) / Max;
                        JAC_MATRIX[2, 0] = (BPOL - DETERMINANT_new[0]) / BPO;
                        JAC_MATRIX[2, 1] = (DETERMINANT_new10[1] - DETERMINANT_new[1]) / BPO;
                        JAC_MATRIX[2, 2] = (DETERMINANT_new10[2] - DETERMINANT_new[2]) / BPO;
                        TRANSPOSE_JAC_MATRIX = Transpose(JAC_MATRIX);

                        // Unlike Loop_03 and Loop_04, a singular Jacobian returns false at once,
                        // and no further starts are tried.
                        if (DALRONO.TORMEREX.Shared.Utilities.MatrixDeterminant(Utilities.ToJaggedArray(TRANSPOSE_JAC_MATRIX)) == 0)
                        {
                            sign = false;
                            return false;
                        }
                        
                        double[][] DOF = Utilities.MatrixCreate(3, 1, true);
                        DOF[0][0] = DETERMINANT_new[0];
                        DOF[1][0] = DETERMINANT_new[1];
                        DOF[2][0] = DETERMINANT_new[2];

                        double[][] DOF1 = Utilities.MatrixProduct(Utilities.MatrixInverse(Utilities.ToJaggedArray(TRANSPOSE_JAC_MATRIX)), DOF);

                        // Newton update in row order Y, ThetaI, v, followed by the same halving
                        // back-off while Y is negative.
                        Y = Y - DOF1[0][0];
                        ThetaI = ThetaI - DOF1[1][0];
                        v = v - DOF1[2][0];
                        i = 1;
                        while (Y < 0 && i < 1024)
                        {

                            Y = Y + (DOF1[0][0] / Math.Pow(2, (i - 1))) - (DOF1[0][0] / Math.Pow(2, i));
                            ThetaI = ThetaI + (DOF1[1][0] / Math.Pow(2, (i - 1))) - (DOF1[1][0] / Math.Pow(2, i));
                            v = v + (DOF1[2][0] / Math.Pow(2, (i - 1))) - (DOF1[2][0] / Math.Pow(2, i));
                            i = i + 1;
                        }
                        // A back-off at its limit sets sign, which ends every loop level and
                        // returns false.
                        if (i >= 1023)
                        {
                            sign = true;
                        }
                        Count = Count + 1;

                    }

                }


            }

            return false;
        }
    }
}
