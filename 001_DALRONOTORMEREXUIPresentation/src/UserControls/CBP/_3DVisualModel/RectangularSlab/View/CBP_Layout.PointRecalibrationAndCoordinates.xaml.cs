/*
 * Prepares the point data for a 3D layout of a base plate and its anchors on a rectangular
 * concrete slab, as part of the CBP_Layout control. Anchor points are moved to the plate's
 * underside depth and shifted by the plate centroid, in place, so that the same AnchorPoint and
 * Point3D objects the caller holds change. CalculateBMCoOrdinates turns four edge distances into a
 * closed slab outline, using anchor and plate extents already held in fields, so those must be
 * current before it runs; the outline is passed to Globals. CalculateBPPoints fills BPPointsList
 * with a closed plate polygon chosen by vertex count and shape name. Every method catches, logs
 * through applicationLogger and keeps whatever partial result it had built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using geometry = devDept.Geometry;
using dataExchange = devDept.Eyeshot.Translators.DataExchange;
using devDept.Graphics;
using UnitsNet;
using UnitsNet.Units;
using DevExpress.Xpf.Bars;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;
using MessageBoxResult = System.Windows.MessageBoxResult;
using MouseButtons = devDept.Graphics.MouseButtons;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel;
using System.Windows.Threading;
using Point3D = devDept.Geometry.Point3D;
using System.Media;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using devDept.Eyeshot.Translators;
using DALRONO.TORMEREX.Shared;
using DevExpress.Mvvm.UI.Interactivity;
using System.Windows.Media.Animation;
using DevExpress.XtraPrinting.Native.LayoutAdjustment;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Xpo.DB;
using System.Windows.Markup;
using System.Xml.Linq;
using DevExpress.XtraReports.Parameters;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP;
using DevExpress.DataProcessing;
using DevExpress.Xpf.Grid;
using eyeshot = devDept.Eyeshot.Entities;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using Globals = DALRONO.TORMEREX.Shared.Globals;
using RectangularSlabLogic = DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab.RectangularSlab;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region ANCHOR POINTS OFFSET

        /// <summary>This is used to get the non-null anchor points placed at the base plate depth</summary>
        /// <param name="lstInAncPts">This is anchor points list</param>
        /// <returns>On sucsses returns new anchor points as List<Point3D></returns>
        public List<Point3D> GetPoint3DList(List<Point3D> lstInAncPts) 
        {
            // The result holds references, not copies: Point3D must be a class for the Z
            // assignment through the list indexer to compile, so setting Z here also changes the
            // points in the caller's list.
            List<Point3D> CustomPoints = new List<Point3D>();
            try
            {

                for (int i = 0; i < lstInAncPts.Count; i++)
                {
                    // Null entries are skipped, so the result can be shorter than the input and
                    // its indices need not match the input's.
                    if (lstInAncPts[i] != null)
                    {
                        CustomPoints.Add(lstInAncPts[i]);
                        // Count - 1 addresses the point just added; i cannot be used because
                        // skipped nulls make the two indices drift apart.
                        CustomPoints[CustomPoints.Count - 1].Z = -BPThickness;
                    }
                }

            }
            catch (Exception ex)
            {
                // On failure, such as a null lstInAncPts, the 3D model is marked as not rendered
                // and the points gathered so far are returned.
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in function GetPoint3DList(): ", ex);
            }
            return CustomPoints;
        }
        /// <summary>This is  used to get the offset anchor points as Point 3D list</summary>
        /// <param name="lstInAncPts">This is anchor points list</param>
        /// <returns>On sucsses returns new anchor points as List<Point3D></returns>
        public List<Point3D> GetGountPadPoint3DList(List<Point3D> lstInAncPts)
        {
            // Builds the same Z-adjusted list as GetPoint3DList, but keeps every entry, so result
            // index i always matches input index i.
            List<Point3D> CustomPoints = new List<Point3D>();
            try
            {
                for (int i = 0; i < lstInAncPts.Count; i++)
                {
                    CustomPoints.Add(lstInAncPts[i]);
                    // As in GetPoint3DList, this writes the depth into the caller's own Point3D
                    // objects; a null entry throws here and ends the loop.
                    CustomPoints[i].Z = -BPThickness;
                }
            }
            catch (Exception ex)
            {
                // Unlike GetPoint3DList, a failure here leaves is3DRendered unchanged; the caller
                // receives the points added before the exception.
                applicationLogger.ErrorAsync("CBP - Error in function GetPoint3DList(): ", ex);
            }
            return CustomPoints;
        }
        /// <summary>
        /// Where the anchor points are held: absolute, moved relative to the plate centroid (1),
        /// or relative for a custom plate (2, which ReCalibrateAnchorPoints turns back).
        /// </summary>
        private enum AnchorAbsoluteStates { Absolute = 0, Relative = 1, RelativeCustom = 2 }
        /// <summary>
        /// This is used to get the recalibrated anchor pint positions.
        /// </summary>
        /// <param name="AnchorPoints">This is list of anchor points.</param>
        /// <param name="BasePlateCentroid">This is base plate centroid.</param>
        /// <returns>On sucsses returns the recalibrated anchor points as List<AnchorPoint>.</returns>
        private List<AnchorPoint> ReCalibrateAnchorPoints(List<AnchorPoint> AnchorPoints, Point3D BasePlateCentroid, int AnchorState)
        {
            // Returns the same AnchorPoint objects that were passed in, not copies, after shifting
            // each of them in place by the rounded centroid.
            List<AnchorPoint> AnchorPointMatrix = new List<AnchorPoint>();
            try
            {
                double xdiff = 0d, ydiff = 0d;
                // This is an exact double comparison, and both coordinates must be zero: a
                // centroid of (0, 5) still goes on, with xdiff left at 0 so that only Y moves.
                if (BasePlateCentroid.X == 0 && BasePlateCentroid.Y == 0)
                {
                    AnchorPointMatrix.AddRange(AnchorPoints);
                }
                else
                {
                    // Since the loop below subtracts the diff, state 1 subtracts the centroid and
                    // state 2 adds it back; any other state, such as 0, leaves both diffs at 0, so
                    // the points are listed unchanged.
                    if (AnchorState == 2)
                    {
                        // Rounding to three decimals makes a state-1 shift and a later state-2
                        // shift use exactly the same amount, so the two calls cancel out.
                        xdiff = -Math.Round(BasePlateCentroid.X, 3);
                        ydiff = -Math.Round(BasePlateCentroid.Y, 3);
                    }
                    else if (AnchorState == 1)
                    {
                        xdiff = Math.Round(BasePlateCentroid.X, 3);
                        ydiff = Math.Round(BasePlateCentroid.Y, 3);
                    }

                    // Example: centroid (12.3456, -4) with state 1 gives xdiff 12.346 and ydiff
                    // -4, so the point (20, 5) becomes (7.654, 9); state 2 then gives xdiff
                    // -12.346 and ydiff 4 and brings it back to (20, 5).
                    foreach (AnchorPoint anchorPoints in AnchorPoints)
                    {
                        // Both arms of each inner if apply the same subtraction, so the sign of
                        // the coordinate does not affect the result; a diff of exactly 0 skips the
                        // axis.
                        if (xdiff < 0)
                        {
                            if (anchorPoints.X < 0)
                                anchorPoints.X = anchorPoints.X - xdiff;
                            else
                                anchorPoints.X = anchorPoints.X - xdiff;
                        }
                        else if (xdiff > 0)
                        {
                            if (anchorPoints.X < 0)
                                anchorPoints.X = anchorPoints.X - xdiff;
                            else
                                anchorPoints.X = anchorPoints.X - xdiff;
                        }
                        if (ydiff < 0)
                        {
                            if (anchorPoints.Y < 0)
                                anchorPoints.Y = anchorPoints.Y - ydiff;
                            else
                                anchorPoints.Y = anchorPoints.Y - ydiff;
                        }
                        else if (ydiff > 0)
                        {

                            if (anchorPoints.Y < 0)
                                anchorPoints.Y = anchorPoints.Y - ydiff;
                            else
                                anchorPoints.Y = anchorPoints.Y - ydiff;
                        }
                        // Because the objects are changed in place, calling twice with the same
                        // state shifts them twice, and the input list already shows the shift
                        // before this list is returned.
                        AnchorPointMatrix.Add(anchorPoints);
                    }
                }
            }
            catch (Exception ex)
            {
                // The returned list holds only the points handled before the exception, and those
                // points have already been moved.
                applicationLogger.ErrorAsync("CBP - Error in function ReCalibrateAnchorPoints(): ", ex);
            }

            return AnchorPointMatrix;
        }

        /// <summary>
        /// This is used to get the recalibrated Base plates.
        /// </summary>
        /// <param name="PlatePoints">This is base plate points.</param>
        /// <param name="BasePlateCentroid">This is base plate centroid.</param>
        /// <returns>On sucsses returns the recalibrated base plate points as an IEnumerable<Point3D>.</returns>
        private IEnumerable<Point3D> ReCalibrateBPPoints(List<Point3D> PlatePoints, Point3D BasePlateCentroid)
        {
            // Returns the caller's Point3D objects shifted in place, the same way
            // ReCalibrateAnchorPoints does for state 1.
            List<Point3D> PlatePointMatrix = new List<Point3D>();
            try
            {
                // A plate centred on the origin needs no shift, so the points are listed as they
                // are; the test is exact and needs both X and Y to be zero.
                if (BasePlateCentroid.X == 0 && BasePlateCentroid.Y == 0)
                {
                    PlatePointMatrix.AddRange(PlatePoints);
                }
                else
                {
                    // The centroid is always subtracted here, with no state to reverse it, and it
                    // is rounded to three decimals. Example: centroid (5, 2.5) moves the point
                    // (15, 0) to (10, -2.5).
                    double xdiff = Math.Round(BasePlateCentroid.X, 3);
                    double ydiff = Math.Round(BasePlateCentroid.Y, 3);
                    foreach (Point3D platePoint in PlatePoints)
                    {
                        // The nested sign checks lead to the same subtraction in every arm; only a
                        // zero diff leaves that axis alone.
                        if (xdiff < 0)
                        {
                            if (platePoint.X < 0)
                                platePoint.X = platePoint.X - xdiff;
                            else
                                platePoint.X = platePoint.X - xdiff;
                        }
                        else if (xdiff > 0)
                        {
                            if (platePoint.X < 0)
                                platePoint.X = platePoint.X - xdiff;
                            else
                                platePoint.X = platePoint.X - xdiff;
                        }
                        if (ydiff < 0)
                        {
                            if (platePoint.Y < 0)
                            {
                                platePoint.Y = platePoint.Y - ydiff;
                            }
                            else
                                platePoint.Y = platePoint.Y - ydiff;

                        }
                        else if (ydiff > 0)
                        {
                            if (platePoint.Y < 0)
                            {

                                platePoint.Y = platePoint.Y - ydiff;

                            }

                            else
                                platePoint.Y = platePoint.Y - ydiff;

                        }
                        // If the same Point3D instance appears twice in PlatePoints, as with a
                        // ring closed by repeating its first vertex, it is shifted once for each
                        // time it appears.
                        PlatePointMatrix.Add(platePoint);
                    }
                }

            }
            catch (Exception ex)
            {
                // On an exception, the points already moved stay moved and are the only ones
                // returned.
                applicationLogger.ErrorAsync("CBP - Error in function ReCalibrateBPPoints(): ", ex);
            }
            return PlatePointMatrix;
        }
        #endregion

        #region CALCULATE BASE MATERIAL COORDINATES ON DIMENSION CHANGED
        /// <summary>
        /// This is used to calculate the base material( Concrete slab ) coordinates.
        /// </summary>
        private void CalculateBMCoOrdinates()
        {
            // Each side's edge distance runs through the same pattern: an infinite edge is
            // replaced by a derived value, a finite one can be adjusted by the anchor extent and
            // capped. The four results then make a closed five-point outline.
            try
            {
                // The x-prefixed locals hold the plus-side edge and the y-prefixed ones the minus
                // side: xEdgeCx is Cx+, yEdgeCx is Cx-, xEdgeCy is Cy+ and yEdgeCy is Cy-.
                double xEdgeCx = 0d, xEdgeCy = 0d, yEdgeCx = 0d, yEdgeCy = 0d;
                // The truncation flags are cleared first so that they show only the caps applied
                // in this run.
                IsCxPlusTruncated = false;
                IsCxMinusTruncated = false;
                IsCyPlusTruncated = false;
                IsCyMinusTruncated = false;

                #region CxPlus : X DIRECTION

                if (IsEdgeCxPlusInfinity && !NoBP)
                {
                    // An infinite edge with a plate present is placed one ScaleFactor unit past
                    // the plate's X extent, and the field itself is overwritten with that value.
                    EdgeCxPlusValue = BPXMaxDistance + 1 * ScaleFactor;
                    xEdgeCx = EdgeCxPlusValue;
                }
                else
                {
                    xEdgeCx = EdgeCxPlusValue;
                    if (IsEdgeCxPlusInfinity && NoBP)
                    {
                        // With no plate, an infinite edge uses EdgeLevy and writes it back into
                        // EdgeCxPlusValue.
                        EdgeCxPlusValue = EdgeLevy;
                        xEdgeCx = EdgeLevy;
                    }
                    else
                    {
                        if (!IsEdgeCxPlusInfinity)
                        {
                            if (NoAnchorOnXPlus)
                            {
                                // With no anchor on this side, the doubled anchor extent is
                                // removed from a positive edge. Example: edge 150 and
                                // AnchorXMaxDistance 20 give 110. An edge of exactly 0 matches
                                // neither branch and stays 0.
                                if (xEdgeCx > 0 && AnchorXMaxDistance >= 0)
                                {
                                    xEdgeCx = xEdgeCx - (AnchorXMaxDistance * 2);
                                    // The cap compares xEdgePos with BPXMaxDistance rather than
                                    // with the edge, so it applies whenever EdgeUpperLimit is at
                                    // least twice AnchorXMaxDistance. Example: limit 100, BPXMax
                                    // 10 and anchor 20 give xEdgePos 70, which then replaces 110.
                                    double xEdgePos = (EdgeUpperLimit + BPXMaxDistance) - (AnchorXMaxDistance * 2);
                                    double xModelCx = (BPXMaxDistance);
                                    if (xEdgePos >= xModelCx)
                                    {
                                        IsCxPlusTruncated = true;
                                        xEdgeCx = xEdgePos;
                                    }
                                }
                                else if (xEdgeCx < 0 && AnchorXMaxDistance >= 0)
                                {
                                    // A negative edge moves toward zero by twice the anchor
                                    // extent; the cap below applies only when the original field
                                    // value exceeds EdgeUpperLimit.
                                    xEdgeCx = xEdgeCx + (AnchorXMaxDistance * 2);
                                    if (EdgeCxPlusValue > EdgeUpperLimit)
                                    {
                                        if (xEdgeCx > (EdgeUpperLimit + BPXMaxDistance) + (AnchorXMaxDistance * 2))
                                        {
                                            IsCxPlusTruncated = true;
                                            xEdgeCx = (EdgeUpperLimit + BPXMaxDistance) + (AnchorXMaxDistance * 2);
                                        }
                                    }
                                }
                            }
                            else if (TempAnchorPointsList != null && TempAnchorPointsList.Count <= 1 && EdgeCxPlusValue == 0)
                            {
                                // With at most one anchor and a zero edge, DefaultEdgeWithZero is
                                // used in place of the zero.
                                xEdgeCx = DefaultEdgeWithZero;
                            }
                            else
                            {
                                // The cap is the limit plus the plate extent. Example: limit 100
                                // and BPXMax 10 give a cap of 110, so an edge of 150 becomes 110
                                // and is flagged, while 105 stays as it is.
                                if (xEdgeCx > EdgeUpperLimit)
                                {
                                    if (xEdgeCx > (EdgeUpperLimit + BPXMaxDistance))
                                    {
                                        IsCxPlusTruncated = true;
                                        xEdgeCx = (EdgeUpperLimit + BPXMaxDistance);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region CxMINUS : X DIRECTION
                if (IsEdgeCxMinusInfinity && !NoBP)
                {
                    // This mirrors the Cx+ case, using the plate's minimum X extent, and also
                    // overwrites the field.
                    EdgeCxMinusValue = BPXMinDistance + 1 * ScaleFactor;
                    yEdgeCx = EdgeCxMinusValue;
                }
                else
                {
                    yEdgeCx = EdgeCxMinusValue;
                    // Only the no-plate case can reach here with an infinite edge, because the
                    // plate case was handled above.
                    if (IsEdgeCxMinusInfinity)
                    {
                        EdgeCxMinusValue = EdgeLevy;
                        yEdgeCx = EdgeLevy;
                    }
                    else
                    {
                        if (!IsEdgeCxMinusInfinity)
                        {
                            if (NoAnchorOnXMinus)
                            {

                                // With no anchor on the minus X side, a negative edge grows by
                                // twice AnchorXMinDistance; the cap built from the limit,
                                // BPXMaxDistance and the doubled anchor applies only when the
                                // original value is above both bounds.
                                if (yEdgeCx < 0 && AnchorXMinDistance >= 0)
                                {
                                    yEdgeCx = yEdgeCx + (AnchorXMinDistance * 2);
                                    if (EdgeCxMinusValue > EdgeUpperLimit)
                                    {
                                        if (EdgeCxMinusValue > (EdgeUpperLimit + BPXMaxDistance) + (AnchorXMinDistance * 2))
                                        {
                                            IsCxMinusTruncated = true;
                                            yEdgeCx = (EdgeUpperLimit + BPXMaxDistance) + (AnchorXMinDistance * 2);
                                        }
                                    }
                                }
                                else if (yEdgeCx >= 0 && AnchorXMinDistance >= 0)
                                {
                                    // Here the branch includes zero, so an edge of 0 is also
                                    // reduced by twice the anchor extent, unlike on the Cx+ side.
                                    yEdgeCx = yEdgeCx - (AnchorXMinDistance * 2);
                                    double xEdgePos = (EdgeUpperLimit + BPXMaxDistance) - (AnchorXMinDistance * 2);
                                    double xModelCx = (BPXMaxDistance);
                                    if (xEdgePos >= xModelCx)
                                    {
                                        IsCxMinusTruncated = true;
                                        yEdgeCx = xEdgePos;
                                    }
                                }
                            }
                            else if (TempAnchorPointsList != null && TempAnchorPointsList.Count <= 1 && EdgeCxMinusValue == 0)
                            {
                                yEdgeCx = DefaultEdgeWithZero;
                            }
                            else
                            {
                                // This is the same cap as on the plus side, limit plus
                                // BPXMaxDistance, applied when anchors exist on this side.
                                if (yEdgeCx > EdgeUpperLimit)
                                {
                                    if (yEdgeCx > (EdgeUpperLimit + BPXMaxDistance))
                                    {
                                        IsCxMinusTruncated = true;
                                        yEdgeCx = (EdgeUpperLimit + BPXMaxDistance);
                                    }
                                }
                            }
                        }
                    }

                }
                #endregion

                #region CyPlus : Y DIRECTION
                if (IsEdgeCyPlusInfinity && !NoBP)
                {
                    // The Y direction repeats the X logic with the BPY and AnchorY extents;
                    // infinite with a plate means one ScaleFactor past BPYMaxDistance.
                    EdgeCyPlusValue = BPYMaxDistance + 1 * ScaleFactor;
                    xEdgeCy = EdgeCyPlusValue;
                }
                else
                {
                    xEdgeCy = EdgeCyPlusValue;
                    // Only the no-plate infinite case reaches here, and it uses EdgeLevy.
                    if (IsEdgeCyPlusInfinity)
                    {
                        EdgeCyPlusValue = EdgeLevy;
                        xEdgeCy = EdgeLevy;
                    }
                    else
                    {
                        if (!IsEdgeCyPlusInfinity)
                        {
                            if (NoAnchorOnYPlus)
                            {
                                // Example: edge 120, AnchorYMaxDistance 15, limit 100 and BPYMax
                                // 10 give 90, then xEdgePos 80, which is at least 10, so the edge
                                // becomes 80 and is flagged.
                                if (xEdgeCy > 0 && AnchorYMaxDistance >= 0)
                                {
                                    xEdgeCy = xEdgeCy - (AnchorYMaxDistance * 2);
                                    double xEdgePos = (EdgeUpperLimit + BPYMaxDistance) - (AnchorYMaxDistance * 2);
                                    double xModelCx = (BPYMaxDistance);
                                    if (xEdgePos >= xModelCx)
                                    {
                                        IsCyPlusTruncated = true;
                                        xEdgeCy = xEdgePos;
                                    }
                                }
                                else if (xEdgeCy < 0 && AnchorYMaxDistance >= 0)
                                {
                                    xEdgeCy = xEdgeCy + (AnchorYMaxDistance * 2);
                                    if (EdgeCyPlusValue > EdgeUpperLimit)
                                    {
                                        if (EdgeCyPlusValue > (EdgeUpperLimit + BPYMaxDistance) + (AnchorYMaxDistance * 2))
                                        {
                                            IsCyPlusTruncated = true;
                                            xEdgeCy = (EdgeUpperLimit + BPYMaxDistance) + (AnchorYMaxDistance * 2);
                                        }
                                    }
                                }
                            }
                            else if (TempAnchorPointsList != null && TempAnchorPointsList.Count <= 1 && EdgeCyPlusValue == 0)
                            {
                                xEdgeCy = DefaultEdgeWithZero;
                            }
                            else
                            {
                                // With anchors on Cy+, an edge above limit plus BPYMaxDistance is
                                // clamped to that value.
                                if (xEdgeCy > EdgeUpperLimit)
                                {
                                    if (xEdgeCy > (EdgeUpperLimit + BPYMaxDistance))
                                    {
                                        IsCyPlusTruncated = true;
                                        xEdgeCy = (EdgeUpperLimit + BPYMaxDistance);
                                    }
                                }
                            }
                        }
                    }

                }
                #endregion

                #region CyMinus : Y DIRECTION
                if (IsEdgeCyMinusInfinity && !NoBP)
                {
                    // The Cy- infinite edge with a plate uses the plate's minimum Y extent plus
                    // one ScaleFactor.
                    EdgeCyMinusValue = BPYMinDistance + 1 * ScaleFactor;
                    yEdgeCy = EdgeCyMinusValue;
                }
                else
                {
                    yEdgeCy = EdgeCyMinusValue;
                    if (IsEdgeCyMinusInfinity)
                    {
                        EdgeCyMinusValue = EdgeLevy;
                        yEdgeCy = EdgeLevy;
                    }
                    else
                    {
                        if (!IsEdgeCyMinusInfinity)
                        {
                            if (NoAnchorOnYMinus)
                            {
                                if (yEdgeCy < 0 && AnchorYMinDistance >= 0)
                                {
                                    yEdgeCy = yEdgeCy + (AnchorYMinDistance * 2);
                                    // The larger bound is tested first here, so the inner check
                                    // against EdgeUpperLimit only matters when that sum is below
                                    // the limit.
                                    if (EdgeCyMinusValue > (EdgeUpperLimit + BPYMaxDistance) + (AnchorYMinDistance * 2))
                                    {
                                        if (EdgeCyMinusValue > EdgeUpperLimit)
                                        {
                                            IsCyMinusTruncated = true;
                                            yEdgeCy = (EdgeUpperLimit + BPYMaxDistance) + (AnchorYMinDistance * 2);
                                        }
                                    }
                                }
                                else if (yEdgeCy >= 0 && AnchorYMinDistance >= 0)
                                {
                                    // As on Cx-, a zero edge enters this branch and is reduced by
                                    // twice AnchorYMinDistance before any cap.
                                    yEdgeCy = yEdgeCy - (AnchorYMinDistance * 2);
                                    double xEdgePos = (EdgeUpperLimit + BPYMaxDistance) - (AnchorYMinDistance * 2);
                                    double xModelCx = (BPYMaxDistance);
                                    if (xEdgePos >= xModelCx)
                                    {
                                        IsCyMinusTruncated = true;
                                        yEdgeCy = xEdgePos;
                                    }
                                }
                            }
                            else if (TempAnchorPointsList != null && TempAnchorPointsList.Count <= 1 && EdgeCyMinusValue == 0)
                            {
                                yEdgeCy = DefaultEdgeWithZero;
                            }
                            else
                            {
                                // This is the general cap for Cy-, using BPYMaxDistance like the
                                // other Y checks.
                                if (yEdgeCy > EdgeUpperLimit)
                                {
                                    if (yEdgeCy > (EdgeUpperLimit + BPYMaxDistance))
                                    {
                                        IsCyMinusTruncated = true;
                                        yEdgeCy = (EdgeUpperLimit + BPYMaxDistance);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // Only TempBMPointsList is cleared in this method; BMPointsList below gets the new
                // ring appended to whatever it already holds.
                TempBMPointsList.Clear();
                // An anchor-based outline is built when there is more than one anchor, or when
                // both X extents or both Y extents are non-zero. Otherwise the simpler rectangle
                // made from the edges alone is used.
                if ((TempAnchorPointsList != null && TempAnchorPointsList.Count > 1) || (AnchorXMaxDistance != 0 && AnchorXMinDistance != 0) || (AnchorYMaxDistance != 0 && AnchorYMinDistance != 0))
                {
                    #region AXIS A
                    // This is axis A: all X extents are zero, so the anchors lie along the Y axis
                    // and the X corners come from the edge distances alone.
                    if (AnchorXMaxDistance == 0 && AnchorXMinDistance == 0 && AnchorYMaxDistance != 0 && AnchorYMinDistance != 0)
                    {
                        if (IsEdgeCxPlusInfinity)
                        {
                            // The corners run in the same order as the mixed case, and the first
                            // corner is repeated after the minus-X side to close the ring.
                            TempBMPointsList.Add(new AnchorPoint(AnchorYMaxDistance + xEdgeCx, AnchorYMaxDistance + xEdgeCy, 0, false));
                            TempBMPointsList.Add(new AnchorPoint(AnchorYMaxDistance + xEdgeCx, -(AnchorYMinDistance + yEdgeCy), 0, false));
                        }
                        else
                        {
                            TempBMPointsList.Add(new AnchorPoint(xEdgeCx, AnchorYMaxDistance + xEdgeCy, 0, false));
                            TempBMPointsList.Add(new AnchorPoint(xEdgeCx, -(AnchorYMinDistance + yEdgeCy), 0, false));
                        }
                        if (IsEdgeCxMinusInfinity)
                        {
                            TempBMPointsList.Add(new AnchorPoint(-(AnchorYMinDistance + yEdgeCx), -(AnchorYMinDistance + yEdgeCy), 0, false));
                            TempBMPointsList.Add(new AnchorPoint(-(AnchorYMinDistance + yEdgeCx), AnchorYMaxDistance + xEdgeCy, 0, false));
                        }
                        else
                        {
                            // A finite Cx- edge places the minus-X corners at -yEdgeCx, without
                            // any anchor extent added.
                            TempBMPointsList.Add(new AnchorPoint(-yEdgeCx, -(AnchorYMinDistance + yEdgeCy), 0, false));
                            TempBMPointsList.Add(new AnchorPoint(-yEdgeCx, AnchorYMaxDistance + xEdgeCy, 0, false));
                        }
                        TempBMPointsList.Add(new AnchorPoint(TempBMPointsList[0].X, TempBMPointsList[0].Y, 0, false));
                    }
                    #endregion

                    #region AXIS B
                    else if (AnchorXMaxDistance != 0 && AnchorXMinDistance != 0 && AnchorYMaxDistance == 0 && AnchorYMinDistance == 0)
                    {
                        // This is axis B: anchors lie along the X axis. The corners run +X+Y,
                        // -X+Y, -X-Y, +X-Y, which is the reverse of the order used by axes A and
                        // C.
                        if (IsEdgeCyPlusInfinity)
                        {
                            TempBMPointsList.Add(new AnchorPoint(AnchorXMaxDistance + xEdgeCx, AnchorXMaxDistance + xEdgeCy, 0, false));
                            TempBMPointsList.Add(new AnchorPoint(-(AnchorXMinDistance + yEdgeCx), AnchorXMaxDistance + xEdgeCy, 0, false));
                        }
                        else
                        {
                            TempBMPointsList.Add(new AnchorPoint(AnchorXMaxDistance + xEdgeCx, xEdgeCy, 0, false));
                            TempBMPointsList.Add(new AnchorPoint(-(AnchorXMinDistance + yEdgeCx), xEdgeCy, 0, false));
                        }
                        if (IsEdgeCyMinusInfinity)
                        {
                            TempBMPointsList.Add(new AnchorPoint(-(AnchorXMinDistance + yEdgeCx), -(AnchorXMinDistance + yEdgeCy), 0, false));
                            TempBMPointsList.Add(new AnchorPoint(AnchorXMaxDistance + xEdgeCx, -(AnchorXMinDistance + yEdgeCy), 0, false));
                        }
                        else
                        {
                            // A finite Cy- edge puts the lower corners at -yEdgeCy, with no anchor
                            // extent, because both Y extents are zero in this branch.
                            TempBMPointsList.Add(new AnchorPoint(-(AnchorXMinDistance + yEdgeCx), -yEdgeCy, 0, false));
                            TempBMPointsList.Add(new AnchorPoint(AnchorXMaxDistance + xEdgeCx, -yEdgeCy, 0, false));
                        }
                        TempBMPointsList.Add(new AnchorPoint(TempBMPointsList[0].X, TempBMPointsList[0].Y, 0, false));
                    }
                    #endregion

                    #region AXIS C (MIXED)
                    else
                    {
                        // Each corner is the anchor extent plus that side's edge. Example: X
                        // extents 50 and 40, Y extents 30 and 20, and edges 100, 90, 80 and 70
                        // give (150,110), (150,-90), (-130,-90) and (-130,110).
                        TempBMPointsList.Add(new AnchorPoint(AnchorXMaxDistance + xEdgeCx, AnchorYMaxDistance + xEdgeCy, 0, false));
                        TempBMPointsList.Add(new AnchorPoint(AnchorXMaxDistance + xEdgeCx, -(AnchorYMinDistance + yEdgeCy), 0, false));
                        TempBMPointsList.Add(new AnchorPoint(-(AnchorXMinDistance + yEdgeCx), -(AnchorYMinDistance + yEdgeCy), 0, false));
                        TempBMPointsList.Add(new AnchorPoint(-(AnchorXMinDistance + yEdgeCx), AnchorYMaxDistance + xEdgeCy, 0, false));
                        // The ring is closed with a new AnchorPoint carrying the first corner's
                        // values, not the same instance.
                        TempBMPointsList.Add(new AnchorPoint(AnchorXMaxDistance + xEdgeCx, AnchorYMaxDistance + xEdgeCy, 0, false));
                    }
                    #endregion

                    // The global plate data and the min/max search below both read BMPointsList,
                    // so it must be filled before they run.
                    BMPointsList.AddRange(TempBMPointsList);

                    //SAVING CONCRETE COORDINATES TO GLOBALS
                    if (Globals.Default.PlateAndAnchorData.plateData != null)
                        Globals.Default.PlateAndAnchorData.plateData.SetBaseMaterialCoordinates(BMPointsList);

                    //SAVING CONCRETE MIN AND MAX POINTS TO GLOBALS
                    FindBMMinMaxPoints();
                }
                else if (TempAnchorPointsList != null && TempAnchorPointsList.Count <= 1)
                {

                    // With at most one anchor, the outline is centred on the origin and uses only
                    // the edges. Example: Cx+ 100, Cx- 80, Cy+ 60 and Cy- 40 give (100,60),
                    // (100,-40), (-80,-40), (-80,60) and the closing (100,60).
                    TempBMPointsList.Add(new AnchorPoint(xEdgeCx, xEdgeCy, 0, false));
                    TempBMPointsList.Add(new AnchorPoint(xEdgeCx, -yEdgeCy, 0, false));
                    TempBMPointsList.Add(new AnchorPoint(-yEdgeCx, -yEdgeCy, 0, false));
                    TempBMPointsList.Add(new AnchorPoint(-yEdgeCx, xEdgeCy, 0, false));
                    TempBMPointsList.Add(new AnchorPoint(xEdgeCx, xEdgeCy, 0, false));

                    // When TempAnchorPointsList is null and neither extent pair is fully non-zero,
                    // neither branch runs, so nothing is added or saved.
                    BMPointsList.AddRange(TempBMPointsList);

                    //SAVING CONCRETE COORDINATES TO GLOBALS
                    if (Globals.Default.PlateAndAnchorData.plateData != null)
                        Globals.Default.PlateAndAnchorData.plateData.SetBaseMaterialCoordinates(BMPointsList);

                    //SAVING CONCRETE MIN AND MAX POINTS TO GLOBALS
                    FindBMMinMaxPoints();
                }
            }
            catch (devDept.EyeshotException ex)
            {
                // Eyeshot exceptions get their own log prefix. In either catch, truncation flags
                // set before the failure stay set.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function CalculateBMCoOrdinates() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function CalculateBMCoOrdinates(): ", ex);
            }
        }
        #endregion

        #region CALCULATE BASE PLATE POINTS
        /// <summary> This is used to get the Base Plate Points</summary>
        private void CalculateBPPoints(double BasePlateSide, int BasePlateVertexCount = 0, bool IsDimensionChanged = false)
        {
            try
            {
                // For embedded anchors, only rectangular plates are built: either the saved custom
                // points are reused, or a default square is generated.
                if (Globals.Default.IsEmbeddedAnchor)
                {
                    /*
                     * IF - MATERIAL TEMPLATE AVAILABLE  
                     * ELSE - MATERIAL TEMPLATE NOT AVAILABLE
                     */
                    if (IsCustomStandardBP && !IsCircularBP && !IsCircularCustomStandardBP && CustomBPPoints.Count > 0 &&
                        (RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape.ToUpper() == "RECTANGLE" ||
                          RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName.ToUpper() == "RECTANGLE"))
                    {
                        // The saved custom rectangle is copied into BPPointsList as-is; no vertex
                        // count or side length is applied.
                        IsCustomStandardBP = true;
                        BPPointsList.Clear();
                        BPPointsList.AddRange(CustomBPPoints);
                    }
                    else
                    {
                        // Leaving the custom rectangle path resets the circular and no-plate
                        // flags. The final line stores the cleared NoBP in Globals.
                        IsCircularBP = false;
                        IsCircularCustomStandardBP = false;
                        NoBP = false;
                        if (RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName.ToUpper() != "RECTANGLE"
                            ||
                            RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape.OriginalPlateShape.ToUpper() == "NONE")
                        {
                            BPPointsList.Clear();
                            CustomBPPoints.Clear();
                            // This generates a four-vertex plate with side 8 * ScaleFactor at the
                            // origin, ignoring BasePlateSide. When the shape is a rectangle whose
                            // original shape is not NONE, BPPointsList is left unchanged.
                            GenerateBPPoints(4, 8 * ScaleFactor, new Point3D(0, 0, 0));
                            if (BPPointsList.Count > 0)
                                BPPointsList.Add(BPPointsList[0]);
                            // CustomBPPoints gets the same closed ring; its first and last entries
                            // are one Point3D instance.
                            CustomBPPoints.AddRange(BPPointsList);
                        }
                    }
                }
                else
                {
                    // For non-custom plates, the list is rebuilt from scratch. A vertex count and
                    // shape name that match none of the branches leave BPPointsList empty.
                    if (!(IsCustomBP))
                    {
                        BPPointsList.Clear();
                        if (BasePlateVertexCount == 0 && RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName.ToUpper() == "CIRCLE")
                        {
                            // A circle is generated with a vertex count of 0, and no closing
                            // vertex is appended to it.
                            GenerateBPPoints(BasePlateVertexCount, BasePlateSide, new Point3D(0, 0, 0));
                        }
                        else if (BasePlateVertexCount == 3 && RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName.ToUpper() == "TRIANGLE")
                        {
                            GenerateBPPoints(BasePlateVertexCount, BasePlateSide, new Point3D(0, 0, 0));
                            if (BPPointsList.Count > 0)
                                BPPointsList.Add(BPPointsList[0]);
                        }
                        else if (BasePlateVertexCount == 4 || RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName.ToUpper() == "RECTANGLE")
                        {
                            // Because this test uses OR, a count of 4 alone is enough to reach it,
                            // and the plate is always the default 8 * ScaleFactor square
                            // regardless of BasePlateSide.
                            GenerateBPPoints(4, 8 * ScaleFactor, new Point3D(0, 0, 0));
                            if (BPPointsList.Count > 0)
                                BPPointsList.Add(BPPointsList[0]);
                        }
                        else if (BasePlateVertexCount == 5 && RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName.ToUpper() == "PENTAGON")
                        {
                            GenerateBPPoints(BasePlateVertexCount, BasePlateSide, new Point3D(0, 0, 0));
                            if (BPPointsList.Count > 0)
                                BPPointsList.Add(BPPointsList[0]);
                        }
                        else if (BasePlateVertexCount == 6 && RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName.ToUpper() == "HEXAGON")
                        {
                            GenerateBPPoints(BasePlateVertexCount, BasePlateSide, new Point3D(0, 0, 0));
                            if (BPPointsList.Count > 0)
                                BPPointsList.Add(BPPointsList[0]);
                        }
                        else if (BasePlateVertexCount == 8 && RectangularSlabLogic.Instance._rectangularSlabBusinessObject.SelectedPlateShape.EngName.ToUpper() == "OCTAGON")
                        {
                            GenerateBPPoints(BasePlateVertexCount, BasePlateSide, new Point3D(0, 0, 0));
                            if (BPPointsList.Count > 0)
                                BPPointsList.Add(BPPointsList[0]);
                        }
                    }
                    else
                    {
                        // A custom plate is rebuilt only when its dimensions changed; otherwise
                        // BPPointsList keeps its current contents.
                        if (IsCustomStandardBP && IsDimensionChanged)
                        {
                            BPPointsList.Clear();
                            if (BasePlateVertexCount == 3)
                            {
                                GenerateBPPoints(BasePlateVertexCount, BasePlateSide, new Point3D(0, 0, 0));
                                if (BPPointsList.Count > 0)
                                    BPPointsList.Add(BPPointsList[0]);
                            }
                            else if (BasePlateVertexCount == 4)
                            {
                                // For four vertices, the saved custom rectangle is restored rather
                                // than generated again from BasePlateSide.
                                if (CustomBPPoints.Count > 0)
                                {
                                    BPPointsList.Clear();
                                    BPPointsList.AddRange(CustomBPPoints);
                                }
                            }
                            else if (BasePlateVertexCount == 5)
                            {
                                GenerateBPPoints(BasePlateVertexCount, BasePlateSide, new Point3D(0, 0, 0));
                                if (BPPointsList.Count > 0)
                                    BPPointsList.Add(BPPointsList[0]);
                            }
                            else if (BasePlateVertexCount == 6)
                            {
                                GenerateBPPoints(BasePlateVertexCount, BasePlateSide, new Point3D(0, 0, 0));
                                if (BPPointsList.Count > 0)
                                    BPPointsList.Add(BPPointsList[0]);
                            }
                            else if (BasePlateVertexCount == 8)
                            {
                                GenerateBPPoints(BasePlateVertexCount, BasePlateSide, new Point3D(0, 0, 0));
                                if (BPPointsList.Count > 0)
                                    BPPointsList.Add(BPPointsList[0]);
                            }
                            // The custom copy is refreshed from the rebuilt list. If the count was
                            // not 3, 4, 5, 6 or 8, BPPointsList stays empty and CustomBPPoints
                            // keeps its earlier points.
                            if (BPPointsList != null && BPPointsList.Count > 0)
                            {
                                CustomBPPoints.Clear();
                                CustomBPPoints.AddRange(BPPointsList);
                            }

                        }
                    }
                }
            }
            catch (devDept.EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function CalculateBPPoints() : ", ex);
            }
            catch (Exception ex)
            {
                // On a general failure, the model is marked as not rendered, and BPPointsList may
                // be empty or only partly filled.
                is3DRendered = false;
                applicationLogger.ErrorAsync("CBP - Error in function CalculateBPPoints(): ", ex);
            }
            // This runs after the try block, so Globals receives the NoBP value even when an
            // exception was logged.
            Globals.Default.NoBP = NoBP;
        }
        #endregion
    }
}
