/*
 * Rotates the working anchor list of the CBP layout about a pivot taken from the shared plate and
 * anchor data. It also supplies two rounded rotation helpers, measures how far the outermost
 * anchors reach on each side of the origin, and reframes the Eyeshot viewport when a view cube
 * face is clicked. RotateMatrixPoints uses Globals.Default.PlateAndAnchorData and the IsCustomBP,
 * IsCustomAnchorLayout and IsEccentricityShiftNeeded flags to pick the pivot. It then passes each
 * point of TempAnchorPointsList through the three-argument RotatePoint and writes the results back
 * into that same list. FindAnchorMinMaxPoints reads either CustomAnchorPointsList or
 * AnchorPointList and fills the four extreme-point fields, the four distance fields and the four
 * NoAnchorOn flags that the class shares. Failures are logged through applicationLogger, and the
 * rotation helpers rethrow so that their caller decides how to report them.
 */
using DevExpress.Xpo;
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Windows;
using System.Windows.Controls;
using System;
using System.Linq;
using DALRONO.TORMEREX.Shared;
using System.Windows.Media.Media3D;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Translators;
using devDept.Serialization;
using devDept.Eyeshot.Labels;
using devDept.Geometry.Serialization;
using devDept.Graphics;
using DALRONO.TORMEREX.BusinessLogic.Models;
using static DALRONO.TORMEREX.DataAccess.Helper.LocalizedTexts;
using DALRONO.TORMEREX.UIPresentation.UserControls.MessageBox;
using Line = devDept.Eyeshot.Entities.Line;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region Function
        /// <summary>
        /// Rotates every point in TempAnchorPointsList by the negated angle about a pivot, so a
        /// positive angle turns the layout clockwise, and replaces the list contents with the
        /// rotated copies. The pivot starts as the anchor group centroid and is then overwritten
        /// according to the plate and layout flags. flag matters only for a standard plate with a
        /// standard layout, where it forces the pivot to the origin. If pivot selection or rotation
        /// throws, the error is logged, an alert is shown and the list keeps its old points.
        /// </summary>
        private void RotateMatrixPoints(double angle, bool flag)
        {
            try
            {
                // Rotated points are collected in a separate list so that TempAnchorPointsList is
                // cleared only after every point has rotated. An exception partway through
                // therefore leaves the original points untouched.
                List<AnchorPoint> AdjustedAnchorPoints = new List<AnchorPoint>();
                // The default pivot is the anchor centroid. Every branch below that finds no
                // reason to move it leaves this value in place, for example a custom plate whose
                // base plate centroid is null or exactly (0,0).
                AnchorPoint CenterPoint = new AnchorPoint();
                CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.X;
                CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Y;

                // Standard plate with a standard anchor layout: the pivot is the eccentricity
                // offset, optionally shifted by the base plate centroid.
                if (!IsCustomBP && !IsCustomAnchorLayout)
                {
                    CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX;
                    CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY;
                    if (IsEccentricityShiftNeeded)
                    {
                        // Example: eccentricity (10, 0) with plate centroid (2, 3) gives the pivot
                        // (12, 3).
                        CenterPoint.X = CenterPoint.X + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                        CenterPoint.Y = CenterPoint.Y + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                    }

                    // flag is checked last, so the origin wins over both the eccentricity and the
                    // shift.
                    if (flag)
                    {
                        CenterPoint.X = 0.0;
                        CenterPoint.Y = 0.0;
                    }
                }
                else
                {
                    // Every custom plate case below subtracts the magnitude of the plate centroid
                    // from its base value on each axis; none of them adds it.
                    if (IsCustomBP)
                    {
                        if (IsCustomAnchorLayout)
                        {
                            // Only a base plate centroid that is set and lies off the origin on at
                            // least one axis can move the pivot here; otherwise it stays at the
                            // anchor centroid.
                            if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG != null &&
                                (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X != 0.0 ||
                                 Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y != 0.0))
                            {
                                // CenterPoint still holds the anchor centroid here. The test
                                // compares the eccentricity with the rounded absolute centroid
                                // coordinates, and both axes must differ for this branch to run.
                                if (Globals.Default.PlateAndAnchorData.holeData.dEccentricInX !=
                                    Math.Round(Math.Abs(CenterPoint.X), 2) &&
                                    Globals.Default.PlateAndAnchorData.holeData.dEccentricInY !=
                                    Math.Round(Math.Abs(CenterPoint.Y), 2))
                                {
                                    // Each axis is handled on its own. It changes only when the
                                    // rounded absolute eccentricity differs from the rounded plate
                                    // centroid on that axis.
                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX), 2) !=
                                        Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X, 2))
                                    {
                                        // Both arms subtract the magnitude of the plate centroid.
                                        // With X = 5, a plate X of 3 gives 2, and a plate X of -3
                                        // gives 5 + (-3) = 2.
                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >= 0)
                                        {
                                            CenterPoint.X = CenterPoint.X -
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                        }
                                        else
                                        {
                                            CenterPoint.X = CenterPoint.X +
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                        }
                                    }

                                    // Same test and shift for Y, independent of whether X changed.
                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInY), 2) !=
                                        Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y, 2))
                                    {
                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >= 0)
                                        {
                                            CenterPoint.Y = CenterPoint.Y -
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                        }
                                        else
                                        {
                                            CenterPoint.Y = CenterPoint.Y +
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                        }
                                    }
                                }
                                else if (!IsEccentricityShiftNeeded)
                                {
                                    // Reached when at least one eccentricity axis equals the
                                    // rounded absolute anchor centroid and no shift is requested.
                                    // The pivot then becomes the eccentricity minus the plate
                                    // centroid magnitude on each axis that passes the test. If a
                                    // shift is requested in that case, the anchor centroid stays
                                    // as the pivot.
                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX), 2) !=
                                        Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X, 2))
                                    {
                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >= 0)
                                        {
                                            // Example: eccentricity X = 8 with plate X = -2 gives
                                            // pivot X = 8 + (-2) = 6, the same result as plate X =
                                            // 2.
                                            CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX -
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                        }
                                        else
                                        {
                                            CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX +
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                        }
                                    }

                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInY), 2) !=
                                        Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y, 2))
                                    {
                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >= 0)
                                        {
                                            CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY -
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                        }
                                        else
                                        {
                                            CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY +
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                        }
                                    }
                                }
                            }
                        }
                        else if (IsEccentricityShiftNeeded)
                        {
                            // Custom plate with a standard anchor layout and a shift requested. As
                            // before, only a nonzero plate centroid moves the pivot.
                            if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG != null &&
                                (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X != 0.0 ||
                                 Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y != 0.0))
                            {
                                // Unlike the custom layout case, this compares the raw
                                // eccentricity with the unrounded anchor centroid. This branch and
                                // the else below both set each axis to the eccentricity minus the
                                // plate centroid magnitude under the same per-axis test.
                                if (Globals.Default.PlateAndAnchorData.holeData.dEccentricInX !=
                                    CenterPoint.X &&
                                    Globals.Default.PlateAndAnchorData.holeData.dEccentricInY !=
                                    CenterPoint.Y)
                                {
                                    if (Math.Round(Math.Abs(
                                        Globals.Default.PlateAndAnchorData.holeData.dEccentricInX),
                                        2) !=
                                        Math.Round(Globals.Default.PlateAndAnchorData.plateData
                                            .ptBasePlateCG.X, 2))
                                    {
                                        if (Globals.Default.PlateAndAnchorData.plateData
                                            .ptBasePlateCG.X >= 0)
                                        {
                                            CenterPoint.X = Globals.Default.PlateAndAnchorData
                                                .holeData.dEccentricInX -
                                                Globals.Default.PlateAndAnchorData.plateData
                                                .ptBasePlateCG.X;
                                        }
                                        else
                                        {
                                            CenterPoint.X = Globals.Default.PlateAndAnchorData
                                                .holeData.dEccentricInX +
                                                Globals.Default.PlateAndAnchorData.plateData
                                                .ptBasePlateCG.X;
                                        }
                                    }

                                    if (Math.Round(Math.Abs(
                                        Globals.Default.PlateAndAnchorData.holeData.dEccentricInY),
                                        2) !=
                                        Math.Round(Globals.Default.PlateAndAnchorData.plateData
                                            .ptBasePlateCG.Y, 2))
                                    {
                                        if (Globals.Default.PlateAndAnchorData.plateData
                                            .ptBasePlateCG.Y >= 0)
                                        {
                                            CenterPoint.Y = Globals.Default.PlateAndAnchorData
                                                .holeData.dEccentricInY -
                                                Globals.Default.PlateAndAnchorData.plateData
                                                .ptBasePlateCG.Y;
                                        }
                                        else
                                        {
                                            CenterPoint.Y = Globals.Default.PlateAndAnchorData
                                                .holeData.dEccentricInY +
                                                Globals.Default.PlateAndAnchorData.plateData
                                                .ptBasePlateCG.Y;
                                        }
                                    }
                                }
                                else
                                {
                                    // Same per-axis rule as above, used when at least one
                                    // eccentricity axis equals the anchor centroid.
                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX), 2) !=
                                        Math.Round(
                                            Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X, 2))
                                    {
                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >=
                                            0)
                                        {
                                            CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData
                                                .dEccentricInX -
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG
                                                .X;
                                        }
                                        else
                                        {
                                            CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData
                                                .dEccentricInX +
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG
                                                .X;
                                        }
                                    }

                                    if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInY), 2) !=
                                        Math.Round(
                                            Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y, 2))
                                    {
                                        if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >=
                                            0)
                                        {
                                            CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData
                                                .dEccentricInY -
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG
                                                .Y;
                                        }
                                        else
                                        {
                                            CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData
                                                .dEccentricInY +
                                                Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG
                                                .Y;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Custom plate, standard layout, no shift: the plate centroid is not
                            // checked against the origin. A centroid of (0,0) still enters the
                            // per-axis test, and when the rounded eccentricity is nonzero the
                            // pivot becomes the eccentricity itself.
                            if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInX), 2) !=
                                Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X, 2))
                            {
                                if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >= 0)
                                {
                                    CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX -
                                        Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                }
                                else
                                {
                                    CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData.dEccentricInX +
                                        Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                }
                            }

                            if (Math.Round(Math.Abs(Globals.Default.PlateAndAnchorData.holeData.dEccentricInY), 2) !=
                                Math.Round(Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y, 2))
                            {
                                // Example: eccentricity Y = -4 and plate Y = 1. The rounded
                                // magnitude 4 differs from 1, so pivot Y = -4 - 1 = -5.
                                if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >= 0)
                                {
                                    CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY -
                                        Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                }
                                else
                                {
                                    CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData.dEccentricInY +
                                        Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                }
                            }
                        }
                    }
                    else if (!IsCustomBP && IsCustomAnchorLayout)
                    {
                        // Standard plate with a custom anchor layout. Here the plate centroid
                        // magnitude is added to the eccentricity instead of subtracted.
                        if (IsEccentricityShiftNeeded)
                        {
                            if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG != null &&
                                (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X != 0.0 ||
                                 Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y != 0.0))
                            {
                                // Example: eccentricity X = 4 with plate X = -3 gives 4 - (-3) =
                                // 7, and plate X = 3 also gives 7.
                                if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X >= 0)
                                {
                                    CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData
                                        .dEccentricInX + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                }
                                else
                                {
                                    CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData
                                        .dEccentricInX - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.X;
                                }

                                if (Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y >= 0)
                                {
                                    CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData
                                        .dEccentricInY + Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                }
                                else
                                {
                                    CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData
                                        .dEccentricInY - Globals.Default.PlateAndAnchorData.plateData.ptBasePlateCG.Y;
                                }
                            }
                        }
                        else
                        {
                            // Without a shift, the pivot is the eccentricity as stored.
                            CenterPoint.X = Globals.Default.PlateAndAnchorData.holeData
                                        .dEccentricInX;
                            CenterPoint.Y = Globals.Default.PlateAndAnchorData.holeData
                                        .dEccentricInY;
                        }
                    }
                }

                // Each point is rotated by -angle about the pivot. Example: with angle 90 and
                // pivot (1,1), the point (3,1) becomes (1,-1), rounded to two decimals.
                for (int i = 0; i < TempAnchorPointsList.Count; i++)
                {
                    AdjustedAnchorPoints.
                        Add(RotatePoint(-angle, TempAnchorPointsList[i], CenterPoint));
                }

                // Clearing and refilling keeps the same list instance, so code holding a reference
                // to TempAnchorPointsList sees the rotated points.
                TempAnchorPointsList.Clear();
                TempAnchorPointsList.AddRange(AdjustedAnchorPoints);
            }
            catch (Exception ex)
            {
                // RotatePoint rethrows its errors, so they end up here; this is where rotation
                // failures are reported to the user.
                applicationLogger.ErrorAsync("CBP - Error in function RotateMatrixPoints() overloaded -",
                    ex, null);
                WPFMessageBox.Show(LocalizedText.ZalleVo, LocalizedText.SaveError,
                    WPFMessageBoxButtons.OK, WPFMessageBoxImage.Alert);
            }
        }

        /// <summary>
        /// Function to Rotate the points on Z Axis
        /// </summary>
        /// <returns>Returns the Rotated Point</returns>
        public AnchorPoint RotatePoint(double Angle, AnchorPoint PT)
        {
            // Rotates PT counterclockwise by Angle degrees about the origin, rounds X and Y to two
            // decimals and keeps Z. The result is a new AnchorPoint with both boolean arguments
            // false, and PT itself is not changed.
            try
            {
                double theta = Angle * Math.PI / 180;  //convert degrees to radians
                double cosTheta = Math.Cos(theta);
                double sinTheta = Math.Sin(theta);

                // Rounding to two decimals removes the floating residue of cos(90°): Angle 90 and
                // PT (1,0) give (0,1) rather than a tiny nonzero X. Repeated rotations are rounded
                // again at every step.
                return new AnchorPoint((Math.Round(PT.X * cosTheta - PT.Y * sinTheta, 2)),
                    (Math.Round(PT.X * sinTheta + PT.Y * cosTheta, 2)), PT.Z, false, false);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function RotatePoint(): ",
                    ex, null);
                // Rethrown after logging so that the caller's own handler decides what to show.
                throw;
            }
        }

        /// <summary>
        /// Function to Rotate the points on Z Axis
        /// </summary>
        /// <returns>returns Rotated point</returns>
        public AnchorPoint RotatePoint(double Angle, AnchorPoint PT, AnchorPoint CenterPoint)
        {
            // Same rotation as the two-argument overload, but about CenterPoint. The point is
            // shifted so the pivot sits at the origin, rotated, then shifted back. Example: Angle
            // 90, PT (3,1) and CenterPoint (1,1) give the offset (2,0), which rotates to (0,2) and
            // yields (1,3). Only CenterPoint's X and Y are used; Z comes from PT.
            try
            {
                double theta = Angle * Math.PI / 180;  //convert degrees to radians
                double cosTheta = Math.Cos(theta);
                double sinTheta = Math.Sin(theta);

                return new AnchorPoint((Math.Round(((PT.X - CenterPoint.X) * cosTheta - (PT.Y - CenterPoint.Y) * sinTheta
                    + CenterPoint.X), 2)),
                    (Math.Round(((PT.X - CenterPoint.X) * sinTheta + (PT.Y - CenterPoint.Y) * cosTheta + CenterPoint.Y), 2)),
                    PT.Z, false, false);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function RotatePoint() overloaded : ",
                    ex, null);
                throw;
            }
        }

        /// <summary>
        /// Function to find the Anchor points which are outermost points on each of 4 sides(Left, Right, Top, Bottom)
        /// </summary>
        private void FindAnchorMinMaxPoints()
        {
            // Takes the points with the smallest and largest X and Y from CustomAnchorPointsList
            // when IsCustomAnchorLayout is set, otherwise from AnchorPointList. Each extreme is
            // then recorded as a non-negative distance from the origin, plus a flag that is true
            // when no anchor lies on that side. Errors are only logged, so the fields may keep
            // values from an earlier call.
            try
            {
                if (IsCustomAnchorLayout)
                {
                    if (CustomAnchorPointsList != null && CustomAnchorPointsList.Count > 0)
                    {
                        // OrderBy is stable, so with tied coordinates First returns the earliest
                        // tied point in list order and Last returns the latest. All four extremes
                        // can be the same point, as with a single anchor.
                        AnchorMinXPoint = CustomAnchorPointsList.OrderBy(t => t.X).First();
                        AnchorMinYPoint = CustomAnchorPointsList.OrderBy(t => t.Y).First();
                        AnchorMaxXPoint = CustomAnchorPointsList.OrderBy(t => t.X).Last();
                        AnchorMaxYPoint = CustomAnchorPointsList.OrderBy(t => t.Y).Last();
                    }
                    else
                    {
                        // A null or empty list collapses all four extremes to the origin, which
                        // below gives distances of 0 and leaves every NoAnchorOn flag false.
                        AnchorMinXPoint = new AnchorPoint(0.0, 0.0, 0.0, false, false);
                        AnchorMinYPoint = new AnchorPoint(0.0, 0.0, 0.0, false, false);
                        AnchorMaxXPoint = new AnchorPoint(0.0, 0.0, 0.0, false, false);
                        AnchorMaxYPoint = new AnchorPoint(0.0, 0.0, 0.0, false, false);
                    }
                }
                else
                {
                    if (AnchorPointList != null && AnchorPointList.Count > 0)
                    {
                        // Each extreme comes from its own sort, so the list is ordered four times
                        // per call.
                        AnchorMinXPoint = AnchorPointList.OrderBy(t => t.X).First();
                        AnchorMinYPoint = AnchorPointList.OrderBy(t => t.Y).First();
                        AnchorMaxXPoint = AnchorPointList.OrderBy(t => t.X).Last();
                        AnchorMaxYPoint = AnchorPointList.OrderBy(t => t.Y).Last();
                    }
                    else
                    {
                        AnchorMinXPoint = new AnchorPoint(0.0, 0.0, 0.0, false, false);
                        AnchorMinYPoint = new AnchorPoint(0.0, 0.0, 0.0, false, false);
                        AnchorMaxXPoint = new AnchorPoint(0.0, 0.0, 0.0, false, false);
                        AnchorMaxYPoint = new AnchorPoint(0.0, 0.0, 0.0, false, false);
                    }
                }

                // AnchorRightMaxPoint 
                if (AnchorMaxXPoint != null && AnchorMaxXPoint.X >= 0)
                {
                    // When the rightmost anchor is at or right of the origin, the distance is its
                    // X. Otherwise every anchor lies left of the origin, the flag is set and the
                    // distance is the magnitude of that negative X.
                    AnchorXMaxDistance = AnchorMaxXPoint.X;
                    NoAnchorOnXPlus = false;
                }
                else
                {
                    // Example: anchors at X = -4 and X = -1 give AnchorMaxXPoint.X = -1, so
                    // AnchorXMaxDistance = 1 and NoAnchorOnXPlus = true.
                    AnchorXMaxDistance = -AnchorMaxXPoint.X;
                    NoAnchorOnXPlus = true;
                }
                // AnchorRightTopMaxPoint
                if (AnchorMaxYPoint != null && AnchorMaxYPoint.Y >= 0)
                {
                    // Same rule upward: a topmost Y at or above 0 means some anchor is on the
                    // positive Y side.
                    AnchorYMaxDistance = AnchorMaxYPoint.Y;
                    NoAnchorOnYPlus = false;
                }
                else
                {
                    AnchorYMaxDistance = -AnchorMaxYPoint.Y;
                    NoAnchorOnYPlus = true;
                }

                if (AnchorMinXPoint != null && AnchorMinXPoint.X <= 0)
                {
                    // Mirror of the max case: a leftmost X at or below 0 means an anchor exists on
                    // the negative side, and the distance is its magnitude.
                    NoAnchorOnXMinus = false;
                    AnchorXMinDistance = -AnchorMinXPoint.X;
                }
                else
                {
                    NoAnchorOnXMinus = true;
                    // Example: anchors at X = 2 and X = 6 give AnchorMinXPoint.X = 2, so
                    // NoAnchorOnXMinus = true and AnchorXMinDistance = 2.
                    AnchorXMinDistance = AnchorMinXPoint.X;
                }
                // AnchorBottomMinPoint
                if (AnchorMinYPoint != null && AnchorMinYPoint.Y <= 0)
                {
                    // Same rule for the bottom side. A coordinate of exactly 0 counts as present
                    // on that side.
                    NoAnchorOnYMinus = false;
                    AnchorYMinDistance = -AnchorMinYPoint.Y;
                }
                else
                {
                    NoAnchorOnYMinus = true;
                    AnchorYMinDistance = AnchorMinYPoint.Y;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function FindAnchorMinMaxPoints(): ",
                    ex, null);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Event to handle ViewCube icon click
        /// </summary>
        private void ViewCubeIcon_Click(object sender, Workspace.ViewChangedEventArgs e)
        {
            // Applies the view type picked on the view cube and refits the scene with a margin
            // argument of 15. It then invalidates the viewport so it redraws with the new camera.
            // Failures are only logged.
            try
            {
                ViewportLayout_CBP.SetView(e.ViewType, false, false);
                ViewportLayout_CBP.ZoomFit(15);
                ViewportLayout_CBP.Invalidate();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP: Error in function ViewCubeIcon_Click(): ",
                    ex, null);
            }
        }
        #endregion
    }
}
