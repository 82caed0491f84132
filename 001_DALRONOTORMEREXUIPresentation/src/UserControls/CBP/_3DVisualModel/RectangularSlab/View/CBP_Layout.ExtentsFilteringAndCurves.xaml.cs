/*
 * Finds the extreme points and absolute extents of the BP and BM point sets from this control's
 * fields, and copies those extents into DALRONO.TORMEREX.Shared.Globals.Default. It also reduces
 * an anchor point list to the outermost point of each row or column on one side of the origin, and
 * samples Eyeshot curves into point lists. FindBPMinMaxPoints and FindBMMinMaxPoints read shared
 * fields (NoBP, IsCustomBP, IsCircularBP, the size fields and the point lists), which must be set
 * before these methods run. They write the Min/Max point fields and the distance fields of this
 * partial class. Every method catches and logs its own exceptions without rethrowing, so a caller
 * gets partial or empty results instead of an error.
 */
using DevExpress.Mvvm.Native;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using DALRONO.TORMEREX.BusinessLogic;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Windows;
using devDept.Eyeshot.Entities;
using System.Windows.Media;
using devDept.Eyeshot.Translators;
using RestSharp;
using System.Text.Json;
using System.Web;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpo;
using System.Net.Http;
using DevExpress.Xpf.Editors.Helpers;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP;


namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    public partial class CBP_Layout : UserControl
    {
        #region Private Methods

        /// <summary>
        /// Picks the BP source in priority order: NoBP gives all zeros; the custom path uses
        /// CustomCircularBPSize or sorts CustomBPPoints; the non-custom circular path uses
        /// CircularBPSize; otherwise BPPointsList is used if it is not empty. If no branch assigns
        /// the points (not custom, not circular and an empty list), the Min/Max points keep their
        /// earlier values, and the distances and Globals are recomputed from those.
        /// </summary>
        private void FindBPMinMaxPoints()
        {
            try
            {
                if (!NoBP)
                {
                    if (IsCustomBP)
                    {
                        // A custom list needs at least two points. Null, empty or single-point
                        // lists collapse the extents to the origin.
                        if (CustomBPPoints != null && CustomBPPoints.Count > 1)
                        {
                            // A custom circle with a size of zero or less is not treated as a
                            // circle. It falls through to sorting CustomBPPoints.
                            if (IsCircularBP && CustomCircularBPSize > 0)
                            {
                                BPMinXPoint = new AnchorPoint(-CustomCircularBPSize / 2, 0, 0);
                                BPMinYPoint = new AnchorPoint(0, -CustomCircularBPSize / 2, 0);
                                BPMaxXPoint = new AnchorPoint(CustomCircularBPSize / 2, 0, 0);
                                BPMaxYPoint = new AnchorPoint(0, CustomCircularBPSize / 2, 0);
                            }
                            else
                            {
                                // Each extreme comes from a separate full sort. First gives the
                                // smallest coordinate and Last the largest. The returned points
                                // are the list's own objects, not copies made here.
                                BPMinXPoint = CustomBPPoints.OrderBy(t => t.X).First();
                                BPMinYPoint = CustomBPPoints.OrderBy(t => t.Y).First();
                                BPMaxXPoint = CustomBPPoints.OrderBy(t => t.X).Last();
                                BPMaxYPoint = CustomBPPoints.OrderBy(t => t.Y).Last();
                            }
                        }
                        else
                        {
                            BPMinXPoint = new AnchorPoint(0, 0, 0);
                            BPMinYPoint = new AnchorPoint(0, 0, 0);
                            BPMaxXPoint = new AnchorPoint(0, 0, 0);
                            BPMaxYPoint = new AnchorPoint(0, 0, 0);
                        }
                    }
                    else if (IsCircularBP)    // Circular BP
                    {
                        // A circle is centred on the origin, so its extremes sit on the axes at
                        // half the size: CircularBPSize 300 gives X from -150 to 150 and Y from
                        // -150 to 150.
                        BPMinXPoint = new AnchorPoint(-CircularBPSize / 2, 0, 0);
                        BPMinYPoint = new AnchorPoint(0, -CircularBPSize / 2, 0);
                        BPMaxXPoint = new AnchorPoint(CircularBPSize / 2, 0, 0);
                        BPMaxYPoint = new AnchorPoint(0, CircularBPSize / 2, 0);
                    }
                    else if (BPPointsList != null && BPPointsList.Count > 0)
                    {
                        BPMinXPoint = BPPointsList.OrderBy(t => t.X).First();
                        BPMinYPoint = BPPointsList.OrderBy(t => t.Y).First();
                        BPMaxXPoint = BPPointsList.OrderBy(t => t.X).Last();
                        BPMaxYPoint = BPPointsList.OrderBy(t => t.Y).Last();
                    }

                    // BP Max/Min distances
                    if (BPMaxXPoint != null && BPMaxYPoint != null && BPMinXPoint != null && BPMinYPoint != null)
                    {
                        // Each distance is the absolute value of the corresponding extreme
                        // coordinate, not the span of the set. For points with X from 10 to 50,
                        // BPXMinDistance is 10 and BPXMaxDistance is 50. A max X of -20 gives
                        // BPXMaxDistance 20.
                        if (BPMaxXPoint.X >= 0)
                        {
                            BPXMaxDistance = BPMaxXPoint.X;
                        }
                        else
                        {
                            BPXMaxDistance = -1 * BPMaxXPoint.X;
                        }

                        if (BPMaxYPoint.Y >= 0)
                        {
                            BPYMaxDistance = BPMaxYPoint.Y;
                        }
                        else
                        {
                            BPYMaxDistance = -1 * BPMaxYPoint.Y;
                        }

                        if (BPMinXPoint.X < 0)
                        {
                            BPXMinDistance = -1 * BPMinXPoint.X;
                        }
                        else
                        {
                            BPXMinDistance = BPMinXPoint.X;
                        }

                        if (BPMinYPoint.Y < 0)
                        {
                            BPYMinDistance = -1 * BPMinYPoint.Y;
                        }
                        else
                        {
                            BPYMinDistance = BPMinYPoint.Y;
                        }
                    }
                }
                else
                {
                    // With no BP, every extreme point and distance is reset to zero, so Globals
                    // gets zeros, not stale values.
                    BPMinXPoint = new AnchorPoint(0, 0, 0);
                    BPMinYPoint = new AnchorPoint(0, 0, 0);
                    BPMaxXPoint = new AnchorPoint(0, 0, 0);
                    BPMaxYPoint = new AnchorPoint(0, 0, 0);

                    BPXMaxDistance = 0;
                    BPXMinDistance = 0;
                    BPYMaxDistance = 0;
                    BPYMinDistance = 0;
                }

                // Globals is written after every branch, including the one where the points kept
                // earlier values.
                DALRONO.TORMEREX.Shared.Globals.Default.BPXMaxDistance = BPXMaxDistance;
                DALRONO.TORMEREX.Shared.Globals.Default.BPXMinDistance = BPXMinDistance;
                DALRONO.TORMEREX.Shared.Globals.Default.BPYMaxDistance = BPYMaxDistance;
                DALRONO.TORMEREX.Shared.Globals.Default.BPYMinDistance = BPYMinDistance;
            }
            catch (Exception ex)
            {
                // On failure the render flag is cleared. The fields and Globals may already be
                // partly updated.
                is3DRendered = false;
                _ = applicationLogger.ErrorAsync("CBP - Error in function FindBPMinMaxPoints(): ", ex);
            }
        }

        /// <summary>
        /// Same extent calculation as for BP, but only from BMPointsList. When that list is null or
        /// empty, nothing is reset: the BM fields and Globals keep their previous values.
        /// </summary>
        private void FindBMMinMaxPoints()
        {
            try
            {
                if (BMPointsList != null && BMPointsList.Count > 0)
                {
                    // OrderBy on the list's own points. First gives the minimum and Last the
                    // maximum, on each axis.
                    BMMinXPoint = BMPointsList.OrderBy(t => t.X).First();
                    BMMinYPoint = BMPointsList.OrderBy(t => t.Y).First();
                    BMMaxXPoint = BMPointsList.OrderBy(t => t.X).Last();
                    BMMaxYPoint = BMPointsList.OrderBy(t => t.Y).Last();

                    // BM Max/Min distances
                    if (BMMinXPoint != null && BMMinYPoint != null && BMMaxXPoint != null && BMMaxYPoint != null)
                    {
                        // Distances are absolute coordinates. For example, a min X of -80 gives
                        // BMXMinDistance 80.
                        if (BMMaxXPoint.X >= 0)
                        {
                            BMXMaxDistance = BMMaxXPoint.X;
                        }
                        else
                        {
                            BMXMaxDistance = -1 * BMMaxXPoint.X;
                        }

                        if (BMMaxYPoint.Y >= 0)
                        {
                            BMYMaxDistance = BMMaxYPoint.Y;
                        }
                        else
                        {
                            BMYMaxDistance = -1 * BMMaxYPoint.Y;
                        }

                        if (BMMinXPoint.X < 0)
                        {
                            BMXMinDistance = -1 * BMMinXPoint.X;
                        }
                        else
                        {
                            BMXMinDistance = BMMinXPoint.X;
                        }

                        if (BMMinYPoint.Y < 0)
                        {
                            BMYMinDistance = -1 * BMMinYPoint.Y;
                        }
                        else
                        {
                            BMYMinDistance = BMMinYPoint.Y;
                        }

                        // Unlike the BP path, Globals is written only when all four extremes are
                        // found.
                        DALRONO.TORMEREX.Shared.Globals.Default.BMXMaxDistance = BMXMaxDistance;
                        DALRONO.TORMEREX.Shared.Globals.Default.BMXMinDistance = BMXMinDistance;
                        DALRONO.TORMEREX.Shared.Globals.Default.BMYMaxDistance = BMYMaxDistance;
                        DALRONO.TORMEREX.Shared.Globals.Default.BMYMinDistance = BMYMinDistance;
                    }
                }
            }
            catch (Exception ex)
            {
                _ = applicationLogger.ErrorAsync("CBP - Error in function FindBMMinMaxPoints(): ", ex);
            }
        }

        /// <summary>
        /// Keeps the points on the side named by Direction, with the axis itself included. It
        /// groups them by the other coordinate and returns the farthest point of each group in that
        /// direction. For "XPlus", points (10,5), (40,5) and (20,8) give (40,5) and (20,8). Any
        /// other Direction string returns an empty list. A null list throws inside the try and also
        /// returns empty.
        /// </summary>
        public List<DALRONO.TORMEREX.Shared.AnchorPoint> GetFilteredPointList(List<DALRONO.TORMEREX.Shared.AnchorPoint> AnchorPointList, string Direction)
        {
            var DistinctAnchoPoints = new List<DALRONO.TORMEREX.Shared.AnchorPoint>();
            var Filterd_Points = new List<DALRONO.TORMEREX.Shared.AnchorPoint>();
            DALRONO.TORMEREX.Shared.AnchorPoint[] point = null;

            try
            {
                switch (Direction)
                {
                    case "XMinus":
                        {
                            // The test is inclusive, so a point with X exactly 0 is kept for both
                            // "XMinus" and "XPlus".
                            for (var j = 0; j < AnchorPointList.Count; j++)
                            {
                                if (AnchorPointList[j].X <= 0)
                                {
                                    DistinctAnchoPoints.Add(AnchorPointList[j]);
                                }
                            }


                            // Rows are formed by exact double equality of Y, so 5.0 and 5.0000001
                            // become separate rows. Groups come out in order of first appearance.
                            List<IGrouping<double, DALRONO.TORMEREX.Shared.AnchorPoint>> tempFilteredPointsXminus = DistinctAnchoPoints.GroupBy(t => t.Y).ToList();

                            for (int j = 0; j < tempFilteredPointsXminus.Count; j++)
                            {
                                // Rescans the side-filtered list for the points whose Y equals
                                // this group's key. That yields the same members as the group, in
                                // list order.
                                point = DistinctAnchoPoints.Select((b, i) =>
                                b.Y == tempFilteredPointsXminus.ElementAt(j).Key ? b : null).Where(i => i != null).ToArray();
                                // The descending sort followed by Last picks the smallest X in the
                                // row, which is its leftmost point.
                                Filterd_Points.Add(point.OrderByDescending(t => t.X).ToList().Last());
                            }
                        }

                        break;

                    case "XPlus":
                        {
                            for (var j = 0; j < AnchorPointList.Count; j++)
                            {
                                if (AnchorPointList[j].X >= 0)
                                {
                                    DistinctAnchoPoints.Add(AnchorPointList[j]);
                                }
                            }
                            List<IGrouping<double, DALRONO.TORMEREX.Shared.AnchorPoint>> tempFilteredPointsXPlus = DistinctAnchoPoints.GroupBy(t => t.Y).ToList();

                            for (int j = 0; j < tempFilteredPointsXPlus.Count; j++)
                            {
                                point = DistinctAnchoPoints.Select((b, i) =>
                                b.Y == tempFilteredPointsXPlus.ElementAt(j).Key ? b : null).Where(i => i != null).ToArray();
                                // The descending sort followed by First picks the largest X in the
                                // row, which is its rightmost point.
                                Filterd_Points.Add(point.OrderByDescending(t => t.X).ToList().First());
                            }
                        }
                        break;
                    case "YPlus":
                        {
                            for (var j = 0; j < AnchorPointList.Count; j++)
                            {
                                if (AnchorPointList[j].Y >= 0)
                                {
                                    DistinctAnchoPoints.Add(AnchorPointList[j]);
                                }
                            }
                            List<IGrouping<double, DALRONO.TORMEREX.Shared.AnchorPoint>> TempFilteredPointsYplus = DistinctAnchoPoints.GroupBy(t => t.X).ToList();
                            for (int j = 0; j < TempFilteredPointsYplus.Count; j++)
                            {
                                point = DistinctAnchoPoints.Select((b, i) => b.X == TempFilteredPointsYplus.ElementAt(j).Key ? b : null).Where(i => i != null).ToArray();
                                // The largest Y in each column of equal X, which is its topmost
                                // point.
                                Filterd_Points.Add(point.OrderByDescending(t => t.Y).ToList().First());
                            }
                        }
                        break;
                    case "YMinus":
                        {
                            for (var j = 0; j < AnchorPointList.Count; j++)
                            {
                                if (AnchorPointList[j].Y <= 0)
                                {
                                    DistinctAnchoPoints.Add(AnchorPointList[j]);
                                }
                            }
                            List<IGrouping<double, DALRONO.TORMEREX.Shared.AnchorPoint>> TempFilteredPointsYMinus = DistinctAnchoPoints.GroupBy(t => t.X).ToList();

                            for (int j = 0; j < TempFilteredPointsYMinus.Count; j++)
                            {
                                point = DistinctAnchoPoints.Select((b, i) => b.X == TempFilteredPointsYMinus.ElementAt(j).Key ? b : null).Where(i => i != null).ToArray();
                                // The smallest Y in each column, which is its bottommost point.
                                Filterd_Points.Add(point.OrderByDescending(t => t.Y).ToList().Last());
                            }
                        }
                        break;
                    // An unrecognised direction leaves both lists empty.
                    default:
                        break;
                }

                // The side-filtered list is reused as the return container and refilled with one
                // point per row or column.
                DistinctAnchoPoints.Clear();
                DistinctAnchoPoints.AddRange(Filterd_Points);
            }
            catch (Exception ex)
            {
                // If an exception occurs after side filtering, the unreduced side-filtered points
                // are returned.
                _ = applicationLogger.ErrorAsync("CBP - Error in function GetFilteredPointList(): ", ex);
            }

            return DistinctAnchoPoints;
        }

        /// <summary>
        /// A CompositeCurve is exploded into its segments. Each segment is sampled separately and
        /// the samples are joined in segment order, so the result has 101 points per segment. Where
        /// segments meet, each contributes its own end sample, so a joint can appear twice. Any
        /// other curve is sampled directly.
        /// </summary>
        private List<devDept.Geometry.Point3D> GenerateSmoothPointsFromCC(devDept.Eyeshot.Entities.ICurve Curve)
        {
            List<devDept.Geometry.Point3D> points = new List<devDept.Geometry.Point3D>();
            try
            {
                
                if (Curve is devDept.Eyeshot.Entities.CompositeCurve)
                {
                    var entities = (Curve as devDept.Eyeshot.Entities.CompositeCurve).Explode();
                    foreach (var E in entities)
                    {
                        // Each exploded entity is cast to ICurve. A failed cast is caught below,
                        // and the points gathered so far are returned.
                        points.AddRange(GenerateSmoothCurvePoints((devDept.Eyeshot.Entities.ICurve)E));
                    }
                }
                else points = GenerateSmoothCurvePoints(Curve);
                
            }
            catch(Exception Ex)
            {
                _ = applicationLogger.ErrorAsync("CBP - Error in function GenerateSmoothPointsFromCC(): ", Ex);
            }
            return points;
        }
        /// <summary>
        /// Takes 101 evenly spaced parameter samples, i from 0 to 100 inclusive, so both curve ends
        /// are included. The cast to double keeps i/100 fractional, since integer division would
        /// give 0 until i reaches 100. ParameterAt maps the fraction into the curve's domain: on a
        /// domain of 0 to 10, i = 25 gives parameter 2.5.
        /// </summary>
        private List<devDept.Geometry.Point3D> GenerateSmoothCurvePoints(devDept.Eyeshot.Entities.ICurve Curve)
        {
            List<devDept.Geometry.Point3D> points = new List<devDept.Geometry.Point3D>();
            try
            {
                for (int i = 0; i <= 100; i++)
                {
                    points.Add(Curve.PointAt(Curve.Domain.ParameterAt((double)i / 100)));
                }
            }
            catch(Exception Ex)
            {
                // On error the samples collected before the failure are returned.
                _ = applicationLogger.ErrorAsync("CBP - Error in function GenerateSmoothCurvePoints(): ", Ex);
            }
            return points;
        }
        #endregion

    }
}
