/*
 * Computes the tension in each anchor of a base plate from an axial load Nuz and two moments,
 * storing every intermediate value on the AnchorForce object it receives and returns.
 * Anchor_Forces_N_New first folds the load eccentricities into the moments. It then picks one
 * path: one anchor, no load, a stand-off layout, negative Loading_Pn, zero Loading_Pn with a
 * moment, or positive Loading_Pn. Each path orients the geometry by an angle from Calc_Theta or
 * from plate inertias, seeds starting values and hands anchorForce to one of the Loop_ routines.
 * When a routine reports no result, a fallback angle rounded down to a quarter turn is tried, and
 * any exception is logged and the partly filled object is returned.
 */
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects;
using DALRONO.TORMEREX.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {

        /// <summary>
        ///     Calculates the Anchor_Forces N for BC CBP as per Calculatons.vb
        /// </summary>
        /// <param name="anchorForce"></param>
        /// <returns></returns>
        public BusinessObjects.CBP.AnchorForce Anchor_Forces_N_New(BusinessObjects.CBP.AnchorForce anchorForce)
        {
            try
            {
                double Concrete_Strength;
                double Area_Plate;
                double Mnew = 0;
                double Theta_New = 0;
                double Theta_Calc;
                double T_Max_Min_Tension = 0;
                // A fresh Output replaces any earlier one, so results from a previous call on the
                // same object do not carry over. The one-anchor path returns with this empty
                // Output.
                anchorForce.OUTPUT = new BusinessObjects.CBP.Output();
                // Econc is set to this constant on every call, replacing any value the caller put
                // there.
                Concrete_Strength = 4.3512E6;
                anchorForce.Econc = Concrete_Strength;

                // Youngs is the ratio of Ec to Econc: 29,000,000 / 4,351,200 ≈ 6.665.
                double Ec = 29000000;
                anchorForce.Youngs = Ec / anchorForce.Econc;
                // EPS is not read again in this method; it travels on anchorForce to the Loop_
                // routines.
                anchorForce.EPS = 0.0001;
                // The sign flip makes a positive Nuz give a negative Loading_Pn, which selects the
                // Loading_Pn < 0 branch below; with Nuz = 0 the moments alone decide the path.
                anchorForce.Loading_Pn = -anchorForce.Nuz; // Convert Service Compression Load from Inputs to Engine.

                // As per Standard CBP for Loading Combination II
                anchorForce.Mxx = anchorForce.Mux + (anchorForce.Nuz * anchorForce.Prof_e_Y); //Eccentricity wrt Mux is Prof_e_Y
                // Example: Mux = 10, Muy = 4, Nuz = 5, Prof_e_Y = 2, Prof_e_X = 1 gives Mxx = 10 +
                // 5·2 = 20 and Myy = 4 − 5·1 = −1. Note the opposite signs on the two eccentricity
                // terms.
                anchorForce.Myy = anchorForce.Muy - (anchorForce.Nuz * anchorForce.Prof_e_X); //Eccentricity wrt Muy is Prof_e_X
                // Within this method Tension_N is filled only on the one-anchor path; the other
                // paths leave it to the routines they call.
                anchorForce.Tension_N = new List<double>();

                // A single anchor takes the whole of Nuz. The method returns before any angle or
                // Loop_ routine, so Mxx and Myy have no effect on that anchor's tension.
                if (anchorForce.AnchorLocations.Count == 1)
                {
                    anchorForce.Tension_N.Add(0.0);
                    anchorForce.Tension_N[0] = anchorForce.Nuz; // For 1 anchor case - as Mux => Reaction, Muy => Reaction
                    anchorForce.AnchorLocations[0].Tensions_N = anchorForce.Nuz;
                    return anchorForce;
                }
                // With no load at all, every anchor is zeroed and Output holds zeros. No angle is
                // computed and no Loop_ routine runs.
                if (anchorForce.Loading_Pn == 0 && anchorForce.Mxx == 0 && anchorForce.Myy == 0)
                {
                    foreach (BusinessObjects.CBP.AnchorLocation Point in anchorForce.AnchorLocations)
                    {
                        Point.Tensions_N = 0.0;
                    }
                    anchorForce.OUTPUT = new BusinessObjects.CBP.Output
                    {
                        MaxConcreteCompressionStrain = 0.0,
                        MaxConcreteCompressionStress = 0.0,
                        ResultingTensionForce = 0.0,
                        ResultingCompressionForce = 0.0
                    };
                }
                else if (anchorForce.IsStandOff)
                {
                    // The stand-off test comes before any sign test on Loading_Pn, so a stand-off
                    // layout takes this path for negative, zero or positive load alike. The base
                    // plate points are not rotated here. Xbar and Ybar first hold the centroid of
                    // the unrotated anchors.
                    anchorForce.Xbar = Convert.ToDouble(anchorForce.AnchorLocations.Sum(a => a.PointX)) / Convert.ToDouble(anchorForce.AnchorLocations.Count());
                    anchorForce.Ybar = Convert.ToDouble(anchorForce.AnchorLocations.Sum(a => a.PointY)) / Convert.ToDouble(anchorForce.AnchorLocations.Count());
                    // This shifts the moments by Loading_Pn times the anchor centroid. For
                    // example, Loading_Pn = −5 and Ybar = 3 add −15 to Mxx, while Xbar = 2 adds
                    // +10 to Myy.
                    anchorForce.MxxInitial = anchorForce.Mxx + (anchorForce.Loading_Pn * anchorForce.Ybar);
                    anchorForce.MyyInitial = anchorForce.Myy - (anchorForce.Loading_Pn * anchorForce.Xbar);
                    // Theta comes from the centroid-shifted moments. The moment vector rotated
                    // below starts from the unshifted Mxx and Myy and is shifted afterwards in the
                    // rotated frame.
                    anchorForce.Theta = Calc_Theta(anchorForce.MxxInitial, anchorForce.MyyInitial);
                    anchorForce.A_Coordinates_R = Rotate_Coords_New(anchorForce.AnchorLocations, anchorForce.Theta);
                    // The centroid is recomputed from the rotated anchors because the inertias and
                    // the shift applied to Moments_R below are taken in the rotated frame.
                    anchorForce.Xbar = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointX)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());
                    anchorForce.Ybar = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointY)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());
                    // Calc_Inertias returns a collection whose first element carries Ix in PointX
                    // and Iy in PointY; only that element is read.
                    anchorForce.Arr_Ixy = Calc_Inertias(anchorForce.A_Coordinates_R, anchorForce.Xbar, anchorForce.Ybar);
                    anchorForce.Ix = anchorForce.Arr_Ixy[0].PointX;
                    anchorForce.Iy = anchorForce.Arr_Ixy[0].PointY;
                    // Y_Max and Y_Min are the extreme rotated anchor ordinates that feed the
                    // linear tension estimate below.
                    anchorForce.Y_Max = anchorForce.A_Coordinates_R.Max(T => T.PointY);
                    anchorForce.Y_Min = anchorForce.A_Coordinates_R.Min(T => T.PointY);
                    // The moment pair is wrapped as a point in a one-item collection so that the
                    // same Rotate_Coords_New call used for the anchors can turn it by Theta.
                    anchorForce.Moments = new BusinessObjects.CBP.AnchorLocation { PointX = anchorForce.Mxx, PointY = anchorForce.Myy };
                    ObservableCollection<BusinessObjects.CBP.AnchorLocation> MomentCollection = new ObservableCollection<BusinessObjects.CBP.AnchorLocation> { anchorForce.Moments };
                    anchorForce.Moments_R = Rotate_Coords_New(MomentCollection, anchorForce.Theta).FirstOrDefault();
                    anchorForce.Moments_R.PointX = anchorForce.Moments_R.PointX + (anchorForce.Loading_Pn * anchorForce.Ybar);
                    anchorForce.Moments_R.PointY = anchorForce.Moments_R.PointY - (anchorForce.Loading_Pn * anchorForce.Xbar);
                    // A zero Ix drops the moment term, so every anchor starts with an equal share
                    // of the load.
                    if (anchorForce.Ix == 0)
                    {
                        anchorForce.F_inc1 = 0; // OnLoadPn
                    }
                    else
                    {
                        anchorForce.F_inc1 = anchorForce.Moments_R.PointX / anchorForce.Ix;
                    }

                    // Starting tensions for the loop are an equal share, −Loading_Pn /
                    // NumberOfAnchors, minus the bending term. Example: Loading_Pn = −8, 4
                    // anchors, F_inc1 = 0.5, Y_Max = 6 and Y_Min = −6 give T_Max = 2 − 3 = −1 and
                    // T_Min = 2 + 3 = 5.
                    anchorForce.T_Max = -anchorForce.Loading_Pn / (double)anchorForce.NumberOfAnchors - (anchorForce.F_inc1 * anchorForce.Y_Max);
                    anchorForce.T_Min = -anchorForce.Loading_Pn / (double)anchorForce.NumberOfAnchors - (anchorForce.F_inc1 * anchorForce.Y_Min);

                    // The stand-off path ends with Loop_01; its outcome is not stored in
                    // Result_Found and no fallback angle is tried.
                    Loop_01(anchorForce, anchorForce.Theta, anchorForce.T_Max, anchorForce.T_Min);
                }
                else if (anchorForce.Loading_Pn < 0)
                {
                    // The set-up matches the stand-off path, plus the base plate points rotated by
                    // Theta, and the equal share below is taken over AnchorLocations.Count.
                    anchorForce.Xbar = Convert.ToDouble(anchorForce.AnchorLocations.Sum(a => a.PointX)) / Convert.ToDouble(anchorForce.AnchorLocations.Count());
                    anchorForce.Ybar = Convert.ToDouble(anchorForce.AnchorLocations.Sum(a => a.PointY)) / Convert.ToDouble(anchorForce.AnchorLocations.Count());
                    anchorForce.MxxInitial = anchorForce.Mxx + (anchorForce.Loading_Pn * anchorForce.Ybar);
                    anchorForce.MyyInitial = anchorForce.Myy - (anchorForce.Loading_Pn * anchorForce.Xbar);
                    anchorForce.Theta = Calc_Theta(anchorForce.MxxInitial, anchorForce.MyyInitial);
                    anchorForce.A_Coordinates_R = Rotate_Coords_New(anchorForce.AnchorLocations, anchorForce.Theta);
                    anchorForce.B_Coordinates_R = Rotate_Coords_New(anchorForce.BasePlatePoints, anchorForce.Theta);
                    anchorForce.Xbar = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointX)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());
                    anchorForce.Ybar = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointY)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());
                    anchorForce.Arr_Ixy = Calc_Inertias(anchorForce.A_Coordinates_R, anchorForce.Xbar, anchorForce.Ybar);
                    anchorForce.Ix = anchorForce.Arr_Ixy[0].PointX;
                    anchorForce.Iy = anchorForce.Arr_Ixy[0].PointY;
                    anchorForce.Y_Max = anchorForce.A_Coordinates_R.Max(T => T.PointY);
                    anchorForce.Y_Min = anchorForce.A_Coordinates_R.Min(T => T.PointY);
                    anchorForce.Moments = new BusinessObjects.CBP.AnchorLocation { PointX = anchorForce.Mxx, PointY = anchorForce.Myy };
                    ObservableCollection<BusinessObjects.CBP.AnchorLocation> MomentCollection = new ObservableCollection<BusinessObjects.CBP.AnchorLocation> { anchorForce.Moments };
                    anchorForce.Moments_R = Rotate_Coords_New(MomentCollection, anchorForce.Theta).FirstOrDefault();
                    anchorForce.Moments_R.PointX = anchorForce.Moments_R.PointX + (anchorForce.Loading_Pn * anchorForce.Ybar);
                    anchorForce.Moments_R.PointY = anchorForce.Moments_R.PointY - (anchorForce.Loading_Pn * anchorForce.Xbar);
                    if (anchorForce.Ix == 0)
                    {
                        anchorForce.F_inc1 = 0; // OnLoadPn
                    }
                    else
                    {
                        anchorForce.F_inc1 = anchorForce.Moments_R.PointX / anchorForce.Ix;
                    }
                    anchorForce.T_Max = -anchorForce.Loading_Pn / Convert.ToDouble(anchorForce.AnchorLocations.Count) - (anchorForce.F_inc1 * anchorForce.Y_Max);
                    anchorForce.T_Min = -anchorForce.Loading_Pn / Convert.ToDouble(anchorForce.AnchorLocations.Count) - (anchorForce.F_inc1 * anchorForce.Y_Min);
                    // A negative starting T_Min is moved to 1 and the difference is taken from
                    // T_Max, which keeps T_Max + T_Min unchanged. For example, T_Max = 10 and
                    // T_Min = −3 become 6 and 1, both pairs summing to 7.
                    if (anchorForce.T_Min < 0)
                    {
                        anchorForce.T_Max = anchorForce.T_Max + anchorForce.T_Min - 1;
                        anchorForce.T_Min = 1;
                    }

                    // The fallbacks run in order, each only if the one before left Result_Found
                    // false: Loop_02 at Theta, then Loop_03 with the rotated plate depth, then
                    // Loop_04 at a quarter-turn angle.
                    anchorForce.Result_Found = Loop_02(anchorForce, anchorForce.Theta, anchorForce.T_Max, anchorForce.T_Min);

                    if (!anchorForce.Result_Found)
                    {
                        // Mnew repeats the Calc_Theta call on the same inputs, so it equals Theta.
                        // What changes is that Y_Max, Y_Min and Y_Length now come from the rotated
                        // base plate rather than from the anchors.
                        Mnew = Calc_Theta(anchorForce.MxxInitial, anchorForce.MyyInitial);
                        anchorForce.B_Coordinates_R = Rotate_Coords_New(anchorForce.BasePlatePoints, Mnew);
                        anchorForce.Y_Max = anchorForce.B_Coordinates_R.Max(T => T.PointY);
                        anchorForce.Y_Min = anchorForce.B_Coordinates_R.Min(T => T.PointY);
                        anchorForce.Y_Length = anchorForce.Y_Max - anchorForce.Y_Min;

                        anchorForce.Result_Found = Loop_03(anchorForce, Mnew, anchorForce.Y_Length);

                        if (!anchorForce.Result_Found)
                        {
                            Theta_Calc = Calc_Theta(anchorForce.MxxInitial, anchorForce.MyyInitial);
                            // Calc_Theta returns values in (−π, π], so adding 2π to negative
                            // values puts Theta_Calc in [0, 2π), and the four inclusive ranges
                            // below cover every value.
                            if (Theta_Calc < 0)
                            {
                                Theta_Calc = Theta_Calc + (2 * Math.PI);
                            }
                            // Theta_Calc is rounded down to the start of its quarter turn. For
                            // example, −π/4 becomes 7π/4, which lies in [3π/2, 2π), so Theta_New =
                            // 3π/2.
                            if (Theta_Calc >= 0 && Theta_Calc < Math.PI / 2.0)
                            {
                                Theta_New = 0;
                            }
                            else if (Theta_Calc >= Math.PI / 2.0 && Theta_Calc < Math.PI)
                            {
                                Theta_New = Math.PI / 2.0;
                            }
                            else if (Theta_Calc >= Math.PI && Theta_Calc < 3 * Math.PI / 2.0)
                            {
                                Theta_New = Math.PI;
                            }
                            else if (Theta_Calc >= 3 * Math.PI / 2.0 && Theta_Calc < 2 * Math.PI)
                            {
                                Theta_New = 3 * Math.PI / 2.0;
                            }

                            anchorForce.Result_Found = Loop_04(anchorForce, Theta_New);
                        }
                    }
                }
                else
                {
                    // This branch covers non-stand-off cases with Loading_Pn of zero or above; the
                    // zero case and the two positive cases below never overlap.
                    if (anchorForce.Loading_Pn == 0)
                    {
                        if (anchorForce.Mxx != 0 || anchorForce.Myy != 0)
                        {
                            // With no axial load the moments need no centroid shift, so the angle
                            // comes straight from Mxx and Myy, and Loop_05 works with the depth of
                            // the rotated base plate.
                            Mnew = Calc_Theta(anchorForce.Mxx, anchorForce.Myy);
                            // This rotates by Mnew, the angle just computed from Mxx and Myy.
                            anchorForce.A_Coordinates_R = Rotate_Coords_New(anchorForce.AnchorLocations, Mnew);
                            anchorForce.B_Coordinates_R = Rotate_Coords_New(anchorForce.BasePlatePoints, Mnew);
                            anchorForce.Y_Max = anchorForce.B_Coordinates_R.Max(T => T.PointY);
                            anchorForce.Y_Min = anchorForce.B_Coordinates_R.Min(T => T.PointY);
                            anchorForce.Y_Length = anchorForce.Y_Max - anchorForce.Y_Min;

                            anchorForce.Result_Found = Loop_05(anchorForce, Mnew, anchorForce.Y_Length);

                            if (!anchorForce.Result_Found)
                            {
                                Theta_Calc = Calc_Theta(anchorForce.Mxx, anchorForce.Myy);
                                // The tests here are strict, so an angle lying exactly on a
                                // quarter turn leaves Theta_New at 0. As in the other branches,
                                // a negative Theta_Calc is shifted by 2π first.
                                if (Theta_Calc < 0)
                                {
                                    Theta_Calc = Theta_Calc + (2 * Math.PI);
                                }
                                if (Theta_Calc > 0 && Theta_Calc < Math.PI / 2.0)
                                {
                                    Theta_New = 0;
                                }
                                else if (Theta_Calc > Math.PI / 2.0 && Theta_Calc < Math.PI)
                                {
                                    Theta_New = Math.PI / 2.0;
                                }
                                else if (Theta_Calc > Math.PI && Theta_Calc < 3 * Math.PI / 2.0)
                                {
                                    Theta_New = Math.PI;
                                }
                                else if (Theta_Calc > 3 * Math.PI / 2.0 && Theta_Calc < 2 * Math.PI)
                                {
                                    Theta_New = 3 * Math.PI / 2.0;
                                }
                            }

                            // Loop_06 is reached whether or not Loop_05 set Result_Found; after a
                            // success, Theta_New still holds its initial 0.
                            Loop_06(Theta_New, anchorForce);
                        }
                    }
                    // Positive Loading_Pn with no moment is spread uniformly over the plate and no
                    // anchor is loaded. Example: Loading_Pn = 100 on Area_Plate = 50 gives a
                    // stress of 2 and a ResultingCompressionForce of −100.
                    if (anchorForce.Loading_Pn > 0 && anchorForce.Mxx == 0 && anchorForce.Myy == 0)
                    {
                        // anchorForce.Theta is not set on this path, so Calc_Area_Plate receives
                        // whatever Theta the object already held.
                        Area_Plate = Calc_Area_Plate(anchorForce.BasePlatePoints, anchorForce.Theta);
                        foreach (BusinessObjects.CBP.AnchorLocation Pt in anchorForce.AnchorLocations)
                        {
                            Pt.Tensions_N = 0;
                        }
                        // T_Max_Min_Tension keeps its initial 0 throughout this method, so the
                        // strain entry works out to 0.
                        anchorForce.OUTPUT = new BusinessObjects.CBP.Output
                        {
                            MaxConcreteCompressionStrain = ((T_Max_Min_Tension) / anchorForce.Econc) * 1000,
                            MaxConcreteCompressionStress = anchorForce.Loading_Pn / Area_Plate,
                            ResultingTensionForce = 0,
                            ResultingCompressionForce = -anchorForce.Loading_Pn
                        };
                    }
                    else if (anchorForce.Loading_Pn > 0)
                    {
                        // Here the orientation comes from plate stresses rather than from
                        // Calc_Theta. The plate is taken at 0 and at π/2 with Rotate_Coords,
                        // giving the two inertias that turn Myy and Mxx into stress gradients.
                        if (anchorForce.Mxx != 0 || anchorForce.Myy != 0)
                        {
                            //Rotate_Coords() is called twice
                            anchorForce.B_Coordinates_Rx = Rotate_Coords(anchorForce.BasePlatePoints, 0.0); //Theta rad

                            //Rotate_Coords() is called twice
                            anchorForce.B_Coordinates_Ry = Rotate_Coords(anchorForce.BasePlatePoints, Math.PI / 2.0); // Theta + 90 rad

                            //Then Moment_Inertia() is called twice for Ix and Iy
                            anchorForce.I_Sum_X = Moment_Inertia(anchorForce.B_Coordinates_Rx, 0);
                            anchorForce.I_Sum_Y = Moment_Inertia(anchorForce.B_Coordinates_Ry, Math.PI / 2.0);

                            //initial stress calculation (Mxx & Myy) Uniform
                            anchorForce.Delta_Stress_X = anchorForce.Myy / anchorForce.I_Sum_Y;
                            anchorForce.Delta_Stress_Y = -anchorForce.Mxx / anchorForce.I_Sum_X;

                            // The sign cases turn the gradient direction into an angle. When
                            // I_Sum_X equals I_Sum_Y they give the same value as Calc_Theta(Mxx,
                            // Myy); for example, Mxx = Myy = −1 gives atan(−1) + π/2 = π/4 in
                            // both. Unequal inertias move the angle away from that value.
                            if (anchorForce.Myy < 0 && anchorForce.Mxx < 0)
                            {
                                Mnew = Math.Atan(anchorForce.Delta_Stress_Y / anchorForce.Delta_Stress_X) + (Math.PI / 2.0);
                            }
                            else if (anchorForce.Myy > 0 && anchorForce.Mxx > 0)
                            {
                                Mnew = Math.Atan(anchorForce.Delta_Stress_Y / anchorForce.Delta_Stress_X) - (Math.PI / 2.0);
                            }
                            else if (anchorForce.Myy < 0 && anchorForce.Mxx > 0)
                            {
                                Mnew = Math.Atan(anchorForce.Delta_Stress_Y / anchorForce.Delta_Stress_X) + (Math.PI / 2.0);
                            }
                            else if (anchorForce.Myy > 0 && anchorForce.Mxx < 0)
                            {
                                Mnew = Math.Atan(anchorForce.Delta_Stress_Y / anchorForce.Delta_Stress_X) - (Math.PI / 2.0);
                            }
                            else if (anchorForce.Mxx == 0 && anchorForce.Myy > 0)
                            {
                                Mnew = -Math.PI / 2.0;
                            }
                            else if (anchorForce.Mxx == 0 && anchorForce.Myy < 0)
                            {
                                Mnew = Math.PI / 2.0;
                            }
                            else if (anchorForce.Myy == 0 && anchorForce.Mxx > 0)
                            {
                                Mnew = Math.PI;
                            }
                            else if (anchorForce.Myy == 0 && anchorForce.Mxx < 0)
                            {
                                Mnew = 0;
                            }

                            // From here the plate is treated in the frame turned by Mnew, and
                            // anchorForce.Theta is set to Mnew so the later routines use the same
                            // angle.
                            Area_Plate = Calc_Area_Plate(anchorForce.BasePlatePoints, Mnew);
                            anchorForce.B_Coordinates_R = Rotate_Coords_New(anchorForce.BasePlatePoints, Mnew);
                            anchorForce.I_Sum = Moment_Inertia(anchorForce.B_Coordinates_R, Mnew);
                            anchorForce.Theta = Mnew;
                            anchorForce.Moments = new BusinessObjects.CBP.AnchorLocation { PointX = anchorForce.Mxx, PointY = anchorForce.Myy };
                            ObservableCollection<BusinessObjects.CBP.AnchorLocation> MomentCollection = new ObservableCollection<BusinessObjects.CBP.AnchorLocation> { anchorForce.Moments };
                            anchorForce.Moments_R = Rotate_Coords_New(MomentCollection, Mnew).FirstOrDefault();
                            anchorForce.Y_Max = anchorForce.B_Coordinates_R.Max(T => T.PointY);
                            anchorForce.Y_Min = anchorForce.B_Coordinates_R.Min(T => T.PointY);
                            anchorForce.Length = anchorForce.Y_Max - anchorForce.Y_Min;
                            // S_diff1 and S_diff2 are the linear stresses at Y_Max and Y_Min: the
                            // uniform Loading_Pn / Area_Plate plus a bending term that uses the
                            // absolute value of the rotated moment.
                            anchorForce.S_diff1 = (anchorForce.Loading_Pn / Area_Plate) + (Math.Abs(anchorForce.Moments_R.PointX) * anchorForce.Y_Max / anchorForce.I_Sum);
                            anchorForce.S_diff2 = (anchorForce.Loading_Pn / Area_Plate) + (Math.Abs(anchorForce.Moments_R.PointX) * anchorForce.Y_Min / anchorForce.I_Sum); // To check whether there is high compression

                            anchorForce.S_Min = anchorForce.S_diff1 < anchorForce.S_diff2 ? anchorForce.S_diff1 : anchorForce.S_diff2;

                            anchorForce.Concrete_Stress = anchorForce.S_diff1;
                            // Length overwrites the plate depth just stored; it is the distance
                            // from Y_Max to where the linear stress reaches zero. S_diff1 = 10 and
                            // S_diff2 = −5 over a depth of 30 give 10·30/15 = 20. When S_diff1
                            // equals S_diff2, the double division yields Infinity or NaN rather
                            // than throwing.
                            anchorForce.Length = (anchorForce.S_diff1 * (anchorForce.Y_Max - anchorForce.Y_Min)) / (anchorForce.S_diff1 - anchorForce.S_diff2);
                            // If even the smaller stress is non-negative, the whole plate bears.
                            // Loop_07 is tried first with the stresses and depth found here, then
                            // Loop_04 at Mnew.
                            if (anchorForce.S_Min >= 0) // Full Compression
                            {
                                anchorForce.Result_Found = Loop_07(anchorForce, anchorForce.S_diff1, anchorForce.Length, Mnew, Area_Plate, anchorForce.Y_Max, anchorForce.Y_Min);

                                if (!anchorForce.Result_Found)
                                {
                                    anchorForce.Result_Found = Loop_04(anchorForce, Mnew);
                                }
                            }
                            else
                            {
                                // Partial Uplift Case 1 of NDS
                                anchorForce.Result_Found = Loop_08(anchorForce, Mnew, anchorForce.Y_Max, anchorForce.Y_Min);

                                // If Loop_08 at Mnew finds no result, the angle from
                                // Calc_Theta(Mxx, Myy) is rounded down to a quarter turn as in the
                                // negative-load branch and Loop_09 runs. Result_Found is not
                                // updated by that call.
                                if (!anchorForce.Result_Found)
                                {
                                    //Partial Uplift Case 2 of NDS
                                    Theta_Calc = Calc_Theta(anchorForce.Mxx, anchorForce.Myy);
                                    if (Theta_Calc < 0)
                                    {
                                        Theta_Calc = Theta_Calc + (2 * Math.PI);
                                    }
                                    if (Theta_Calc >= 0 && Theta_Calc < Math.PI / 2.0)
                                    {
                                        Theta_New = 0;
                                    }
                                    else if (Theta_Calc >= Math.PI / 2.0 && Theta_Calc < Math.PI)
                                    {
                                        Theta_New = Math.PI / 2.0;
                                    }
                                    else if (Theta_Calc >= Math.PI && Theta_Calc < (3 * Math.PI / 2.0))
                                    {
                                        Theta_New = Math.PI;
                                    }
                                    else if (Theta_Calc >= (3 * Math.PI / 2.0) && Theta_Calc < (2 * Math.PI))
                                    {
                                        Theta_New = 3 * Math.PI / 2.0;
                                    }

                                    Loop_09(Theta_New, anchorForce);
                                }
                            }
                        }
                    }
                }
                // Every branch returns the same object it was given, modified in place.
                return anchorForce;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and the caller gets anchorForce with
                // whatever fields were set before the failure. Nothing but the log entry marks the
                // failure.
                Log.WriteLog("Error While Calculating Anchor_Forces_N_New()", LogType.Error, ex);
                return anchorForce;
            }
        }

        /// <summary>
        /// Returns angle from coords.
        /// </summary>
        /// <param name="mxxInitial"></param>
        /// <param name="myyInitial"></param>
        /// <returns></returns>
        private double Calc_Theta(double mxxInitial, double myyInitial)
        {
            // Returns the quadrant-aware angle of the vector (−mxxInitial, −myyInitial), with
            // results in (−π, π]. Example: mxxInitial = myyInitial = 1 falls in the both-positive
            // case and gives π/4 − π = −3π/4.
            double Theta = 0.0; // radians
            // Zero moments give 0, and any input that matches no case, such as NaN, also leaves 0.
            if (mxxInitial == 0 && myyInitial == 0)
            {
                Theta = 0;
            }
            else if (myyInitial < 0 && mxxInitial < 0)
            {
                // With both moments negative the ratio is positive, so the angle lies in (0, π/2).
                Theta = Math.Atan((myyInitial / mxxInitial));
                //atan gives radians       %(((atan(Myy/Mxx))*180))/pi;  can be negative curve clockwise choice
            }
            else if (myyInitial > 0 && mxxInitial > 0)
            {
                // With both moments positive, atan of the positive ratio minus π gives a value in
                // (−π, −π/2).
                Theta = Math.Atan((myyInitial / mxxInitial)) - Math.PI;
                // atan gives radians curve clockwise %(((atan(myyInitial/mxxInitial))*180)/pi) - 180;
            }
            else if (myyInitial < 0 && mxxInitial > 0)
            {
                // A negative ratio's atan plus π gives a value in (π/2, π).
                Theta = Math.Atan((myyInitial / mxxInitial)) + Math.PI;
                // atan gives radians  curve clcokwise%(((atan(myyInitial/mxxInitial))*180)/pi) + 180;
            }
            else if (myyInitial > 0 && mxxInitial < 0)
            {
                // A negative ratio's atan alone gives a value in (−π/2, 0).
                Theta = Math.Atan((myyInitial / mxxInitial));
                //atan radians clockwise curve  %(((atan(myyInitial/mxxInitial))*180)/pi);
            }
            else if (mxxInitial == 0 && myyInitial > 0)
            {
                // The axis cases fill the boundaries between the four ranges, so the result is
                // continuous across each quadrant edge except for the jump between −π and π.
                Theta = -Math.PI / 2.0;
                // - 90; - degrees
            }
            else if (mxxInitial == 0 && myyInitial < 0)
            {
                Theta = Math.PI / 2.0; // 90  deg
            }
            else if (myyInitial == 0 && mxxInitial > 0)
            {
                Theta = Math.PI; // 180 deg
            }
            else if (myyInitial == 0 && mxxInitial < 0)
            {
                Theta = 0;
            }

            return Theta;
        }
    }
}
