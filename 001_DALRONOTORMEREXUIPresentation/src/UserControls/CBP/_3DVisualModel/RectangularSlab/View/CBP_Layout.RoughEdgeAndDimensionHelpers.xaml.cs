/*
 * Builds the plan outline of a rectangular slab and the dimension entities drawn with it.
 * GetRoughEdgeSectionLines walks the four edges clockwise (viewed with Y pointing up): right,
 * front, left, then back, starting from the corner at maximum X and Y. For each edge whose
 * infinity flag is set it asks GetRoughEdgeSectionPoints for zigzag vertices and joins them into
 * segments; any other edge stays a single straight line. Along the way it overwrites the four
 * shared dimension connector fields with vertical lines dropping from the slab corners to the
 * plate thickness plus a clamped stand-off. DrawAlignedDimension adds its LinearDim to
 * GraphicalEntityList and publishes it through Globals, while DrawLinearDimension only returns its
 * dimension; exceptions inside the try blocks are logged and swallowed, so callers get partial
 * results rather than errors.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DevExpress.Data.Extensions;
using DALRONO.TORMEREX.Shared;
using Line = devDept.Eyeshot.Entities.Line;
using Point = devDept.Geometry.Point3D;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {

        //---------------------------------------------- Functions ------------------------------------


        #region Function

        private List<Line> GetRoughEdgeSectionLines()
        {

            // Collects the outline segments in drawing order. The list is returned as is, even
            // when only partly filled, if an exception is logged below.
            List<Line> edgeLines = new List<Line>();
            // Reused for each rough edge in turn, so only its latest contents matter inside each
            // branch.
            List<Point> LstEdgeSectionPoints = null;

            try
            {

                //Computing the StandOffDistance
                double TempEntityStandOffDistance = 0;
                // The stand-off used for connector depth is capped at Constants.StandOffValue(). A
                // StandOffDistance at or below the limit is kept, and anything larger becomes the
                // limit; with a limit of 2, a distance of 1.5 stays 1.5 and a distance of 3
                // becomes 2.
                if (StandOffDistance <= DALRONO.TORMEREX.Shared.Constants.StandOffValue())
                    TempEntityStandOffDistance = StandOffDistance;
                else
                    TempEntityStandOffDistance = DALRONO.TORMEREX.Shared.Constants.StandOffValue();


                //CxPlus
                if (IsEdgeCxPlusInfinity)
                {
                    // BMXMinDistance and BMYMinDistance enter the corners negated, so the outline
                    // spans -BMXMinDistance to BMXMaxDistance in X and -BMYMinDistance to
                    // BMYMaxDistance in Y. The right edge runs down from the maximum-Y corner to
                    // the minimum-Y corner.
                    Point PCxMaxCyMax = new Point(BMXMaxDistance, BMYMaxDistance, 0);
                    Point PCxMaxCyMin = new Point(BMXMaxDistance, -BMYMinDistance, 0);
                    Point NextStartPoint = null;
                    Point PreviousStartPoint = null;
                    // The returned points are ordered from the first corner toward the second. The
                    // corners themselves are not in the list and are joined in by the loop below.
                    LstEdgeSectionPoints = GetRoughEdgeSectionPoints(PCxMaxCyMax, PCxMaxCyMin, DALRONO.TORMEREX.Shared.Constants.Right_Edge);
                    // With n points the loop adds n segments: the first joins the start corner to
                    // point 0, the middle ones join each point to the one before it, and the last
                    // ends on the closing corner. An empty list adds nothing for this edge.
                    for (int idx = 0; idx < LstEdgeSectionPoints.Count; idx++)
                    {
                        if (idx == 0)
                        {
                            LstEdgeSectionPoints.TryGetValue(idx, out NextStartPoint);
                            edgeLines.Add(new Line(PCxMaxCyMax, NextStartPoint));
                        }
                        else if ((idx + 1) == LstEdgeSectionPoints.Count)
                        {
                            // The final segment ends on PCxMaxCyMin, the corner where the front
                            // edge begins, so consecutive edges meet.
                            LstEdgeSectionPoints.TryGetValue((idx - 1), out PreviousStartPoint);
                            edgeLines.Add(new Line(PreviousStartPoint, PCxMaxCyMin));
                        }
                        else
                        {
                            LstEdgeSectionPoints.TryGetValue((idx - 1), out PreviousStartPoint);
                            LstEdgeSectionPoints.TryGetValue(idx, out NextStartPoint);
                            edgeLines.Add(new Line(PreviousStartPoint, NextStartPoint));
                        }
                    }


                }
                else
                {
                    // Without the rough flag the right edge is one straight line between the same
                    // two corners, which keeps the outline closed for the next edge.
                    Point PCxMaxCyMax = new Point(BMXMaxDistance, BMYMaxDistance, 0);
                    Point PCxMaxCyMin = new Point(BMXMaxDistance, -BMYMinDistance, 0);
                    edgeLines.Add(new Line(PCxMaxCyMax, PCxMaxCyMin));                    
                }

                //CyMinus
                if (IsEdgeCyMinusInfinity)
                {
                    // The front edge continues from the corner where the right edge ended and runs
                    // toward decreasing X.
                    Point PCxMaxCyMin = new Point(BMXMaxDistance, -BMYMinDistance, 0);
                    Point PCxMinCyMin = new Point(-BMXMinDistance, -BMYMinDistance, 0);
                    Point NextStartPoint = null;
                    Point PreviousStartPoint = null;
                    LstEdgeSectionPoints = GetRoughEdgeSectionPoints(PCxMaxCyMin, PCxMinCyMin, DALRONO.TORMEREX.Shared.Constants.Front_Edge);
                    for (int idx = 0; idx < LstEdgeSectionPoints.Count; idx++)
                    {
                        if (idx == 0)
                        {
                            LstEdgeSectionPoints.TryGetValue(idx, out NextStartPoint);
                            edgeLines.Add(new Line(PCxMaxCyMin, NextStartPoint));
                        }
                        else if ((idx + 1) == LstEdgeSectionPoints.Count)
                        {
                            LstEdgeSectionPoints.TryGetValue((idx - 1), out PreviousStartPoint);
                            edgeLines.Add(new Line(PreviousStartPoint, PCxMinCyMin));
                        }
                        else
                        {
                            LstEdgeSectionPoints.TryGetValue((idx - 1), out PreviousStartPoint);
                            LstEdgeSectionPoints.TryGetValue(idx, out NextStartPoint);
                            edgeLines.Add(new Line(PreviousStartPoint, NextStartPoint));
                        }
                    }
                }
                else
                {
                    Point PCxMaxCyMin = new Point(BMXMaxDistance, -BMYMinDistance, 0);
                    Point PCxMinCyMin = new Point(-BMXMinDistance, -BMYMinDistance, 0);
                    edgeLines.Add(new Line(PCxMaxCyMin, PCxMinCyMin));
                }

                //CxMinus
                if (IsEdgeCxMinusInfinity)
                {
                    // The left edge runs up from the corner at minimum X and Y to the corner at
                    // minimum X and maximum Y.
                    Point PCxMinCyMin = new Point(-BMXMinDistance, -BMYMinDistance, 0);
                    Point PCxMinCyMax = new Point(-BMXMinDistance, BMYMaxDistance, 0);
                    Point NextStartPoint = null;
                    Point PreviousStartPoint = null;
                    LstEdgeSectionPoints = GetRoughEdgeSectionPoints(PCxMinCyMin, PCxMinCyMax, DALRONO.TORMEREX.Shared.Constants.Left_Edge);
                    // These connectors at the two left corners reach from Z 0.2 down to
                    // -(BPThickness + stand-off). With BPThickness 1 and a stand-off of 0.5 they
                    // end at Z -1.5. The fields are overwritten on every call.
                    CyMinusDimensionConnector = new Line(new Point(PCxMinCyMin.X, PCxMinCyMin.Y, 0.2), new Point(PCxMinCyMin.X, PCxMinCyMin.Y, -(BPThickness + TempEntityStandOffDistance)));
                    CyPlusDimensionConnector = new Line(new Point(PCxMinCyMax.X, PCxMinCyMax.Y, 0.2), new Point(PCxMinCyMax.X, PCxMinCyMax.Y, -(BPThickness + TempEntityStandOffDistance)));

                    for (int idx = 0; idx < LstEdgeSectionPoints.Count; idx++)
                    {
                        if (idx == 0)
                        {
                            LstEdgeSectionPoints.TryGetValue(idx, out NextStartPoint);
                            edgeLines.Add(new Line(PCxMinCyMin, NextStartPoint));
                        }
                        else if ((idx + 1) == LstEdgeSectionPoints.Count)
                        {
                            LstEdgeSectionPoints.TryGetValue((idx - 1), out PreviousStartPoint);
                            edgeLines.Add(new Line(PreviousStartPoint, PCxMinCyMax));
                        }
                        else
                        {
                            LstEdgeSectionPoints.TryGetValue((idx - 1), out PreviousStartPoint);
                            LstEdgeSectionPoints.TryGetValue(idx, out NextStartPoint);
                            edgeLines.Add(new Line(PreviousStartPoint, NextStartPoint));
                        }
                    }
                }
                else
                {
                    Point PCxMinCyMin = new Point(-BMXMinDistance, -BMYMinDistance, 0);
                    Point PCxMinCyMax = new Point(-BMXMinDistance, BMYMaxDistance, 0);
                    edgeLines.Add(new Line(PCxMinCyMin, PCxMinCyMax));
                    // When the left edge is straight, the same connectors start at Z 0 instead of
                    // 0.2.
                    CyMinusDimensionConnector = new Line(new Point(PCxMinCyMin.X, PCxMinCyMin.Y, 0), new Point(PCxMinCyMin.X, PCxMinCyMin.Y, -(BPThickness + TempEntityStandOffDistance)));
                    CyPlusDimensionConnector = new Line(new Point(PCxMinCyMax.X, PCxMinCyMax.Y, 0), new Point(PCxMinCyMax.X, PCxMinCyMax.Y, -(BPThickness + TempEntityStandOffDistance)));
                }

                //CyPlus
                if (IsEdgeCyPlusInfinity)
                {
                    // The back edge closes the outline, running from the minimum-X back corner to
                    // the maximum-X back corner where the right edge started.
                    Point PCxMinCyMax = new Point(-BMXMinDistance, BMYMaxDistance, 0);
                    Point PCxMaxCyMax = new Point(BMXMaxDistance, BMYMaxDistance, 0);
                    Point NextStartPoint = null;
                    Point PreviousStartPoint = null;                    
                    LstEdgeSectionPoints = GetRoughEdgeSectionPoints(PCxMinCyMax, PCxMaxCyMax, DALRONO.TORMEREX.Shared.Constants.Back_Edge);
                    // In this rough branch the back-corner connectors start at Z 0, while the
                    // straight branch below starts them at 0.2, the reverse of the left-corner
                    // pair.
                    CxMinusDimensionConnector = new Line(new Point(PCxMinCyMax.X, PCxMinCyMax.Y, 0), new Point(PCxMinCyMax.X, PCxMinCyMax.Y, -(BPThickness + TempEntityStandOffDistance)));
                    CxPlusDimensionConnector = new Line(new Point(PCxMaxCyMax.X, PCxMaxCyMax.Y, 0), new Point(PCxMaxCyMax.X, PCxMaxCyMax.Y, -(BPThickness + TempEntityStandOffDistance)));
                    for (int idx = 0; idx < LstEdgeSectionPoints.Count; idx++)
                    {
                        if (idx == 0)
                        {
                            LstEdgeSectionPoints.TryGetValue(idx, out NextStartPoint);
                            edgeLines.Add(new Line(PCxMinCyMax, NextStartPoint));
                        }
                        else if ((idx + 1) == LstEdgeSectionPoints.Count)
                        {
                            LstEdgeSectionPoints.TryGetValue((idx - 1), out PreviousStartPoint);
                            edgeLines.Add(new Line(PreviousStartPoint, PCxMaxCyMax));
                        }
                        else
                        {
                            LstEdgeSectionPoints.TryGetValue((idx - 1), out PreviousStartPoint);
                            LstEdgeSectionPoints.TryGetValue(idx, out NextStartPoint);
                            edgeLines.Add(new Line(PreviousStartPoint, NextStartPoint));
                        }
                    }
                }
                else
                {
                    Point PCxMinCyMax = new Point(-BMXMinDistance, BMYMaxDistance, 0);
                    Point PCxMaxCyMax = new Point(BMXMaxDistance, BMYMaxDistance, 0);
                    edgeLines.Add(new Line(PCxMinCyMax, PCxMaxCyMax));
                    CxMinusDimensionConnector = new Line(new Point(PCxMinCyMax.X, PCxMinCyMax.Y, 0.2), new Point(PCxMinCyMax.X, PCxMinCyMax.Y, -(BPThickness + TempEntityStandOffDistance)));
                    CxPlusDimensionConnector = new Line(new Point(PCxMaxCyMax.X, PCxMaxCyMax.Y, 0.2), new Point(PCxMaxCyMax.X, PCxMaxCyMax.Y, -(BPThickness + TempEntityStandOffDistance)));
                }


            }
            catch (devDept.EyeshotException exp)
            {
                // The logging call is not awaited. The segments collected so far are still
                // returned, so a failure part way leaves a partial outline.
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetRoughEdgeSectionLines() : ", exp);
            }
            catch (Exception exp)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetRoughEdgeSectionLines(): ", exp);
            }

            return edgeLines;
        }

        //Slab Editor - Used to Edit the Rectangular Edges
        private List<Point> GetRoughEdgeSectionPoints(Point StartPoint, Point EndPoint, string Edge)
        {
            // Generates the zigzag vertices for one edge. The edge length is split into
            // VariationCount equal steps, and each point advances one step from the previous point
            // along the edge. Each point is also pushed alternately to the positive and negative
            // side across the edge by VariationDept. An Edge string matching none of the four
            // constants leaves the list empty.
            List<Point> RoughEdgesSectionPoints = new List<Point>();
            try
            {
                double ModifiedYDist = 0, ModifiedXDist = 0;
                double YAddDecVar = 0.0, XAddDecVar = 0.0;

                // VariationDept is a shared field reset on every call to 0.2 times ScaleFactor;
                // with ScaleFactor 1.5 the zigzag swings 0.3 to each side of the straight edge.
                VariationDept = (2.0 / 10) * ScaleFactor;

                //Slab Editor - Used to Edit the Rectangular Edges
                Point PreviousStartPoint = new Point(StartPoint.X, StartPoint.Y, StartPoint.Z);

                switch (Edge)
                {
                    case DALRONO.TORMEREX.Shared.Constants.Right_Edge:
                        {
                            // The right edge is walked downward, so its length is Start.Y minus
                            // End.Y. Convert.ToInt32 rounds length over DimensionCorrectionFactor2
                            // to the nearest integer, with halves going to even, and the step is
                            // recomputed from that count so the last point lands on the end
                            // corner's Y. Length 10 and factor 3 give 3.33, rounded to 3 steps of
                            // 3.333. A length under half the factor gives a count of 0, the step
                            // becomes a non-finite double without throwing, and no points are
                            // added.
                            ModifiedYDist = StartPoint.Y + -(EndPoint.Y);
                            VariationCount = Convert.ToInt32(ModifiedYDist / DimensionCorrectionFactor2);
                            YAddDecVar = ModifiedYDist / VariationCount;

                            for (int index = 0; index < VariationCount; index++)
                            {
                                Point RoughEdgesSectionPoint = new Point();
                                // Even indexes shift X by +VariationDept and odd ones by
                                // -VariationDept, both measured from the edge line rather than
                                // from the previous point. This gives a zigzag of fixed amplitude.
                                if (index % 2 == 0)
                                {
                                    RoughEdgesSectionPoint.X = StartPoint.X + VariationDept;
                                }
                                else
                                {
                                    RoughEdgesSectionPoint.X = StartPoint.X - VariationDept;
                                }

                                // Each point moves one step down from the previous point, whatever
                                // the sign of its Y.
                                if (PreviousStartPoint.Y < 0)
                                    RoughEdgesSectionPoint.Y = PreviousStartPoint.Y - YAddDecVar;
                                else
                                    RoughEdgesSectionPoint.Y = PreviousStartPoint.Y - YAddDecVar;


                                RoughEdgesSectionPoints.Add(RoughEdgesSectionPoint);
                                // The new point becomes the base for the next step, so the
                                // position along the edge accumulates step by step.
                                PreviousStartPoint = RoughEdgesSectionPoint;
                            }
                            break;
                        }

                    case DALRONO.TORMEREX.Shared.Constants.Front_Edge:
                        {
                            // The front edge is walked toward negative X, so its length is Start.X
                            // minus End.X. Each point steps X down while Y alternates by plus or
                            // minus VariationDept around the edge line.
                            ModifiedXDist = StartPoint.X + -(EndPoint.X);
                            VariationCount = Convert.ToInt32(ModifiedXDist / DimensionCorrectionFactor2);
                            XAddDecVar = ModifiedXDist / VariationCount;

                            for (int index = 0; index < VariationCount; index++)
                            {
                                Point RoughEdgesSectionPoint = new Point();
                                if (index % 2 == 0)
                                {
                                    RoughEdgesSectionPoint.Y = StartPoint.Y + VariationDept;
                                }
                                else
                                {
                                    RoughEdgesSectionPoint.Y = StartPoint.Y - VariationDept;
                                }


                                if (PreviousStartPoint.X < 0)
                                    RoughEdgesSectionPoint.X = PreviousStartPoint.X - XAddDecVar;
                                else
                                    RoughEdgesSectionPoint.X = PreviousStartPoint.X - XAddDecVar;


                                RoughEdgesSectionPoints.Add(RoughEdgesSectionPoint);
                                PreviousStartPoint = RoughEdgesSectionPoint;
                            }
                            break;
                        }
                    case DALRONO.TORMEREX.Shared.Constants.Left_Edge:
                        {
                            // The left edge is walked upward, so its length is End.Y minus
                            // Start.Y. Each point steps Y up while X alternates around the edge
                            // line.
                            ModifiedYDist = -(StartPoint.Y) + (EndPoint.Y);
                            VariationCount = Convert.ToInt32(ModifiedYDist / DimensionCorrectionFactor2);
                            YAddDecVar = ModifiedYDist / VariationCount;

                            for (int index = 0; index < VariationCount; index++)
                            {
                                Point RoughEdgesSectionPoint = new Point();
                                if (index % 2 == 0)
                                {
                                    RoughEdgesSectionPoint.X = StartPoint.X + VariationDept;
                                }
                                else
                                {
                                    RoughEdgesSectionPoint.X = StartPoint.X - VariationDept;
                                }


                                if (PreviousStartPoint.Y < 0)
                                    RoughEdgesSectionPoint.Y = PreviousStartPoint.Y + YAddDecVar;
                                else
                                    RoughEdgesSectionPoint.Y = PreviousStartPoint.Y + YAddDecVar;


                                RoughEdgesSectionPoints.Add(RoughEdgesSectionPoint);
                                PreviousStartPoint = RoughEdgesSectionPoint;
                            }
                            break;
                        }
                    case DALRONO.TORMEREX.Shared.Constants.Back_Edge:
                        {
                            // The back edge is walked toward positive X, so its length is End.X
                            // minus Start.X. Each point steps X up while Y alternates around the
                            // edge line.
                            ModifiedXDist = -(StartPoint.X) + (EndPoint.X);
                            VariationCount = Convert.ToInt32(ModifiedXDist / DimensionCorrectionFactor2);
                            XAddDecVar = ModifiedXDist / VariationCount;

                            for (int index = 0; index < VariationCount; index++)
                            {
                                Point RoughEdgesSectionPoint = new Point();
                                if (index % 2 == 0)
                                {
                                    RoughEdgesSectionPoint.Y = StartPoint.Y + VariationDept;
                                }
                                else
                                {
                                    RoughEdgesSectionPoint.Y = StartPoint.Y - VariationDept;
                                }
                                if (PreviousStartPoint.X < 0)
                                    RoughEdgesSectionPoint.X = PreviousStartPoint.X + XAddDecVar;
                                else
                                    RoughEdgesSectionPoint.X = PreviousStartPoint.X + XAddDecVar;


                                RoughEdgesSectionPoints.Add(RoughEdgesSectionPoint);
                                PreviousStartPoint = RoughEdgesSectionPoint;
                            }
                            break;
                        }
                }

            }
            catch (devDept.EyeshotException exp)
            {
                // A DimensionCorrectionFactor2 of zero makes the count conversion overflow. That
                // failure and any other is logged here, and the points built so far are returned.
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetRoughEdgesSectionPoints() : ", exp);
            }
            catch (Exception exp)
            {
                applicationLogger.ErrorAsync("CBP - Error in function GetRoughEdgesSectionPoints(): ", exp);
            }

            return RoughEdgesSectionPoints;
        }

        /// <summary>
        /// Builds a LinearDim measured along the segment from StartPoint to EndPoint, adds it to
        /// GraphicalEntityList and records it as the current horizontal slab dimension.
        /// </summary>
        private void DrawAlignedDimension(Point StartPoint, Point EndPoint, double Thickness, string DimensionName, bool IsSelectable)
        {
            try
            {
                // Point is a reference type here, so flattening Z to 0 also changes the points the
                // caller passed in. It also puts the dimension plane in XY.
                StartPoint.Z = 0;
                EndPoint.Z = 0;
                Vector3D Direction = new Vector3D(StartPoint, EndPoint);
                // Crossing the Z axis with the direction gives the in-plane perpendicular to its
                // left. The plane's first axis therefore follows the segment and its second axis
                // points to the offset side; for a segment along +X the perpendicular is +Y.
                Vector3D Perpendicular = Vector3D.Cross(Vector3D.AxisZ, Direction);

                Segment2D Segment = new Segment2D(StartPoint, EndPoint);
                // The text sits at the segment midpoint moved 1.8 times ScaleFactor in both X and
                // Y, lifted to Z = Thickness. With ScaleFactor 1 and a segment from (0,0) to
                // (10,0), it lands at (6.8, 1.8, Thickness).
                Point DimensionTextPosition = new Point(Segment.MidPoint.X + 1.8 * ScaleFactor, Segment.MidPoint.Y + 1.8 * ScaleFactor, Thickness);
                LinearDim Dim = new LinearDim(new Plane(StartPoint, Direction, Perpendicular), StartPoint, EndPoint, DimensionTextPosition, DimensionFontSize);
                Dim.LineTypeName = DimensionName;
                Dim.LineWeightMethod = colorMethodType.byEntity;
                Dim.LineWeight = LineThickness;
                // The text gap is the default reduced by half a ScaleFactor, so at ScaleFactor 2
                // it is DefaultDimTextGap minus 1.
                Dim.TextGap = DefaultDimTextGap - (0.5 * ScaleFactor);
                Dim.LeftArrowhead = arrowheadType.ArchTick;
                Dim.RightArrowhead = arrowheadType.ArchTick;
                Dim.Selectable = IsSelectable;
                Dim.Billboard = true;
                Dim.Translate(0, 0, 0);

                // LineWeight is assigned again here, so DimensionlineThickness, not LineThickness,
                // is the weight the dimension keeps.
                Dim.LineWeightMethod = colorMethodType.byEntity;
                Dim.LineWeight = DimensionlineThickness;
                Dim.ArrowheadSize = arrowHeadSize;


                GraphicalEntityList.Add(Dim);

                // Other code reading Globals then finds this dimension in the horizontal slot and
                // null in the vertical slot.
                Globals.Default.BPHorizontalDim = Dim;
                Globals.Default.BPVerticalDim = null;
            }
            catch (devDept.EyeshotException exp)
            {
                // On failure the error is logged. Nothing is added or published unless the failure
                // came after the corresponding step.
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawAlignedDimension() : ", exp);
            }
            catch (Exception exp)
            {
                applicationLogger.ErrorAsync("CBP - Error in function DrawAlignedDimension(): ", exp);
            }
        }

        /// <summary>
        /// Creates a LinearDim in the given plane and returns it without adding it anywhere, so the
        /// caller must place it in a scene list. IsSelectable defaults to false.
        /// </summary>
        private LinearDim DrawLinearDimension(Plane ViewPortPlane, Point StartPoint, Point EndPoint, Point DimensionTextPosition, double Thickness, string DimensionLineTypeName, double DimensionTextGap, bool IsSelectable = false)
        {

            // The constructor runs outside the try block, so an exception from it reaches the
            // caller. Failures while setting properties are logged, and the partly configured
            // dimension is still returned.
            LinearDim dim = new LinearDim(ViewPortPlane, StartPoint, EndPoint, DimensionTextPosition, DimensionFontSize);
            try
            {
                dim.LineTypeName = DimensionLineTypeName;
                // The gap passed in is negated before use, so a positive argument produces a
                // negative TextGap.
                dim.TextGap = -DimensionTextGap;
                // The dimension line is placed at the same point as the text, so moving the text
                // position also moves the line.
                dim.DimLinePosition = DimensionTextPosition;
                dim.Billboard = true;
                dim.LeftArrowhead = arrowheadType.ArchTick;
                dim.RightArrowhead = arrowheadType.ArchTick;
                dim.Selectable = IsSelectable;
                dim.Translate(0, 0, 0);

            }
            catch (devDept.EyeshotException exp)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawLinearDimension() : ", exp);

            }
            catch (Exception exp)
            {
                applicationLogger.ErrorAsync("CBP - Error in function DrawLinearDimension(): ", exp);
            }
            return dim;
        }


        #endregion Drawing Sub Routines

    }
}
