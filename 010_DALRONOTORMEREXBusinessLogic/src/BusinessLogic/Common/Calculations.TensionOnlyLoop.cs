/*
 * Solves for anchor forces in a base-plate connection where the anchors carry tension only, and
 * also provides helpers for plate and anchor geometry. Tension_Only_New rotates the anchors by a
 * trial angle and centers them on their centroid. It then spreads a linear force between T_Min and
 * T_Max across their rotated heights and returns one axial and two moment residuals against the
 * applied loads. Loop_01 runs a Newton iteration on Theta, T_Max and T_Min, taking the Jacobian
 * from forward differences over three extra Tension_Only_New calls. Once every residual is under
 * tolerance, it writes the force distribution and its resultants back into the AnchorForce.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {
        /// <summary>
        /// rotates anchor coordinates about the origin
        /// </summary>
        /// <param name="anchorLocations"></param>
        /// <param name="theta"></param>
        /// <returns></returns>
        private ObservableCollection<AnchorLocation> Rotate_Coords_New(ObservableCollection<AnchorLocation> anchorLocations, double theta)
        {
            // Each point is rotated clockwise by theta, which is the same as turning the axes
            // counter-clockwise by theta. New AnchorLocation objects are built with only PointX
            // and PointY set, and the input points are not modified. Example: theta = π/2 maps (1,
            // 0) to (0, −1). Calling with −theta undoes the rotation, which Tension_Only_New uses
            // to bring its moments back to the unrotated axes.
            ObservableCollection<AnchorLocation> vTransformed = new ObservableCollection<AnchorLocation>();

            foreach (var v in anchorLocations)
            {
                AnchorLocation vtemp = new AnchorLocation();
                vtemp.PointX = (v.PointX * Math.Cos(theta)) + (v.PointY * Math.Sin(theta));
                vtemp.PointY = -1.0 * (v.PointX * Math.Sin(theta)) + (v.PointY * Math.Cos(theta));
                vTransformed.Add(vtemp);
            }
            return vTransformed;
        }

        private ObservableCollection<BasePlatePoint>Rotate_Coords_New(ObservableCollection<BasePlatePoint>anchorLocations, double theta)
        {
            // This overload applies the same rotation to plate outline points, and Calc_Area_Plate
            // calls it. The PointY formula below is the same expression with its terms reordered.
            ObservableCollection<BasePlatePoint>vTransformed = new ObservableCollection<BasePlatePoint>();
            foreach (var v in anchorLocations)
            {
                BasePlatePoint vtemp = new BasePlatePoint();
                vtemp.PointX = (v.PointX * Math.Cos(theta)) + (v.PointY * Math.Sin(theta));
                vtemp.PointY = (v.PointY * Math.Cos(theta)) - (v.PointX * Math.Sin(theta));
                vTransformed.Add(vtemp);
            }
            return vTransformed;
        }        

        /// <summary>
        /// Calculates the inertias of anchor locations 
        /// </summary>
        /// <param name="a_Coordinates_R"></param>
        /// <param name="xbar"></param>
        /// <param name="ybar"></param>
        /// <returns></returns>
        private ObservableCollection<AnchorLocation> Calc_Inertias(ObservableCollection<AnchorLocation> a_Coordinates_R, double xbar, double ybar)
        {
            double vx;
            double vy;
            double vPow_x;
            double vPow_y;
            // The sums add squared offsets from (xbar, ybar), with each anchor counted as unit
            // area. The result is a single AnchorLocation: PointX holds Σdy², the inertia about
            // the x axis, and PointY holds Σdx². Example: anchors (0,0) and (2,0) with xbar = 1,
            // ybar = 0 give PointX = 0 and PointY = 2.
            double vPy = 0;
            double vPx = 0;
            ObservableCollection<AnchorLocation> vretun = new ObservableCollection<AnchorLocation>();

            foreach (var v in a_Coordinates_R)
            {
                vx = v.PointX - xbar;
                vy = v.PointY - ybar;
                vPow_x = Math.Pow(vx, 2);
                vPow_y = Math.Pow(vy, 2);
                vPy = vPy + vPow_y;
                vPx = vPx + vPow_x;
            }
            vretun.Add(new AnchorLocation()
            {
                PointX = vPy,
                PointY = vPx
            });
            return vretun;
        }

        /// <summary>
        /// used for finding the areas when passed the coordinates of the base plate points.
        /// </summary>
        /// <param name="basePlatePoints"></param>
        /// <param name="theta"></param>
        /// <returns></returns>
        private double Calc_Area_Plate(ObservableCollection<BasePlatePoint> basePlatePoints, double theta)
        {
            ObservableCollection<BasePlatePoint> vCoord_R = new ObservableCollection<BasePlatePoint>();
            double vAplate = 0;
            double vAx1 = 0;
            double vAy1 = 0;
            double vAx2 = 0;
            double vAy2 = 0;
            vCoord_R = Rotate_Coords_New(basePlatePoints, theta);
            // Each edge runs from point i to i+1, and the last edge closes back to the first
            // point. Each edge adds the trapezoid −(x2−x1)(y1+y2)/2, written here as a rectangle
            // plus a triangle. The total is a signed area, positive when the points run
            // counter-clockwise. Example: for the unit square (0,0),(1,0),(1,1),(0,1), only the
            // top edge contributes: −(−1)·1 = 1. Rotation leaves the area unchanged.
            for (int i = 0; i < vCoord_R.Count; i++)
            {

                vAx1 = vCoord_R[i].PointX;
                vAy1 = vCoord_R[i].PointY;

                if (i == vCoord_R.Count - 1)
                {
                    vAx2 = vCoord_R[0].PointX;
                    vAy2 = vCoord_R[0].PointY;
                }
                else
                {
                    vAx2 = vCoord_R[i + 1].PointX;
                    vAy2 = vCoord_R[i + 1].PointY;
                }

                vAplate = vAplate + ((-(vAx2 - vAx1) * vAy1) + (-0.5 * (vAx2 - vAx1) * (vAy2 - vAy1)));

            }
            return vAplate;

        }


        /// <summary>
        /// Calculates the second moment of area of the base plate outline.
        /// </summary>
        /// <param name="Coordinates_R"></param>
        /// <param name="theta"></param>
        /// <returns></returns>
        private double Moment_Inertia(ObservableCollection<BasePlatePoint> Coordinates_R, double theta)
        {
            double vXi = 0;
            double vYi = 0;
            double vXj = 0;
            double vYj = 0;
            double vSum = 0;

            // This uses the same closed edge walk as Calc_Area_Plate. Each edge's strip down to y
            // = 0 is split in two. The rectangle of height yi contributes dx·yi³/12 about its own
            // centroid plus dx·yi³/4 from the parallel axis. The triangle of height dy contributes
            // dx·dy³/36 plus its area dx·dy/2 times (yi + dy/3)². The sum is the second moment
            // about the x axis through the origin, not about the centroid.
            for (int i = 0; i < Coordinates_R.Count; i++)
            {

                vXi = Coordinates_R[i].PointX;
                vYi = Coordinates_R[i].PointY;

                if (i == Coordinates_R.Count - 1)
                {
                    vXj = Coordinates_R[0].PointX;
                    vYj = Coordinates_R[0].PointY;
                }
                else
                {
                    vXj = Coordinates_R[i + 1].PointX;
                    vYj = Coordinates_R[i + 1].PointY;
                }

                vSum = vSum + (Convert.ToDouble((1.0 / 12.0)) * (vXj - vXi) * Math.Pow((vYi), 3) + Convert.ToDouble((1.0 / 36.0)) * (vXj - vXi) * Math.Pow((vYj - vYi), 3) + Convert.ToDouble((1.0 / 4.0)) * (vXj - vXi) * Math.Pow((vYi), 3) + Convert.ToDouble((1.0 / 2.0)) * (vXj - vXi) * (vYj - vYi) * Math.Pow((vYi + (vYj - vYi) / 3), 2));
            }
            // The sum is negated so that a counter-clockwise outline, whose top edges have
            // negative dx, gives a positive value. Example: the unit square gives −(−1)(1/12 +
            // 1/4) = 1/3, which is b·h³/3 about its base.
            return -vSum;
        }

        /// <summary>
        /// Primary routine used for the calculation of anchor forces where all anchors are designed to take +ve forces only (tension on the anchors)
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <param name="theta"></param>
        /// <param name="t_Max"></param>
        /// <param name="t_Min"></param>
        /// <returns></returns>
        private List<double> Tension_Only_New(AnchorForce anchorForce, double theta, double t_Max, double t_Min)
        {
            ObservableCollection<AnchorLocation> vCoord_R = new ObservableCollection<AnchorLocation>();
            AnchorLocation vm_Total = new AnchorLocation();
            AnchorLocation vm1 = new AnchorLocation();
            double vxbar;
            double vybar;
            double vytop;
            double vybot;
            double vsumX;
            double vsumY;
            double vsumPy;
            List<double> vSum_Output = new List<double>() { 0,0,0};
            List<double> vNonTens = new List<double>();

            // Working in a frame rotated by theta makes the force gradient built below run along
            // the rotated y axis. Changing theta therefore turns the direction of that gradient.
            vCoord_R = Rotate_Coords_New(anchorForce.AnchorLocations, theta);

            // These two lines give the centroid of the rotated anchors. With no anchors the
            // division is 0/0 = NaN, and the Max and Min calls below throw on the empty
            // collection.
            vxbar = Convert.ToDouble(vCoord_R.Sum(T => T.PointX)) / Convert.ToDouble(vCoord_R.Count());
            vybar = Convert.ToDouble(vCoord_R.Sum(T => T.PointY)) / Convert.ToDouble(vCoord_R.Count());

            ObservableCollection<AnchorLocation> vCoord = new ObservableCollection<AnchorLocation>();

            foreach (var v in vCoord_R)
            {
                AnchorLocation temp = new AnchorLocation();
                temp.PointX = v.PointX - vxbar;
                temp.PointY = v.PointY - vybar;
                vCoord.Add(temp);
            }

            // ytop and ybot are the highest and lowest centered y values. They set the span over
            // which the force is interpolated.
            vytop = vCoord.Max(T => T.PointY);
            vybot = vCoord.Min(T => T.PointY);
            vsumX = 0;
            vsumY = 0;
            vsumPy = 0;

            // vNonTens is sized from anchorForce.AnchorLocations, which has the same count as
            // vCoord because vCoord is built from it.
            for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
            {
                vNonTens.Add(0);
            }

            for (int i = 0; i < vCoord.Count; i++)
            {
                // After centering, ytop and ybot are both zero only when every anchor shares one
                // rotated y. In that case each anchor gets t_Max, and the 0/0 division below is
                // skipped.
                if (vytop == 0 && vybot == 0)
                {
                    vNonTens[i] = t_Max;
                }
                else
                {
                    // This is a linear interpolation in which the anchor at ybot receives t_Max
                    // and the one at ytop receives t_Min. Example: ytop = 1, ybot = −1, t_Max =
                    // 10, t_Min = 2 give 10 at y = −1, 6 at y = 0 and 2 at y = 1.
                    vNonTens[i] = (((vytop - vCoord[i].PointY) / (vytop - vybot)) * (t_Max - t_Min) + t_Min);
                }
                // The loop accumulates the total force ΣT and the first moments ΣT·x and ΣT·y,
                // measured about the anchor centroid.
                vsumX = vNonTens[i] + vsumX;
                vsumY = vNonTens[i] * vCoord[i].PointX + vsumY;
                vsumPy = vNonTens[i] * vCoord[i].PointY + vsumPy;
            }

            // These are the moments in the rotated frame. ΣT·y and −ΣT·x are each corrected by Pn
            // times a centroid offset, because the anchor sums are taken about the centroid rather
            // than the rotated origin.
            vm1.PointX = (vsumPy - (anchorForce.Loading_Pn * vybar));
            vm1.PointY = (-vsumY + (anchorForce.Loading_Pn * vxbar));
            // Rotating by −theta returns the moment vector to the unrotated axes, so it can be
            // compared directly with Mxx and Myy.
            ObservableCollection<AnchorLocation> vm_Total_R = Rotate_Coords_New(new ObservableCollection<AnchorLocation> { vm1 }, -theta); //-theta rotates the center of cordinates back about the origin
            vm_Total = vm_Total_R.FirstOrDefault();

            // All three residuals are zero at equilibrium. Index 0 is the axial balance Pn + ΣT,
            // and indexes 1 and 2 are the two moment balances.
            vSum_Output[0] = anchorForce.Loading_Pn + vsumX;	//Fx value  	           
            vSum_Output[1] = anchorForce.Mxx - vm_Total.PointX;       //Mx value
            vSum_Output[2] = anchorForce.Myy - vm_Total.PointY;       //My value

            return vSum_Output;
        }

        /// <summary>
        /// Reaction of friction depends on the overturing moments acting on it. Therefore two seperate routines are required to solve anchor forces
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <param name="Theta"></param>
        /// <param name="T_Max"></param>
        /// <param name="T_Min"></param>
        private void Loop_01(AnchorForce anchorForce, double Theta, double T_Max, double T_Min)
        //    % Reaction of friction depends on the overturing moments acting on it.
        //% Therefore two seperate routines are required to solve anchor forces. 
        {
            try
            {
                ObservableCollection<AnchorLocation> vCoord_R = new ObservableCollection<AnchorLocation>();
                ObservableCollection<AnchorLocation> vCoord = new ObservableCollection<AnchorLocation>();
                Boolean vFinish = false;
                List<double> vf1 = new List<double>();
                double[,] vK = new double[3, 3];
                double[,] vKinv = new double[3, 3];
                List<double> vDelfx1 = new List<double>();
                List<double> vDelfx2 = new List<double>();
                List<double> vDelfx3 = new List<double>();

                List<double> vTens_out1 = new List<double>();
                double vxbar;
                double vybar;
                double vytop;
                double vybot;
                double vsumX;
                double vsumY;
                double vsumPy;
                double vDel;
                double vTOL;

                // vDel is the relative step for the finite differences. vTOL is checked against
                // each residual separately, in the same units as the loads and moments.
                vDel = 0.0001;
                vTOL = 0.10;

                // This is a Newton iteration over (Theta, T_Max, T_Min), held as local copies that
                // are updated on each pass. The loop exits only on convergence or when the
                // Jacobian determinant is exactly zero, so it has no iteration count limit.
                while (!vFinish)
                {
                    vf1 = Tension_Only_New(anchorForce, Theta, T_Max, T_Min);
                    if (Math.Abs(vf1[0]) < vTOL && Math.Abs(vf1[1]) < vTOL && Math.Abs(vf1[2]) < vTOL)
                    {
                        // Result_Found is set to true only on this path; the singular-Jacobian
                        // path below does not set it.
                        anchorForce.Result_Found = vFinish = true;
                        vCoord_R = Rotate_Coords_New(anchorForce.AnchorLocations, Theta);
                        // The centroid here is computed from anchorForce.A_Coordinates_R, not from
                        // vCoord_R.
                        vxbar = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointX)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());
                        vybar = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointY)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());

                        vCoord = new ObservableCollection<AnchorLocation>();

                        foreach (var v in vCoord_R)
                        {
                            AnchorLocation temp = new AnchorLocation();
                            temp.PointX = v.PointX - vxbar;
                            temp.PointY = v.PointY - vybar;
                            vCoord.Add(temp);
                        }

                        vytop = vCoord.Max(T => T.PointY);
                        vybot = vCoord.Min(T => T.PointY);
                        vsumX = 0;
                        vsumY = 0;
                        vsumPy = 0;
                        for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                        {
                            vTens_out1.Add(0);
                        }


                        // This recomputes the same linear distribution as Tension_Only_New, using
                        // the converged Theta, T_Max and T_Min.
                        for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                        {
                            if (vytop == 0 && vybot == 0)
                            {
                                vTens_out1[i] = T_Max;
                            }
                            else
                            {
                                vTens_out1[i] = (((vytop - vCoord[i].PointY) / (vytop - vybot)) * (T_Max - T_Min) + T_Min);
                            }
                            vsumX = vTens_out1[i] + vsumX;
                            // Here vsumY totals the positive forces (the tension resultant) and
                            // vsumPy totals the magnitudes of the negative forces (the compression
                            // resultant). This differs from the moment sums these names hold in
                            // Tension_Only_New.
                            if (vTens_out1[i] > 0)
                            {
                                vsumY = vTens_out1[i] + vsumY;
                            }

                            if (vTens_out1[i] < 0)
                            {
                                vsumPy = -vTens_out1[i] + vsumPy;
                            }
                        }

                        // Tension_N is replaced by a new list with one entry per anchor. Each
                        // AnchorLocation also receives its own value through Tensions_N.
                        anchorForce.Tension_N = new List<double>();
                        for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                        {
                            anchorForce.Tension_N.Add(0);
                        }

                        for (int i = 0; i < anchorForce.AnchorLocations.Count; i++)
                        {
                            anchorForce.Tension_N[i] = vTens_out1[i];
                            anchorForce.AnchorLocations[i].Tensions_N = vTens_out1[i];
                        }

                        //OUTPUT values output here
                        anchorForce.OUTPUT = new BusinessObjects.CBP.Output
                        {
                            MaxConcreteCompressionStrain = 0,
                            MaxConcreteCompressionStress = 0,

                            ResultingTensionForce = vsumY,
                            ResultingCompressionForce = vsumPy
                        };
                    }
                    else
                    {
                        //Vary Dx
                        double vdf1dx1 = T_Max == 0 ? vDel : Math.Abs(T_Max * vDel);
                        double vdf1dx2 = T_Min == 0 ? vDel : Math.Abs(T_Min * vDel);
                        // Each step is 0.0001 of the variable's magnitude, e.g. T_Max = 50 gives
                        // 0.005. A variable at zero gets an absolute step of vDel instead, so
                        // that row of K stays finite.
                        double vdf1dx3 = Math.Abs(Theta * vDel);
                        // A Theta of zero would give a zero step and a division by zero, so a
                        // fixed 0.001 is used. Otherwise the step is 0.0001 of |Theta|; for
                        // example, Theta = 0.5 gives 0.00005.
                        if (Theta == 0)
                        {
                            vdf1dx3 = 0.001;
                        }

                        // These are forward differences: each extra residual evaluation changes
                        // just one variable, and vf1 serves as the shared base point.
                        vDelfx1 = Tension_Only_New(anchorForce, Theta + vdf1dx3, T_Max, T_Min);
                        vDelfx2 = Tension_Only_New(anchorForce, Theta, T_Max + vdf1dx1, T_Min);
                        vDelfx3 = Tension_Only_New(anchorForce, Theta, T_Max, T_Min + vdf1dx2);

                        // Row r of vK holds the derivatives of all three residuals with respect to
                        // variable r (0 = Theta, 1 = T_Max, 2 = T_Min). The residuals therefore
                        // run along the columns, which is the transpose of the usual Jacobian
                        // layout.
                        vK[0, 0] = (vDelfx1[0] - vf1[0]) / vdf1dx3;
                        vK[0, 1] = (vDelfx1[1] - vf1[1]) / vdf1dx3;
                        vK[0, 2] = (vDelfx1[2] - vf1[2]) / vdf1dx3;

                        vK[1, 0] = (vDelfx2[0] - vf1[0]) / vdf1dx1;
                        vK[1, 1] = (vDelfx2[1] - vf1[1]) / vdf1dx1;
                        vK[1, 2] = (vDelfx2[2] - vf1[2]) / vdf1dx1;

                        vK[2, 0] = (vDelfx3[0] - vf1[0]) / vdf1dx2;
                        vK[2, 1] = (vDelfx3[1] - vf1[1]) / vdf1dx2;
                        vK[2, 2] = (vDelfx3[2] - vf1[2]) / vdf1dx2;

                        // The result of Transpose is what the singularity check and the inversion
                        // below work on.
                        vKinv = Transpose(vK);
                        // If the determinant is exactly zero, the loop stops with a warning on the
                        // existing OUTPUT. In that case Result_Found and the anchor tensions are
                        // not written.
                        if (Utilities.MatrixDeterminant(Utilities.ToJaggedArray<double>(vKinv)) == 0)
                        {
                            anchorForce.OUTPUT.ErrorMessage = "Warning: No equilibrium was found in determining the anchor forces. Please change anchor layout.";
                            vFinish = true;
                        }
                        else
                        {
                            double[][] f1j3x1 = Utilities.MatrixCreate(3, 1, true);

                            f1j3x1[0][0] = vf1[0];
                            f1j3x1[1][0] = vf1[1];
                            f1j3x1[2][0] = vf1[2];
                            // This is the Newton step Δ = K⁻¹·f. Its entries come back in the
                            // order Theta, T_Max, T_Min, matching the rows of vK. Subtracting them
                            // moves the three residuals toward zero on the next pass.
                            double[][] vDx2 = Utilities.MatrixProduct(Utilities.MatrixInverse(Utilities.ToJaggedArray<double>(vKinv)), f1j3x1);
                            Theta = Theta - vDx2[0][0];
                            T_Max = T_Max - vDx2[1][0];
                            T_Min = T_Min - vDx2[2][0];
                        }
                    }
                }
            }
            catch (Exception e)
            {

                throw e;
            }
        }
    }
}
