/*
 * Builds the Eyeshot dimension entities for a slab's left (X-minus) side and top (Y-plus) side.
 * These are a linear dimension for the Cy-minus edge distance with its dash-dot connector, plus
 * chains of anchor-to-anchor dimensions along a filtered row or column of anchors. Each method
 * reads layout state held on the partial CBP_Layout class, such as bounding points, distances,
 * thicknesses, styling values and anchor flags. It places the dimension line just outside the base
 * material's minimum X or maximum Y and appends the finished entities to GraphicalEntityList. The
 * fields that hold the most recent dimension are overwritten on every call or loop pass. Errors
 * are logged and not rethrown, so a caller sees only fewer entities in the list.
 */
using DALRONO.TORMEREX.Shared;
using devDept;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// This class represents CBP layout functionalities. All the layout logic and control is implemented in this class.
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region Private Methods

        /// <summary>
        /// In this function , we show Dimension for CyMinusEdgeDimension , function will create Dimension between Tmp AnchorPoints and AnchorPoints on XMinus (EdgeCYMinus).
        /// </summary>
        private void DimensionForCyMinus()
        {
            try
            {
                // Nothing is drawn unless the minimum-X reference point exists and at least one
                // temporary anchor point is present. CyMinusDimensionConnector is dereferenced
                // below without a check, so a null connector ends in the general catch.
                if (BMMinXPoint != null && TempAnchorPointsList != null && TempAnchorPointsList.Count > 0)
                {
                    // The dimension line starts one correction step left of and below BMMinXPoint,
                    // at Z = -BPThickness, under the plate.
                    var dimlinepoint = new Point3D(BMMinXPoint.X - DimensionCorrectionFactor2, BMMinXPoint.Y - DimensionCorrectionFactor2, -BPThickness);

                    // If that X is still no further left than both the base material and base
                    // plate minimum distances plus one step, it moves one more step left. For
                    // example, with BMMinXPoint.X = -200, step 30, BMXMinDistance 200 and
                    // BPXMinDistance 220, -230 >= -230 and -230 >= -250, so X becomes -260.
                    if (dimlinepoint.X >= -(BMXMinDistance + DimensionCorrectionFactor2)
                        && dimlinepoint.X >= -(BPXMinDistance + DimensionCorrectionFactor2))
                    {
                        dimlinepoint.X = dimlinepoint.X - DimensionCorrectionFactor2;
                    }

                    // Three cases choose the measured points and the label height. Only the custom
                    // pattern measures from the lowest temporary anchor; the other two measure to
                    // the fixed anchor corner (-AnchorXMinDistance, AnchorYMinDistance).
                    if (NoAnchorOnYMinus)
                    {
                        CyMinusEdgeDim = new LinearDim(Plane.YX, new Point3D(CyMinusDimensionConnector.StartPoint.X + DimensionCorrectionFactor, CyMinusDimensionConnector.StartPoint.Y, 0.2), new Point3D(-AnchorXMinDistance, AnchorYMinDistance, 0.2), dimlinepoint, DimensionFontSize);
                        // The label Y is -(BMY - (BMY + AnchorY)/2). With BMYMinDistance 100 and
                        // AnchorYMinDistance 40 this gives -(100 - 70) = -30.
                        CyMinusEdgeDim.DimLinePosition = new Point3D(dimlinepoint.X, -(BMYMinDistance - (BMYMinDistance + AnchorYMinDistance) / 2), 0);
                    }
                    else if (SelectedAnchorPatternName == Constants.Const_Custom)
                    {
                        // The lowest Y wins, and OrderBy keeps list order among tied points, so
                        // the first of them is used.
                        var lowestPoint = TempAnchorPointsList.OrderBy(p => p.Y).First();
                        var EdgePoint = new Point3D(lowestPoint.X, lowestPoint.Y, 0.2);
                        CyMinusEdgeDim = new LinearDim(Plane.YX, EdgePoint, new Point3D(CyMinusDimensionConnector.StartPoint.X + DimensionCorrectionFactor, CyMinusDimensionConnector.StartPoint.Y, 0.2), dimlinepoint, DimensionFontSize);
                        // The inner sign differs from the no-anchor case. With 100 and 40 the
                        // label sits at -(100 - 30) = -70.
                        CyMinusEdgeDim.DimLinePosition = new Point3D(dimlinepoint.X, -(BMYMinDistance - (BMYMinDistance - AnchorYMinDistance) / 2), 0);
                    }
                    else
                    {
                        CyMinusEdgeDim = new LinearDim(Plane.YX, new Point3D(CyMinusDimensionConnector.StartPoint.X + DimensionCorrectionFactor, CyMinusDimensionConnector.StartPoint.Y, 0.2), new Point3D(-AnchorXMinDistance, AnchorYMinDistance, 0.2), dimlinepoint, DimensionFontSize);
                        CyMinusEdgeDim.DimLinePosition = new Point3D(dimlinepoint.X, -(BMYMinDistance - (BMYMinDistance - AnchorYMinDistance) / 2), 0);
                    }

                    // The edge constant is stored as the line type name, just as the anchor chains
                    // below store a per-pair name there.
                    CyMinusEdgeDim.LineTypeName = Constants.Const_EdgeCYMinus;
                    CyMinusEdgeDim.TextGap = -DefaultDimTextGap;
                    CyMinusEdgeDim.Billboard = true;

                    // An infinite edge shows the infinity symbol with a "*" suffix in gray instead
                    // of the numeric value. EdgeDimensionColor is a class field, and the color
                    // chosen here is reused for the connector below.
                    if (IsEdgeCyMinusInfinity)
                    {
                        CyMinusEdgeDim.TextOverride = Constants.Const_Infinity_Symbol;
                        CyMinusEdgeDim.TextSuffix = "*";
                        EdgeDimensionColor = System.Drawing.Color.Gray;
                    }
                    else
                    {
                        CyMinusEdgeDim.TextOverride = EdgeCyMinusValue.ToString();
                        EdgeDimensionColor = PelratecBlackColor;
                    }

                    CyMinusEdgeDim.LeftArrowhead = arrowheadType.StandardClosed;
                    CyMinusEdgeDim.RightArrowhead = arrowheadType.StandardClosed;

                    CyMinusEdgeDim.Selectable = true;
                    CyMinusEdgeDim.Translate(0, 0, 0);
                    CyMinusEdgeDim.Color = EdgeDimensionColor;
                    CyMinusEdgeDim.LineWeightMethod = colorMethodType.byLayer;
                    CyMinusEdgeDim.LineWeight = DimensionlineThickness;
                    CyMinusEdgeDim.ArrowheadSize = arrowHeadSize;
                    // The dimension is appended before the connector, so the two appear in
                    // GraphicalEntityList in that order.
                    GraphicalEntityList.Add(CyMinusEdgeDim);

                    // The connector gets a dash-dot line type and the dimension's color, so both
                    // show the same infinite or finite state.
                    CyMinusDimensionConnector.LineTypeName = "DashDot";
                    CyMinusDimensionConnector.LineWeightMethod = colorMethodType.byLayer;
                    CyMinusDimensionConnector.LineWeight = LineThickness;
                    CyMinusDimensionConnector.Color = EdgeDimensionColor;
                    GraphicalEntityList.Add(CyMinusDimensionConnector);
                }

            }
            catch (EyeshotException eyeEx)
            {
                // Errors are logged asynchronously and not rethrown. Anything appended to
                // GraphicalEntityList before the failure stays there.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function DimensionForCyMinus(): ", eyeEx, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function DimensionForCyMinus(): ", ex, null);
            }
        }

        /// <summary>
        /// Function will create Dimension between AnchorPoints.
        /// </summary>
        /// <param name="AnchorPointList"></param>
        private void A2ADimForXMinus(List<AnchorPoint> AnchorPointList)
        {
            try
            {
                // This list stays null when the input is null or all anchors share one Y, and in
                // that case no dimensions are drawn.
                List<AnchorPoint> standardXMinusPointList = null;
                double tempMidY = 0.0;

                if (AnchorPointList != null)
                {
                    // Grouping by exact Y counts distinct rows, since a single row has no vertical
                    // spacing to dimension. An empty list gives zero groups and still goes on to
                    // filtering.
                    var uniqueY = AnchorPointList.GroupBy(t => t.Y).ToList();

                    if (uniqueY.Count() != 1)
                    {
                        // Anchors on the X-minus side are tried first. If that gives null or fewer
                        // than two distinct Y values, the X-plus result replaces it and is used
                        // without a further check.
                        standardXMinusPointList = GetFilteredPointList(AnchorPointList, Constants.XMinus);

                        if (standardXMinusPointList == null || standardXMinusPointList.GroupBy(t => t.Y).ToList().Count() <= 1)
                        {
                            standardXMinusPointList = GetFilteredPointList(AnchorPointList, Constants.XPlus);
                        }
                    }
                }
                else
                {
                    standardXMinusPointList = null;
                }

                if (standardXMinusPointList != null)
                {
                    // Sorting top to bottom makes each pair i, i+1 adjacent in Y.
                    var temTop2BottomPoints = standardXMinusPointList.OrderByDescending(t => t.Y).ToList();

                    // n points give n-1 pair dimensions, and fewer than two points give none.
                    for (int i = 0; i < temTop2BottomPoints.Count - 1; i++)
                    {
                        // Because the list is sorted descending, every branch yields the mean of
                        // the two Y values. For example, 150 and 50 give 150 - 50 = 100, -20 and
                        // -80 give -20 + (20 - 80)/2 = -50, and 0 and -60 give -30. The last
                        // branch is reached only when both values are 0.
                        if (temTop2BottomPoints.ElementAt(i).Y > 0)
                        {
                            tempMidY = temTop2BottomPoints.ElementAt(i).Y - (temTop2BottomPoints.ElementAt(i).Y - temTop2BottomPoints.ElementAt(i + 1).Y) / 2;
                        }
                        else if (temTop2BottomPoints.ElementAt(i).Y < 0 && temTop2BottomPoints.ElementAt(i + 1).Y < 0)
                        {
                            tempMidY = temTop2BottomPoints.ElementAt(i).Y + (-temTop2BottomPoints.ElementAt(i).Y + temTop2BottomPoints.ElementAt(i + 1).Y) / 2;
                        }
                        else if (temTop2BottomPoints.ElementAt(i).Y == 0 && temTop2BottomPoints.ElementAt(i + 1).Y < 0)
                        {
                            tempMidY = temTop2BottomPoints.ElementAt(i).Y + (-temTop2BottomPoints.ElementAt(i).Y + temTop2BottomPoints.ElementAt(i + 1).Y) / 2;
                        }
                        else
                        {
                            tempMidY = temTop2BottomPoints.ElementAt(i).Y;
                        }

                        // Both points of the pair are lifted to Z = 0.2, the height the edge
                        // dimension's points use, before they go to LinearDim.
                        temTop2BottomPoints.ElementAt(i).Z = 0.2;
                        temTop2BottomPoints.ElementAt(i + 1).Z = 0.2;

                        // Without BMMinXPoint the loop still runs and sets the Z values, but it
                        // adds no entities.
                        if (BMMinXPoint != null)
                        {
                            // The X here uses the same offset and extra-step rule as
                            // DimensionForCyMinus, so the anchor chain lines up with the edge
                            // dimension in X.
                            var dimlinepoint = new Point3D(BMMinXPoint.X - DimensionCorrectionFactor2, BMMinXPoint.Y - DimensionCorrectionFactor2, -BPThickness);

                            if (dimlinepoint.X >= -(BMXMinDistance + DimensionCorrectionFactor2)
                        && dimlinepoint.X >= -(BPXMinDistance + DimensionCorrectionFactor2))
                            {
                                dimlinepoint.X = dimlinepoint.X - DimensionCorrectionFactor2;
                            }

                            // The dimension is measured in the YX plane between the pair, and its
                            // label is placed at the pair's midpoint Y on the shifted line.
                            XMinus_Anchor2Anchor_Dim = new LinearDim(Plane.YX, temTop2BottomPoints.ElementAt(i), temTop2BottomPoints.ElementAt(i + 1), dimlinepoint, DimensionFontSize);
                            // Appending the pair index gives each dimension in the chain its own
                            // line type name.
                            XMinus_Anchor2Anchor_Dim.LineTypeName = "EdgeXMinusAnchor2Anchor" + i;
                            XMinus_Anchor2Anchor_Dim.TextGap = -DefaultDimTextGap;
                            XMinus_Anchor2Anchor_Dim.DimLinePosition = new Point3D(dimlinepoint.X, tempMidY, 0);
                            XMinus_Anchor2Anchor_Dim.Billboard = true;

                            XMinus_Anchor2Anchor_Dim.LeftArrowhead = arrowheadType.StandardClosed;
                            XMinus_Anchor2Anchor_Dim.RightArrowhead = arrowheadType.StandardClosed;

                            XMinus_Anchor2Anchor_Dim.LineWeightMethod = colorMethodType.byLayer;
                            XMinus_Anchor2Anchor_Dim.LineWeight = DimensionlineThickness;
                            XMinus_Anchor2Anchor_Dim.ArrowheadSize = arrowHeadSize;

                            // Dimensions are non-selectable only for a custom layout that is not a
                            // custom standard layout. Every other case allows selection.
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

                            XMinus_Anchor2Anchor_Dim.Translate(0, 0, 0);
                            XMinus_Anchor2Anchor_Dim.Color = PelratecBlackColor;
                            // The field keeps only the last pair's dimension, while every pair's
                            // entity goes into GraphicalEntityList.
                            GraphicalEntityList.Add(XMinus_Anchor2Anchor_Dim);
                        }
                    }
                }
            }
            catch (EyeshotException eyeEx)
            {
                // As above, errors are logged and swallowed, and dimensions for earlier pairs
                // remain in the list.
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function A2ADimForXMinus(): ", eyeEx, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function A2ADimForXMinus(): ", ex, null);
            }
        }

        /// <summary>
        /// Function will create Dimension between AnchorPoints.
        /// </summary>
        /// <param name="AnchorPointList"></param>
        private void A2ADimForYPlus(List<AnchorPoint> AnchorPointList)
        {
            try
            {
                // This list first takes the Y-plus anchors and falls back to Y-minus. It stays
                // null for a null input or for a single distinct X.
                List<AnchorPoint> standardYMinusPointList = null;
                double tempMidX = 0.0;

                if (AnchorPointList != null)
                {
                    // This mirrors A2ADimForXMinus on the X axis: one distinct X value means there
                    // is no horizontal spacing to dimension.
                    var uniqueX = AnchorPointList.GroupBy(t => t.X).ToList();

                    if (uniqueX.Count() != 1)
                    {
                        // The Y-plus side is tried first. The method falls back to Y-minus when
                        // filtering gives null or fewer than two distinct X values.
                        standardYMinusPointList = GetFilteredPointList(AnchorPointList, Constants.YPlus);

                        if (standardYMinusPointList == null || standardYMinusPointList.GroupBy(t => t.X).ToList().Count() <= 1)
                        {
                            standardYMinusPointList = GetFilteredPointList(AnchorPointList, Constants.YMinus);
                        }
                    }
                }
                else
                {
                    standardYMinusPointList = null;
                }

                if (standardYMinusPointList != null)
                {
                    // Sorting by descending X makes the pairs run from largest to smallest X. The
                    // branches below mirror the Y ones and each gives the mean X, so 120 and 40
                    // give 80.
                    var temLeft2RightPoints = standardYMinusPointList.OrderByDescending(t => t.X).ToList();

                    for (int i = 0; i < temLeft2RightPoints.Count - 1; i++)
                    {
                        if (temLeft2RightPoints.ElementAt(i).X > 0)
                        {
                            tempMidX = temLeft2RightPoints.ElementAt(i).X - (temLeft2RightPoints.ElementAt(i).X - temLeft2RightPoints.ElementAt(i + 1).X) / 2;
                        }
                        else if (temLeft2RightPoints.ElementAt(i).X < 0 && temLeft2RightPoints.ElementAt(i + 1).X < 0)
                        {
                            tempMidX = temLeft2RightPoints.ElementAt(i).X + (-temLeft2RightPoints.ElementAt(i).X + temLeft2RightPoints.ElementAt(i + 1).X) / 2;
                        }
                        else if (temLeft2RightPoints.ElementAt(i).X == 0 && temLeft2RightPoints.ElementAt(i + 1).X < 0)
                        {
                            tempMidX = temLeft2RightPoints.ElementAt(i).X + (-temLeft2RightPoints.ElementAt(i).X + temLeft2RightPoints.ElementAt(i + 1).X) / 2;
                        }
                        else
                        {
                            tempMidX = temLeft2RightPoints.ElementAt(i).X;
                        }

                        // Both pair points are set to Z = 0.2 before measuring, as in the X-minus
                        // chain.
                        temLeft2RightPoints.ElementAt(i).Z = 0.2;
                        temLeft2RightPoints.ElementAt(i + 1).Z = 0.2;

                        if (BMMinXPoint != null)
                        {
                            // The dimension line sits one correction step above BMMaxYPoint, at X
                            // = BMMinXPoint.X and Z = -BPThickness.
                            var dimlinepoint = new Point3D(BMMinXPoint.X, BMMaxYPoint.Y + DimensionCorrectionFactor2, -BPThickness);

                            // If Y is still no higher than both minimum distances plus one step,
                            // it is pushed up one more step. For example, with BMMaxYPoint.Y 150,
                            // step 30, BMYMinDistance 150 and BPYMinDistance 170, 180 <= 180 and
                            // 180 <= 200, so Y becomes 210.
                            if (dimlinepoint.Y <= BMYMinDistance + DimensionCorrectionFactor2
                        && dimlinepoint.Y <= BPYMinDistance + DimensionCorrectionFactor2)
                            {
                                dimlinepoint.Y = dimlinepoint.Y + DimensionCorrectionFactor2;
                            }

                            // The dimension is measured in the XY plane between the pair, and its
                            // label sits at the midpoint X on the raised line.
                            YPlus_Anchor2Anchor_Dim = new LinearDim(Plane.XY, temLeft2RightPoints.ElementAt(i), temLeft2RightPoints.ElementAt(i + 1), dimlinepoint, DimensionFontSize);
                            YPlus_Anchor2Anchor_Dim.LineTypeName = "EdgeYPlusAnchor2Anchor" + i;
                            // Unlike the negative gap of the X-minus chain, this gap is the
                            // default reduced by half the scale factor.
                            YPlus_Anchor2Anchor_Dim.TextGap = DefaultDimTextGap - 0.5 * ScaleFactor;
                            YPlus_Anchor2Anchor_Dim.DimLinePosition = new Point3D(tempMidX, dimlinepoint.Y, 0);
                            YPlus_Anchor2Anchor_Dim.Billboard = true;

                            YPlus_Anchor2Anchor_Dim.LeftArrowhead = arrowheadType.StandardClosed;
                            YPlus_Anchor2Anchor_Dim.RightArrowhead = arrowheadType.StandardClosed;

                            YPlus_Anchor2Anchor_Dim.LineWeightMethod = colorMethodType.byLayer;
                            YPlus_Anchor2Anchor_Dim.LineWeight = DimensionlineThickness;
                            YPlus_Anchor2Anchor_Dim.ArrowheadSize = arrowHeadSize;

                            if (IsCustomAnchorLayout)
                            {
                                if (IsCustomStandardAnchorLayout)
                                {
                                    YPlus_Anchor2Anchor_Dim.Selectable = true;
                                }
                                else
                                {
                                    YPlus_Anchor2Anchor_Dim.Selectable = false;
                                }
                            }
                            else
                            {
                                YPlus_Anchor2Anchor_Dim.Selectable = true;
                            }

                            YPlus_Anchor2Anchor_Dim.Color = PelratecBlackColor;                           
                            // Only the last pair's dimension remains in the field, and every
                            // pair's entity is appended to the list.
                            GraphicalEntityList.Add(YPlus_Anchor2Anchor_Dim);
                        }
                    }
                }
            }
            catch (EyeshotException eyeEx)
            {
                applicationLogger.ErrorAsync("Eyeshot : CBP - Error in function A2ADimForYPlus(): ", eyeEx, null);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CBP - Error in function A2ADimForYPlus(): ", ex, null);
            }
        }

        #endregion
    }
}
