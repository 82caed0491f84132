/*
 * Builds Eyeshot dimension entities that annotate the base-mounted equipment model: the thickness
 * of a circular base plate, the distances from the four concrete edges to the nearest anchors, and
 * general linear, ordinate and aligned dimensions. The specific builders work out start, end and
 * text points from the partial class's shared geometry (plate and base-material point lists,
 * BM/BP/anchor extents, the four dimension connector lines, ScaleFactor, thicknesses). They then
 * pass those points to DrawLinearDimension, which applies the common styling. The methods return
 * entities and do not add them to a viewport. Except in DrawOrdinateDimension, errors are logged
 * through applicationLogger, so callers get null or a partly filled list instead of an exception.
 */
using DevExpress.XtraReports.Parameters;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Shapes;
using DrawingColor = System.Drawing.Color;
using Line = devDept.Eyeshot.Entities.Line;
using Point = devDept.Geometry.Point3D;
namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        #region Methods
        /// <summary>
        /// Returns a vertical dimension in the ZX plane across the plate thickness, or null if
        /// anything throws. For example, an empty BasePlateXDesc makes FirstOrDefault return null,
        /// and reading its X throws; the exception is caught and logged.
        /// </summary>
        public LinearDim DrawCircularBasePlateThickness()
        {
            LinearDim LinearDimension = null;
            try
            {
                Point3D linearDimemStartPoint = new Point3D();
                Point3D linearDimemEndPoint = new Point3D();
                Point3D linearDimensionDisplayTextPoint = new Point3D();
                // Start and end share the same X, so the measured line is vertical. It sits left
                // of the first plate X by twice DimensionCorrectionFactor, e.g. X 50 with a factor
                // of 1 gives 48.
                linearDimemStartPoint.X = BasePlateXDesc.FirstOrDefault().X - DimensionCorrectionFactor*2;
                linearDimemStartPoint.Y = 0;
                linearDimemStartPoint.Z = BasePlateZDesc.FirstOrDefault().Z;

                linearDimemEndPoint.X = BasePlateXDesc.FirstOrDefault().X - DimensionCorrectionFactor*2;
                linearDimemEndPoint.Y = 0;
                // The end drops from the plate's top Z by the thickness. For example, a top of 10
                // and a thickness of 0.75 give an end Z of 9.25.
                linearDimemEndPoint.Z = linearDimemStartPoint.Z-BasePlateThickness;
                // Thin plates get their text 1.5 above the bottom edge instead of at mid-height,
                // so it has room. With top 10 and thickness 0.5 the text Z is 11.0, above the
                // plate. With thickness 2 the else branch gives 10 − 2 + 1 = 9, the midpoint. In
                // both cases the text X is 3 to the right of the plate edge, and
                // DrawLinearDimension scales the whole text point later.
                if (BasePlateThickness < 1)
                {
                    linearDimensionDisplayTextPoint.X = BasePlateXDesc.FirstOrDefault().X+3;
                    linearDimensionDisplayTextPoint.Y = 0;
                    linearDimensionDisplayTextPoint.Z = linearDimemStartPoint.Z - BasePlateThickness+1.5;
                }
                else
                {
                    linearDimensionDisplayTextPoint.X = BasePlateXDesc.FirstOrDefault().X+3;
                    linearDimensionDisplayTextPoint.Y = 0;
                    linearDimensionDisplayTextPoint.Z = linearDimemStartPoint.Z - BasePlateThickness + (BasePlateThickness/2);
                }
                Plane ViewPortPlane = Plane.ZX;
                // The dimension is selectable and its line type name is LDBasePlateThickness.
                LinearDimension = DrawLinearDimension(ViewPortPlane, linearDimemStartPoint, linearDimemEndPoint, linearDimensionDisplayTextPoint, 2, DALRONO.TORMEREX.Shared.Constants.LDBasePlateThickness, 2, true);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in DrawCircularBasePlateThickness", ex);
            }
            return LinearDimension;
        }
        /// <summary>
        /// Builds up to four dimensions, in order CY minus, CY plus, CX minus and CX plus. Each
        /// runs from a connector line point to an anchor coordinate. If one block throws, the list
        /// keeps the dimensions added before the failure, because the catch is around the whole
        /// body.
        /// </summary>
        private List<LinearDim> GetBaseMaterialToNearestAnchorDimensions()
        {
            List<LinearDim> LinearDimension = new List<LinearDim>();
            try
            {
                Point3D linearDimemStartPoint;
                Point3D linearDimemEndPoint;
                Point3D linearDimensionDisplayTextPoint;


                // LastOrDefault being non-null also means the collection is not empty. Only this
                // point's X is used later, for the text position.
                if (ConcreteBaseMaterialXDesc != null && ConcreteBaseMaterialXDesc.LastOrDefault() != null)
                {
                    Point3D ConcreteBaseWidthPoint = null;
                    // The point is pulled in by 2·ScaleFactor on X and Y. For example, a last X of
                    // 40 with ScaleFactor 1 gives 38.
                    ConcreteBaseWidthPoint = new Point3D(ConcreteBaseMaterialXDesc.LastOrDefault().X - 2 * ScaleFactor, ConcreteBaseMaterialXDesc.LastOrDefault().Y - 2 * ScaleFactor, BaseMaterialThickness);
                    // The point moves another 2·ScaleFactor when it lies at or beyond both negated
                    // minimum bounds. For example, with BMXmin 30, BPXmin 20 and ScaleFactor 1 the
                    // thresholds are −32 and −22, so 38 passes both and becomes 36.
                    if (ConcreteBaseWidthPoint.X >= -(BMXmin + 2 * ScaleFactor) && ConcreteBaseWidthPoint.X >= -(BPXmin + 2 * ScaleFactor))
                        ConcreteBaseWidthPoint.X = ConcreteBaseWidthPoint.X - 2 * ScaleFactor;
                    // With no anchor on the Y-minus side, the end uses +AnchorYMin and the text Y
                    // is based on the sum. With BMYmin 20 and AnchorYMin 8, the text Y is −(20 −
                    // 14) = −6. The else branch gives −(20 − 6) = −14, midway between −20 and −8.
                    if (NoAnchorOnYMinus)
                    {
                        // The elevation is 0.02 above the summed thickness of base material, plate
                        // and pad, so the line is drawn just over that stack.
                        linearDimemStartPoint = new Point3D(CyMinusDimensionConnector.StartPoint.X + DimensionCorrectionFactor, CyMinusDimensionConnector.StartPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02);
                        linearDimemEndPoint = new Point3D(-AnchorXMin, AnchorYMin, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02);
                        linearDimensionDisplayTextPoint = new Point3D(ConcreteBaseWidthPoint.X, -(BMYmin - ((BMYmin + AnchorYMin) / 2)), BaseMaterialThickness + BasePlateThickness + PadThickness);
                    }
                    else
                    {
                        linearDimemStartPoint = new Point3D(CyMinusDimensionConnector.StartPoint.X + DimensionCorrectionFactor, CyMinusDimensionConnector.StartPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02);
                        linearDimemEndPoint = new Point3D(-AnchorXMin, -AnchorYMin, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02);
                        // When there is a pad, the text moves +2 in Y and keeps PadThickness in Z.
                        // Otherwise the Z is base material plus plate only.
                        if (PadThickness > 0)
                            linearDimensionDisplayTextPoint = new Point3D(ConcreteBaseWidthPoint.X, -(BMYmin - ((BMYmin - AnchorYMin) / 2))+2, BaseMaterialThickness + BasePlateThickness + PadThickness);
                        else
                            linearDimensionDisplayTextPoint = new Point3D(ConcreteBaseWidthPoint.X, -(BMYmin - ((BMYmin - AnchorYMin) / 2)), BaseMaterialThickness + BasePlateThickness);
                    }
                    // Both branches build the same dimension. An infinite edge also clears
                    // TextSuffix and turns the dimension GrayColor.
                    if (IsEdgeCyMinusInfinity == true)
                    {
                        LinearDim dimensionLines = DrawLinearDimension(Plane.YX, linearDimemStartPoint, linearDimemEndPoint, linearDimensionDisplayTextPoint,2, DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYMinus, -2.5, true);
                        dimensionLines.TextOverride = string.Empty;
                        dimensionLines.TextSuffix = string.Empty;
                        dimensionLines.Color = GrayColor;
                        LinearDimension.Add(dimensionLines);
                    }
                    else
                    {
                        LinearDim dimensionLines = DrawLinearDimension(Plane.YX, linearDimemStartPoint, linearDimemEndPoint, linearDimensionDisplayTextPoint, 2, DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYMinus, -2.5, true);
                        dimensionLines.TextOverride = string.Empty;
                        LinearDimension.Add(dimensionLines);
                    }
                }

                //To Print Anchor distance -CY Plus
                if (ConcreteBaseMaterialXDesc != null && ConcreteBaseMaterialXDesc.LastOrDefault() != null)
                {
                    // Same as the CY minus block, but the extra shift is tested against the
                    // maximum bounds BMXmax and BPXmax.
                    Point3D ConcreteBaseWidthPoint = new Point3D(ConcreteBaseMaterialXDesc.LastOrDefault().X - 2 * ScaleFactor, ConcreteBaseMaterialXDesc.LastOrDefault().Y - 2 * ScaleFactor, BaseMaterialThickness);
                    if (ConcreteBaseWidthPoint.X >= -(BMXmax + 2 * ScaleFactor) && ConcreteBaseWidthPoint.X >= -(BPXmax + 2 * ScaleFactor))
                        ConcreteBaseWidthPoint.X = ConcreteBaseWidthPoint.X - 2 * ScaleFactor;
                    // The start uses −AnchorYMax here and +AnchorYMax in the else branch. With
                    // BMYmax 20 and AnchorYMax 8 the text Y is 14 − 8 = 6. The else branch gives
                    // (12 / 2) + 8 = 14, midway between 8 and 20, or 8 when a pad takes 6 off.
                    if (NoAnchorOnYPlus)
                    {
                        linearDimemStartPoint = new Point3D(-AnchorXMin, -AnchorYMax, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02);
                        // The end is the CY plus connector's end point, shifted on X by
                        // DimensionCorrectionFactor at the same raised elevation.
                        linearDimemEndPoint = new Point3D(CyPlusDimensionConnector.EndPoint.X + DimensionCorrectionFactor, CyPlusDimensionConnector.EndPoint.Y, (BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02));
                        linearDimensionDisplayTextPoint = new Point3D(ConcreteBaseWidthPoint.X, ((BMYmax + AnchorYMax) / 2) - AnchorYMax, BaseMaterialThickness + BasePlateThickness + PadThickness);
                    }
                    else
                    {
                        linearDimemStartPoint = new Point3D(-AnchorXMin, AnchorYMax, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02);
                        linearDimemEndPoint = new Point3D(CyPlusDimensionConnector.EndPoint.X + DimensionCorrectionFactor, CyPlusDimensionConnector.EndPoint.Y, (BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02));
                        if(PadThickness > 0)
                            linearDimensionDisplayTextPoint = new Point3D(ConcreteBaseWidthPoint.X, ((BMYmax - AnchorYMax) / 2) + AnchorYMax-6, BaseMaterialThickness + BasePlateThickness + PadThickness);
                        else
                            linearDimensionDisplayTextPoint = new Point3D(ConcreteBaseWidthPoint.X, ((BMYmax - AnchorYMax) / 2) + AnchorYMax, BaseMaterialThickness + BasePlateThickness);
                    }

                    // The infinite-edge branch differs only in clearing TextSuffix and using gray.
                    // Both Y-side dimensions lie in Plane.YX with a text gap of −2.5.
                    if (IsEdgeCyPlusInfinity == true)
                    {
                        LinearDim dimensionLines = DrawLinearDimension(Plane.YX, linearDimemStartPoint, linearDimemEndPoint, linearDimensionDisplayTextPoint, 2, DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYPlus, -2.5, true);
                        dimensionLines.TextOverride = string.Empty;
                        dimensionLines.TextSuffix = string.Empty;
                        dimensionLines.Color = GrayColor;
                        LinearDimension.Add(dimensionLines);
                    }
                    else
                    {
                        LinearDim dimensionLines = DrawLinearDimension(Plane.YX, linearDimemStartPoint, linearDimemEndPoint, linearDimensionDisplayTextPoint, 2, DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYPlus, -2.5, true);
                        dimensionLines.TextOverride = string.Empty;
                        LinearDimension.Add(dimensionLines);
                    }
                }

                //To Print Anchor distance -CX Minus
                if (ConcreteBaseMaterialXDesc != null && ConcreteBaseMaterialXDesc.LastOrDefault() != null)
                {
                    // X comes from the last X-sorted base point and Y from the first Y-sorted
                    // point plus 2·ScaleFactor. The block's guard checks only
                    // ConcreteBaseMaterialXDesc.
                    Point3D ConcreteBaseHeightPoint = new Point3D(ConcreteBaseMaterialXDesc.LastOrDefault().X, ConcreteBaseMaterialYDesc.FirstOrDefault().Y + 2 * ScaleFactor, BaseMaterialThickness);
                    // Y moves a further 2·ScaleFactor when it is at or below both minimum Y bounds
                    // plus 2·ScaleFactor.
                    if (ConcreteBaseHeightPoint.Y <= BMYmin + 2 * ScaleFactor && ConcreteBaseHeightPoint.Y <= BPYmin + 2 * ScaleFactor)
                        ConcreteBaseHeightPoint.Y = ConcreteBaseHeightPoint.Y + 2 * ScaleFactor;
                    // With BMXmin 20 and AnchorXMin 8, the no-anchor text X is −(14 − 8) = −6. The
                    // else branch gives −((12 / 2) + 8) = −14, and the pad case adds 8 to give −6.
                    if (NoAnchorOnXMinus)
                    {
                        linearDimemStartPoint = new Point3D(AnchorXMin, AnchorYMax, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02);
                        // The end is the CX minus connector's start point, moved down in Y by
                        // DimensionCorrectionFactor.
                        linearDimemEndPoint = new Point3D(CxMinusDimensionConnector.StartPoint.X, CxMinusDimensionConnector.StartPoint.Y - DimensionCorrectionFactor, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02);
                        linearDimensionDisplayTextPoint = new Point3D(-(((BMXmin + AnchorXMin) / 2) - AnchorXMin), ConcreteBaseHeightPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                    }
                    else
                    {
                        linearDimemStartPoint = new Point3D(-AnchorXMin, AnchorYMax, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02);
                        linearDimemEndPoint = new Point3D(CxMinusDimensionConnector.StartPoint.X, CxMinusDimensionConnector.StartPoint.Y - DimensionCorrectionFactor, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02);
                        if (PadThickness > 0)
                            linearDimensionDisplayTextPoint = new Point3D(-(((BMXmin - AnchorXMin) / 2) + AnchorXMin)+8, ConcreteBaseHeightPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                        else
                            linearDimensionDisplayTextPoint = new Point3D(-(((BMXmin - AnchorXMin) / 2) + AnchorXMin), ConcreteBaseHeightPoint.Y, BaseMaterialThickness + BasePlateThickness);
                    }

                    // The X-side dimensions lie in Plane.XY with a positive text gap. Infinite
                    // edges clear the suffix and are drawn gray.
                    if (IsEdgeCxMinusInfinity == true)
                    {
                        LinearDim dimensionLines = DrawLinearDimension(Plane.XY, linearDimemStartPoint, linearDimemEndPoint, linearDimensionDisplayTextPoint, 2, DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXMinus, 2, true);
                        dimensionLines.TextOverride = string.Empty;
                        dimensionLines.TextSuffix = string.Empty;
                        dimensionLines.Color = GrayColor;
                        LinearDimension.Add(dimensionLines);
                    }
                    else
                    {
                        LinearDim dimensionLines = DrawLinearDimension(Plane.XY, linearDimemStartPoint, linearDimemEndPoint, linearDimensionDisplayTextPoint, 2, DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXMinus, 2, true);
                        dimensionLines.TextOverride = string.Empty;
                        LinearDimension.Add(dimensionLines);
                    }
                }

                //To Print Anchor distance -CX Plus
                if (ConcreteBaseMaterialYDesc != null && ConcreteBaseMaterialYDesc.FirstOrDefault() != null)
                {
                    // The extra Y shift here is 2·ScaleFactor·5, i.e. 10·ScaleFactor. For example,
                    // a first Y of 22 with ScaleFactor 1 becomes 24, then 34 when it is at or
                    // below both maximum bounds plus 2.
                    Point3D ConcreteBaseHeightPoint = new Point3D(ConcreteBaseMaterialYDesc.FirstOrDefault().X, ConcreteBaseMaterialYDesc.FirstOrDefault().Y + 2 * ScaleFactor, BaseMaterialThickness);
                    if (ConcreteBaseHeightPoint.Y <= BMYmax + 2 * ScaleFactor && ConcreteBaseHeightPoint.Y <= BPYmax + 2 * ScaleFactor)
                        ConcreteBaseHeightPoint.Y = ConcreteBaseHeightPoint.Y + 2 * ScaleFactor*5;
                    if (NoAnchorOnXPlus)
                    {
                        // Unlike the other three blocks, the lift above the stack is
                        // 0.02·ScaleFactor here rather than a fixed 0.02.
                        linearDimemStartPoint = new Point3D(-AnchorXMax, AnchorYMax,BaseMaterialThickness+ BasePlateThickness+PadThickness + 0.02 * ScaleFactor);
                        linearDimemEndPoint = new Point3D(CxPlusDimensionConnector.EndPoint.X, CxPlusDimensionConnector.EndPoint.Y- DimensionCorrectionFactor, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02 * ScaleFactor);
                        // With BMXmax 20 and AnchorXMax 8 this gives 14 − 8 = 6. The else branch
                        // places text at (12 / 2) + 8 = 14, or 6 when a pad takes 8 off.
                        linearDimensionDisplayTextPoint = new Point3D(((BMXmax + AnchorXMax) / 2) - AnchorXMax, ConcreteBaseHeightPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                    }
                    else
                    {
                        linearDimemStartPoint = new Point3D(AnchorXMax, AnchorYMax, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02 * ScaleFactor);
                        linearDimemEndPoint = new Point3D(CxPlusDimensionConnector.EndPoint.X, CxPlusDimensionConnector.EndPoint.Y - DimensionCorrectionFactor, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.02 * ScaleFactor);
                        if (PadThickness > 0)
                            linearDimensionDisplayTextPoint = new Point3D(((BMXmax - AnchorXMax) / 2) + AnchorXMax-8, ConcreteBaseHeightPoint.Y, BaseMaterialThickness + BasePlateThickness + PadThickness);
                        else
                            linearDimensionDisplayTextPoint = new Point3D(((BMXmax - AnchorXMax) / 2) + AnchorXMax, ConcreteBaseHeightPoint.Y, BaseMaterialThickness + BasePlateThickness);
                    }

                    // The text gap is 2 for an infinite edge and 5 otherwise.
                    if (IsEdgeCxPlusInfinity == true)
                    {
                        LinearDim dimensionLines = DrawLinearDimension(Plane.XY, linearDimemStartPoint, linearDimemEndPoint, linearDimensionDisplayTextPoint, 2, DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXPlus, 2, true);
                        dimensionLines.TextOverride = string.Empty;
                        dimensionLines.TextSuffix = string.Empty;
                        dimensionLines.Color = GrayColor;
                        LinearDimension.Add(dimensionLines);
                    }
                    else
                    {
                        LinearDim dimensionLines = DrawLinearDimension(Plane.XY, linearDimemStartPoint, linearDimemEndPoint, linearDimensionDisplayTextPoint, 2, DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXPlus, 5, true);
                        dimensionLines.TextOverride = string.Empty;
                        LinearDimension.Add(dimensionLines);
                    }
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in GetBaseMaterialToNearestAnchorDimensions", ex);
            }
            return LinearDimension;
        }
        
        /// <summary>
        /// This is the shared factory for the specific builders. It shifts the text point, creates
        /// the LinearDim in the given plane, and applies common styling. It returns null if
        /// construction or styling throws.
        /// </summary>
        private LinearDim DrawLinearDimension(Plane ViewPortPlane, Point3D StartPoint, Point3D EndPoint, Point3D DimTextPosition, double Thickness, string DimLineTypeName, double DimTextGap, bool IsEditable = false)
        {
            LinearDim LinearDimension = null;
            try
            {
                // The text point is scaled away from the origin: by 1.1 for most types and by 1.05
                // for the cylinder radius type. For example, (10, −20, 5) becomes (11, −22, 5.5)
                // for most types. The callers' text coordinates are therefore not final positions.
                if (DimLineTypeName != DALRONO.TORMEREX.Shared.Constants.LDCylinderEquipmentRadius)
                    DimTextPosition += (DimTextPosition * 0.1);
                else
                    DimTextPosition += (DimTextPosition * 0.05);
                LinearDimension = new LinearDim(ViewPortPlane, StartPoint, EndPoint, DimTextPosition, DimensionFontSize);
                LinearDimension.LineTypeName = DimLineTypeName;
                // The dimension line goes through the same scaled point as the text.
                LinearDimension.DimLinePosition = DimTextPosition;
                LinearDimension.Billboard = true;
                // Both arrowheads are turned off. ArrowheadSize is still set below.
                LinearDimension.LeftArrowhead = arrowheadType.None;
                LinearDimension.RightArrowhead = arrowheadType.None;
                LinearDimension.Selectable = IsEditable;

                var BMIDLX1Entity = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains(DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXMinus));
                var BMIDLY1Entity = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains(DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYMinus));
                var BMIDLX2Entity = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains(DALRONO.TORMEREX.Shared.Constants.Const_EdgeCXPlus));
                var BMIDLY2Entity = (LinearDim)CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains(DALRONO.TORMEREX.Shared.Constants.Const_EdgeCYPlus));
                var BaseMaterialThicknessLinearDimension = CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("LDConcreteMaterialHeight"));
                var CentroidEccentricityZAxisVerticalDimEntity = CurrentViewPort.Entities.FirstOrDefault(e => e.LineTypeName != null && e.LineTypeName.Contains("CentroidEccentricityZAxisVerticalDim"));


                LinearDimension.Translate(0, 0, 0);
                // The common style is black with weight DimensionlineThickness.
                // GetBaseMaterialToNearestAnchorDimensions overrides the color to gray for
                // infinite edges after this returns.
                LinearDimension.Color = DrawingColor.Black;
                LinearDimension.LineWeightMethod = colorMethodType.byLayer;
                LinearDimension.LineWeight = DimensionlineThickness;
                LinearDimension.ArrowheadSize = arrowHeadSize;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in DrawLinearDimension", ex);
            }
           
            return LinearDimension;
        }
        
        /// <summary>
        /// Has no try/catch, so constructor or property errors reach the caller. The shown text is
        /// DisplayValue through TextOverride, placed before the dimension text and drawn upside
        /// down. TextGap is applied here from DimTextGap.
        /// </summary>
        public OrdinateDim DrawOrdinateDimension(Plane ViewPortPlane, Point3D MarkPoint, Point3D DimTextPosition, double Thickness, string DimLineTypeName, double DimTextGap, bool IsEditable, string DisplayValue)
        {
            OrdinateDim OrdinateDimension = new OrdinateDim(ViewPortPlane, MarkPoint, DimTextPosition, false, DimensionFontSize);

            OrdinateDimension.LineTypeName = DimLineTypeName;
            OrdinateDimension.TextGap = DimTextGap;
            OrdinateDimension.DimLinePosition = DimTextPosition;
            OrdinateDimension.Billboard = true;
            OrdinateDimension.Selectable = IsEditable;
            OrdinateDimension.Translate(0, 0, 0);
            OrdinateDimension.Color = DrawingColor.Black;
            OrdinateDimension.TextOverride = DisplayValue;
            OrdinateDimension.TextLocation = elementPositionType.beforeDimText;
            OrdinateDimension.UpsideDown = true;
            return OrdinateDimension;
        }

        /// <summary>
        /// Builds a dimension that lies along the segment in the XY plane. On failure it logs the
        /// error and returns null.
        /// </summary>
        private LinearDim DrawAlignedDimension(Point3D StartPoint, Point3D EndPoint, float Thickness, string DimLineTypeName, double DimTextGap, bool IsEditable)
        {
            LinearDim LinearDimension = null;
            try
            {
                // This sets Z to 0 on the points passed in, flattening the segment before the
                // plane is built.
                StartPoint.Z = 0;
                EndPoint.Z = 0;
                Vector3D directionOA = new Vector3D(StartPoint, EndPoint);
                // Crossing the Z axis with the direction gives an in-plane perpendicular. For
                // example, from (0,0) to (4,0) the direction is (4,0,0) and the normal is (0,4,0).
                // The plane's X axis then runs along the segment.
                Vector3D normal = Vector3D.Cross(Vector3D.AxisZ, directionOA);
                Segment2D segment = new Segment2D((Point2D)StartPoint, (Point2D)EndPoint);
                // The text sits at the segment midpoint offset by +1 on X and Y, at height
                // Thickness. For a midpoint of (2,0) that is (3,1,Thickness).
                Point3D DimTextPosition = new Point3D((segment.MidPoint.X + 1), segment.MidPoint.Y + 1, Thickness);
                LinearDimension = new LinearDim(new Plane(StartPoint, directionOA, normal), StartPoint, EndPoint, DimTextPosition, DimensionFontSize);
                LinearDimension.LineTypeName = DimLineTypeName;
                LinearDimension.TextGap = DimTextGap;
                LinearDimension.Billboard = true;
                LinearDimension.LeftArrowhead = arrowheadType.None;
                LinearDimension.RightArrowhead = arrowheadType.None;
                LinearDimension.LineWeightMethod = colorMethodType.byLayer;
                LinearDimension.LineWeight = DimensionlineThickness;
                LinearDimension.ArrowheadSize = arrowHeadSize;
                LinearDimension.Selectable = IsEditable;
                LinearDimension.Translate(0, 0, 0);
                LinearDimension.Color = DrawingColor.Black;
            }
            catch(Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in DrawAlignedDimension", ex);
            }
             
            return LinearDimension;
        }
        #endregion
    }
}
