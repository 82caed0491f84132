/*
 * Provides helpers for the CMU wall layout viewport that remove entities and labels, build the
 * outline lines used for dimensions, and create linear dimension entities. The two remove methods
 * match entities by LineTypeName and labels by Uid, while RemoveArrowLabels removes only leader
 * labels whose Uid names one of six arrow constants. GetDimensionPoints returns up to four edge
 * lines of a rectangle bounded by the BM distance fields, and as a side effect sets the four
 * dimension connector fields. DrawAlignedDimension stores its dimension in GraphicalEntityList and
 * the shared globals, while DrawLinearDimension returns a configured dimension for the caller to
 * place. Most methods log exceptions through applicationLogger and do not rethrow them, so callers
 * get partial results.
 */
using devDept;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Linq;
using DALRONO.TORMEREX.Shared;
using System.Collections.Generic;
using DALRONO.TORMEREX.Logging.Interfaces;
using System.Windows;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : System.Windows.Controls.UserControl
    {
        #region Custom Events
        /// <summary>
        /// Remove the entity from the graphicsplus
        /// </summary>
        /// <param name="LineTypeName"></param>
        public void RemoveEntityFromViewport(string LineTypeName)
        {
            try
            {
                // The collection is copied with ToList so that removing entities while looping
                // does not invalidate the enumeration.
                foreach (Entity entity1 in ViewportLayout_CMUWall.Entities.ToList())
                {
                    if (entity1.LineTypeName == LineTypeName)
                    {
                        // Every entity with a matching line type is disposed and then removed, and
                        // the viewport is refreshed once per match; if nothing matches, no refresh
                        // happens at all.
                        entity1.Dispose();
                        ViewportLayout_CMUWall.Entities.Remove(entity1);
                        ViewportLayout_CMUWall.Invalidate();
                        ViewportLayout_CMUWall.Entities.Regen();
                    }
                }
            }
            catch (EyeshotException ex)
            {
                // The exception is logged without awaiting the call and is not rethrown, so
                // entities removed before the failure stay removed.
                applicationLogger.ErrorAsync("Eyeshot : Error in function RemoveEntityFromViewport() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function RemoveEntityFromViewport(): ", ex);
            }
        }
        public void RemoveLabelFromViewport(string LineTypeName)
        {
            try
            {
                ///Here we are going to remove the labels from the entityList
                List<int> LabelIndexList = new List<int>();
                // When the label collection is null, nothing is removed and the viewport is not
                // refreshed.
                if (ViewportLayout_CMUWall.ActiveViewport.Labels != null)
                {
                    // Indices of matching labels are collected first and removed afterwards,
                    // instead of being removed while this loop walks forward.
                    for (int i = 0; i < ViewportLayout_CMUWall.ActiveViewport.Labels.Count; i++)
                    {
                        if (ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == LineTypeName)
                        {
                            LabelIndexList.Add(i);
                        }
                    }
                    if (LabelIndexList != null && LabelIndexList.Count > 0)
                    {
                        // Removal runs from the highest index down so earlier removals do not
                        // shift the positions still to be used. For matches at 1 and 3, index 3
                        // goes first and then index 1; in ascending order, index 3 would point at
                        // the label that used to be at 4.
                        LabelIndexList = LabelIndexList.OrderByDescending(t => t).ToList();
                        for (int i = 0; i < LabelIndexList.Count; i++)
                        {
                            ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(ViewportLayout_CMUWall.ActiveViewport.Labels[LabelIndexList[i]]);
                        }
                    }
                    // This refresh runs whenever the collection exists, even when no label
                    // matched.
                    ViewportLayout_CMUWall.Invalidate();
                    ViewportLayout_CMUWall.ActiveViewport.Labels.Regen();
                }
            }
            catch (EyeshotException ex)
            {
                // Exceptions are logged and swallowed as in RemoveEntityFromViewport, so labels
                // already removed stay removed.
                applicationLogger.ErrorAsync("Eyeshot : Error in function RemoveEntityFromViewport() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function RemoveEntityFromViewport(): ", ex);
            }
        }
        /// <summary>
        /// This function will remove lable from viewport
        /// </summary>
        public void RemoveArrowLabels()
        {
            // This method has no try/catch, so any exception from the label collection reaches the
            // caller.
            if (ViewportLayout_CMUWall.ActiveViewport.Labels != null)
            {
                if (ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
                {
                    // The loop runs backwards so that removing label i does not shift the labels
                    // not yet visited.
                    for (int i = ViewportLayout_CMUWall.ActiveViewport.Labels.Count - 1; i >= 0; i--)
                    {
                        // Only LeaderAndText labels are checked, so any other label type with a
                        // matching Uid is kept.
                        if (ViewportLayout_CMUWall.ActiveViewport.Labels[i] is LeaderAndText)
                        {
                            // The Uid is compared with "Label" followed by each of the six
                            // straight and twisted arrow constants for X, Y and Z.
                            if (ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.XStraightArrow || ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.YStraightArrow || ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.ZStraightArrow || ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.XTwsitedArrow || ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.YTwsitedArrow || ViewportLayout_CMUWall.ActiveViewport.Labels[i].Uid == "Label" + Constants.ZTwsitedArrow)
                            {
                                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(ViewportLayout_CMUWall.ActiveViewport.Labels[i]);
                            }
                        }
                    }
                    // Unlike the two methods above, this regenerates the labels without
                    // invalidating the viewport, and only when the collection had at least one
                    // label.
                    ViewportLayout_CMUWall.ActiveViewport.Labels.Regen();
                }
            }
        }
        /// <summary>
        /// This function will update dimension Points
        /// </summary>
        /// <returns></returns>
        private List<Line> GetDimensionPoints()
        {
            // Edges span X from -BMXMinDistance to BMXMaxDistance and Y from -BMYMinDistance to
            // BMYMaxDistance, all at Z 0. Lines are added in the order right, bottom, left and
            // top, and any edge whose infinity flag is set is left out. With BMXMaxDistance 10 and
            // BMYMaxDistance 6 and BMYMinDistance 2, the right edge runs from (10,6) to (10,-2).
            List<Line> DimLineList = new List<Line>();
            try
            {
                // X plus side
                if (IsEdgeCxPlusInfinity)
                {
                    var StartPoint1 = new Point3D(BMXMaxDistance, BMYMaxDistance, 0);
                    var EndPoint1 = new Point3D(BMXMaxDistance, -BMYMinDistance, 0);
                }
                else
                {
                    Point3D StartPoint = new Point3D(BMXMaxDistance, BMYMaxDistance, 0);
                    Point3D EndPoint = new Point3D(BMXMaxDistance, -BMYMinDistance, 0);
                    DimLineList.Add(new Line(StartPoint, EndPoint));
                }
                //Y Minus side
                if (IsEdgeCyMinusInfinity)
                {
                    var StartPoint2 = new Point3D(BMXMaxDistance, -BMYMinDistance, 0);
                    var EndPoint2 = new Point3D(-BMXMinDistance, -BMYMinDistance, 0);
                }
                else
                {
                    Point3D StartPoint2 = new Point3D(BMXMaxDistance, -BMYMinDistance, 0);
                    Point3D EndPoint2 = new Point3D(-BMXMinDistance, -BMYMinDistance, 0);
                    DimLineList.Add(new Line(StartPoint2, EndPoint2));
                }
                // X minus Side
                if (IsEdgeCxMinusInfinity)
                {
                    Point3D StartPoint3 = new Point3D(-BMXMinDistance, -BMYMinDistance, 0);
                    Point3D EndPoint3 = new Point3D(-BMXMinDistance, BMYMaxDistance, 0);
                    // Both connectors drop vertically from the left corners to -BPThickness:
                    // CyMinus from the bottom-left corner and CyPlus from the top-left corner.
                    // They start at Z 0.2 when the left edge is infinite and at Z 0 otherwise.
                    CyMinusDimensionConnector = new Line(new Point3D(StartPoint3.X, StartPoint3.Y, 0.2), new Point3D(StartPoint3.X, StartPoint3.Y, -BPThickness));

                    CyPlusDimensionConnector = new Line(new Point3D(EndPoint3.X, EndPoint3.Y, 0.2), new Point3D(EndPoint3.X, EndPoint3.Y, -BPThickness));
                }
                else
                {
                    Point3D StartPoint3 = new Point3D(-BMXMinDistance, -BMYMinDistance, 0);
                    Point3D EndPoint3 = new Point3D(-BMXMinDistance, BMYMaxDistance, 0);
                    DimLineList.Add(new Line(StartPoint3, EndPoint3));
                    CyMinusDimensionConnector = new Line(new Point3D(StartPoint3.X, StartPoint3.Y, 0), new Point3D(StartPoint3.X, StartPoint3.Y, -BPThickness));

                    CyPlusDimensionConnector = new Line(new Point3D(EndPoint3.X, EndPoint3.Y, 0), new Point3D(EndPoint3.X, EndPoint3.Y, -BPThickness));
                }
                // Y plus side
                if (IsEdgeCyPlusInfinity)
                {
                    Point3D StartPoint4 = new Point3D(-BMXMinDistance, BMYMaxDistance, 0);
                    Point3D EndPoint4 = new Point3D(BMXMaxDistance, BMYMaxDistance, 0);

                    // CxMinus drops from the top-left corner and CxPlus from the top-right corner.
                    // Here the start Z is the reverse of the left-edge case: 0 when the top edge
                    // is infinite and 0.2 otherwise.
                    CxMinusDimensionConnector = new Line(new Point3D(StartPoint4.X, StartPoint4.Y, 0), new Point3D(StartPoint4.X, StartPoint4.Y, -BPThickness));

                    CxPlusDimensionConnector = new Line(new Point3D(EndPoint4.X, EndPoint4.Y, 0), new Point3D(EndPoint4.X, EndPoint4.Y, -BPThickness));
                }
                else
                {
                    Point3D StartPoint4 = new Point3D(-BMXMinDistance, BMYMaxDistance, 0);
                    Point3D EndPoint4 = new Point3D(BMXMaxDistance, BMYMaxDistance, 0);
                    DimLineList.Add(new Line(StartPoint4, EndPoint4));
                    CxMinusDimensionConnector = new Line(new Point3D(StartPoint4.X, StartPoint4.Y, 0.2), new Point3D(StartPoint4.X, StartPoint4.Y, -BPThickness));

                    CxPlusDimensionConnector = new Line(new Point3D(EndPoint4.X, EndPoint4.Y, 0.2), new Point3D(EndPoint4.X, EndPoint4.Y, -BPThickness));
                }
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function GetRoughEdgeSectionLines() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function GetRoughEdgeSectionLines(): ", ex);
            }
            // After an exception the list holds only the lines added before it, and connector
            // fields not yet reached keep their earlier values.
            return DimLineList;
        }
        #endregion
        /// <summary>
        /// Draw orthogonal linear dimension with diagonal dimension line
        /// StartPoint- start point of entity
        /// EndPoint- end point of entity
        /// Thickness- Thickness to move dimline towards outside of the entity 
        /// </summary>
        /// <param name="StartPoint"></param>
        /// <param name="EndPoint"></param>
        /// <param name="Thickness"></param>
        private void DrawAlignedDimension(Point3D StartPoint, Point3D EndPoint, double Thickness, string DimensionName, bool IsSelectable)
        {
            try
            {
                // Both points are flattened to Z 0, so the vector and the plane built from them
                // lie in the XY plane.
                StartPoint.Z = 0;
                EndPoint.Z = 0;
                Vector3D BMVector = new Vector3D(StartPoint, EndPoint);
                // Crossing the Z axis with the segment vector gives a perpendicular vector in the
                // XY plane, turned 90 degrees counterclockwise. For a vector of (1,0,0) it gives
                // (0,1,0), so the plane's X axis runs along the segment and its Y axis runs across
                // it.
                Vector3D LocalAxis = Vector3D.Cross(Vector3D.AxisZ, BMVector);
                //Create diagonal dimension line
                Segment2D DimLine2D = new Segment2D(StartPoint, EndPoint);
                // The dimension line is placed diagonally away from the midpoint by 1.8 times
                // ScaleFactor in both X and Y, with Z set to Thickness. With a midpoint of (5,0),
                // ScaleFactor 1 and Thickness 0.5, the location point is (6.8,1.8,0.5).
                Point3D DimLineLocationPoint = new Point3D(DimLine2D.MidPoint.X + 1.8 * ScaleFactor, DimLine2D.MidPoint.Y + 1.8 * ScaleFactor, Thickness);
                LinearDim LinearDim1 = new LinearDim(new Plane(StartPoint, BMVector, LocalAxis), StartPoint, EndPoint, DimLineLocationPoint, DimensionFontSize);
                //Define Dimensin text coordinates
                LinearDim1.LineTypeName = DimensionName;
                LinearDim1.LineWeightMethod = colorMethodType.byLayer;
                LinearDim1.LineWeight = LineThickness;
                // The text gap is the default gap reduced by half the scale factor.
                LinearDim1.TextGap = DefaultDimTextGap - 0.5 * ScaleFactor;

                LinearDim1.LeftArrowhead = arrowheadType.None;
                LinearDim1.RightArrowhead = arrowheadType.None;

                LinearDim1.Selectable = IsSelectable;
                LinearDim1.Billboard = true;

                LinearDim1.Translate(0, 0, 0);
                LinearDim1.LineWeightMethod = colorMethodType.byLayer;
                // This value overwrites the LineThickness weight set above, so
                // DimensionlineThickness is the one that stays.
                LinearDim1.LineWeight = DimensionlineThickness;
                LinearDim1.ArrowheadSize = arrowHeadSize;
                // Unlike DrawLinearDimension, this method stores the dimension itself and returns
                // nothing.
                GraphicalEntityList.Add(LinearDim1);
                // Each call replaces the shared horizontal dimension and clears the vertical one.
                Globals.Default.BPHorizontalDim = LinearDim1;

                Globals.Default.BPVerticalDim = null;
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawAlignedDimension() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function DrawAlignedDimension(): ", ex);
            }
        }
        private LinearDim DrawLinearDimension(Plane ViewPortPlane, Point3D StartPoint, Point3D EndPoint, Point3D DimensionTextPosition, double Thickness, string DimensionLineTypeName, double DimensionTextGap, bool IsSelectable)
        {
            // The dimension is built outside the try block, so constructor exceptions reach the
            // caller. If setting a property fails, the partly configured dimension is still
            // returned.
            LinearDim LinearDim = new LinearDim(ViewPortPlane, StartPoint, EndPoint, DimensionTextPosition, DimensionFontSize);
            try
            {
                LinearDim.LineTypeName = DimensionLineTypeName;
                // The gap is negated here, so a positive DimensionTextGap gives a negative
                // TextGap.
                LinearDim.TextGap = -DimensionTextGap;
                // The dimension line position is the same point that the constructor received as
                // the text position.
                LinearDim.DimLinePosition = DimensionTextPosition;
                LinearDim.Billboard = true;
                LinearDim.LeftArrowhead = arrowheadType.None;
                LinearDim.RightArrowhead = arrowheadType.None;
                LinearDim.Selectable = IsSelectable;
                LinearDim.Translate(0, 0, 0);
            }
            catch (EyeshotException ex)
            {
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawLinearDimension() : ", ex);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("CMUWall - Error in function DrawLinearDimension(): ", ex);
            }
            return LinearDim;
        }
    }
}
