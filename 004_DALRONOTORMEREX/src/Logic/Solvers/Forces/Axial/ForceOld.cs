/*
 * Resolves an axial force and two moments, given at a loading coordinate, into per-anchor tension,
 * a concrete bearing resultant, and peak concrete stress and strain for a group of anchors with an
 * optional fixture outline. The constructor runs ResolveN. ResolveN copies the model into a
 * Temporary scratch object in inches and pounds-force and moves the moments to the origin. It then
 * uses CheckComputable to decide whether the geometry can carry the load, and picks a case from
 * the signs of Nzz, Mxx and Myy. Each case searches for an angle, a peak value and a depth at
 * which the residuals of OnlyTension, OnlyCompression or SumForces fall within Tolerance. The
 * searches use Newton steps with finite-difference Jacobians, seeded grids and their own timeouts.
 * A case that fails leaves IsResolved false, so a fallback case runs on the same Temporary, and
 * ResolveN finally copies flags, forces, stress, strain and the per-anchor Nz values into a fresh
 * Result.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

using UnitsNet;
using DALRONO.TORMEREX.BusinessLogic.Utility;
using DALRONO.TORMEREX.MasonryLogic.ForceRes;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.Logic.Solvers.Forces.Axial
{
    /// <summary>
    /// Each instance resolves its model once, in the constructor. ResolveN is public and can run
    /// again, and each run replaces Result with a new object. Design is read by ResolveN,
    /// CheckComputable and Case 2A, which writes per-anchor points keyed by the model's anchor
    /// coordinates.
    /// </summary>
    public class ForceOld

    {

        //-----------------------------
        // Properties
        //-----------------------------

        private readonly ModelForcesAxial Design;

        // Result of resolving forces



        public ResultForcesAxial Result { get; private set; } = new ResultForcesAxial();

        //-----------------------------
        // Constructor(s)
        //-----------------------------

        public ForceOld(ModelForcesAxial model)
        {
            // Store a reference copy to the original model

            Design = model;

            // And resolve

            ResolveN();

        }

        //-----------------------------
        // Other Methods
        //-----------------------------

        // Check whether the coordinates are multi-row, for either the x-axis or the y-axis

        private static bool IsMultiRow(List<PointXY> Coords, Axis XY)
        {
            // Compares every point with the first one, so the list must hold at least one point.
            // For (0,0),(0,5) the X test finds no differing X and returns false, while the Y test
            // returns true at the second point. Comparisons are exact, so 1.0 and 1.0000001 count
            // as two rows.
            double xo = Coords[0].X;
            double yo = Coords[0].Y;

            foreach (PointXY point in Coords)
            {
                if (XY == Axis.X)
                {
                    if (xo != point.X) return true;
                }
                // ReSharper disable once RedundantIfElseBlock
                else if (XY == Axis.Y)
                {
                    if (yo != point.Y) return true;
                }
            }
            // Reached when every point shares the first point's coordinate on the chosen axis, or
            // when XY is neither Axis.X nor Axis.Y.
            return false;
        }

        //-----------------------------
        // Core Algorithm
        //-----------------------------

        // Resolve the anchor forces

        public void ResolveN()
        {
            // A fresh Result means a repeated call never mixes force points or tension points from
            // an earlier run with the new ones.
            Result = new ResultForcesAxial();

            // Create a temporary object with all the variables that
            // we need to pass around during the calculations

            // The object is nested inside the class, as the class is inherently
            // associated with the temporary object anyway

            Temporary temporary = new Temporary();

            // Convert to key points from the model

            temporary.ACoordinates = new List<PointXY>();

            // Anchors are copied in model order. This order is the index order of Nz, of the slot
            // lists and of every per-anchor output written later.
            foreach (var point in Design.AnchorCoordinates)
            {
                // Lengths become plain doubles in inches here, and all later geometry works in
                // these units.
                temporary.ACoordinates.Add(new PointXY(point.X.Inches, point.Y.Inches));
            }

            // ACentroid ... Compute once the coordinates have been setup

            double accx = temporary.ACoordinates != null ? temporary.ACoordinates.Sum(coord => coord.X) / Design.AnchorCoordinates.Count : 0;
            // Both sums are divided by the model's anchor count, which equals ACoordinates.Count
            // because each anchor was copied above. For anchors at (0,0) and (10,4) the centroid
            // is (5,2).
            double accy = temporary.ACoordinates != null ? temporary.ACoordinates.Sum(coord => coord.Y) / Design.AnchorCoordinates.Count : 0;

            temporary.ACentroid = new PointXY(accx, accy);

            // IsMultiRowX

            temporary.IsMultiRowX = IsMultiRow(temporary.ACoordinates, Axis.X);

            // IsMultiRowY

            temporary.IsMultiRowY = IsMultiRow(temporary.ACoordinates, Axis.Y);

            // MemberStrength

            temporary.MemberStrength = Design.StrengthConcrete.PoundsForcePerSquareInch;

            // ACrossAreaN

            temporary.AreaSteelN = Design.AnchorCrossSectionalArea.SquareInches;

            // BCoordinates

            temporary.BCoordinates = new List<PointXY>();

            // Fixture points keep the model's order, so the outline keeps its winding. BArea, the
            // compression integrals and the sign of the Case 4 and Case 5 stresses all depend on
            // that winding.
            foreach (var point in Design.FixtureCoordinates)
            {

                // Points whose X magnitude reaches one light-year or more are dropped. If every
                // point is dropped, BCoordinates stays empty and BHasFixture becomes false.
                if (Math.Abs(point.X.Miles) < Length.FromLightYears(1).Miles)
                {
                    temporary.BCoordinates.Add(new PointXY(point.X.Inches, point.Y.Inches));
                }

            }

            // BHasFixture

            if (temporary.BCoordinates.Count != 0)
            {
                // The fixture enables the bearing cases. CheckComputable uses this flag to reject
                // moments, or several anchors, when there is no fixture.
                temporary.BHasFixture = true;

                // BSlottingX and BSlottingY

                List<bool> SlottingX = new List<bool>();
                List<bool> SlottingY = new List<bool>();

                // Slot flags get one false entry per anchor, so their indices line up with
                // ACoordinates.
                foreach (PointXY point in temporary.ACoordinates)
                {
                    SlottingX.Add(false);
                    SlottingY.Add(false);
                }

                temporary.BSlottingX = SlottingX;
                temporary.BSlottingY = SlottingY;
            }
            else
            {
                // Without a fixture the slot lists are never assigned and stay null.
                temporary.BHasFixture = false;
            }


            // BArea

            temporary.BArea = 0;

            // Signed area from the cross term of each consecutive pair of outline points; only
            // consecutive pairs contribute. For (0,0),(10,0),(10,10),(0,10) the pairs give 0, 50
            // and 50, so BArea is 100. The same square listed clockwise gives -100.
            for (int i = 0; i < temporary.BCoordinates.Count - 1; i++)
            {
                double xi = temporary.BCoordinates[i].X;
                double yi = temporary.BCoordinates[i].Y;
                double xj = temporary.BCoordinates[i + 1].X;
                double yj = temporary.BCoordinates[i + 1].Y;

                // This reads BCoordinates, so filtered sentinel points are left out.
                temporary.BArea += 0.5 * (xi * yj - yi * xj);
            }

            // SqrMemberStrength

            temporary.SqrMemberStrength = Math.Sqrt(temporary.MemberStrength);

            // Setup constant values

            SetConstants(temporary);

            // Set the resolved flag to false initially, config and algorithm will set it true

            temporary.IsResolved = false;

            // Set the Force_N and Force_C's to zero initially

            temporary.Force_N = 0;
            // Force_N must start at zero because Case 2A adds anchor forces to it with +=. Force_C
            // is assigned outright by the cases that compute it.
            temporary.Force_C = 0;

            // Set the list of 'Nz's to empty initially

            temporary.Nz = new List<double>();


            // ADiameter

            temporary.ADiameter = Design.AnchorDiameter.Inches;

            // Nzz

            temporary.Nzz = -Design.Fz.PoundsForce;

            // Mxx

            temporary.Mxx = Math.Round(Design.Mx.PoundForceInches + Design.Fz.PoundsForce * Design.LoadingCoordinate.Y.Inches, 12);

            // Myy

            temporary.Myy = Math.Round(Design.My.PoundForceInches - Design.Fz.PoundsForce * Design.LoadingCoordinate.X.Inches, 12);

            // Set the flag for whether the overall algorithm can work

            temporary.CanResolve = CheckComputable(temporary);

            // Pass the flag to the result

            Result.IsComputable = temporary.CanResolve;


            //-----------------------------------------
            // Algorithm using the temporary object
            //-----------------------------------------

            if (temporary.CanResolve)
            {
                // Carry out an interation of the primary cases


                if (temporary.Nzz == 0 && temporary.Mxx == 0 && temporary.Myy == 0)
                {

                    //-------------
                    // Case 0

                    temporary.IsResolved = true;
                    // No load at all: the state counts as resolved but not non-zero. Nz stays
                    // empty, so every anchor reports 0 below.
                    temporary.IsNonZero = false;
                    // MethodID records which case produced the state. It stays in Temporary and is
                    // not copied into Result here.
                    temporary.MethodID = "Case 0";
                }
                else if (temporary.Nzz < 0)
                {
                    //-------------
                    // Case 2x

                    ComputeCase2A(temporary);
                    // Nzz < 0 means the model's Fz is positive, i.e. net tension in this sign
                    // convention. 2A tries anchors-only tension, and 2B and 2C run only while
                    // IsResolved is false. 2B returns at once when 2A has cleared CanResolve,
                    // because every loop in 2B tests that flag; 2C does not test it.
                    if (!temporary.IsResolved) ComputeCase2B(temporary);
                    // Each of these methods builds its own 10-second token, so a full fall-through
                    // from 2A to 2C can take roughly three such windows.
                    if (!temporary.IsResolved) ComputeCase2C(temporary);
                }

                else
                {
                    // Here Nzz is 0 or positive, or NaN. A pure moment goes to Case 3 with 2C as
                    // fallback, pure compression goes to Case 4, and compression with moment goes
                    // to Case 5.
                    if (temporary.Nzz == 0 && (temporary.Mxx != 0 || temporary.Myy != 0))
                    {
                        //-------------
                        // Case 3a and 3b

                        ComputeCase3(temporary);
                        if (!temporary.IsResolved)
                        {
                            ComputeCase2C(temporary);
                            // The label is written after ComputeCase2C returns, whether or not 2C
                            // found a state.
                            temporary.MethodID = "Case3B (2C)";
                        }
                    }
                    else if (temporary.Nzz > 0 && temporary.Mxx == 0 && temporary.Myy == 0)
                    {
                        //-------------
                        // Case 4

                        ComputeCase4(temporary);
                    }
                    else if (temporary.Nzz > 0 && (temporary.Mxx != 0 || temporary.Myy != 0))
                    {
                        // Nzz > 0, Mxx and/or Myy != 0 
                        //-------------

                        ComputeCase5(temporary);
                    }
                    else
                    {
                        // Reachable only when Nzz is NaN: any other value satisfies one of the
                        // comparisons above, since the Mxx/Myy tests in each branch are
                        // complementary.
                        throw new Exception("Unspecified Force Combination");
                    }
                }

            }
            else
            {
                // If we can't resolve, then set the 'IsResolved' and 'NonZero'

                // flags in temporary to false, passing it as a default to the result

                temporary.IsResolved = false;
                // Result.IsComputable is already set at this point, so these lines only shape the
                // flags copied below.
                temporary.IsNonZero = false;
            }

            // Pass default flag to the result if it is still unset

            if (!temporary.IsResolved)
            {
                // 2A can set IsNonZero and then drop its state, so an unresolved run forces
                // IsNonZero back to false and never reports a non-zero state.
                temporary.IsResolved = false;
                temporary.IsNonZero = false;
            }

            //-----------------------------------------
            // Pass the results in temporary to 'result'
            //-----------------------------------------

            Result.IsResolved = temporary.IsResolved;

            // IsComputable was written before the cases ran, so a CanResolve cleared during a
            // search does not change it.
            Result.IsNonZero = temporary.IsNonZero;

            // Force_N is the anchor-tension total from the case that resolved, or 0 if none did.
            Result.ResultingTensionForce = Force.FromPoundsForce(temporary.Force_N);

            // Force_C is passed on with the sign its case gave it: Pz from Cmax in the bearing
            // searches, or -Nzz in Cases 4 and 5A.
            Result.ResultingCompressionForce = Force.FromPoundsForce(temporary.Force_C);

            // The strain is the stress over E_Concrete times 1000, as set by the cases. Both
            // values stay 0 when no case computed them.
            Result.MaxConcreteStrain = temporary.ConcreteStrain;

            Result.MaxConcreteStress = Pressure.FromPoundsForcePerSquareInch(temporary.ConcreteStress);

            // Output the force in anchor 'i' to the force points (that are managed by the result).

            for (int i = 0; i < Design.AnchorCoordinates.Count; i++)
            {
                // Every model anchor gets an entry. When Nz is shorter than the anchor list, as
                // after Case 0, Case 4 or an unresolved run that leaves it empty, the anchors past
                // its end get 0 lbf.
                Result.ForcePoints.Add(Design.AnchorCoordinates[i],
                    Force.FromPoundsForce(temporary.Nz != null && i >= 0 && i < temporary.Nz.Count ? temporary.Nz[i] : 0));
            }
            // Null the deep references

            // ReSharper disable once RedundantAssignment
            temporary.ACoordinates = null;
            // ReSharper disable once RedundantAssignment
            temporary.BCoordinates = null;

            // Null the scratch area
            // ReSharper disable once RedundantAssignment
            temporary.Force_N = 0;
            // ReSharper disable once RedundantAssignment
            temporary.Force_C = 0;
            // ReSharper disable once RedundantAssignment
            temporary.ConcreteStrain = 0;
            // ReSharper disable once RedundantAssignment
            temporary.ConcreteStress = 0;
        }

        // Utilities used above...

        // Setup constant values

        public void SetConstants(Temporary temporary)
        {
            // Moduli are fixed at 210 GPa for steel and 30 GPa for concrete, about 30.5 million
            // and 4.35 million psi. The unit conversion cancels in the ratio, so ModularRatio is
            // 7.
            temporary.E_Steel = Pressure.FromGigapascals(210).PoundsForcePerSquareInch;
            temporary.E_Concrete = Pressure.FromGigapascals(30).PoundsForcePerSquareInch;
            // ModularRatio turns concrete stress into steel stress in SumForces and Tmax.
            temporary.ModularRatio = temporary.E_Steel / temporary.E_Concrete;
            // Tolerance is the residual limit for the force (lbf) and both moments (lbf·in). EPS
            // is the relative finite-difference step. Both repeat the field initialisers in
            // Temporary.
            temporary.Tolerance = 0.1;
            temporary.EPS = 0.0001;

        }

        // Initial try - Linear Strain and Stress Concrete

        private void ComputeCase2A(Temporary temporary)
        {
            // The token cancels itself 10 s after creation. The loop checks it only between
            // iterations, so an iteration already running finishes first.
            CancellationToken CT = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;

            bool IsResolving = false;

            // Moments are moved from the origin to the anchor centroid before the angle is taken.
            // With Nzz = -1000 and centroid Y = 2, Mxx1 = Mxx - 2000.
            double Mxx1 = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
            double Myy1 = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);

            // The angle comes from the centroid moments. Anchors are rotated by it, and their
            // centroid, inertias and extreme rows are all taken in that rotated frame.
            double Theta = ForcesUtility.ComputeTheta(Mxx1, Myy1);
            List<PointXY> ACoordinates_Rotated = temporary.ACoordinates != null ? ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta) : new List<PointXY>();
            PointXY ACentroid_Rotated = ForcesUtility.ComputeCentroid(ACoordinates_Rotated);
            PointXY Inertia_Rotated = ForcesUtility.ComputeInertias(ACoordinates_Rotated, ACentroid_Rotated);
            Dictionary<string, PointXY> ACoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(ACoordinates_Rotated);
            PointXY Moments_Rotated = ForcesUtility.TranslateMoments(ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, Theta), temporary.Nzz, ACentroid_Rotated);



            // ax is the rotated moment about the rotated centroid divided by the anchors' inertia,
            // i.e. the change in anchor force per unit of rotated Y. A single row has zero inertia
            // and leaves ax at 0.
            double ax = 0;
            if (Inertia_Rotated.X != 0) ax = Moments_Rotated.X / Inertia_Rotated.X;
            // The start splits -Nzz evenly over the anchors and adds the bending term at the two
            // extreme rows. For Nzz = -4000, four anchors and ax = 0, both start at 1000.
            double Try_Stress = -temporary.Nzz / temporary.ACoordinates.Count - ax * ACoordinates_Rotated_Limits["Max"].Y;
            double Try_Length = -temporary.Nzz / temporary.ACoordinates.Count - ax * ACoordinates_Rotated_Limits["Min"].Y;


            // If bending drives one end negative, that end is set to 1 and the deficit moves to
            // the other end, so both start positive. For example, 1500 and -200 become 1299 and 1.
            if (Try_Length < 0)
            {
                Try_Stress = Try_Stress + Try_Length - 1;
                Try_Length = 1;
            }

            // The search starts only when both end values exceed 0.01.
            double MinimumLength = Math.Min(Try_Stress, Try_Length);

            // The loop stops on success, when both ends fall to 0.01 or below, when a singular
            // Jacobian clears CanResolve, after a rejected state sets IsResolving, or on timeout.
            while (MinimumLength > 0.01 && temporary.IsResolved == false && temporary.CanResolve && IsResolving == false && !CT.IsCancellationRequested)
            {
                double[] Data = OnlyTension(Theta, Try_Stress, Try_Length, temporary);
                // Data holds the force residual and the two moment residuals, each the applied
                // value minus what the anchor forces resist.
                double Force_X = Data[0];
                double Moment_X = Data[1];
                double Moment_Y = Data[2];

                if (Math.Abs(Force_X) <= temporary.Tolerance && Math.Abs(Moment_X) <= temporary.Tolerance && Math.Abs(Moment_Y) <= temporary.Tolerance)
                {
                    temporary.IsResolved = true;
                    temporary.IsNonZero = true;
                    temporary.MethodID = "Case 2A";

                    // Geometry is rebuilt with the converged Theta, because the values computed
                    // before the loop used the starting angle.
                    ACoordinates_Rotated = temporary.ACoordinates != null ? ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta) : new List<PointXY>();
                    ACentroid_Rotated = ForcesUtility.ComputeCentroid(ACoordinates_Rotated);


                    // Coordinates are centred on the rotated centroid so the interpolation below
                    // works in the same frame as OnlyTension.
                    List<PointXY> ACoordinates_Translated = ForcesUtility.TranslateCoordinates(ACoordinates_Rotated, ACentroid_Rotated);
                    ACoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(ACoordinates_Translated);

                    // Forces are interpolated along the rotated Y axis: the Max-Y row gets
                    // Try_Length and the Min-Y row gets Try_Stress, as in OnlyTension. When all
                    // anchors sit on one row, each gets Try_Stress.
                    foreach (PointXY Point in ACoordinates_Translated)
                    {
                        double Target;

                        if (ACoordinates_Rotated_Limits["Max"].Y == 0 && ACoordinates_Rotated_Limits["Min"].Y == 0) Target = Try_Stress;
                        else Target = (ACoordinates_Rotated_Limits["Max"].Y - Point.Y) / (ACoordinates_Rotated_Limits["Max"].Y - ACoordinates_Rotated_Limits["Min"].Y) * (Try_Stress - Try_Length) + Try_Length;

                        temporary.Force_N += Target;
                        // Nz is filled in ACoordinates order, which matches the model's anchor
                        // order used in the loop below.
                        temporary.Nz.Add(Target);
                    }


                    // In this class only Case 2A writes TensionPoints. The other cases report
                    // per-anchor forces through Nz and ForcePoints alone.
                    for (int i = 0; i < Design.AnchorCoordinates.Count; i++)
                    {
                        Result.TensionPoints.Add(Design.AnchorCoordinates[i], Force.FromPoundsForce(temporary.Nz[i]));
                    }

                    // A tension-only state has no bearing, so compression, strain and stress are
                    // 0.
                    temporary.Force_C = 0;

                    temporary.ConcreteStrain = 0;

                    temporary.ConcreteStress = 0;

                    // The angle is stored in degrees.
                    temporary.NeutralAxisAngle = Theta * (180 / Math.PI);

                    // These limits come from the rotated anchors, not from the fixture. The slope
                    // below is therefore the change in anchor force per unit length across the
                    // anchor rows.
                    Dictionary<string, PointXY> BCoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(ACoordinates_Rotated);
                    // The fixture outline, rotated by the converged angle.
                    List<PointXY> BCoordinates_Rotated = temporary.BCoordinates != null ? ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta) : new List<PointXY>();
                    Dictionary<string, PointXY> BCoordinates_Rotated_Limits_New = ForcesUtility.ComputeLimits(BCoordinates_Rotated);
                    double Stress_New_Max = 0;
                    double Stress_New_Min = 0;

                    // Without fixture points, both fixture edges default to 0.
                    if (BCoordinates_Rotated.Count != 0)
                    {
                        Stress_New_Max = BCoordinates_Rotated_Limits_New["Max"].Y;
                        Stress_New_Min = BCoordinates_Rotated_Limits_New["Min"].Y;
                    }

                    double Slope_New;
                    // With every anchor on one rotated row, the slope is 0 and both edge values
                    // equal the end forces.
                    if (BCoordinates_Rotated_Limits["Max"].Y == 0 && BCoordinates_Rotated_Limits["Min"].Y == 0) Slope_New = 0;
                    else Slope_New = (Try_Stress - Try_Length) / (BCoordinates_Rotated_Limits["Max"].Y - BCoordinates_Rotated_Limits["Min"].Y);

                    // The anchor-force line is extended to the fixture's extreme edges. For
                    // example, 500 at anchor row 5 and 1500 at row -5 give a slope of 100. A
                    // fixture from -8 to 8 then gives 200 and 1800; both are positive, so the
                    // state is kept.
                    double EndStress_New = Try_Length - Slope_New * (Stress_New_Max - BCoordinates_Rotated_Limits["Max"].Y);
                    double EndLength_New = Try_Stress - Slope_New * (Stress_New_Min - BCoordinates_Rotated_Limits["Min"].Y);

                    if (Math.Min(EndLength_New, EndStress_New) < 0)
                    {
                        // The tension-only state is dropped, so the later cases run.
                        temporary.IsResolved = false;
                        // Entries already added to Result.TensionPoints above stay there.
                        temporary.Nz.Clear();
                        temporary.Force_N = 0;
                        // IsResolving ends this loop and control returns to ResolveN, which goes
                        // on to 2B because IsResolved is false.
                        IsResolving = true;
                    }
                }
                else
                {
                    double Stress_Step = Math.Abs(Try_Stress * temporary.EPS);
                    double Length_Step = Math.Abs(Try_Length * temporary.EPS);
                    // Each step is EPS times its variable's size, so Try_Stress = 1000 gives 0.1.
                    // A Theta of exactly 0 would give no step, so it gets 0.001 rad instead.
                    double Theta_Step = Math.Abs(Theta * temporary.EPS);
                    if (Theta == 0) Theta_Step = 0.001;

                    double[] DataSM1 = OnlyTension(Theta + Theta_Step, Try_Stress, Try_Length, temporary);
                    double[] DataSM2 = OnlyTension(Theta, Try_Stress + Stress_Step, Try_Length, temporary);
                    double[] DataSM3 = OnlyTension(Theta, Try_Stress, Try_Length + Length_Step, temporary);

                    // Each row holds how all three residuals change for one variable, in the order
                    // Theta, Try_Stress, Try_Length. Its transpose is the usual Jacobian with one
                    // row per residual.
                    double[,] OnlyTensionJacobian =
                    {
                        {
                            (DataSM1[0] - Data[0]) / Theta_Step, (DataSM1[1] - Data[1]) / Theta_Step, (DataSM1[2] - Data[2]) / Theta_Step
                        },
                        {
                            (DataSM2[0] - Data[0]) / Stress_Step, (DataSM2[1] - Data[1]) / Stress_Step, (DataSM2[2] - Data[2]) / Stress_Step
                        },
                        {
                            (DataSM3[0] - Data[0]) / Length_Step, (DataSM3[1] - Data[1]) / Length_Step, (DataSM3[2] - Data[2]) / Length_Step
                        }
                    };

                    double[,] OnlyTensionVector = { { Data[0] }, { Data[1] }, { Data[2] } };

                    // A null from Matrix.Inverse is taken as a singular Jacobian. CanResolve is
                    // cleared, which ends this loop and makes 2B and Case 3 return.
                    double[,] OnlyTensionSolution = Matrix.Inverse(Matrix.Transpose(OnlyTensionJacobian));
                    if (OnlyTensionSolution != null)
                    {
                        // Newton step: the inverse Jacobian times the residual vector gives the
                        // corrections for Theta, Try_Stress and Try_Length in that order.
                        double[,] OnlyTensionMultiplication = (Matrix.Product(OnlyTensionSolution, OnlyTensionVector));



                        Theta -= OnlyTensionMultiplication[0, 0];
                        Try_Stress -= OnlyTensionMultiplication[1, 0];
                        Try_Length -= OnlyTensionMultiplication[2, 0];

                        // Recomputed after the step, so the halving loop and the while test see
                        // the new end values.
                        MinimumLength = Math.Min(Try_Stress, Try_Length);

                        // Any overshoot into negative values is undone in halving amounts, up to
                        // 100 times, using the same variables as the Newton step above.
                        for (int j = 1; MinimumLength < 0; j++)
                        {
                            // After j halvings the net step is 1/2^j of the full Newton step: j =
                            // 1 takes back half, and j = 2 takes back another quarter. At the cap,
                            // the last reduced step stands.
                            if (j >= 100) break;

                            Theta += OnlyTensionMultiplication[0, 0] / (Math.Pow(2, j - 1)) - OnlyTensionMultiplication[0, 0] / (Math.Pow(2, j));
                            Try_Stress += OnlyTensionMultiplication[1, 0] / (Math.Pow(2, j - 1)) - OnlyTensionMultiplication[1, 0] / (Math.Pow(2, j));
                            Try_Length += OnlyTensionMultiplication[2, 0] / (Math.Pow(2, j - 1)) - OnlyTensionMultiplication[2, 0] / (Math.Pow(2, j));
                            MinimumLength = Math.Min(Try_Stress, Try_Length);
                        }
                    }
                    else
                    {
                        temporary.CanResolve = false;
                    }
                }
            }
        }


        /// <summary>
        /// Combined tension and bearing search at the starting angle. For each trial peak concrete
        /// stress, stepping by 2% of MemberStrength with no limit but the timeout, it seeds
        /// compression depths from 5% up to the rotated fixture depth. Each seed starts up to 20
        /// Newton steps on SumForces over stress, angle and depth.
        /// </summary>
        private void ComputeCase2B(Temporary temporary)
        {
            CancellationToken CT = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
            // Same centroid transfer and starting angle as 2A.
            double Mxx1 = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
            double Myy1 = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);

            double Theta = ForcesUtility.ComputeTheta(Mxx1, Myy1);

            // Fixture limits are taken once at the starting angle. Theta is shared by all seeds,
            // so a Newton move of the angle carries into every later seed.
            Dictionary<string, PointXY> BCoordinates_Limits = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta));

            double Stress_Length1 = 0;
            while (!temporary.IsResolved && temporary.CanResolve && !CT.IsCancellationRequested)
            {
                // With MemberStrength 4000 psi the trial stresses are 80, 160, 240 psi and so on.
                Stress_Length1 += 0.02 * temporary.MemberStrength;

                // Length_Base is the fixture depth across the rotated axis at the starting angle.
                double Length_Base = BCoordinates_Limits["Max"].Y - BCoordinates_Limits["Min"].Y;
                double Length2 = 0;
                while (!temporary.IsResolved && temporary.CanResolve && Length2 < Length_Base && !CT.IsCancellationRequested)
                {
                    // Depth seeds are 5%, 10% and so on of Length_Base.
                    Length2 += 0.05 * Length_Base;
                    double Length = Length2;
                    double Stress = Stress_Length1;

                    int Iteration = 0;
                    // A seed ends after 20 Newton steps, when Stress reaches 0 or below, or when
                    // Length leaves [0, Length_Base).
                    while (!temporary.IsResolved && temporary.CanResolve && Stress > 0 && Iteration < 20 && Length >= 0 && Length < Length_Base && !CT.IsCancellationRequested)
                    {
                        Iteration += 1;

                        double[] Data = SumForces(Theta, Stress, Length, temporary);

                        if (Math.Abs(Data[0]) <= temporary.Tolerance && Math.Abs(Data[1]) <= temporary.Tolerance && Math.Abs(Data[2]) <= temporary.Tolerance)
                        {
                            temporary.IsResolved = true;
                            temporary.IsNonZero = true;
                            temporary.MethodID = "Case 2B";

                            // On success, anchor tensions come from Tmax and the bearing resultant
                            // from Cmax. Strain is stress over E_Concrete times 1000, so 1000 psi
                            // gives about 0.23.
                            temporary.Nz = Tmax(Theta, Stress, Length, temporary);
                            temporary.Force_C = Cmax(Theta, Stress, Length, temporary);
                            temporary.ConcreteStrain = Stress / temporary.E_Concrete * 1000.0;
                            temporary.ConcreteStress = Stress;
                            // Force_N is the sum of the Tmax values, so it matches Nz.
                            temporary.Force_N = temporary.Nz.Sum(num => num);
                        }
                        else
                        {
                            double Stress_Step = Math.Abs(Stress * temporary.EPS);
                            double Length_Step = Math.Abs(Length * temporary.EPS);
                            double Theta_Step = Math.Abs(Theta * temporary.EPS);
                            if (Theta == 0) Theta_Step = 0.001;

                            double[] DataSM1 = SumForces(Theta, Stress + Stress_Step, Length, temporary);
                            double[] DataSM2 = SumForces(Theta + Theta_Step, Stress, Length, temporary);
                            double[] DataSM3 = SumForces(Theta, Stress, Length + Length_Step, temporary);

                            // Row order here is stress, angle, depth, unlike the angle-first order
                            // in 2A. The updates below follow the same order.
                            double[,] BothTensionCompressionJacobian =
                            {
                                {
                                    (DataSM1[0] - Data[0]) / Stress_Step, (DataSM1[1] - Data[1]) / Stress_Step, (DataSM1[2] - Data[2]) / Stress_Step
                                },
                                {
                                    (DataSM2[0] - Data[0]) / Theta_Step, (DataSM2[1] - Data[1]) / Theta_Step, (DataSM2[2] - Data[2]) / Theta_Step
                                },
                                {
                                    (DataSM3[0] - Data[0]) / Length_Step, (DataSM3[1] - Data[1]) / Length_Step, (DataSM3[2] - Data[2]) / Length_Step
                                },
                            };

                            double[,] BothTensionCompressionVector = { { Data[0] }, { Data[1] }, { Data[2] } };

                            double[,] BothTensionCompressionSolution = Matrix.Inverse(Matrix.Transpose(BothTensionCompressionJacobian));
                            if (BothTensionCompressionSolution != null)
                            {

                                double[,] BothTensionCompressionMultiplication = (Matrix.Product(BothTensionCompressionSolution, BothTensionCompressionVector));

                                Stress -= BothTensionCompressionMultiplication[0, 0];
                                Theta -= BothTensionCompressionMultiplication[1, 0];
                                Length -= BothTensionCompressionMultiplication[2, 0];

                                // A step that makes Stress negative is halved back as in 2A, here
                                // up to 1024 times. Length and Theta are not checked; the while
                                // test ends the seed if Length has left its range.
                                for (int j = 1; Stress < 0; j++)
                                {
                                    if (j >= 1024) break;

                                    Stress += BothTensionCompressionMultiplication[0, 0] / (Math.Pow(2, j - 1)) - BothTensionCompressionMultiplication[0, 0] / (Math.Pow(2, j));
                                    Theta += BothTensionCompressionMultiplication[1, 0] / (Math.Pow(2, j - 1)) - BothTensionCompressionMultiplication[1, 0] / (Math.Pow(2, j));
                                    Length += BothTensionCompressionMultiplication[2, 0] / (Math.Pow(2, j - 1)) - BothTensionCompressionMultiplication[2, 0] / (Math.Pow(2, j));

                                }
                            }
                            else
                            {
                                // A singular Jacobian clears CanResolve, which ends all three
                                // loops of this method.
                                temporary.CanResolve = false;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Broad fallback search. It starts at the quadrant boundary at or below the starting angle
        /// and tries peak stresses from 2% of MemberStrength up to about MemberStrength, each with
        /// depth seeds in 5% steps of the fixture depth. When a stress range is used up, it lowers
        /// the start angle by 0.1 rad. It ends only on success or at its 10-second timeout.
        /// </summary>
        private void ComputeCase2C(Temporary temporary)
        {
            CancellationToken CT = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;
            double Mxx1 = Math.Round(temporary.Mxx + temporary.Nzz * temporary.ACentroid.Y, 12);
            double Myy1 = Math.Round(temporary.Myy - temporary.Nzz * temporary.ACentroid.X, 12);

            // Start angle from the centroid moments, as in 2A and 2B.
            double Theta_Start = ForcesUtility.ComputeTheta(Mxx1, Myy1);

            // A negative angle is shifted up by 2π. An angle that matches none of the ranges below
            // leaves Try_Theta at 0.
            if (Theta_Start < 0) Theta_Start += 2 * Math.PI;

            double Try_Theta = 0;
            // The start is rounded down to a quadrant boundary. For example, 2.0 rad lies in [π/2,
            // π) and gives π/2, while -0.5 rad becomes about 5.78 rad and gives 3π/2.
            if (Theta_Start >= 0 && Theta_Start < Math.PI * 0.5) Try_Theta = 0;
            else if (Theta_Start >= Math.PI * 0.5 && Theta_Start < Math.PI) Try_Theta = Math.PI * 0.5;
            else if (Theta_Start >= Math.PI && Theta_Start < 1.5 * Math.PI) Try_Theta = Math.PI;
            else if (Theta_Start >= 1.5 * Math.PI && Theta_Start < 2 * Math.PI) Try_Theta = 1.5 * Math.PI;

            double Try_Stress = 0;
            int Try_Stress_Count = -1;
            // The angle loop has no exit test of its own and ends only through the break at its
            // bottom.
            while (true)
            {
                Try_Stress_Count += 1;

                // Despite its name, Try_Stress holds the start angle. The first pass uses
                // Try_Theta, and each later pass subtracts another 0.1 rad with no lower bound.
                if (Try_Stress_Count == 0) Try_Stress = Try_Theta;
                else Try_Stress = Try_Theta - 0.1 * Try_Stress_Count;

                // Starting at -2% means the first increment below brings Stress_Length to 0.
                double Stress_Length = -0.02 * temporary.MemberStrength;
                bool NextAngle = false;

                while (true)
                {
                    // Theta is reset to the start angle at each stress level. Newton moves of it
                    // within one level carry over to the following depth seeds.
                    double Theta = Try_Stress;

                    Dictionary<string, PointXY> BCoordinates_Limits = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta));

                    // The fixture depth is taken again for each stress level at this pass's start
                    // angle.
                    double Length_Base = BCoordinates_Limits["Max"].Y - BCoordinates_Limits["Min"].Y;
                    Stress_Length += 0.02 * temporary.MemberStrength;
                    double Length = 0;
                    double Stress = 0;
                    // Once the level reaches MemberStrength, the whole stress range has been tried
                    // at this angle, so the next angle is taken.
                    if (Stress_Length >= temporary.MemberStrength)
                    {
                        NextAngle = true;
                        break;
                    }

                    Stress = Stress_Length;
                    bool NextStress = false;
                    while (!temporary.IsResolved && !CT.IsCancellationRequested)
                    {
                        // The depth loop below runs until Length reaches Length_Base. After it
                        // finishes without success, this test ends the level on the next pass, so
                        // each level tries one Stress: Stress_Length plus 2% of MemberStrength.
                        if (Length >= Length_Base)
                        {
                            NextStress = true;
                            break;
                        }
                        // Stress rises before its first use, so the first level tries 2% of
                        // MemberStrength.
                        Stress += 0.02 * temporary.MemberStrength;
                        double Length_Distance1 = 0;
                        Length = 0;
                        double Length_Distance2 = 0;
                        while (!temporary.IsResolved && Length < Length_Base && !CT.IsCancellationRequested && !NextStress)
                        {
                            Length_Distance2 += 1;
                            // Length_Distance1 stays 0, so the depth seeds are 5%, 10% and so on
                            // of Length_Base.
                            Length = Length_Distance1 + 0.05 * Length_Base * Length_Distance2;
                            double Length_New = Length;
                            double Stress_New = Stress;

                            int LocalCount = 0;
                            // Newton steps for one seed end on success, when Stress_New or
                            // Length_New reaches 0 or below, when NextStress is set, or on
                            // timeout.
                            while (!temporary.IsResolved && Stress_New > 0 && LocalCount < 20 && Length_New > 0 && !CT.IsCancellationRequested && !NextStress)
                            {
                                double[] DataSMLoop = SumForces(Theta, Stress_New, Length_New, temporary);
                                if (Math.Abs(DataSMLoop[0]) <= temporary.Tolerance && Math.Abs(DataSMLoop[1]) <= temporary.Tolerance && Math.Abs(DataSMLoop[2]) <= temporary.Tolerance)
                                {
                                    temporary.IsResolved = true;
                                    temporary.IsNonZero = true;
                                    temporary.MethodID = "Case 2C";
                                    // Same success output as 2B: Tmax tensions, the Cmax
                                    // resultant, and strain from the converged stress.
                                    temporary.Nz = Tmax(Theta, Stress_New, Length_New, temporary);
                                    temporary.Force_C = Cmax(Theta, Stress_New, Length_New, temporary);
                                    temporary.ConcreteStrain = Stress_New / temporary.E_Concrete * 1000.0;
                                    temporary.ConcreteStress = Stress_New;
                                    temporary.Force_N = temporary.Nz.Sum(num => num);
                                }
                                else
                                {
                                    // Finite-difference steps and the stress, angle, depth row
                                    // order follow 2B.
                                    double Stress_Step = Math.Abs(Stress_New * temporary.EPS);
                                    double Length_Step = Math.Abs(Length_New * temporary.EPS);
                                    double Theta_Step = Math.Abs(Theta * temporary.EPS);
                                    if (Theta == 0) Theta_Step = 0.001;

                                    double[] DataSM1 = SumForces(Theta, Stress_New + Stress_Step, Length_New, temporary);

                                    double[] DataSM2 = SumForces(Theta + Theta_Step, Stress_New, Length_New, temporary);

                                    double[] DataSM3 = SumForces(Theta, Stress_New, Length_New + Length_Step, temporary);

                                    double[,] BothTensionCompressionJacobian =
                                    {
                                        {
                                            (DataSM1[0] - DataSMLoop[0]) / Stress_Step, (DataSM1[1] - DataSMLoop[1]) / Stress_Step, (DataSM1[2] - DataSMLoop[2]) / Stress_Step
                                        },
                                        {
                                            (DataSM2[0] - DataSMLoop[0]) / Theta_Step, (DataSM2[1] - DataSMLoop[1]) / Theta_Step, (DataSM2[2] - DataSMLoop[2]) / Theta_Step
                                        },
                                        {
                                            (DataSM3[0] - DataSMLoop[0]) / Length_Step, (DataSM3[1] - DataSMLoop[1]) / Length_Step, (DataSM3[2] - DataSMLoop[2]) / Length_Step
                                        },
                                    };

                                    double[,] BothTensionCompressionVector = { { DataSMLoop[0] }, { DataSMLoop[1] }, { DataSMLoop[2] } };

                                    double[,] BothTensionCompressionSolution = Matrix.Inverse(Matrix.Transpose(BothTensionCompressionJacobian));
                                    // A singular Jacobian clears CanResolve, but 2C does not stop:
                                    // NextStress moves the search on to the next stress level.
                                    if (BothTensionCompressionSolution == null)
                                    {
                                        temporary.CanResolve = false;
                                        NextStress = true;
                                        break;
                                    }
                                    if (BothTensionCompressionSolution != null)
                                    {
                                        double[,] BothTensionCompressionMultiplication = (Matrix.Product(BothTensionCompressionSolution, BothTensionCompressionVector));

                                        // Updates follow the row order stress, angle, depth.
                                        Stress_New -= BothTensionCompressionMultiplication[0, 0];
                                        Theta -= BothTensionCompressionMultiplication[1, 0];
                                        Length_New -= BothTensionCompressionMultiplication[2, 0];

                                        // Backtracking as in 2B. If 1024 halvings still leave
                                        // Stress_New negative, the stress level is abandoned.
                                        for (int j = 1; Stress_New < 0; j++)
                                        {
                                            if (j >= 1024)
                                            {
                                                NextStress = true;
                                                break;
                                            }

                                            Stress_New += BothTensionCompressionMultiplication[0, 0] / (Math.Pow(2, j - 1)) - BothTensionCompressionMultiplication[0, 0] / (Math.Pow(2, j));
                                            Theta += BothTensionCompressionMultiplication[1, 0] / (Math.Pow(2, j - 1)) - BothTensionCompressionMultiplication[1, 0] / (Math.Pow(2, j));
                                            Length_New += BothTensionCompressionMultiplication[2, 0] / (Math.Pow(2, j - 1)) - BothTensionCompressionMultiplication[2, 0] / (Math.Pow(2, j));

                                        }
                                    }

                                }
                            }
                        }
                        if (NextStress) break;
                    }
                    // NextStress restarts the level loop at the next Stress_Length. Arriving here
                    // without it means success or timeout, so both outer loops end.
                    if (NextStress) continue;
                    break;
                }
                // NextAngle means the stress range at this angle is used up. Otherwise the search
                // ended by success or timeout.
                if (NextAngle) continue;
                break;
            }
        }


        // Case 3
        private void ComputeCase3(Temporary temporary)
        {
            // Pure-moment case. A grid of trial peak stresses (2% steps of MemberStrength, bounded
            // only by success, CanResolve or the timeout) and depth seeds (5% steps of the fixture
            // depth) feeds up to 20 Newton steps each on SumForces.
            CancellationToken CT = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;



            // With Nzz = 0, moving the moments to the anchor centroid would change nothing, so the
            // origin moments are used directly.
            double Theta = ForcesUtility.ComputeTheta(temporary.Mxx, temporary.Myy);

            // Fixture limits stay at the starting angle for the whole search.
            Dictionary<string, PointXY> BCoordinates_Limits = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta));

            double Try_Stress = 0;
            while (temporary.IsResolved == false && temporary.CanResolve && !CT.IsCancellationRequested)
            {
                Try_Stress += 0.02 * temporary.MemberStrength;

                double Length_Base = BCoordinates_Limits["Max"].Y - BCoordinates_Limits["Min"].Y;

                double Try_Length = 0;
                int LengthCounter = 0;
                // Try_Length is rebuilt from LengthCounter at the top of each pass, so a Newton
                // change to it lasts only for the current seed. Theta changes carry over to every
                // later seed.
                while (temporary.IsResolved == false && temporary.CanResolve && Try_Length < Length_Base && !CT.IsCancellationRequested)
                {
                    LengthCounter += 1;
                    Try_Length = 0.05 * Length_Base * LengthCounter;

                    int InnerCounter = 0;
                    double Try_Stress2 = Try_Stress;

                    while (temporary.IsResolved == false && temporary.CanResolve && Try_Stress2 > 0 && Try_Length >= 0 && InnerCounter < 20 && !CT.IsCancellationRequested)
                    {
                        InnerCounter += 1;

                        double[] Data = SumForces(Theta, Try_Stress2, Try_Length, temporary);

                        // This case compares strictly against Tolerance, where 2B and 2C also
                        // accept residuals equal to it.
                        if (Math.Abs(Data[0]) < temporary.Tolerance && Math.Abs(Data[1]) < temporary.Tolerance && Math.Abs(Data[2]) < temporary.Tolerance)
                        {
                            temporary.IsResolved = true;
                            temporary.IsNonZero = true;
                            temporary.MethodID = "Case 3";

                            // Force_N is the sum of the Tmax values, so it matches Nz.
                            temporary.Nz = Tmax(Theta, Try_Stress2, Try_Length, temporary);
                            temporary.Force_N = temporary.Nz.Sum();
                            temporary.Force_C = Cmax(Theta, Try_Stress2, Try_Length, temporary);
                            temporary.ConcreteStrain = Try_Stress2 / temporary.E_Concrete * 1000;
                            temporary.ConcreteStress = Try_Stress2;

                            // The angle is stored in degrees, as in 2A.
                            temporary.NeutralAxisAngle = Theta * (180 / Math.PI);

                            var unitedList = new List<PointXYZ>();

                            for (int j = 0; j < temporary.ACoordinates.Count; j++)
                                unitedList.Add(new PointXYZ(Length.FromInches(temporary.ACoordinates[j].X).Millimeters
                                                          , Length.FromInches(temporary.ACoordinates[j].Y).Millimeters
                                                          , ((Force.FromPoundsForce(temporary.Nz[j]).Newtons / Area.FromSquareInches(temporary.AreaSteelN).SquareMillimeters) / temporary.ModularRatio)
                                             )
                                            );

                            unitedList.OrderByDescending(P => P.Z).First();

                        }
                        else
                        {
                            // Same finite-difference scheme and stress, angle, depth ordering as
                            // 2B.
                            double Stress_Step = Math.Abs(Try_Stress2 * temporary.EPS);
                            double Length_Step = Math.Abs(Try_Length * temporary.EPS);
                            double Theta_Step = Math.Abs(Theta * temporary.EPS);

                            if (Theta == 0) Theta_Step = 0.001;

                            double[] DataSM1 = SumForces(Theta, Try_Stress2 + Stress_Step, Try_Length, temporary);

                            double[] DataSM2 = SumForces(Theta + Theta_Step, Try_Stress2, Try_Length, temporary);

                            double[] DataSM3 = SumForces(Theta, Try_Stress2, Try_Length + Length_Step, temporary);

                            double[,] Both_Jacobian =
                            {
                                {
                                    (DataSM1[0] - Data[0]) / Stress_Step, (DataSM1[1] - Data[1]) / Stress_Step, (DataSM1[2] - Data[2]) / Stress_Step
                                },
                                {
                                    (DataSM2[0] - Data[0]) / Theta_Step, (DataSM2[1] - Data[1]) / Theta_Step, (DataSM2[2] - Data[2]) / Theta_Step
                                },
                                {
                                    (DataSM3[0] - Data[0]) / Length_Step, (DataSM3[1] - Data[1]) / Length_Step, (DataSM3[2] - Data[2]) / Length_Step
                                },
                            };

                            double[,] Both_Vector = { { Data[0] }, { Data[1] }, { Data[2] } };

                            double[,] Both_Solution = Matrix.Inverse(Matrix.Transpose(Both_Jacobian));
                            if (Both_Solution != null)
                            {
                                double[,] Both_Multiplication = (Matrix.Product(Both_Solution, Both_Vector));

                                Try_Stress2 -= Both_Multiplication[0, 0];
                                Theta -= Both_Multiplication[1, 0];
                                Try_Length -= Both_Multiplication[2, 0];

                                for (int j = 1; Try_Stress2 < 0; j++)
                                {
                                    if (j >= 1024) break;

                                    Try_Stress2 += Both_Multiplication[0, 0] / (Math.Pow(2, j - 1)) - Both_Multiplication[0, 0] / (Math.Pow(2, j));
                                    Theta += Both_Multiplication[1, 0] / (Math.Pow(2, j - 1)) - Both_Multiplication[1, 0] / (Math.Pow(2, j));
                                    Try_Length += Both_Multiplication[2, 0] / (Math.Pow(2, j - 1)) - Both_Multiplication[2, 0] / (Math.Pow(2, j));

                                }

                                // A stress still negative after the halvings clears CanResolve.
                                // That stops every loop here and sends ResolveN to its 2C
                                // fallback.
                                if (Try_Stress2 < 0) temporary.CanResolve = false;
                            }
                            else
                            {
                                // A singular Jacobian also clears CanResolve and ends the search.
                                temporary.CanResolve = false;
                            }
                        }
                    }

                }
            }
        }

        // Case 4
        private void ComputeCase4(Temporary temporary)
        {
            // Pure compression without moment needs no search. The load is taken entirely as
            // bearing, and the anchors carry nothing.
            temporary.IsResolved = true;

            temporary.IsNonZero = false;

            temporary.MethodID = "Case 4";

            // Nzz is positive and BArea comes from the shoelace sum, so the stress sign depends on
            // the outline's winding. For example, 1000 lbf over 100 in² gives -10 psi, and Force_C
            // is 1000. Without a plate (every fixture point filtered) BArea is 0 and no bearing
            // stress is given.
            double CompressionStress = temporary.BArea != 0 ? -temporary.Nzz / temporary.BArea : 0;

            // Strain follows the same stress over E_Concrete times 1000 rule as the other cases,
            // so it carries the stress's sign.
            temporary.ConcreteStrain = CompressionStress / temporary.E_Concrete * 1000.0;

            temporary.ConcreteStress = CompressionStress;

            // There is no anchor tension, and Nz stays empty, so ResolveN reports 0 for every
            // anchor.
            temporary.Force_N = 0;

            // Nzz is -Fz, so Force_C ends up equal to the model's Fz in pounds-force.
            temporary.Force_C = -temporary.Nzz;
        }

        // Case 5
        private void ComputeCase5(Temporary temporary)
        {
            // Compute MxyANGLE

            List<PointXY> BCoordinates_Rotated = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Math.PI * 0.5);
            // Second moments of the fixture about the x axis, and about the y axis by way of the
            // outline rotated by 90°.
            double MomentOfInertia_XX = ForcesUtility.ComputeMomentOfInertia(temporary.BCoordinates);
            double MomentOfInertia_YY = ForcesUtility.ComputeMomentOfInertia(BCoordinates_Rotated);

            // Bending stress per unit distance in each direction. These feed ComputeThetaB
            // together with the moments.
            double Stress_XX = temporary.Myy / MomentOfInertia_YY;
            double Stress_YY = -temporary.Mxx / MomentOfInertia_XX;

            // The angle comes from ComputeThetaB, which takes both moments and both bending
            // stresses.
            double Theta = ForcesUtility.ComputeThetaB(temporary.Mxx, temporary.Myy, Stress_XX, Stress_YY);

            // Average bearing stress over the signed area. For example, 1000 lbf on a BArea of 100
            // gives 10, with the sign following the outline's winding.
            double Try_Stress1 = temporary.Nzz / temporary.BArea;

            List<PointXY> ACoordinates_Rotated = ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta);
            BCoordinates_Rotated = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);

            ForcesUtility.ComputeLimits(ACoordinates_Rotated);

            // Despite the name, these limits are those of the rotated fixture, not of the anchors.
            Dictionary<string, PointXY> ACoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(BCoordinates_Rotated);

            // Second moment of the rotated fixture about its x axis, used for the edge stresses
            // below.
            double MomentOfInertia_XX_Theta = ForcesUtility.ComputeMomentOfInertia(BCoordinates_Rotated);

            PointXY RotatedLoads_Theta = ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, Theta);

            // Linear stress at the fixture's two extreme edges, each the average plus |M|·y/I with
            // y signed. For example, an average of 10, |M|/I = 1 and edges at y = 5 and -5 give 15
            // and 5.
            double StressPart1_Theta = Try_Stress1 +
                                       Math.Abs(RotatedLoads_Theta.X) * ACoordinates_Rotated_Limits["Max"].Y / MomentOfInertia_XX_Theta;

            double StressPart2_Theta = Try_Stress1 +
                                       Math.Abs(RotatedLoads_Theta.X) * ACoordinates_Rotated_Limits["Min"].Y / MomentOfInertia_XX_Theta;

            // The smaller edge stress, rounded to 12 decimals. Zero or above means the linear
            // stress is non-negative at both edges.
            double Try_Length1 = Math.Round(Math.Min(StressPart1_Theta, StressPart2_Theta), 12);

            double Try_Stress = StressPart1_Theta;
            // Distance from the Max edge to where the linear stress reaches zero. With 15 and 5
            // over a depth of 10 it is 15·10/10 = 15, past the fixture's far edge.
            double Try_Length = StressPart1_Theta *
                                (ACoordinates_Rotated_Limits["Max"].Y - ACoordinates_Rotated_Limits["Min"].Y) /
                                (StressPart1_Theta - StressPart2_Theta);

            // ReSharper disable once ConvertIfStatementToSwitchStatement
            if (Try_Length1 >= 0)
            {
                // Try_Stress1 is passed as the fixed average stress. 5A rebuilds the stress and
                // depth from the angle on every pass.
                ComputeCase5A(Theta, Try_Stress1, Try_Stress, Try_Length, temporary);

                // If 5A resolved, ComputeCase2C returns after its first pass, because its search
                // loops test temporary.IsResolved.
                if (Result.IsResolved == false) ComputeCase2C(temporary);
            }
            else
            {
                // A negative edge stress sends the search to 5B. There the compression depth stays
                // shorter than the fixture depth and anchor tension enters through SumForces.
                ComputeCase5B(temporary);
            }
        }

        // Case 5A
        private void ComputeCase5A(double Theta, double CompressiveStress, double Stress, double Length, Temporary temporary)
        {
            // Newton search on OnlyCompression, with no anchor tension, over stress, angle and
            // depth. Stress and Length are rebuilt from Theta and CompressiveStress at the start
            // of every pass, so only the Newton change to Theta carries from pass to pass. The
            // updated Stress and Length only decide whether the loop continues.
            CancellationToken CT = new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token;

            // The loop ends on success, when Stress drops to 0 or below, when Length turns
            // negative, or at the timeout. CanResolve is not part of the test.
            while (temporary.IsResolved == false && Stress > 0 && Length >= 0 && !CT.IsCancellationRequested)
            {
                // Fixture geometry and rotated moments are recomputed for the current Theta on
                // every pass.
                List<PointXY> BCoordinates_Rotated = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);
                double MomentOfInertia_Local = ForcesUtility.ComputeMomentOfInertia(BCoordinates_Rotated);
                Dictionary<string, PointXY> BCoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(BCoordinates_Rotated);
                PointXY Moments_Rotated = ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, Theta);

                double Stress_New_Part1 = CompressiveStress +
                                   Math.Abs(Moments_Rotated.X) * BCoordinates_Rotated_Limits["Max"].Y / MomentOfInertia_Local;

                double Stress_New_Part2 = CompressiveStress +
                                   Math.Abs(Moments_Rotated.X) * BCoordinates_Rotated_Limits["Min"].Y / MomentOfInertia_Local;

                // Stress is the Max-edge stress, and Length is the distance from that edge to zero
                // stress. Edges at 15 and 5 over a depth of 10 give a Length of 15.
                Stress = Stress_New_Part1;
                Length = Stress_New_Part1 *
                         (BCoordinates_Rotated_Limits["Max"].Y - BCoordinates_Rotated_Limits["Min"].Y) /
                         (Stress_New_Part1 - Stress_New_Part2);

                double[] Data = OnlyCompression(Theta, Length, Stress, temporary);
                double Force_X = Data[0];
                double Moment_X = Data[1];
                double Moment_Y = Data[2];

                // Strict comparison with Tolerance, as in Case 3 and 5B.
                if (Math.Abs(Force_X) < temporary.Tolerance && Math.Abs(Moment_X) < temporary.Tolerance && Math.Abs(Moment_Y) < temporary.Tolerance)
                {
                    temporary.IsResolved = true;
                    temporary.IsNonZero = true;
                    temporary.MethodID = "Case 5A";

                    // Each anchor gets 0 tension, keeping Nz aligned with the anchor list. Force_C
                    // below takes the full load, -Nzz.
                    foreach (PointXY point in temporary.ACoordinates)
                    {
                        temporary.Nz.Add(0);
                    }


                    temporary.ConcreteStrain = Stress / temporary.E_Concrete * 1000.0;

                    temporary.ConcreteStress = Stress;

                    temporary.Force_N = 0;

                    temporary.Force_C = -temporary.Nzz;
                }
                else
                {
                    double Stress_Step = Math.Abs(Stress * temporary.EPS);
                    double Length_Step = Math.Abs(Length * temporary.EPS);
                    double Theta_Step = Math.Abs(Theta * temporary.EPS);
                    if (Theta == 0) Theta_Step = 0.001;

                    // OnlyCompression takes depth before stress, the reverse of SumForces, so each
                    // perturbed value goes in its own argument slot.
                    double[] DataSM1 = OnlyCompression(Theta, Length, Stress + Stress_Step, temporary);
                    double[] DataSM2 = OnlyCompression(Theta + Theta_Step, Length, Stress, temporary);
                    double[] DataSM3 = OnlyCompression(Theta, Length + Length_Step, Stress, temporary);

                    double[,] OnlyCompressionJacobian =
                    {
                        {
                            (DataSM1[0] - Data[0]) / Stress_Step, (DataSM1[1] - Data[1]) / Stress_Step, (DataSM1[2] - Data[2]) / Stress_Step
                        },
                        {
                            (DataSM2[0] - Data[0]) / Theta_Step, (DataSM2[1] - Data[1]) / Theta_Step, (DataSM2[2] - Data[2]) / Theta_Step
                        },
                        {
                            (DataSM3[0] - Data[0]) / Length_Step, (DataSM3[1] - Data[1]) / Length_Step, (DataSM3[2] - Data[2]) / Length_Step
                        },
                    };

                    double[,] OnlyCompressionVector = { { Data[0] }, { Data[1] }, { Data[2] } };

                    double[,] OnlyCompressionSolution = Matrix.Inverse(Matrix.Transpose(OnlyCompressionJacobian));
                    if (OnlyCompressionSolution != null)
                    {
                        double[,] OnlyCompressionMultiplication = (Matrix.Product(OnlyCompressionSolution, OnlyCompressionVector));

                        Stress -= OnlyCompressionMultiplication[0, 0];
                        Theta -= OnlyCompressionMultiplication[1, 0];
                        Length -= OnlyCompressionMultiplication[2, 0];

                        int LocalCount = 1;

                        // Halving as elsewhere, with LocalCount as the counter. Reaching the cap
                        // leaves LocalCount at exactly 1024, which the test below detects.
                        while (Stress < 0)
                        {
                            if (LocalCount >= 1024) break;

                            Stress += OnlyCompressionMultiplication[0, 0] / (Math.Pow(2, LocalCount - 1)) - OnlyCompressionMultiplication[0, 0] / (Math.Pow(2, LocalCount));
                            Theta += OnlyCompressionMultiplication[1, 0] / (Math.Pow(2, LocalCount - 1)) - OnlyCompressionMultiplication[1, 0] / (Math.Pow(2, LocalCount));
                            Length += OnlyCompressionMultiplication[2, 0] / (Math.Pow(2, LocalCount - 1)) - OnlyCompressionMultiplication[2, 0] / (Math.Pow(2, LocalCount));
                            LocalCount += 1;
                        }

                        // Either condition clears CanResolve. The flag is recorded, but the loop
                        // above does not test it.
                        if (Stress < 0 || LocalCount == 1024) temporary.CanResolve = false;
                    }
                    else
                    {
                        if (OnlyCompressionSolution == null) temporary.CanResolve = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same seeded grid and Newton scheme as 2B, with a 20-second timeout. Seeds are limited to
        /// 0 &lt; Length &lt; MaxLength and Stress above 0.1, and none of the loops test
        /// CanResolve.
        /// </summary>
        private void ComputeCase5B(Temporary temporary)
        {
            CancellationToken CT = new CancellationTokenSource(TimeSpan.FromSeconds(20)).Token;

            double Stress_Length = 0;
            // Angle from the origin moments, without a centroid transfer.
            double Theta = ForcesUtility.ComputeTheta(temporary.Mxx, temporary.Myy);
            Dictionary<string, PointXY> BCoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta));
            double MaxLength = BCoordinates_Rotated_Limits["Max"].Y - BCoordinates_Rotated_Limits["Min"].Y;

            while (temporary.IsResolved == false && !CT.IsCancellationRequested)
            {
                Stress_Length += 0.02 * temporary.MemberStrength;

                double Length2 = 0;
                while (temporary.IsResolved == false && Length2 < MaxLength && !CT.IsCancellationRequested)
                {
                    // Depth seeds are 5%, 10% and so on of MaxLength.
                    Length2 += 0.05 * MaxLength;

                    double Length = Length2;
                    double Stress = Stress_Length;
                    // Theta2 starts from Theta for every seed, so angle corrections from one seed
                    // do not carry into the next.
                    double Theta2 = Theta;

                    int LoopCount = 0;
                    // At most 20 Newton steps per seed. A seed is dropped when Stress falls to 0.1
                    // or below, or when Length leaves (0, MaxLength).
                    while (temporary.IsResolved == false && Stress > 0.1 && LoopCount < 20 && Length > 0 && Length < MaxLength && !CT.IsCancellationRequested)
                    {
                        LoopCount += 1;

                        // Theta never changes in this method, so these limits and MaxLength come
                        // out the same on every pass.
                        BCoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta));
                        MaxLength = BCoordinates_Rotated_Limits["Max"].Y - BCoordinates_Rotated_Limits["Min"].Y;

                        // Residuals use Theta2, the seed's own angle.
                        double[] Data = SumForces(Theta2, Stress, Length, temporary);

                        if (Math.Abs(Data[0]) < temporary.Tolerance && Math.Abs(Data[1]) < temporary.Tolerance && Math.Abs(Data[2]) < temporary.Tolerance)
                        {
                            temporary.IsResolved = true;
                            temporary.IsNonZero = true;
                            temporary.MethodID = "Case 5B";

                            // Success output matches Case 3, including the angle in degrees.
                            temporary.Nz = Tmax(Theta2, Stress, Length, temporary);
                            temporary.Force_N = temporary.Nz.Sum();
                            temporary.Force_C = Cmax(Theta2, Stress, Length, temporary);
                            temporary.ConcreteStrain = Stress / temporary.E_Concrete * 1000.0;
                            temporary.ConcreteStress = Stress;

                            temporary.NeutralAxisAngle = Theta2 * (180 / Math.PI);
                        }
                        else
                        {
                            double Stress_Step = Math.Abs(Stress * temporary.EPS);
                            double Length_Step = Math.Abs(Length * temporary.EPS);
                            double Theta_Step = Math.Abs(Theta2 * temporary.EPS);
                            if (Theta2 == 0) Theta_Step = 0.001;

                            double[] DataSM1 = SumForces(Theta2, Stress + Stress_Step, Length, temporary);
                            double[] DataSM2 = SumForces(Theta2 + Theta_Step, Stress, Length, temporary);
                            double[] DataSM3 = SumForces(Theta2, Stress, Length + Length_Step, temporary);

                            double[,] Both_Jacobian =
                            {
                                {
                                    (DataSM1[0] - Data[0]) / Stress_Step, (DataSM1[1] - Data[1]) / Stress_Step, (DataSM1[2] - Data[2]) / Stress_Step
                                },
                                {
                                    (DataSM2[0] - Data[0]) / Theta_Step, (DataSM2[1] - Data[1]) / Theta_Step, (DataSM2[2] - Data[2]) / Theta_Step
                                },
                                {
                                    (DataSM3[0] - Data[0]) / Length_Step, (DataSM3[1] - Data[1]) / Length_Step, (DataSM3[2] - Data[2]) / Length_Step
                                },
                            };

                            double[,] Both_Vector = { { Data[0] }, { Data[1] }, { Data[2] } };

                            double[,] Both_Solution = Matrix.Inverse(Matrix.Transpose(Both_Jacobian));
                            if (Both_Solution != null)
                            {
                                double[,] Both_Multiplication = (Matrix.Product(Both_Solution, Both_Vector));

                                Stress -= Both_Multiplication[0, 0];
                                Theta2 -= Both_Multiplication[1, 0];
                                Length -= Both_Multiplication[2, 0];

                                int LocalCount = 1;
                                while (Stress < 0)
                                {
                                    if (LocalCount >= 1024) break;

                                    Stress += Both_Multiplication[0, 0] / (Math.Pow(2, LocalCount - 1)) - Both_Multiplication[0, 0] / (Math.Pow(2, LocalCount));
                                    Theta2 += Both_Multiplication[1, 0] / (Math.Pow(2, LocalCount - 1)) - Both_Multiplication[1, 0] / (Math.Pow(2, LocalCount));
                                    Length += Both_Multiplication[2, 0] / (Math.Pow(2, LocalCount - 1)) - Both_Multiplication[2, 0] / (Math.Pow(2, LocalCount));
                                    LocalCount += 1;
                                }

                                // Only the halving cap clears CanResolve here. A Stress still
                                // negative ends the seed through the Stress > 0.1 test instead.
                                if (LocalCount == 1024) temporary.CanResolve = false;
                            }
                            else
                            {
                                if (Both_Solution == null) temporary.CanResolve = false;
                            }


                        }
                    }
                }
            }
        }

        //----------------
        // StandardCalcs
        //----------------

        private double[] OnlyCompression(double Theta, double Length, double Stress, Temporary temporary)
        {
            // Residuals for a bearing-only state. The fixture, rotated by Theta, is shifted so its
            // Max edge sits at y = Length, and stress is Stress/Length times that shifted y:
            // Stress at the Max edge and 0 at y = 0. ComputeCompressionSumsB does not clip, so
            // parts below y = 0 add negative stress.
            List<PointXY> BCoordinates_Rotated = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);

            Dictionary<string, PointXY> BCoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(BCoordinates_Rotated);

            double Offset = Length - BCoordinates_Rotated_Limits["Max"].Y;
            // For example, Stress 30 over Length 15 gives 2 per inch, so a point 5 in above the
            // zero line carries 10.
            double Slope = Stress / Length;

            Dictionary<string, double> CompressionSums = ComputeCompressionSumsB(BCoordinates_Rotated, Slope, Offset);

            // Nzz acts at its unshifted position, so shifting the frame by Offset adds Nzz·Offset
            // to the moment about the shifted x axis.
            double Moment_XX = (CompressionSums["Mx"] + temporary.Nzz * Offset);
            double Moment_YY = -CompressionSums["My"];

            // Moments are rotated back by -Theta into the model axes before being compared with
            // Mxx and Myy.
            PointXY RotatedMoments = ForcesUtility.RotateMoments(Moment_XX, Moment_YY, -Theta);

            // Returns force, Mx and My residuals, all 0 at equilibrium.
            double Force_X = temporary.Nzz + CompressionSums["Pz"];
            double Moment_X = temporary.Mxx - RotatedMoments.X;
            double Moment_Y = temporary.Myy - RotatedMoments.Y;

            double[] Output = { Force_X, Moment_X, Moment_Y };

            return Output;
        }

        /// <summary>
        /// Residuals for an anchors-only state. Anchor forces vary linearly across the rotated,
        /// centroid-centred rows, from Min_T at the Max-Y row to Max_T at the Min-Y row. For
        /// example, four anchors with Nzz = -4000 and Max_T = Min_T = 1000 give a force residual of
        /// 0.
        /// </summary>
        private double[] OnlyTension(double Theta, double Max_T, double Min_T, Temporary temporary)
        {
            List<PointXY> ACoordinates_Rotated = ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta);

            PointXY ACentroid = ForcesUtility.ComputeCentroid(ACoordinates_Rotated);

            PointXY Rotated_Moments = ForcesUtility.RotateMoments(temporary.Mxx, temporary.Myy, Theta);

            List<PointXY> ACoordinates_Translated = ForcesUtility.TranslateCoordinates(ACoordinates_Rotated, ACentroid);

            ForcesUtility.TranslateMoments(Rotated_Moments, temporary.Nzz, ACentroid);

            // Limits in the centroid-centred frame: Max.Y and Min.Y are the top and bottom anchor
            // rows.
            Dictionary<string, PointXY> ACoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(ACoordinates_Translated);

            double Force_N = 0;
            double Moment_N_XX = 0;
            double Moment_N_YY = 0;
            double TargetStress = 0;

            foreach (PointXY Point in ACoordinates_Translated)
            {
                // When every anchor lies on the centroid line, all get Max_T, which avoids a 0/0
                // in the interpolation.
                if (ACoordinates_Rotated_Limits["Max"].Y == 0 && ACoordinates_Rotated_Limits["Min"].Y == 0)
                {
                    TargetStress = Max_T;
                }
                else
                {
                    TargetStress = (ACoordinates_Rotated_Limits["Max"].Y - Point.Y) /
                                   (ACoordinates_Rotated_Limits["Max"].Y - ACoordinates_Rotated_Limits["Min"].Y) * (Max_T - Min_T) +
                                   Min_T;
                }

                // Force_N totals the anchor forces. The moment sums weight each force by its x and
                // y in the centred frame.
                Force_N += TargetStress;
                Moment_N_XX += TargetStress * Point.X;
                Moment_N_YY += TargetStress * Point.Y;
            }

            // The Nzz terms refer the axial load to the centroid-centred frame.
            Moment_N_XX = -Moment_N_XX + temporary.Nzz * ACentroid.X;
            Moment_N_YY = Moment_N_YY - temporary.Nzz * ACentroid.Y;

            PointXY RotatedMoments = ForcesUtility.RotateMoments(Moment_N_YY, Moment_N_XX, -Theta);

            // Residuals are rounded to 12 decimal places, so a leftover such as 1e-13 becomes 0.
            double Result_N = Math.Round(temporary.Nzz + Force_N, 12);
            double Result_MX = Math.Round(temporary.Mxx - RotatedMoments.X, 12);
            double Result_MY = Math.Round(temporary.Myy - RotatedMoments.Y, 12);

            double[] Output = { Result_N, Result_MX, Result_MY };

            return Output;
        }

        /// <summary>
        /// Residuals for combined bearing and anchor tension at angle Theta, peak concrete stress
        /// Stress and compression depth Length. Fixture and anchors are rotated by Theta and
        /// shifted together so the fixture's Max edge is at y = Length and the neutral axis at y =
        /// 0. Bearing is the clipped linear stress from ComputeCompressionSumsA, and anchors below
        /// the axis take strain-compatible tension.
        /// </summary>
        private double[] SumForces(double Theta, double Stress, double Length, Temporary temporary)
        {
            List<PointXY> BCoordinates_Rotated = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);
            // Rotation and limits are recomputed on every call because Theta is one of the solved
            // variables.
            Dictionary<string, PointXY> BCoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(BCoordinates_Rotated);
            // The Nzz lever offset matches the plate shift below, whether or not Length is past
            // the plate depth.
            double ConcreteOffset = Length - BCoordinates_Rotated_Limits["Max"].Y;

            List<PointXY> BCoordinates_Limited = new List<PointXY>();
            foreach (PointXY Point in BCoordinates_Rotated)
            {
                // Same shift as ConcreteOffset: the Max edge moves to y = Length.
                double YLimitedCompression = Point.Y + Length - BCoordinates_Rotated_Limits["Max"].Y;
                PointXY Point2 = new PointXY(Point.X, YLimitedCompression);
                BCoordinates_Limited.Add(Point2);
            }

            double Slope = Stress / Length;
            Dictionary<string, double> BCoordinatesSums = ComputeCompressionSumsA(BCoordinates_Limited, Slope);

            List<PointXY> ACoordinates_Rotated = ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta);
            Dictionary<string, PointXY> ACoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(ACoordinates_Rotated, true);
            // The distance of the lowest anchor below the neutral axis. Subtracting it and Min Y
            // below applies the same shift as the fixture, so the lowest anchor lands at y =
            // -ACoordinates_Offset.
            double ACoordinates_Offset = BCoordinates_Rotated_Limits["Max"].Y - ACoordinates_Rotated_Limits["Min"].Y - Length;
            List<PointXY> ACoordinates_Moved = new List<PointXY>();

            foreach (PointXY Point in ACoordinates_Rotated)
            {
                double OffsetX = Point.X;
                double OffsetY = Point.Y - ACoordinates_Offset - ACoordinates_Rotated_Limits["Min"].Y;
                PointXY Point2 = new PointXY(OffsetX, OffsetY);
                ACoordinates_Moved.Add(Point2);
            }

            // Force in an anchor ACoordinates_Offset below the axis: modular ratio times concrete
            // stress scaled by distance over depth, times anchor area. For example, n = 7, Stress
            // = 1000 psi, As = 0.5 in², an offset of 8 in and a Length of 4 in give 7000 lbf.
            double Target_Stress = temporary.ModularRatio * Stress * temporary.AreaSteelN * ACoordinates_Offset / Length;

            double Tension_N = 0;
            double Tension_Mxx = 0;
            double Tension_Myy = 0;
            foreach (PointXY Point in ACoordinates_Moved)
            {
                double Result = 0;
                // Only anchors at or below the axis take load, in proportion to their depth, kept
                // negative by the Min with 0. An anchor 4 in below the axis in the example gets
                // -3500 lbf.
                if (Point.Y <= 0.0 && ACoordinates_Offset != 0)
                {
                    Result = Math.Min(Target_Stress / ACoordinates_Offset * Point.Y, 0.0);

                }
                Tension_N += Result;

                // Tension moments use shifted-frame coordinates, so the y lever arms are measured
                // from the neutral axis.
                Tension_Mxx += Result * Point.Y;
                Tension_Myy += Result * Point.X;
            }

            // Nzz adds its lever arm about the shifted axis, as in OnlyCompression.
            double Moment_N_XX = BCoordinatesSums["Mx"] + (Tension_Mxx - temporary.Nzz * ConcreteOffset);
            double Moment_N_YY = BCoordinatesSums["My"] - Tension_Myy;

            PointXY RotatedMoments = ForcesUtility.RotateMoments(Moment_N_XX, Moment_N_YY, -Theta);
            double Result_N = temporary.Nzz - (BCoordinatesSums["Pz"] + Tension_N);
            double Result_MX = temporary.Mxx + RotatedMoments.X;
            double Result_MY = temporary.Myy + RotatedMoments.Y;

            // Same force, Mx, My order as OnlyTension and OnlyCompression.
            double[] Output = { Result_N, Result_MX, Result_MY };

            return Output;
        }

        /// <summary>
        /// Integrates the stress Force·y, clipped to y ≥ 0, over the closed polygon edge by edge.
        /// For the counter-clockwise square (0,0),(10,0),(10,10),(0,10) with Force 1, the
        /// ComputePzi terms sum to -500, and the returned Pz is 500, the volume of y over the
        /// square.
        /// </summary>
        private Dictionary<string, double> ComputeCompressionSumsA(List<PointXY> Coordinates, double Force)
        {
            double Pz = 0;
            double Mx = 0;
            double My = 0;

            for (int i = 0; i <= Coordinates.Count - 1; i++)
            {
                double X1 = Coordinates[i].X;
                double Y1 = Coordinates[i].Y;
                double X2;
                double Y2;
                // The last point pairs with the first, so the outline is closed without a repeated
                // point.
                if (i == Coordinates.Count - 1)
                {
                    X2 = Coordinates[0].X;
                    Y2 = Coordinates[0].Y;
                }
                else
                {
                    X2 = Coordinates[i + 1].X;
                    Y2 = Coordinates[i + 1].Y;
                }

                // End stresses are the slope times y, so with a positive slope they are positive
                // above the axis.
                double S1 = Force * Y1;
                double S2 = Force * Y2;

                // Edge rising through y = 0: the start point moves to the crossing, found by
                // linear interpolation in x.
                if (Y1 < 0 && Y2 > 0 && S1 < 0 && S2 > 0)
                {
                    X1 = -Y1 / (Y2 - Y1) * (X2 - X1) + X1;
                    Y1 = 0;
                    S1 = 0;
                }

                // Edge falling through y = 0: the end point moves to the crossing, interpolated
                // from the start point.
                if (Y2 < 0 && Y1 > 0 && S2 < 0 && S1 > 0)
                {
                    X2 = -Y1 / (Y2 - Y1) * (X2 - X1) + X1;
                    Y2 = 0;
                    S2 = 0;
                }

                // Any remaining negative stress is set to 0, including both ends of an edge wholly
                // below the axis, so such an edge adds nothing.
                if (S1 < 0) S1 = 0;
                if (S2 < 0) S2 = 0;

                Pz += ComputePzi(X1, Y1, X2, Y2, S1, S2);
                Mx += ComputeMxi(X1, Y1, X2, Y2, S1, S2);
                My += ComputeMyi(X1, Y1, X2, Y2, S1, S2);
            }

            // Pz and Mx come back negated, and My as summed.
            return new Dictionary<string, double>() { { "Pz", -Pz }, { "Mx", -Mx }, { "My", My } };
        }

        /// <summary>
        /// Same edge integration, but each Y is first shifted by Offset and nothing is clipped, so
        /// negative stress below the shifted axis reduces the sums. The results come back without
        /// sign changes.
        /// </summary>
        private Dictionary<string, double> ComputeCompressionSumsB(List<PointXY> Coordinates, double Force, double Offset)
        {
            double Pz = 0;
            double Mx = 0;
            double My = 0;

            for (int i = 0; i <= Coordinates.Count - 1; i++)
            {
                double X1 = Coordinates[i].X;
                double Y1 = Coordinates[i].Y;
                double X2;
                double Y2;
                if (i == Coordinates.Count - 1)
                {
                    X2 = Coordinates[0].X;
                    Y2 = Coordinates[0].Y;
                }
                else
                {
                    X2 = Coordinates[i + 1].X;
                    Y2 = Coordinates[i + 1].Y;
                }

                // Called from OnlyCompression, this shift puts the Max edge at y = Length.
                Y1 += Offset;
                Y2 += Offset;

                double S1 = Force * Y1;
                double S2 = Force * Y2;

                Pz += ComputePzi(X1, Y1, X2, Y2, S1, S2);
                Mx += ComputeMxi(X1, Y1, X2, Y2, S1, S2);
                My += ComputeMyi(X1, Y1, X2, Y2, S1, S2);
            }

            return new Dictionary<string, double>() { { "Pz", Pz },{ "Mx", Mx }, { "My", My } };

        }

        /// <summary>
        /// The edge's share of the stress volume between the edge and the x axis, split into a
        /// rectangle, a triangle and a linear-stress wedge. With S = k·y it equals (x2 - x1)·k·(y1²
        /// + y1·y2 + y2²)/6, and summed around a closed outline it gives the signed volume.
        /// </summary>
        private double ComputePzi(double X1, double Y1, double X2, double Y2, double S1, double S2)
        {
            return 0.5 * (X2 - X1) * Y1 * S1 + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 + 0.16666666666666666 * (X2 - X1) * (Y2 - Y1) * (S2 - S1);
        }

        /// <summary>
        /// The same three pieces, each weighted by the y of its centroid, give the edge's share of
        /// the moment about the x axis. With S = k·y and y1 = y2 = y this is (x2 - x1)·k·y³/3.
        /// </summary>
        private double ComputeMxi(double X1, double Y1, double X2, double Y2, double S1, double S2)
        {
            return 0.5 * (X2 - X1) * Y1 * S1 * 2.0 / 3.0 * Y1 + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 * 1.0 / 3.0 * (Y2 + 2.0 * Y1) + 0.16666666666666666 * (X2 - X1) * (Y2 - Y1) * (S2 - S1) * 1.0 / 2.0 * (Y2 + Y1);
        }

        /// <summary>
        /// The same three pieces weighted by x give the edge's share of the moment about the y
        /// axis.
        /// </summary>
        private double ComputeMyi(double X1, double Y1, double X2, double Y2, double S1, double S2)
        {
            return 0.5 * (X2 - X1) * Y1 * S1 * 1.0 / 2.0 * (X2 + X1) + 0.5 * (X2 - X1) * (Y2 - Y1) * S1 * 1.0 / 3.0 * (2.0 * X2 + X1) + 0.16666666666666666 * (X2 - X1) * (Y2 - Y1) * (S2 - S1) * 1.0 / 4.0 * (3.0 * X2 + X1);
        }

        /// <summary>
        /// Per-anchor tension in anchor order for a converged state. Anchors are placed in the same
        /// shifted frame as SumForces. Each one below the axis gets n·Stress·As·distance/Length as
        /// a positive value, and the others get 0.
        /// </summary>
        private List<double> Tmax(double Theta, double Stress, double Length, Temporary temporary)
        {
            List<double> Output = new List<double>();

            List<PointXY> ACoordinates_Rotated = ForcesUtility.RotateCoordinates(temporary.ACoordinates, Theta);
            Dictionary<string, PointXY> ACoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(ACoordinates_Rotated);
            // Distance of the lowest anchor below the neutral axis, built from the same expression
            // as in SumForces.
            double Offset = ForcesUtility.ComputeLimits(ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta))["Max"].Y - ACoordinates_Rotated_Limits["Min"].Y - Length;

            List<double> ACoordinates_Limited = new List<double>();
            foreach (PointXY Point in ACoordinates_Rotated)
            {
                // Each anchor's y in the shifted frame; the lowest anchor lands at -Offset.
                ACoordinates_Limited.Add(Point.Y - Offset - ACoordinates_Rotated_Limits["Min"].Y);
            }

            double Target_Stress = temporary.ModularRatio * Stress * temporary.AreaSteelN * Offset / Length;

            int Number1 = 0;
            foreach (double YLimited in ACoordinates_Limited)
            {
                if (YLimited < 0 && Offset != 0)
                {
                    // Negated so tension reads positive: the anchor 4 in below the axis in the
                    // SumForces example gets 3500.
                    Output.Add(-Math.Min(0, Target_Stress / Offset * YLimited));
                }
                else
                {
                    Output.Add(0);
                }

                Number1 += 1;
            }

            return Output;

        }

        /// <summary>
        /// Bearing resultant for a converged state. It uses the same shifted fixture and clipped
        /// integration as SumForces and returns only the Pz entry.
        /// </summary>
        private double Cmax(double Theta, double Stress, double Length, Temporary temporary)
        {
            List<PointXY> BCoordinates_Rotated = ForcesUtility.RotateCoordinates(temporary.BCoordinates, Theta);

            Dictionary<string, PointXY> BCoordinates_Rotated_Limits = ForcesUtility.ComputeLimits(BCoordinates_Rotated);

            List<PointXY> BCoordinates_Limited = new List<PointXY>();
            foreach (PointXY Point in BCoordinates_Rotated)
            {
                double XLimitedCompression = Point.X;
                double YLimitedCompression = Point.Y + Length - BCoordinates_Rotated_Limits["Max"].Y;
                PointXY Point2 = new PointXY(XLimitedCompression, YLimitedCompression);

                BCoordinates_Limited.Add(Point2);
            }

            // Same slope and integration as the bearing term in SumForces, so Force_C equals the
            // compression that balanced the load there.
            double Slope = Stress / Length;
            Dictionary<string, double> BCoordinatesSums = ComputeCompressionSumsA(BCoordinates_Limited, Slope);

            return BCoordinatesSums["Pz"];
        }

        /// <summary>
        /// Without a fixture, only a single anchor under no moment passes; with a fixture, every
        /// load passes. For example, two anchors without a fixture fail, and one anchor with Myy ≠
        /// 0 and no fixture fails.
        /// </summary>
        private bool CheckComputable(Temporary temporary)
        {
            if (!temporary.BHasFixture && Design.AnchorCoordinates.Count > 1) return false;
            if (!temporary.BHasFixture && temporary.Mxx != 0) return false;
            // ReSharper disable once SimplifyConditionalTernaryExpression
            return temporary.BHasFixture || temporary.Myy == 0 ? true : false;
        }

        //-----------------------------
        // common types
        //-----------------------------

        public class Temporary
        {
            /// <summary>
            /// Scratch state shared by every case method within one ResolveN call; ResolveN builds
            /// a new instance on each call.
            /// </summary>
            public bool IsResolved { get; set; }
            public bool IsNonZero { get; set; }
            /// <summary>
            /// Loads in lbf and lbf·in referred to the origin; Nzz is the negated model Fz.
            /// </summary>
            public double Nzz { get; set; }
            public double Mxx { get; set; }
            public double Myy { get; set; }
            public double NeutralAxisAngle { get; set; }
            public double ConcreteStrain { get; set; }
            public double ConcreteStress { get; set; }
            /// <summary>
            /// Force_N is the anchor-tension total, and Force_C the bearing resultant as the
            /// resolving case sets it.
            /// </summary>
            public double Force_N { get; set; }
            public double Force_C { get; set; }

            public PointXY ACentroid { get; set; }
            public bool IsMultiRowX { get; set; }
            /// <summary>
            /// Anchor and fixture coordinates in inches, in model order.
            /// </summary>
            public List<PointXY> ACoordinates { get; set; }
            public List<PointXY> BCoordinates { get; set; }
            public bool BHasFixture { get; set; }
            public List<bool> BSlottingX { get; set; }
            public List<bool> BSlottingY { get; set; }
            public double BArea { get; set; }
            public double SqrMemberStrength { get; set; }
            public double MemberStrength { get; set; }
            public bool IsMultiRowY { get; set; }

            public double E_Steel { get; set; }
            public double E_Concrete { get; set; }
            public double ModularRatio { get; set; }

            public double AreaSteelN { get; set; }



            public double ADiameter { get; set; }
            public double CoeffA { get; set; }
            public double CoeffB { get; set; }
            public double CoeffC { get; set; }

            /// <summary>
            /// Per-anchor tension in anchor order. ResolveN reports 0 for anchors past its end.
            /// </summary>
            public List<double> Nz { get; set; } = new List<double>();
            /// <summary>
            /// Cleared when a Newton step meets a singular Jacobian or a stress that stays
            /// negative. Some search loops test it and others do not.
            /// </summary>
            public bool CanResolve { get; set; } = true;
            /// <summary>
            /// "None" remains when no case sets a label, for example when the model cannot be
            /// resolved.
            /// </summary>
            public string MethodID { get; set; } = "None";

            /// <summary>
            /// These initialisers match the values SetConstants writes.
            /// </summary>
            public double Tolerance = 0.1;
            public double EPS = 0.0001;
        }
    }
}
