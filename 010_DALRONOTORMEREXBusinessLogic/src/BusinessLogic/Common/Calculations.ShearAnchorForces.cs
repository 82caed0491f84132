/*
 * Shear distribution and tension solving for anchor groups. Anchor_Forces_V splits the in-plane
 * shear Nux, Nuy and the torsion Muz among the anchors. Each anchor gets an even share of the
 * direct shear plus a torsional share proportional to its distance from the centroid of the
 * anchors that carry shear in each direction. The results are written both to the AnchorForce
 * lists and to each AnchorLocation. Looper_1 and Looper_2 run a Newton iteration on the angle
 * Theta and the edge tensions T_Max and T_Min, driving the residuals from Tension_Only toward
 * zero. They then spread tension linearly across the anchors by their Y position after
 * Rotate_Coords.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using System;
using System.Collections.Generic;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.Logging;
using MoreLinq;
using System.Collections.ObjectModel;
using devDept.Geometry;
namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {
        /// <summary>
        /// Returns the same AnchorForce instance it receives, updated in place; on any exception it
        /// logs and returns that instance with whatever fields were already set.
        /// </summary>
        public AnchorForce Anchor_Forces_V(AnchorForce anchorForce)
        {
            try
            {
                // Running sums for two different centroids: first the centroid of the
                // shear-carrying anchors, then, after a reset, the plain centroid of all anchors.
                double cenT_X = 0.0;
                double cenT_Y = 0.0;
                // Geometric centroid of every anchor; used only for the Idx, Idy and Ip values.
                double avgCenX = 0;
                double avgCenY = 0;
                // YCount counts anchors flagged AC_ShearY and XCount those flagged AC_ShearX; each
                // direct shear is divided by its own count.
                int YCount = 0;
                int XCount = 0;
                double center_X = 0;
                double center_Y = 0;
                // Second moments about the shear centroid: totalshearx sums (x - center_X)² over
                // AC_ShearY anchors, and totalsheary sums (y - center_Y)² over AC_ShearX anchors;
                // their sum is the torsional denominator.
                double totalshearx = 0;
                double totalsheary = 0;
                // Per-anchor lists, all indexed like AnchorLocations, so index i in every list
                // refers to the same anchor.
                List<double> distx_x = new List<double>();
                List<double> distx_y = new List<double>();
                List<double> distxsqd_x = new List<double>();
                List<double> distxsqd_y = new List<double>();
                List<double> distxsqd = new List<double>();
                List<double> dist_x = new List<double>();
                List<double> dist_y = new List<double>();
                double distsqd_x = 0;
                double distsqd_y = 0;
                List<double> list_x = new List<double>();
                List<double> list_y = new List<double>();
                List<double> list = new List<double>();
                List<double> abs_x = new List<double>();
                List<double> abs_y = new List<double>();
                List<double> shear_x = new List<double>();
                List<double> shear_y = new List<double>();
                List<double> shear_res = new List<double>();



                double Nu_X = anchorForce.Nux;



                double Nu_Y = anchorForce.Nuy;



                double Mu_Z = anchorForce.Muz;



                // Eccentricities of the applied shear; they turn Nux and Nuy into extra torsion
                // further down.
                double prof_e_X = anchorForce.Prof_e_X;



                double prof_e_Y = anchorForce.Prof_e_Y;



                // Lever arms used in the moment transfer; they are later set to the shear
                // centroid.
                double prof_e_X_Temp = 0;



                double prof_e_Y_Temp = 0;



                double M;



                double shear_tor_x = 0;



                double shear_tor_y = 0;



                double shear_dir_x = 0;



                double shear_dir_y = 0;



                // A single anchor takes the whole shear with no torsional share, so no centroid or
                // second moment is needed; Muz and the eccentricities are ignored on this path.
                if (anchorForce.AnchorLocations.Count == 1)
                {



                    anchorForce.AnchorLocations[0].Vy = anchorForce.Nuy;



                    anchorForce.AnchorLocations[0].Vx = anchorForce.Nux;



                    // Resultant magnitude, e.g. Nux = 3 and Nuy = 4 give V = 5.
                    anchorForce.AnchorLocations[0].V = Math.Sqrt(Math.Pow(anchorForce.Nuy, 2) + Math.Pow(anchorForce.Nux, 2));



                    // Fresh one-element lists replace any earlier results, so the aggregate lists
                    // always match the anchor count.
                    anchorForce.Vx = new List<double>();



                    anchorForce.Vy = new List<double>();



                    anchorForce.V = new List<double>();



                    anchorForce.Vx.Add(anchorForce.AnchorLocations[0].Vx);



                    anchorForce.Vy.Add(anchorForce.AnchorLocations[0].Vy);



                    anchorForce.V.Add(anchorForce.AnchorLocations[0].V);




                    return anchorForce;



                }



                cenT_X = 0;



                cenT_Y = 0;



                YCount = 0;
                XCount = 0;

                // Mixed centroid: the X coordinate averages only anchors that resist Y shear, and
                // the Y coordinate only anchors that resist X shear, because those anchors form
                // the lever arms for each torsional component.
                for (var i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {




                    if (anchorForce.AnchorLocations[i].AC_ShearY)
                    {



                        cenT_X += anchorForce.AnchorLocations[i].PointX;



                        YCount += 1;

                    }



                    if (anchorForce.AnchorLocations[i].AC_ShearX)
                    {



                        cenT_Y += anchorForce.AnchorLocations[i].PointY;
                        XCount += 1;

                    }


                    // The divisions run on every pass, so only the value after the last anchor
                    // matters.
                    center_X = cenT_X / YCount;



                    center_Y = cenT_Y / XCount;

                }

                cenT_X = 0;



                cenT_Y = 0;



                // Plain centroid of all anchors, independent of the shear flags.
                for (var i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {



                    cenT_X += anchorForce.AnchorLocations[i].PointX;



                    cenT_Y += anchorForce.AnchorLocations[i].PointY;



                }



                avgCenX = cenT_X / anchorForce.AnchorLocations.Count;



                avgCenY = cenT_Y / anchorForce.AnchorLocations.Count;


                // One pass builds two sets of offsets: about the plain centroid (dist_*, distxsqd)
                // for the reported inertia values, and about the shear centroid (distxsqd_x,
                // distxsqd_y) for the shear split.
                for (var i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {



                    distx_x.Add(anchorForce.AnchorLocations[i].PointX - avgCenX);



                    distx_y.Add(anchorForce.AnchorLocations[i].PointY - avgCenY);




                    // Despite their names, dist_x and dist_y hold squared offsets dx² and dy²
                    // about the plain centroid.
                    dist_x.Add(Math.Pow(distx_x[i], 2));



                    dist_y.Add(Math.Pow(distx_y[i], 2));




                    distsqd_x += dist_y[i];



                    distsqd_y += dist_x[i];




                    // Polar term dx² + dy² for this anchor about the plain centroid.
                    distxsqd.Add(dist_x[i] + dist_y[i]);




                    // Signed offsets from the shear centroid; their signs later set the direction
                    // of the torsional shear.
                    distxsqd_x.Add(anchorForce.AnchorLocations[i].PointX - center_X);



                    distxsqd_y.Add(anchorForce.AnchorLocations[i].PointY - center_Y);




                    list_x.Add(Math.Pow(distxsqd_x[i], 2));



                    list_y.Add(Math.Pow(distxsqd_y[i], 2));



                    // An anchor adds its Y lever arm only if it carries X shear, and its X lever
                    // arm only if it carries Y shear, so unflagged anchors do not stiffen the
                    // group against torsion.
                    if (anchorForce.AnchorLocations[i].AC_ShearX)
                    {



                        totalsheary += list_y[i];


                    }



                    if (anchorForce.AnchorLocations[i].AC_ShearY)
                    {



                        totalshearx += list_x[i];


                    }

                    list.Add(list_x[i] + list_y[i]);

                }

                // Idx, Idy and Ip receive references to the working lists, not copies.
                anchorForce.Idx = dist_x;

                anchorForce.Idy = dist_y;

                anchorForce.Ip = distxsqd;

                for (var i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {

                    anchorForce.AnchorLocations[i].Idx = dist_x[i];

                    anchorForce.AnchorLocations[i].Idy = dist_y[i];

                    anchorForce.AnchorLocations[i].Ip = distxsqd[i];

                }

                // Adds the torsion caused by shear applied at the eccentricity. For example, e_X =
                // 50, Nu_Y = 10, e_Y = 0 adds 500 to Mu_Z.
                Mu_Z += prof_e_X * Nu_Y - prof_e_Y * Nu_X;


                prof_e_X_Temp = center_X;



                prof_e_Y_Temp = center_Y;




                for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {




                    // Moves the total moment to the shear centroid: M = Nu_X·center_Y −
                    // Nu_Y·center_X + Mu_Z. The inputs do not change inside the loop, so M is the
                    // same for every anchor.
                    M = Nu_X * prof_e_Y_Temp - Nu_Y * prof_e_X_Temp + Mu_Z;



                    // Absolute lever arms; the sign is applied afterwards from the signed offsets.
                    if (distxsqd_x[i] < 0)

                        abs_x.Add(distxsqd_x[i] * -1);

                    else

                        abs_x.Add(distxsqd_x[i]);



                    if (distxsqd_y[i] < 0)

                        abs_y.Add(distxsqd_y[i] * -1);

                    else

                        abs_y.Add(distxsqd_y[i]);

                    // An anchor that is not flagged for a direction gets neither direct nor
                    // torsional shear in that direction.
                    if (anchorForce.AnchorLocations[i].AC_ShearX)
                    {



                        // When M is 0 the torsional share keeps its last value. That value can
                        // only be the initial 0, because M is constant in this loop.
                        if (M != 0)
                        {



                            // Torsional X share = M·|dy| / (Σ(x − cx)² + Σ(y − cy)²), the polar
                            // second moment of the shear-carrying group.
                            shear_tor_x = M * abs_y[i] / (totalsheary + totalshearx);




                        }



                        // Direct X shear is split evenly over the AC_ShearX anchors, e.g. Nu_X =
                        // 10 over 2 anchors gives 5 each.
                        shear_dir_x = Nu_X / XCount;

                    }



                    else

                    {



                        shear_tor_x = 0;



                        shear_dir_x = 0;

                    }



                    if (anchorForce.AnchorLocations[i].AC_ShearY)
                    {



                        if (M != 0)
                        {



                            // Torsional Y share uses the X lever arm and the same polar
                            // denominator.
                            shear_tor_y = M * abs_x[i] / (totalsheary + totalshearx);

                        }



                        shear_dir_y = Nu_Y / YCount;

                    }



                    else

                    {



                        shear_tor_y = 0;



                        shear_dir_y = 0;

                    }




                    // Sign rule: a positive M pushes anchors at positive dx in +Y and anchors at
                    // positive dy in −X. Example: anchors at x = ±50, y = 0, M = 1000 and polar
                    // sum 5000 give Vy = −10 at x = −50 and Vy = +10 at x = +50.
                    if (distxsqd_x[i] < 0)

                        shear_tor_y *= -1;



                    if (distxsqd_y[i] > 0)

                        shear_tor_x *= -1;




                    // Components add linearly. With Nu_X = 10 in that example, each anchor gets Vx
                    // = 5, and V = √(5² + 10²) ≈ 11.18.
                    shear_x.Add(shear_dir_x + shear_tor_x);

                    shear_y.Add(shear_dir_y + shear_tor_y);



                    shear_res.Add(Math.Pow(Math.Pow(shear_x[i], 2) + Math.Pow(shear_y[i], 2), 0.5));



                }

                // The aggregate lists and the per-anchor fields hold the same values, index for
                // index.
                anchorForce.V = shear_res;

                anchorForce.Vx = shear_x;

                anchorForce.Vy = shear_y;

                for (var i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {

                    anchorForce.AnchorLocations[i].V = shear_res[i];

                    anchorForce.AnchorLocations[i].Vx = shear_x[i];

                    anchorForce.AnchorLocations[i].Vy = shear_y[i];

                }


                return anchorForce;



            }



            catch (Exception ex)



            {



                // Failures are logged with a fixed message and not rethrown; the caller gets the
                // partially updated object back.
                Log.WriteLog("Error While Calculating BoltProperties. BoltProperties()", LogType.ERROR, ex);







                return anchorForce;



            }



        }

        /// <summary>
        /// Newton solve for Theta, T_Max and T_Min. The loop ends only when all three residuals
        /// from Tension_Only are below Tolerence, or when an exception is thrown. The final values
        /// are written into anchorForce and not returned.
        /// </summary>
        private void Looper_1(AnchorForce anchorForce, double Theta, double T_Max, double T_Min)
        {
            try
            {
                List<double> Tensions_N = new List<double>();
                double Rotated_A_Layout_Largest_Y;
                double Rotated_A_Layout_Smallest_Y;
                bool Result_Found = false;
                double[,] Tension_Matrix = new double[3, 3];
                List<double> Temp0 = new List<double>() { 0, 0, 0 };
                List<double> Tension_Only_Result = new List<double>();
                // epsilon is the relative step for the finite-difference derivatives; Tolerence is
                // the absolute limit on each residual.
                double epsilon = 0.0001;
                double Tolerence = 0.1;
                do
                {
                    // QQQ holds the anchor coordinates as returned by Rotate_Coords for the
                    // current Theta; they are recomputed on every pass because Theta changes.
                    ObservableCollection<AnchorLocation> QQQ = Rotate_Coords(anchorForce.AnchorLocations, Theta);

                    // B_X and B_Y are the mean of A_Coordinates_R; subtracting them places the
                    // rotated layout about that mean.
                    double B_X = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointX)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());
                    double B_Y = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointY)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());
                    var A_Coordinates_Translated = new ObservableCollection<AnchorLocation>();
                    foreach (var a in QQQ)
                    {
                        var translated_anchor = new AnchorLocation() { PointX = a.PointX - B_X, PointY = a.PointY - B_Y };
                        A_Coordinates_Translated.Add(translated_anchor);
                    }

                    // The Y extremes of the translated layout set the range over which tension is
                    // interpolated.
                    Rotated_A_Layout_Largest_Y = A_Coordinates_Translated.Max(T => T.PointY);
                    Rotated_A_Layout_Smallest_Y = A_Coordinates_Translated.Min(T => T.PointY);

                    double sum_tensions_n = 0;
                    double tension_compression = 0;
                    double tension_tension = 0;
                    // Zeros are appended on every pass; only the first Count entries are read or
                    // overwritten.
                    for (var i = 0; i < anchorForce.AnchorLocations.Count; i++)
                    {
                        Tensions_N.Add(0);
                    }


                    for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                    {
                        // Linear tension profile: the anchor at the largest Y gets T_Min and the
                        // one at the smallest Y gets T_Max. Example: Y range −100 to 100, T_Max =
                        // 20, T_Min = 4, anchor at y = 0 gives 100/200·16 + 4 = 12. If both
                        // extremes are 0, every anchor gets T_Max.
                        if (Rotated_A_Layout_Largest_Y == 0 && Rotated_A_Layout_Smallest_Y == 0)
                            Tensions_N[i] = T_Max;
                        else
                            Tensions_N[i] = ((Rotated_A_Layout_Largest_Y - A_Coordinates_Translated[i].PointY) / (Rotated_A_Layout_Largest_Y - Rotated_A_Layout_Smallest_Y) * (T_Max - T_Min) + T_Min);

                        sum_tensions_n = Tensions_N[i] + sum_tensions_n;
                        var Tensions_N_Temp0 = Tensions_N[i];

                        // Positive tensions sum into the tension force, negative ones into the
                        // compression force as a positive magnitude.
                        if (Tensions_N_Temp0 > 0)
                            tension_tension += Tensions_N_Temp0;

                        if (Tensions_N_Temp0 < 0)
                            tension_compression -= Tensions_N_Temp0;


                    }

                    // Only the first three entries of the Tension_Only result are read; they act
                    // as the residuals driven to zero.
                    Tension_Only_Result = Tension_Only(anchorForce, Theta, T_Max, T_Min);
                    Temp0[0] = Tension_Only_Result[0];
                    Temp0[1] = Tension_Only_Result[1];
                    Temp0[2] = Tension_Only_Result[2];

                    // Converged when each residual is below 0.1 in absolute value; the tensions of
                    // this pass are then published.
                    if (Math.Abs(Tension_Only_Result[0]) < Tolerence && Math.Abs(Tension_Only_Result[1]) < Tolerence && Math.Abs(Tension_Only_Result[2]) < Tolerence)
                    {
                        anchorForce.Result_Found = Result_Found = true;

                        anchorForce.Tension_N = new List<double>();
                        for (var i = 0; i < anchorForce.AnchorLocations.Count; i++)
                        {
                            anchorForce.Tension_N.Add(0);
                        }

                        for (var i = 0; i < anchorForce.AnchorLocations.Count; i++)
                        {

                            anchorForce.Tension_N[i] = Tensions_N[i];
                            anchorForce.AnchorLocations[i].Tensions_N = Tensions_N[i];
                        }

                        // A new Output replaces any earlier one; the strain and stress fields are
                        // set to 0 here.
                        anchorForce.OUTPUT = new Output()
                        {
                            MaxConcreteCompressionStrain = 0,
                            MaxConcreteCompressionStress = 0,
                            ResultingTensionForce = tension_tension,
                            ResultingCompressionForce = tension_compression
                        };
                    }


                    if (!Result_Found)
                    {
                        double Dif_Theta = 0;

                        // Perturbation sizes are relative to the current value; Theta gets a fixed
                        // 0.001 at zero so the step is not zero.
                        if (Theta == 0)
                            Dif_Theta = 0.001;
                        else
                            Dif_Theta = Math.Abs(Theta * epsilon);
                        double Dif_T_Max = Math.Abs(T_Max * epsilon);
                        double Dif_T_Min = Math.Abs(T_Min * epsilon);
                        // One extra Tension_Only call per parameter gives forward differences.
                        List<double> Tension_Only_Result_Theta_Dif = Tension_Only(anchorForce, Theta + Dif_Theta, T_Max, T_Min);
                        List<double> Tension_Only_Result_T_Max_Dif = Tension_Only(anchorForce, Theta, T_Max + Dif_T_Max, T_Min);
                        List<double> Tension_Only_Result_T_Min_Dif = Tension_Only(anchorForce, Theta, T_Max, T_Min + Dif_T_Min);
                        // Row k holds the derivatives of all three residuals with respect to
                        // parameter k (Theta, T_Max, T_Min); the transpose below turns this into
                        // the Jacobian with one row per residual.
                        Tension_Matrix[0, 0] = (Tension_Only_Result_Theta_Dif[0] - Tension_Only_Result[0]) / Dif_Theta;
                        Tension_Matrix[0, 1] = (Tension_Only_Result_Theta_Dif[1] - Tension_Only_Result[1]) / Dif_Theta;
                        Tension_Matrix[0, 2] = (Tension_Only_Result_Theta_Dif[2] - Tension_Only_Result[2]) / Dif_Theta;
                        Tension_Matrix[1, 0] = (Tension_Only_Result_T_Max_Dif[0] - Tension_Only_Result[0]) / Dif_T_Max;
                        Tension_Matrix[1, 1] = (Tension_Only_Result_T_Max_Dif[1] - Tension_Only_Result[1]) / Dif_T_Max;
                        Tension_Matrix[1, 2] = (Tension_Only_Result_T_Max_Dif[2] - Tension_Only_Result[2]) / Dif_T_Max;
                        Tension_Matrix[2, 0] = (Tension_Only_Result_T_Min_Dif[0] - Tension_Only_Result[0]) / Dif_T_Min;
                        Tension_Matrix[2, 1] = (Tension_Only_Result_T_Min_Dif[1] - Tension_Only_Result[1]) / Dif_T_Min;
                        Tension_Matrix[2, 2] = (Tension_Only_Result_T_Min_Dif[2] - Tension_Only_Result[2]) / Dif_T_Min;

                        double[,] Tension_Matrix_Transpose = Transpose(Tension_Matrix);

                        // A singular Jacobian cannot give a Newton step, so the error is recorded
                        // on the current OUTPUT and an exception is thrown.
                        if (Utilities.MatrixDeterminant(Utilities.ToJaggedArray(Tension_Matrix_Transpose)) == 0)
                        {
                            anchorForce.OUTPUT.ErrorMessage = "Matrix Determinant is 0!!";
                            throw new Exception("Matrix Determinant is 0!!");
                        }

                        // Newton step: Δ = J⁻¹·r, using the residuals copied into Temp0.
                        double[][] Tension_Matrix_Inverse = Utilities.MatrixInverse(Utilities.ToJaggedArray(Tension_Matrix_Transpose));
                        double[][] Tension_Residual = Utilities.MatrixCreate(3, 1, true);
                        Tension_Residual[0][0] = Temp0[0];
                        Tension_Residual[1][0] = Temp0[1];
                        Tension_Residual[2][0] = Temp0[2];
                        double[][] Tension_Diff = Utilities.MatrixProduct(Tension_Matrix_Inverse, Tension_Residual);
                        // The full step is subtracted from all three parameters before the next
                        // pass.
                        Theta -= Tension_Diff[0][0];
                        T_Max -= Tension_Diff[1][0];
                        T_Min -= Tension_Diff[2][0];
                    }
                } while (!Result_Found);
            }
            catch (Exception ex)
            {
                // Exceptions, including the singular-matrix one, propagate to the caller.
                throw ex;
            }
        }


        /// <summary>
        /// Returns true only if the solve converges and the extrapolated tension stays positive at
        /// both Y edges of the base plate. Every converged path returns from inside the loop.
        /// </summary>
        private bool Looper_2(AnchorForce anchorForce, double Theta, double T_Minimum, double T_Max, double T_Min)
        {
            ObservableCollection<AnchorLocation> A_Coordinates_Translated = new ObservableCollection<AnchorLocation>();
            List<double> Tensions_N = new List<double>();
            double Rotated_A_Layout_Largest_Y;
            double Rotated_A_Layout_Smallest_Y;
            double B_X;
            double B_Y;
            double sum_tensions_n;
            double sum_tensions_n_temp0;
            double epsilon = 0.0001;
            double Tolerence = 0.1;
            bool Result_Found = false;
            double[,] Tension_Matrix = new double[3, 3];
            List<double> Tension_Only_Output = new List<double>();
            List<double> Tension_Only_Result_Theta_Dif = new List<double>();
            List<double> Tension_Only_Result_T_Max_Dif = new List<double>();
            List<double> Tension_Only_Result_T_Min_Dif = new List<double>();
            List<double> Temp0 = new List<double>() { 0, 0, 0 };
            double Dif_Theta;
            double Dif_T_Max;
            double Dif_T_Min;
            do
            {
                ObservableCollection<AnchorLocation> Rotated_A_Coordinates_Translated = Rotate_Coords(anchorForce.AnchorLocations, Theta);
                // The base plate points pass through the same Rotate_Coords call with the same
                // Theta as the anchors.
                Rotate_Coords(anchorForce.BasePlatePoints, Theta);

                B_X = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointX)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());
                B_Y = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointY)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());

                // The translated collection is reused across passes and cleared first, so it holds
                // exactly one entry per anchor.
                A_Coordinates_Translated.Clear();
                foreach (var a in Rotated_A_Coordinates_Translated)
                {
                    var translated_anchor = new AnchorLocation() { PointX = a.PointX - B_X, PointY = a.PointY - B_Y };
                    A_Coordinates_Translated.Add(translated_anchor);
                }

                Rotated_A_Layout_Largest_Y = A_Coordinates_Translated.Max(T => T.PointY);
                Rotated_A_Layout_Smallest_Y = A_Coordinates_Translated.Min(T => T.PointY);

                // sum_tensions_n is the algebraic total of all anchor tensions; on convergence it
                // becomes ResultingTensionForce.
                sum_tensions_n = 0;

                for (var i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {
                    Tensions_N.Add(0);
                }

                for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                {
                    // Same linear profile as in Looper_1: T_Min at the largest translated Y and
                    // T_Max at the smallest.
                    if (Rotated_A_Layout_Largest_Y == 0 && Rotated_A_Layout_Smallest_Y == 0)
                        Tensions_N[i] = T_Max;
                    else
                        Tensions_N[i] = ((Rotated_A_Layout_Largest_Y - A_Coordinates_Translated[i].PointY) / (Rotated_A_Layout_Largest_Y - Rotated_A_Layout_Smallest_Y) * (T_Max - T_Min) + T_Min);

                    sum_tensions_n = Tensions_N[i] + sum_tensions_n;
                }



                Tension_Only_Output = Tension_Only(anchorForce, Theta, T_Max, T_Min);

                Temp0[0] = Tension_Only_Output[0];
                Temp0[1] = Tension_Only_Output[1];
                Temp0[2] = Tension_Only_Output[2];

                // Same convergence test as in Looper_1, with each residual below 0.1.
                if (Math.Abs(Tension_Only_Output[0]) < Tolerence && Math.Abs(Tension_Only_Output[1]) < Tolerence && Math.Abs(Tension_Only_Output[2]) < Tolerence)
                {
                    Result_Found = true;

                    anchorForce.Tension_N = new List<double>();
                    for (var i = 0; i < anchorForce.AnchorLocations.Count; i++)
                    {
                        anchorForce.Tension_N.Add(0);
                    }


                    for (var i = 0; i < anchorForce.AnchorLocations.Count; i++)
                    {
                        anchorForce.Tension_N[i] = Tensions_N[i];
                        anchorForce.AnchorLocations[i].Tensions_N = Tensions_N[i];
                    }

                    // This path reports the full sum as tension and records no compression force.
                    anchorForce.OUTPUT = new Output()
                    {
                        MaxConcreteCompressionStrain = 0,
                        MaxConcreteCompressionStress = 0,
                        ResultingTensionForce = sum_tensions_n,
                        ResultingCompressionForce = 0
                    };


                    // The Y extremes of the anchors and of the base plate are read from
                    // anchorForce directly, not from the translated copy.
                    sum_tensions_n_temp0 = anchorForce.AnchorLocations.Max(T => T.PointY);
                    var sum_tensions_n_temp1 = anchorForce.AnchorLocations.Min(T => T.PointY);



                    var sum_tensions_n_temp2 = anchorForce.BasePlatePoints.Max(T => T.PointY);
                    var sum_tensions_n_temp3 = anchorForce.BasePlatePoints.Min(T => T.PointY);

                    // temp4 is the anchor Y span over which the tension changes from T_Max to
                    // T_Min.
                    var temp4 = sum_tensions_n_temp0 - sum_tensions_n_temp1;

                    double BasePlate_T_Max;
                    double BasePlate_T_Min;
                    // If all anchor Y values are equal, the gradient is taken as zero and the edge
                    // tensions equal T_Min and T_Max.
                    if (temp4 == 0)
                        BasePlate_T_Max = 0;
                    else
                        BasePlate_T_Max = (T_Max - T_Min) / temp4;

                    // Extrapolates the profile from the topmost anchor, which has T_Min, out to
                    // the plate's top edge. Example: anchors at Y −100..100, plate at −150..150,
                    // T_Max = 20, T_Min = 4 give a gradient of 0.08, so 4 − 0.08·50 = 0.
                    BasePlate_T_Min = T_Min - BasePlate_T_Max * (sum_tensions_n_temp2 - sum_tensions_n_temp0);
                    // The same extrapolation toward the plate's bottom edge; in the example 20 −
                    // 0.08·(−50) = 24.
                    var Beam_T_Max_Temp0 = T_Max - BasePlate_T_Max * (sum_tensions_n_temp3 - sum_tensions_n_temp1);
                    // The smaller of the two edge tensions must be strictly positive; in the
                    // example the minimum is 0, so the result is false.
                    if ((Beam_T_Max_Temp0 < BasePlate_T_Min ? Beam_T_Max_Temp0 : BasePlate_T_Min) > 0)
                        return true;
                    else
                        return false;


                }
                else
                {
                    if (!Result_Found)
                    {
                        // Perturbations and the Newton step match Looper_1, with differences taken
                        // against the residuals stored in Temp0.
                        if (Theta == 0)
                            Dif_Theta = 0.001;
                        else
                            Dif_Theta = Math.Abs(Theta * epsilon);
                        Dif_T_Max = Math.Abs(T_Max * epsilon);
                        Dif_T_Min = Math.Abs(T_Min * epsilon);
                        Tension_Only_Result_Theta_Dif = Tension_Only(anchorForce, Theta + Dif_Theta, T_Max, T_Min);
                        Tension_Only_Result_T_Max_Dif = Tension_Only(anchorForce, Theta, T_Max + Dif_T_Max, T_Min);
                        Tension_Only_Result_T_Min_Dif = Tension_Only(anchorForce, Theta, T_Max, T_Min + Dif_T_Min);
                        Tension_Matrix[0, 0] = (Tension_Only_Result_Theta_Dif[0] - Temp0[0]) / Dif_Theta;
                        Tension_Matrix[0, 1] = (Tension_Only_Result_Theta_Dif[1] - Temp0[1]) / Dif_Theta;
                        Tension_Matrix[0, 2] = (Tension_Only_Result_Theta_Dif[2] - Temp0[2]) / Dif_Theta;
                        Tension_Matrix[1, 0] = (Tension_Only_Result_T_Max_Dif[0] - Temp0[0]) / Dif_T_Max;
                        Tension_Matrix[1, 1] = (Tension_Only_Result_T_Max_Dif[1] - Temp0[1]) / Dif_T_Max;
                        Tension_Matrix[1, 2] = (Tension_Only_Result_T_Max_Dif[2] - Temp0[2]) / Dif_T_Max;
                        Tension_Matrix[2, 0] = (Tension_Only_Result_T_Min_Dif[0] - Temp0[0]) / Dif_T_Min;
                        Tension_Matrix[2, 1] = (Tension_Only_Result_T_Min_Dif[1] - Temp0[1]) / Dif_T_Min;
                        Tension_Matrix[2, 2] = (Tension_Only_Result_T_Min_Dif[2] - Temp0[2]) / Dif_T_Min;
                        var Tension_Matrix_Transpose = Transpose(Tension_Matrix);
                        double[][] matrix = Utilities.ToJaggedArray(Tension_Matrix_Transpose);
                        if (Utilities.MatrixDeterminant(matrix) == 0)
                        {
                            anchorForce.OUTPUT.ErrorMessage = "Matrix Determinant is 0!!";
                            throw new Exception("Matrix Determinant is 0!!");
                        }

                        double[][] Tension_Matrix_Inverse = Utilities.MatrixInverse(matrix);
                        double[][] Tension_Residual = Utilities.MatrixCreate(3, 1, true);
                        Tension_Residual[0][0] = Temp0[0];
                        Tension_Residual[1][0] = Temp0[1];
                        Tension_Residual[2][0] = Temp0[2];
                        double[][] Tension_Diff = Utilities.MatrixProduct(Tension_Matrix_Inverse, Tension_Residual);
                        Theta -= Tension_Diff[0][0];
                        T_Max -= Tension_Diff[1][0];
                        T_Min -= Tension_Diff[2][0];
                        // T_Minimum tracks the smaller edge tension after the step; it drives both
                        // the step-halving and the outer loop.
                        T_Minimum = T_Max < T_Min ? T_Max : T_Min;
                        int counter = 0;

                        // Step halving: while either tension is negative, the step is cut in half,
                        // for at most 100 passes.
                        while ((T_Minimum < 0) && counter < 100)
                        {
                            counter += 1;
                            // Adding Δ/2^(c−1) − Δ/2^c = Δ/2^c each pass leaves a net step of
                            // Δ/2^c; after pass 1 the step is Δ/2, after pass 2 it is Δ/4.
                            T_Min = T_Min + Tension_Diff[2][0] / Math.Pow(2, counter - 1) - Tension_Diff[2][0] / Math.Pow(2, counter);
                            Theta = Theta + Tension_Diff[0][0] / Math.Pow(2, counter - 1) - Tension_Diff[0][0] / Math.Pow(2, counter);
                            T_Max = T_Max + Tension_Diff[1][0] / Math.Pow(2, counter - 1) - Tension_Diff[1][0] / Math.Pow(2, counter);
                            T_Minimum = T_Max < T_Min ? T_Max : T_Min;
                        }
                        // Recomputed so the loop condition sees the final halved values.
                        T_Minimum = T_Max < T_Min ? T_Max : T_Min;

                    }


                }
            } while (T_Minimum > 0.01 && !Result_Found);
            // Reached only when the loop ends without convergence, because T_Minimum fell to 0.01
            // or below, so the value returned is false.
            return Result_Found;
        }



    }
}
