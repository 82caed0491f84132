/*
 * Builds anchor-point layouts for the base-mounted 3D view and places spacing dimensions on them.
 * DrawCirclePoints and DrawMatrixPoints work out the points for a circular pattern or a fixed
 * rectangular pattern, scaled by ScaleFactor and set at height BasePlateThickness. Each of them
 * passes its list to AssignAnchorPointstoGlobalsbasedonPatternType, which replaces the global
 * anchor list in Globals.Default.PlateAndAnchorData. GetFilteredPointList reduces a layout to the
 * outermost point of each row or column. A2ADimForXMinus uses that result to add spacing
 * dimensions and text labels along the negative-X edge in CurrentViewPort. The curve helpers are
 * separate: they sample curves into 101 points per segment. Each method catches and logs its own
 * exceptions, so callers get a partial or empty result instead of an exception.
 */
using DevExpress.Mvvm.Native;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Serialization;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        /// <summary>
        /// Generates smooth points from CompositeCurve
        /// </summary>
        /// <param name="Curve"></param>
        /// <returns></returns>
        private List<Point3D> GenerateSmoothPointsFromCC(ICurve Curve)
        {
            List<Point3D> lstPoints = new List<Point3D>();
            try
            {
                if (Curve is CompositeCurve)
                {
                    // The segments of a composite curve are sampled one at a time and joined in
                    // order. The result holds 101 points per segment, and where one segment ends
                    // and the next begins, that point is added once for each segment.
                    Entity[] crvExplode = (Curve as CompositeCurve).Explode();
                    foreach (Entity item in crvExplode)
                    {
                        // An exploded entity that is not an ICurve arrives here as null. PointAt
                        // then throws inside GenerateSmoothCurvePoints, the error is logged there,
                        // and that segment adds no points while the other segments still do.
                        lstPoints.AddRange(GenerateSmoothCurvePoints(item as ICurve));
                    }
                }
                else
                {
                    lstPoints = GenerateSmoothCurvePoints(Curve);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function GenerateSmoothPointsFromCC(): ", ex);
            } //end of try/catch
            return lstPoints;
        }//end of GenerateSmoothPointsFromCC

        /// <summary>
        /// Generate smooth points from inputCurve
        /// </summary>
        /// <param name="curve"></param>
        /// <returns></returns>
        private List<Point3D> GenerateSmoothCurvePoints(ICurve Curve)
        {
            List<Point3D> lstPoints = new List<Point3D>();
            try
            {
                // The inclusive bound gives 101 samples at fractions 0.00 to 1.00, so both curve
                // ends are included. Example: i = 25 gives 0.25, which ParameterAt maps to the
                // point a quarter of the way through the curve's domain. Samples are even in
                // parameter, which need not mean even along the length.
                for (int i = 0; i <= 100; i++)
                {
                    double dPercent = (double)(i) / 100;
                    lstPoints.Add(Curve.PointAt(Curve.Domain.ParameterAt(dPercent)));
                }
            }
            catch (Exception ex)
            {
                // Points sampled before the failure stay in the returned list.
                applicationLogger.ErrorAsync("BME- Error in function GenerateSmoothCurvePoints(): ", ex);
            }
            return lstPoints;
        }//end of GenerateSmoothCurvePoints

        /// <summary>
        /// Returns a new list that holds the same Point3D objects. Point3D is a class, since
        /// A2ADimForXMinus assigns its Z in place. Adding to or removing from the new list does not
        /// touch the input, but editing a point does. A null input throws on Count, is logged, and
        /// gives an empty list.
        /// </summary>
        public List<Point3D> GetPoint3DList(List<Point3D> lstInAncPts)
        {
            List<Point3D> anchorPoints = new List<Point3D>();
            try
            {
                for (int i = 0; i < lstInAncPts.Count; i++)
                {
                    anchorPoints.Add(lstInAncPts[i]);
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function GetPoint3DList(): ", ex);
            } //end of try/catch
            return anchorPoints;
        }


        /// <summary>
        /// To Create N number of anchor points within a circle 
        /// </summary>
        /// <param name="NoOfPoints"></param>
        /// <param name="Radius"></param>
        /// <param name="Center"></param>
        /// <param name="BasePlateThickness"></param>
        /// <returns></returns>
        public List<Point3D> DrawCirclePoints(int NoOfPoints, double Radius, Point3D Center, double BasePlateThickness)
        {
            List<Point3D> _lstPoints = new List<Point3D>();
            // The radius is multiplied by ScaleFactor once here, so callers pass the unscaled
            // value.
            Radius = (double)(ScaleFactor * Radius);
            double rotation = GetRotation(NoOfPoints);
            try
            {
                // GetRotation supplies the first point's angle in degrees, and this line converts
                // it to radians.
                double angle = (Math.PI / 180) * (double)(rotation);
                // Points are spaced 2π/NoOfPoints apart, going counterclockwise from the start
                // angle. A count of zero or less adds nothing, and the empty list is still written
                // to the globals. Example: 4 points, start 0°, scaled radius 10 and centre (0,0)
                // give (10,0), (0,10), (-10,0), (0,-10).
                for (int i = 0; i < NoOfPoints; ++i)
                {
                    // The coordinates are rounded to whole numbers, which keeps points that should
                    // share a row or column exactly equal for the grouping in
                    // GetFilteredPointList. Example: Radius 10 at 45° gives 7.07, which is stored
                    // as 7.
                    int entityX = (int)Math.Round(Center.X + Radius * Math.Cos(angle));
                    // Math.Round sends halves to the even integer, so 2.5 becomes 2 and 3.5
                    // becomes 4. It also turns tiny values such as 10·cos 90° into exact zeros.
                    // The centre is rounded as part of the sum.
                    int entityY = (int)Math.Round(Center.Y + Radius * Math.Sin(angle));
                    angle += 2 * Math.PI / NoOfPoints;

                    _lstPoints.Add(new Point3D(entityX, entityY, BasePlateThickness));
                }

                // The new points replace whatever anchors the globals held before, and the same
                // list is returned.
                AssignAnchorPointstoGlobalsbasedonPatternType(_lstPoints);
                return _lstPoints;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function DrawCirclePoints", ex);
            } //end of try/catch
            return _lstPoints;
        }
        /// <summary>
        /// To Create N number of anchor points based on Matrix
        /// </summary>
        /// <param name="PatternType"></param>
        /// <param name="Origin"></param>
        /// <param name="BasePlateThickness"></param>
        /// <returns></returns>
        public List<Point3D> DrawMatrixPoints(string PatternType, Point3D Origin, double BasePlateThickness)
        {
            List<Point3D> _lstPoints = new List<Point3D>();
            try
            {
                // The plate size of 48 by 36, the margin of 2 and the step of 4.5 are fixed and
                // only scaled. Every pattern is centred on (0,0). With ScaleFactor 1 the edge rows
                // sit at x = ±22 (24 − 2) and y = ±16 (18 − 2).
                double _width = (double)(ScaleFactor * 48);
                double _height = (double)(ScaleFactor * 36);
                double _margin = (double)(ScaleFactor * 2);
                double _widthMargin = (double)(ScaleFactor * 4.5);
                // G1 has eight points: the four corners and four edge midpoints of the inset
                // rectangle, listed clockwise from the top right. These are (22,16), (22,0),
                // (22,−16), (0,−16), then (−22,−16), (−22,0), (−22,16), (0,16).
                if (PatternType == Constants.AnchorPatternG1)
                {
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, _height * 0.5 - _margin, BasePlateThickness));
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, 0, BasePlateThickness));
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, -(_height * 0.5 - _margin), BasePlateThickness));
                    _lstPoints.Add(new Point3D(0, -(_height * 0.5 - _margin), BasePlateThickness));
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), -(_height * 0.5 - _margin), BasePlateThickness));
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), 0, BasePlateThickness));
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), _height * 0.5 - _margin, BasePlateThickness));
                    _lstPoints.Add(new Point3D(0, _height * 0.5 - _margin, BasePlateThickness));

                    AssignAnchorPointstoGlobalsbasedonPatternType(_lstPoints);
                    return _lstPoints;
                }
                else if (PatternType == Constants.AnchorPatternG2)
                {
                    //Right
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, _height * 0.5 - _margin, BasePlateThickness));
                    // G2 puts six points on each side edge and none on the top or bottom. With
                    // ScaleFactor 1 the Y values are 16, 11.5, 2.25, −2.25, −11.5 and −16: the
                    // corner, one 4.5 step in, and a pair 4.5 apart around the centre line.
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, _height * 0.5 - _margin - _widthMargin, BasePlateThickness));
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, _widthMargin * 0.5, BasePlateThickness));
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, -_widthMargin * 0.5, BasePlateThickness));
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, -(_height * 0.5 - _widthMargin - _margin), BasePlateThickness));
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, -(_height * 0.5 - _margin), BasePlateThickness));

                    //Left
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), -(_height * 0.5 - _widthMargin - _margin), BasePlateThickness));
                    // The left column has the same six Y values at x = −22 but in a different
                    // order. This changes only the order in which GetFilteredPointList reports the
                    // rows.
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), -(_height * 0.5 - _margin), BasePlateThickness));
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), _widthMargin * 0.5, BasePlateThickness));
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), -_widthMargin * 0.5, BasePlateThickness));
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), _height * 0.5 - _margin, BasePlateThickness));
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), _height * 0.5 - _margin - _widthMargin, BasePlateThickness));

                    AssignAnchorPointstoGlobalsbasedonPatternType(_lstPoints);
                    return _lstPoints;
                }
                else if (PatternType == Constants.AnchorPatternG3)
                {
                    //Right
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin - _widthMargin, _height * 0.5 - _margin, BasePlateThickness));
                    // G3 groups three points at each corner: the corner itself, one point 4.5 in
                    // along X and one 4.5 in along Y. At the top right with ScaleFactor 1 these
                    // are (17.5,16), (22,16) and (22,11.5), making twelve points in all.
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, _height * 0.5 - _margin, BasePlateThickness));
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, _height * 0.5 - _margin - _widthMargin, BasePlateThickness));

                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, -(_height * 0.5 - _widthMargin - _margin), BasePlateThickness));
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin, -(_height * 0.5 - _margin), BasePlateThickness));
                    _lstPoints.Add(new Point3D(_width * 0.5 - _margin - _widthMargin, -(_height * 0.5 - _margin), BasePlateThickness));

                    //Left
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin - _widthMargin), -(_height * 0.5 - _margin), BasePlateThickness));
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), -(_height * 0.5 - _margin), BasePlateThickness));
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), -(_height * 0.5 - _widthMargin - _margin), BasePlateThickness));

                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), _height * 0.5 - _margin - _widthMargin, BasePlateThickness));
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin), _height * 0.5 - _margin, BasePlateThickness));
                    _lstPoints.Add(new Point3D(-(_width * 0.5 - _margin - _widthMargin), _height * 0.5 - _margin, BasePlateThickness));

                    AssignAnchorPointstoGlobalsbasedonPatternType(_lstPoints);
                    return _lstPoints;
                }
                else
                {
                    // An unrecognised pattern returns an empty list and leaves the global anchor
                    // points as they were.
                    return _lstPoints;
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function DrawMatrixPoints", ex);
            } //end of try/catch
            return _lstPoints;
        }

        /// <summary>
        /// Populate AnchorPoints with all the Global Points
        /// </summary>
        /// <param name="AnchorPointList"></param>
        private void AssignAnchorPointstoGlobalsbasedonPatternType(List<Point3D> anchorPointList)
        {
            // PlateAndAnchorData and its holeData.listAnchorPoints must already exist. The null
            // checks guard only the Clear, and if either is null the AddRange throws and is logged
            // without changing the globals.
            try
            {
                //Make a Backup of all the Points for further processing
                List<AnchorPoint> _anchorPoints = new List<AnchorPoint>();
                // A null list converts to nothing, so existing global anchors are still cleared
                // and the list is left empty.
                if (anchorPointList != null)
                {
                    _anchorPoints = ConvertToAnchorPoint(anchorPointList);
                }
                //Clear based on Current Plate Number if it has data
                if (Globals.Default.PlateAndAnchorData != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints != null && Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Count > 0)
                    Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.Clear();
                //After clearing data, inserting the list AnchorPoints to Global varible
                Globals.Default.PlateAndAnchorData.holeData.listAnchorPoints.AddRange(_anchorPoints);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in Assigning AnchorPoints to Globals based on PatternType: ", ex);
            }
        }
        /// <summary>
        /// Filter out only required Points in the given AnchorPointList based on Direction
        /// </summary>
        /// <param name="AnchorPointList"></param>
        /// <param name="Direction"></param>
        /// <returns></returns>
        public List<Point3D> GetFilteredPointList(List<Point3D> AnchorPointList, string Direction)
        {
            List<Point3D> _lstanchorpoints = new List<Point3D>();
            List<Point3D> _lstPoints = new List<Point3D>();
            List<int> _lstSortedMatches = new List<int>();
            Point3D[] _temparr = null;
            try
            {
                // Only the exact strings XMinus and YPlus are handled. Any other Direction returns
                // an empty list.
                switch (Direction)
                {
                    case "XMinus":
                        for (int i = 0; i < AnchorPointList.Count; i++)
                        {
                            // An X of exactly 0 counts as the negative side, so points on the Y
                            // axis join their rows.
                            if (AnchorPointList[i].X <= 0.0)
                            {
                                _lstanchorpoints.Add(AnchorPointList[i]);
                            }
                        }
                        // Rows are keyed by exact Y equality and come out in order of first
                        // appearance. That order sets the order of the results.
                        var TempFilteredPointsXminus = _lstanchorpoints.GroupBy(t => t.Y).ToList();

                        for (int i = 0; i < TempFilteredPointsXminus.Count; i++)
                        {
                            // ToArray evaluates the query at once, so index always refers to the
                            // current i.
                            _temparr = (from Point3D pt in _lstanchorpoints
                                        let index = i
                                        where pt.Y == (TempFilteredPointsXminus.ElementAt(index)).Key
                                        select pt).ToArray().Where(p => p != null).ToArray();
                            // Sorting descending by X and taking Last picks the smallest X, which
                            // is the leftmost point of the row. Example: G1 at ScaleFactor 1 keeps
                            // five points, and the rows −16, 0 and 16 give (−22,−16), (−22,0) and
                            // (−22,16).
                            _lstPoints.Add(_temparr.OrderByDescending(t => t.X).ToList().Last());
                        }
                        break;

                    case "YPlus":
                        for (int i = 0; i < AnchorPointList.Count; i++)
                        {
                            if (AnchorPointList[i].Y >= 0.0)
                            {
                                _lstanchorpoints.Add(AnchorPointList[i]);
                            }
                        }
                        var TempFilteredPointsYplus = _lstanchorpoints.GroupBy(t => t.X).ToList();
                        for (int i = 0; i < TempFilteredPointsYplus.Count; i++)
                        {
                            _temparr = (from Point3D pt in _lstanchorpoints
                                        let index = i
                                        where pt.X == (TempFilteredPointsYplus.ElementAt(index)).Key
                                        select pt).ToArray().Where(p => p != null).ToArray();
                            // Sorting descending by Y and taking First picks the topmost point of
                            // each column. Example: G1 at ScaleFactor 1 gives (22,16), (−22,16)
                            // and (0,16).
                            _lstPoints.Add(_temparr.OrderByDescending(t => t.Y).ToList().First());
                        }
                        break;

                    default:
                        break;
                }

                _lstanchorpoints.Clear();
                _lstanchorpoints.AddRange(_lstPoints);
            }
            catch (Exception ex)
            {
                // The list is returned as it stood. After a mid-way failure it can still hold the
                // unreduced half-plane points instead of one point per row.
                applicationLogger.ErrorAsync("BME- Error in function GetFilteredPointList(): ", ex);
            }
            return _lstanchorpoints;
        }
        /// <summary>
        /// Create LinearDim for Anchor Points in XMinus Direction
        /// </summary>
        /// <param name="AnchorPointList"></param>
        private void A2ADimForXMinus(List<Point3D> AnchorPointList)
        {
            try
            {
                List<Point3D> _lstPointsForA2ADimTemp = null;
                double tempYForA2ADim = 0.0;
                List<Point3D> AnchorPointsToDimInXm = null;

                if (AnchorPointList != null)
                {
                    List<IGrouping<double, Point3D>> pts = (AnchorPointList).GroupBy(t => t.Y).ToList();
                    // A layout whose points all share one Y is a single row with no vertical
                    // spacing to measure, so nothing is drawn for it. The same goes for a null
                    // list.
                    if (pts.Count() != 1)
                        AnchorPointsToDimInXm = GetFilteredPointList(AnchorPointList, Constants.XMinus);
                    else
                        AnchorPointsToDimInXm = null;
                }
                else
                    AnchorPointsToDimInXm = null;

                if (AnchorPointsToDimInXm != null)
                {
                    // Sorting by descending Y walks the left edge from top to bottom, so each i
                    // pairs a point with the next lower one. Fewer than two points gives no
                    // iterations.
                    _lstPointsForA2ADimTemp = AnchorPointsToDimInXm.OrderByDescending(t => t.Y).ToList();

                    for (int i = 0; i < _lstPointsForA2ADimTemp.Count - 1; i++)
                    {
                        // Each of the first three branches gives the midpoint of the pair's Y
                        // values, and the last keeps Y_i. Example: 16 and 0 give 8, and 0 and −16
                        // give −8.
                        if (_lstPointsForA2ADimTemp.ElementAt(i).Y > 0.0)
                            tempYForA2ADim = (_lstPointsForA2ADimTemp.ElementAt(i).Y) - (_lstPointsForA2ADimTemp.ElementAt(i).Y - (_lstPointsForA2ADimTemp.ElementAt(i + 1).Y)) / 2;
                        else if (_lstPointsForA2ADimTemp.ElementAt(i).Y < 0.0 && _lstPointsForA2ADimTemp.ElementAt(i + 1).Y < 0.0)
                            tempYForA2ADim = (_lstPointsForA2ADimTemp.ElementAt(i).Y) + (-(_lstPointsForA2ADimTemp.ElementAt(i).Y) + (_lstPointsForA2ADimTemp.ElementAt(i + 1).Y)) / 2;
                        else if (_lstPointsForA2ADimTemp.ElementAt(i).Y == 0.0 && _lstPointsForA2ADimTemp.ElementAt(i + 1).Y < 0.0)
                            tempYForA2ADim = (_lstPointsForA2ADimTemp.ElementAt(i).Y) + (-(_lstPointsForA2ADimTemp.ElementAt(i).Y) + (_lstPointsForA2ADimTemp.ElementAt(i + 1).Y)) / 2;
                        else
                            tempYForA2ADim = (_lstPointsForA2ADimTemp.ElementAt(i).Y);
                        // Zeroing Z puts both ends on one plane before Translate lifts the
                        // dimension. These are the caller's Point3D objects, so their Z also
                        // becomes 0 in the caller's list.
                        _lstPointsForA2ADimTemp.ElementAt(i).Z = 0;
                        _lstPointsForA2ADimTemp.ElementAt(i + 1).Z = 0;

                        var TMP = BMXmin;
                        Point3D pt = new Point3D(-BMXmin - 2.0 * ScaleFactor, -BMYmin - 2.0 * ScaleFactor, -BasePlateThickness);
                        // Given how pt.X was just set, this moves it another 2·ScaleFactor toward
                        // negative X exactly when BMXmin is no greater than BPXmin.
                        if (pt.X >= -(BMXmin + 2 * ScaleFactor) && pt.X >= -(BPXmin + 2 * ScaleFactor))
                            pt.X = pt.X - 2.0 * ScaleFactor;

                        // pt2 keeps the dimension's X and the midpoint Y, at the combined height
                        // of the material, base plate and pad.
                        Point3D pt2 = new Point3D(pt.X, tempYForA2ADim, BaseMaterialThickness + BasePlateThickness + PadThickness);
                        // The field is reassigned for each pair, so after the loop it refers only
                        // to the last dimension. Earlier dimensions remain only in
                        // CurrentViewPort.Entities.
                        XMinus_Anchor2Anchor_Dim = new LinearDim(Plane.YX, _lstPointsForA2ADimTemp.ElementAt(i), _lstPointsForA2ADimTemp.ElementAt(i + 1), pt, DimensionFontSize);

                        // The name ends in the pair index and matches the Uid of the label created
                        // below, which pairs each dimension with its text.
                        XMinus_Anchor2Anchor_Dim.LineTypeName = "EdgeXMinusAnchor2Anchor" + i.ToString();
                        XMinus_Anchor2Anchor_Dim.TextOverride = String.Empty;
                        XMinus_Anchor2Anchor_Dim.DimLinePosition = pt2 + pt2 * 0.1;
                        XMinus_Anchor2Anchor_Dim.Billboard = true;
                        XMinus_Anchor2Anchor_Dim.LeftArrowhead = arrowheadType.OpenArrow;
                        XMinus_Anchor2Anchor_Dim.RightArrowhead = arrowheadType.OpenArrow;
                        XMinus_Anchor2Anchor_Dim.LineWeightMethod = colorMethodType.byLayer;
                        XMinus_Anchor2Anchor_Dim.LineWeight = DimensionlineThickness;
                        XMinus_Anchor2Anchor_Dim.ArrowheadSize = arrowHeadSize;

                        // The dimension is selectable in the standard layout and in the
                        // custom-standard layout. Only a custom layout that is not custom-standard
                        // makes it unselectable.
                        if (IsCustomAnchorLayout)
                        {
                            if (IsCustomStandardAnchorLayout)
                            {
                                XMinus_Anchor2Anchor_Dim.Selectable = true;
                            }
                            else
                            {
                                XMinus_Anchor2Anchor_Dim.Selectable = false;
                            }
                        }
                        else
                        {
                            XMinus_Anchor2Anchor_Dim.Selectable = true;
                        }
                        // The lift equals pt2's Z, so the dimension sits on top of the material,
                        // plate and pad stack.
                        XMinus_Anchor2Anchor_Dim.Translate(0, 0, BaseMaterialThickness + BasePlateThickness + PadThickness);
                        XMinus_Anchor2Anchor_Dim.Color = BlackColor;
                        CurrentViewPort.Entities.Add(XMinus_Anchor2Anchor_Dim, 0, BlackColor);

                        // The label shows Distance rounded to three decimal places. It is placed
                        // 3.5 left of the dimension's bounding box, 0.5 below the midpoint Y and
                        // 0.5 above its second extension line.
                        var txt = new devDept.Eyeshot.Control.Labels.TextOnly(
                             new Point3D(XMinus_Anchor2Anchor_Dim.BoxMin.X - 3.5, pt2.Y - 0.5, XMinus_Anchor2Anchor_Dim.ExtLine2.Z + 0.5),
                                 Math.Round(XMinus_Anchor2Anchor_Dim.Distance, 3).ToString(),
                                 new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold),
                                 System.Drawing.Color.Black)
                        {
                            Selectable = true,
                            Uid = "EdgeXMinusAnchor2Anchor" + i.ToString(),
                            AutoHide = true,
                        };
                        CurrentViewPort.ActiveViewport.Labels.Add(txt);
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function A2ADimForXMinus ", ex);
            }
        }//end of A2ADimForXMinus

    }//end of class
}//end of namespace
