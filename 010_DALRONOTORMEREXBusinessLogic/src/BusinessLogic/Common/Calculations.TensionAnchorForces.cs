/*
 * Works out per-anchor tension for a base plate under the axial load Nuz and the moments Mux and
 * Muy, writing every intermediate and result onto the AnchorForce object that was passed in and
 * handing that same object back. The load is negated into Loading_Pn and the moments are shifted
 * by the profile eccentricities. The method then takes one path: a single anchor, no load at all,
 * uniform compression, a stand-off plate, net tension, or moments with zero or compressive axial
 * load. The general paths rotate coordinates by an angle from Theta_Angle and hand over to the
 * Looper helpers, which read the fields set here. Any exception is logged and the partly filled
 * object is returned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP;
using DALRONO.TORMEREX.Logging;
namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common
{
    public partial class CommonCalculations
    {
        /// <summary>
        /// Mutates and returns its argument rather than building a new result, so callers that keep
        /// the reference see the same values either way.
        /// </summary>
        public AnchorForce Anchor_Forces_N(AnchorForce anchorForce)
        {
            try
            {
                // Reset first so a reused object never carries a previous call's output; only the
                // uniform-compression branch fills it here, the others leave it to the helpers.
                anchorForce.OUTPUT = new Output();
                // Sign flip: the branches below treat positive Loading_Pn as compression, e.g. the
                // uniform branch reports ResultingCompressionForce = -Loading_Pn, which equals
                // Nuz.
                anchorForce.Loading_Pn = -anchorForce.Nuz;
                // Moments are moved by the load times its eccentricity, with opposite signs for
                // the two axes; e.g. Mux = 5, Nuz = 10, Prof_e_Y = 2 gives Mxx = 25.
                anchorForce.Mxx = anchorForce.Mux + (anchorForce.Nuz * anchorForce.Prof_e_Y);
                anchorForce.Myy = anchorForce.Muy - (anchorForce.Nuz * anchorForce.Prof_e_X);
                // Fixed value used as the divisor for Youngs and for the reported compression
                // strain.
                anchorForce.Econc = 4351200;

                // Set before any branching, so every path and helper sees the same ratio.
                anchorForce.Youngs = 29000000 / anchorForce.Econc;

                // A fresh list on each call; in this method only the single-anchor path adds an
                // entry.
                anchorForce.Tension_N = new List<double>();
                // One anchor takes the whole Nuz whatever the moments are, and the early return
                // skips all geometry, so BasePlatePoints is never read on this path.
                if (anchorForce.AnchorLocations.Count == 1)
                {
                    anchorForce.Tension_N.Add(0);
                    // The list ends with exactly one entry equal to Nuz, which also goes onto the
                    // anchor itself; Nuz is used here, not the negated Loading_Pn.
                    anchorForce.Tension_N[0] = anchorForce.Nuz;
                    anchorForce.AnchorLocations[0].Tensions_N = anchorForce.Nuz;
                    return anchorForce;
                }
                else
                {
                    // Exact double comparisons: a tiny nonzero moment left over from the
                    // eccentricity shift sends the call down a moment branch instead.
                    if ((anchorForce.Loading_Pn == 0) && (anchorForce.Mxx == 0) && (anchorForce.Myy == 0))
                    {
                        foreach (var anchorLocation in anchorForce.AnchorLocations)
                        {
                            anchorLocation.Tensions_N = 0;
                        }
                     
                    }
                    else
                    if ((anchorForce.Loading_Pn > 0) && (anchorForce.Mxx == 0) && (anchorForce.Myy == 0))
                    {
                        // Compression with no moment spreads evenly over the plate; e.g.
                        // Loading_Pn = 100 over B_Area = 50 gives stress 2 and strain 2 / Econc *
                        // 1000, and every anchor gets zero tension.
                        anchorForce.B_Area = Area_Calculator(anchorForce.BasePlatePoints);
                        anchorForce.Concrete_Stress = anchorForce.Loading_Pn / anchorForce.B_Area;
                        foreach (var anchorLocation in anchorForce.AnchorLocations)
                        {
                            anchorLocation.Tensions_N = 0;
                        } 
                        anchorForce.OUTPUT=new Output()
                        {
                            MaxConcreteCompressionStrain = (anchorForce.Concrete_Stress / anchorForce.Econc) * 1000,
                            MaxConcreteCompressionStress = anchorForce.Concrete_Stress,
                            ResultingTensionForce = 0,
                            ResultingCompressionForce = -anchorForce.Loading_Pn
                        };
                    }
                    else
                    if (anchorForce.IsStandOff == true)
                    {
                        // Checked before the sign of Loading_Pn, so a stand-off plate always takes
                        // this path whenever the two branches above did not match, even under
                        // compression. This is the plain anchor centroid in unrotated coordinates.
                        anchorForce.Xbar = Convert.ToDouble(anchorForce.AnchorLocations.Sum(a => a.PointX)) / (Convert.ToDouble(anchorForce.AnchorLocations.Count()));
                        anchorForce.Ybar = Convert.ToDouble(anchorForce.AnchorLocations.Sum(a => a.PointY)) / (Convert.ToDouble(anchorForce.AnchorLocations.Count()));

                        // Moments carried to the anchor centroid; they only set the rotation
                        // angle, since the moment vector rotated below starts again from Mxx and
                        // Myy.
                        anchorForce.MxxInitial = anchorForce.Mxx + (anchorForce.Loading_Pn * anchorForce.Ybar);
                        anchorForce.MyyInitial = anchorForce.Myy - (anchorForce.Loading_Pn * anchorForce.Xbar);

                        anchorForce.Theta = Theta_Angle(anchorForce.MxxInitial, anchorForce.MyyInitial);
                        
                        anchorForce.A_Coordinates_R = Rotate_Coords(anchorForce.AnchorLocations, anchorForce.Theta);
                        // Centroid recomputed in the rotated frame; these are the lever arms for
                        // the load terms added to the rotated moments.
                        anchorForce.Xbar = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointX)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());
                        anchorForce.Ybar = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointY)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());

                        // X_Inertia packs both results into its first element, with Ix in PointX
                        // and Iy in PointY.
                        anchorForce.Arr_Ixy = X_Inertia(anchorForce.A_Coordinates_R, anchorForce.Xbar, anchorForce.Ybar);
                        anchorForce.Ix = anchorForce.Arr_Ixy[0].PointX;
                        anchorForce.Iy = anchorForce.Arr_Ixy[0].PointY;

                        // Extreme rotated y of the anchors; T_Max and T_Min are evaluated at these
                        // two fibres.
                        anchorForce.Y_Max = anchorForce.A_Coordinates_R.Max(T => T.PointY);
                        anchorForce.Y_Min = anchorForce.A_Coordinates_R.Min(T => T.PointY);

                        // The moment pair is stored as a point so Rotate_Coords can turn it by the
                        // same Theta as the anchor coordinates.
                        anchorForce.Moments = new AnchorLocation
                        {
                            PointX = anchorForce.Mxx,
                            PointY = anchorForce.Myy,
                        };
                        ObservableCollection<AnchorLocation> anchorLocationObservableCollection = new ObservableCollection<AnchorLocation> { anchorForce.Moments };

                        // The collection holds one element, so this takes the rotated moment
                        // vector.
                        anchorForce.Moments_R = Rotate_Coords(anchorLocationObservableCollection, anchorForce.Theta).FirstOrDefault();

                        anchorForce.Moments_R.PointX = anchorForce.Moments_R.PointX + anchorForce.Loading_Pn * anchorForce.Ybar;
                        anchorForce.Moments_R.PointY = anchorForce.Moments_R.PointY - anchorForce.Loading_Pn * anchorForce.Xbar;

                        // Zero inertia, e.g. anchors that all share a rotated y, gives a zero
                        // gradient instead of a division by zero.
                        if (anchorForce.Ix == 0)
                            anchorForce.F_inc1 = 0;
                        else
                            anchorForce.F_inc1 = anchorForce.Moments_R.PointX / anchorForce.Ix;

                        if (anchorForce.Iy == 0)
                            anchorForce.F_inc2 = 0;
                        else
                            anchorForce.F_inc2 = anchorForce.Moments_R.PointY / anchorForce.Iy;

                        // Linear split: an even share of the load minus gradient times y. E.g.
                        // Loading_Pn = -40 with 4 anchors, F_inc1 = 2 and Y_Max = 3 gives 10 - 6 =
                        // 4; Y_Min = -3 gives 16. This path divides by NumberOfAnchors, whereas
                        // the tension path below divides by the list count.
                        anchorForce.T_Max = (-anchorForce.Loading_Pn) / anchorForce.NumberOfAnchors - anchorForce.F_inc1 * anchorForce.Y_Max;
                        anchorForce.T_Min = (-anchorForce.Loading_Pn) / anchorForce.NumberOfAnchors - anchorForce.F_inc1 * anchorForce.Y_Min;

                        // Looper_1 takes the plate from here using the fields set above; its
                        // result is not checked.
                        Looper_1(anchorForce, anchorForce.Theta, anchorForce.T_Max, anchorForce.T_Min);
                        return anchorForce;
                    }
                    else
                    if (anchorForce.Loading_Pn < 0)
                    {
                        // Stored on the object because Looper_2 and Looper_346 read them from
                        // there rather than as arguments.
                        anchorForce.EPS = 0.0001;
                        anchorForce.Tolerance = 0.1;
                        anchorForce.Result_Found = false;

                        anchorForce.Xbar = Convert.ToDouble(anchorForce.AnchorLocations.Sum(a => a.PointX)) / (Convert.ToDouble(anchorForce.AnchorLocations.Count()));
                        anchorForce.Ybar = Convert.ToDouble(anchorForce.AnchorLocations.Sum(a => a.PointY)) / (Convert.ToDouble(anchorForce.AnchorLocations.Count()));

                        anchorForce.MxxInitial = anchorForce.Mxx + (anchorForce.Loading_Pn * anchorForce.Ybar);
                        anchorForce.MyyInitial = anchorForce.Myy - (anchorForce.Loading_Pn * anchorForce.Xbar);

                        anchorForce.Theta = Theta_Angle(anchorForce.MxxInitial, anchorForce.MyyInitial);
                        anchorForce.A_Coordinates_R = Rotate_Coords(anchorForce.AnchorLocations, anchorForce.Theta);
                        // The plate corners are rotated now as well, even though only the fallback
                        // after Looper_2 reads plate geometry, and it rotates them again.
                        anchorForce.B_Coordinates_R = Rotate_Coords(anchorForce.BasePlatePoints, anchorForce.Theta);

                        anchorForce.Xbar = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointX)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());
                        anchorForce.Ybar = Convert.ToDouble(anchorForce.A_Coordinates_R.Sum(a => a.PointY)) / Convert.ToDouble(anchorForce.A_Coordinates_R.Count());

                        anchorForce.Arr_Ixy = X_Inertia(anchorForce.A_Coordinates_R, anchorForce.Xbar, anchorForce.Ybar);
                        anchorForce.Ix = anchorForce.Arr_Ixy[0].PointX;
                        anchorForce.Iy = anchorForce.Arr_Ixy[0].PointY;

                        anchorForce.Y_Max = anchorForce.A_Coordinates_R.Max(T => T.PointY);
                        anchorForce.Y_Min = anchorForce.A_Coordinates_R.Min(T => T.PointY);

                        anchorForce.Moments = new AnchorLocation
                        {
                            PointX = anchorForce.Mxx,
                            PointY = anchorForce.Myy,
                        };
                        ObservableCollection<AnchorLocation> anchorLocationObservableCollection = new ObservableCollection<AnchorLocation> { anchorForce.Moments };

                        anchorForce.Moments_R = Rotate_Coords(anchorLocationObservableCollection, anchorForce.Theta).FirstOrDefault();

                        anchorForce.Moments_R.PointX = anchorForce.Moments_R.PointX + anchorForce.Loading_Pn * anchorForce.Ybar;
                        anchorForce.Moments_R.PointY = anchorForce.Moments_R.PointY - anchorForce.Loading_Pn * anchorForce.Xbar;

                        if (anchorForce.Ix == 0)
                            anchorForce.F_inc1 = 0;
                        else
                            anchorForce.F_inc1 = anchorForce.Moments_R.PointX / anchorForce.Ix;

                        if (anchorForce.Iy == 0)
                            anchorForce.F_inc2 = 0;
                        else
                            anchorForce.F_inc2 = anchorForce.Moments_R.PointY / anchorForce.Iy;

                        // Same linear split as the stand-off path, using the anchor list count as
                        // the divisor.
                        anchorForce.T_Max = (-anchorForce.Loading_Pn) / Convert.ToDouble(anchorForce.AnchorLocations.Count) - anchorForce.F_inc1 * anchorForce.Y_Max;
                        anchorForce.T_Min = (-anchorForce.Loading_Pn) / Convert.ToDouble(anchorForce.AnchorLocations.Count) - anchorForce.F_inc1 * anchorForce.Y_Min;

                        // A negative minimum is moved up to 1 and the difference taken off the
                        // maximum; e.g. T_Max = 10 and T_Min = -2 become 7 and 1. These are only
                        // starting values for Looper_2.
                        if (anchorForce.T_Min < 0)
                        {
                            anchorForce.T_Max = anchorForce.T_Max + anchorForce.T_Min - 1;
                            anchorForce.T_Min = 1;
                        }
                        // Smaller of the two adjusted values, passed to Looper_2 as its own
                        // argument.
                        anchorForce.T_Minimum = anchorForce.T_Max < anchorForce.T_Min ? anchorForce.T_Max : anchorForce.T_Min;

                        // Looper_2 reports whether it reached a result; when it does, the fallback
                        // below is skipped.
                        anchorForce.Result_Found = Looper_2(anchorForce, anchorForce.Theta, anchorForce.T_Minimum, anchorForce.T_Max, anchorForce.T_Min);

                        if (anchorForce.Result_Found)
                            return anchorForce;
                        // Fallback: the angle now comes from Mxx and Myy without the load
                        // transfer, and the plate depth along the rotated y goes to Looper_346.
                        anchorForce.Theta = Theta_Angle(anchorForce.Mxx, anchorForce.Myy);
                        anchorForce.B_Coordinates_R = Rotate_Coords(anchorForce.BasePlatePoints, anchorForce.Theta);
                        anchorForce.Y_Max = anchorForce.B_Coordinates_R.Max(T => T.PointY);
                        anchorForce.Y_Min = anchorForce.B_Coordinates_R.Min(T => T.PointY);
                        anchorForce.Y_Length = anchorForce.Y_Max - anchorForce.Y_Min;

                        Looper_346(anchorForce, anchorForce.Theta, anchorForce.Y_Length);

                    }
                    else
                    if (anchorForce.Loading_Pn == 0)
                    {
                        // Always true here, because zero load with both moments zero was caught by
                        // the first branch.
                        if (anchorForce.Mxx != 0 || anchorForce.Myy != 0)
                        {
                            // The angle comes straight from the moments, since there is no axial
                            // load to transfer.
                            anchorForce.Theta = Theta_Angle(anchorForce.Mxx, anchorForce.Myy);
                            anchorForce.A_Coordinates_R = Rotate_Coords(anchorForce.AnchorLocations, anchorForce.Theta);
                            anchorForce.B_Coordinates_R = Rotate_Coords(anchorForce.BasePlatePoints, anchorForce.Theta);

                            anchorForce.Y_Max = anchorForce.B_Coordinates_R.Max(T => T.PointY);
                            anchorForce.Y_Min = anchorForce.B_Coordinates_R.Min(T => T.PointY);
                            anchorForce.Y_Length = anchorForce.Y_Max - anchorForce.Y_Min;

                            Looper_346(anchorForce, anchorForce.Theta, anchorForce.Y_Length);

                        }
                    }
                    else
                    if (anchorForce.Loading_Pn > 0)
                    {
                        // Always true here, since positive load with both moments zero went to the
                        // uniform-compression branch.
                        if (anchorForce.Mxx != 0 || anchorForce.Myy != 0)
                        {
                            // Plate inertia in the unrotated frame and in the frame turned a
                            // quarter turn; these set the stress gradients that choose the angle.
                            anchorForce.Theta_x = 0;
                            anchorForce.B_Coordinates_Rx = Rotate_Coords(anchorForce.BasePlatePoints, anchorForce.Theta_x);
                            anchorForce.I_Sum_X = Moment_Inertia(anchorForce.B_Coordinates_Rx);
                            anchorForce.Theta_Y = Convert.ToDouble(Math.PI / 2);
                            anchorForce.B_Coordinates_Ry = Rotate_Coords(anchorForce.BasePlatePoints, anchorForce.Theta_Y);
                            anchorForce.I_Sum_Y = Moment_Inertia(anchorForce.B_Coordinates_Ry);

                            // Stress change per unit length along each axis; Mxx enters with a
                            // negative sign.
                            anchorForce.Delta_Stress_X = anchorForce.Myy / anchorForce.I_Sum_Y;
                            anchorForce.Delta_Stress_Y = -anchorForce.Mxx / anchorForce.I_Sum_X;

                            // The angle depends on the signs of both moments; the eight cases
                            // together cover every combination with at least one nonzero moment.
                            // E.g. Mxx = 0 with Myy > 0 gives -π/2, and Myy = 0 with Mxx < 0 gives
                            // 0.
                            if (anchorForce.Myy < 0 && anchorForce.Mxx < 0)
                                anchorForce.Theta = Math.Atan(anchorForce.Delta_Stress_Y / anchorForce.Delta_Stress_X) + Math.PI / 2;
                            else
                                if (anchorForce.Myy > 0 && anchorForce.Mxx > 0)
                                anchorForce.Theta = Math.Atan(anchorForce.Delta_Stress_Y / anchorForce.Delta_Stress_X) - Math.PI / 2;
                            else
                                if (anchorForce.Myy < 0 && anchorForce.Mxx > 0)
                                anchorForce.Theta = Math.Atan(anchorForce.Delta_Stress_Y / anchorForce.Delta_Stress_X) + Math.PI / 2;
                            else
                                if (anchorForce.Myy > 0 && anchorForce.Mxx < 0)
                                anchorForce.Theta = Math.Atan(anchorForce.Delta_Stress_Y / anchorForce.Delta_Stress_X) - Math.PI / 2;
                            else
                                if (anchorForce.Mxx == 0 && anchorForce.Myy > 0)
                                anchorForce.Theta = -Math.PI / 2;
                            else
                                if (anchorForce.Mxx == 0 && anchorForce.Myy < 0)
                                anchorForce.Theta = Math.PI / 2;
                            else
                                if (anchorForce.Myy == 0 && anchorForce.Mxx > 0)
                                anchorForce.Theta = Math.PI;
                            else
                                if (anchorForce.Myy == 0 && anchorForce.Mxx < 0)
                                anchorForce.Theta = 0;

                            // Uniform part of the plate stress, before the bending terms are
                            // added.
                            anchorForce.B_Area = Area_Calculator(anchorForce.BasePlatePoints);
                            anchorForce.Concrete_Stress = anchorForce.Loading_Pn / anchorForce.B_Area;
                            anchorForce.Moments = new AnchorLocation
                            {
                                PointX = anchorForce.Mxx,
                                PointY = anchorForce.Myy,
                            };
                            ObservableCollection<AnchorLocation> anchorLocationObservableCollection = new ObservableCollection<AnchorLocation> { anchorForce.Moments };
                            // Only the PointX component of the rotated moment is used below, and
                            // only as a magnitude.
                            anchorForce.Moments_R = Rotate_Coords(anchorLocationObservableCollection, anchorForce.Theta).FirstOrDefault();

                            anchorForce.B_Coordinates_R = Rotate_Coords(anchorForce.BasePlatePoints, anchorForce.Theta);
                            anchorForce.Y_Max = anchorForce.B_Coordinates_R.Max(T => T.PointY);
                            anchorForce.Y_Min = anchorForce.B_Coordinates_R.Min(T => T.PointY);

                            // Inertia of the plate about the rotated axis, the divisor of both
                            // bending terms.
                            anchorForce.I_Sum = Moment_Inertia(anchorForce.B_Coordinates_R);
                            anchorForce.A_Coordinates_R = Rotate_Coords(anchorForce.AnchorLocations, anchorForce.Theta);
                            // Extreme rotated anchor positions are stored on the object; this
                            // method does not read them again.
                            anchorForce.Anc_Plus = anchorForce.A_Coordinates_R.Max(T => T.PointY);
                            anchorForce.Anc_Minus = anchorForce.A_Coordinates_R.Min(T => T.PointY);

                            // Edge stresses are the uniform stress plus |M|·y/I at each extreme
                            // fibre. E.g. stress 2, |M| = 60, I = 90 with y = 3 and -3 gives
                            // S_diff1 = 4 and S_diff2 = 0.
                            anchorForce.S_diff1 = anchorForce.Concrete_Stress + Math.Abs(anchorForce.Moments_R.PointX) * anchorForce.Y_Max / anchorForce.I_Sum;
                            anchorForce.S_diff2 = anchorForce.Concrete_Stress + Math.Abs(anchorForce.Moments_R.PointX) * anchorForce.Y_Min / anchorForce.I_Sum;

                            anchorForce.S_Min = anchorForce.S_diff1 < anchorForce.S_diff2 ? anchorForce.S_diff1 : anchorForce.S_diff2;
                            anchorForce.s_ci_check = anchorForce.S_diff1;
                            anchorForce.B_Length = anchorForce.Y_Max - anchorForce.Y_Min;
                            // Distance from the Y_Max edge to the point where the linear stress
                            // reaches zero; with the numbers above, 4 · 6 / (4 - 0) = 6, the full
                            // plate depth.
                            anchorForce.Length = anchorForce.S_diff1 * anchorForce.B_Length / (anchorForce.S_diff1 - anchorForce.S_diff2);

                            // No negative edge stress means the whole plate is in compression and
                            // Looper_5 handles it; otherwise the angle is rebuilt and the
                            // partial-contact search goes to Looper_346.
                            if (anchorForce.S_Min >= 0)
                            {
                                anchorForce.EPS = 0.0001;
                                anchorForce.Tolerance = 1;
                                anchorForce.Result_Found = false;

                                Looper_5(anchorForce);
                            }
                            else
                            {
                                anchorForce.Theta = Theta_Angle(anchorForce.Mxx, anchorForce.Myy);
                                anchorForce.B_Coordinates_R = Rotate_Coords(anchorForce.BasePlatePoints, anchorForce.Theta);
                                anchorForce.Y_Max = anchorForce.B_Coordinates_R.Max(T => T.PointY);
                                anchorForce.Y_Min = anchorForce.B_Coordinates_R.Min(T => T.PointY);

                                anchorForce.Y_Length = anchorForce.Y_Max - anchorForce.Y_Min;
                                Looper_346(anchorForce, anchorForce.Theta, anchorForce.Y_Length);

                            }
                        }
                    }
                    
                }
                // Reached by every branch that does not return early, including the zero-load and
                // uniform-compression cases.
                return anchorForce;

            }
            catch (Exception e)
            {
                // Failures are logged as fatal rather than rethrown, so the caller receives the
                // object with whatever fields were set before the exception and cannot tell
                // failure from the return value alone.
                Log.WriteLog("Error While Calculating AnchorForce. CalculateAnchorForces()", LogType.Fatal, e);
                return anchorForce;
            }
        }
    }
}
