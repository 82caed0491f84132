/*
 * Adds anchor-to-edge distance dimensions to the CMU wall's Eyeshot viewport: two Y-direction
 * dimensions (CY plus and CY minus) in top view, and four dimensions (CX minus, CX plus, CY plus,
 * CY minus) in end view for the none fixture type. Both methods read shared partial-class state
 * such as wallRef, BlockW, ScaleFactor, the anchor distances and points, and the stored edge
 * values. Each measurement is a LinearDim entity paired with a TextOnly label whose Uid matches
 * the entity's LineTypeName constant, and the label carries the number shown to the user. Only the
 * top-view method sends its rounded values back to the input controls through
 * TriggerValueChangeFromGeometryToControls. Both methods return early when there are no temporary
 * anchor points, redraw the viewport at the end, and log any exception without rethrowing.
 */
namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
    using DALRONO.TORMEREX.Logging.Interfaces;
    using DALRONO.TORMEREX.Shared;
    using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
    using devDept.Eyeshot;
    using devDept.Eyeshot.Control;
    using devDept.Eyeshot.Control.Labels;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using _valuesTo3D =  UserControls.Masonry.VisualModel.CMUWall.ViewModel.CMUWallValuesTo3D;

    public partial class CMUWall_Layout : UserControl
    {

        #region Fields



        #endregion
        /// <summary>
        /// Draws the top edge dimensions of the anchor points.
        /// </summary>
        private void DrawAnchorToWallEdgeDimensions_Top()
        {
            try
            {
                double referenceXPoint1 = BlockW;
                // wallRef.BoxMax is read before any other check, so a null wallRef throws here and
                // ends in the catch block instead of drawing.
                double referenceXPoint2 = ((Point2D)wallRef.BoxMax).X + BPThickness;
                double referenceZPoint = wallHeight;
                // With no anchors the method returns before adding entities or labels and before
                // invalidating the viewport.
                if (this.TempAnchorPointsList == null || this.TempAnchorPointsList.Count == 0)
                    return;
                // Both dimensions lie in the plane of world Y and X, so they measure across the
                // wall's thickness as seen from above.
                Plane DrawingPlane = Plane.YX;
                // The anchor end sits at X = ±AnchorXMinDistance, negative when EccentricityX is
                // zero or less, and at Y = AnchorYMaxDistance + BlockW/2; e.g. BlockW 8 and
                // AnchorYMaxDistance 2 give Y 6. The far end lies on the wall's minimum X at Y =
                // BlockW, and the dimension line sits 3*ScaleFactor beyond that edge at the
                // midpoint Y, here (6 + 8) / 2 = 7.
                Point3D ex1Point = new Point3D(_valuesTo3D.EccentricityX <= 0 ? -AnchorXMinDistance : AnchorXMinDistance, AnchorYMaxDistance + (BlockW / 2), wallRef.BoxMax.Z + BPThickness);
                Point3D ex2Point = new Point3D((wallRef != null && wallRef is not null) ? ((Point2D)wallRef.BoxMin).X : -(referenceXPoint2 - (0.5 * ScaleFactor)), BlockW, wallRef.BoxMax.Z + BPThickness);
                Point3D dimLinePositionPoint = new Point3D((wallRef != null && wallRef is not null) ? ((Point2D)wallRef.BoxMin).X - (3 * ScaleFactor) : -(referenceXPoint2 + (2 * ScaleFactor)), (((Point2D)ex1Point).Y + ((Point2D)ex2Point).Y) / 2, wallRef.BoxMax.Z + BPThickness);
                // For fixture type 1 the anchor X is always negative, the far face comes from
                // SelectedMasonryUnitSize.Width instead of BlockW, and every point is raised only
                // 0.1*ScaleFactor above the wall top instead of BPThickness.
                if (_valuesTo3D.SelectedFixtureType.Value == 1)
                {
                    ex1Point = new Point3D(-this.AnchorXMinDistance, AnchorYMaxDistance + (BlockW / 2), wallRef.BoxMax.Z + (0.1 * ScaleFactor));
                    ex2Point = new Point3D((wallRef != null && wallRef is not null) ? ((Point2D)wallRef.BoxMin).X : -(referenceXPoint2 - (0.5 * ScaleFactor)), _valuesTo3D.SelectedMasonryUnitSize.Width, wallRef.BoxMax.Z + (0.1 * ScaleFactor));
                    dimLinePositionPoint = new Point3D((wallRef != null && wallRef is not null) ? ((Point2D)wallRef.BoxMin).X - (3 * ScaleFactor) : -(referenceXPoint2 + (2 * ScaleFactor)), (((Point2D)ex1Point).Y + ((Point2D)ex2Point).Y) / 2, wallRef.BoxMax.Z + (0.1 * ScaleFactor));
                }
                // Masonry structure 2 forces the anchor X positive and structure 3 forces it
                // negative, overriding the sign chosen above. dimLinePositionPoint was built from
                // Y values only, so this X change does not move it.
                if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                {
                    ex1Point.X = this._valuesTo3D.SelectedFixtureType.Value == 2 ? this.AnchorXMinDistance : this.AnchorXMinDistance;
                }
                else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                {
                    ex1Point.X = this._valuesTo3D.SelectedFixtureType.Value == 2 ? -this.AnchorXMinDistance : -this.AnchorXMinDistance;
                }

                // The last argument is the text height, scaled with the model like the other
                // offsets.
                LinearDim linearDim1 = new LinearDim(DrawingPlane, ex1Point, ex2Point, dimLinePositionPoint, 0.3 * ScaleFactor);
                // The entity gets the same constant that the label below uses as its Uid, so both
                // identify the CY plus dimension.
                linearDim1.LineTypeName = Constants.Const_EdgeCYPlus;
                linearDim1.LeftArrowhead = arrowheadType.Closed;
                linearDim1.RightArrowhead = arrowheadType.Closed;
                linearDim1.Selectable = true;
                linearDim1.Color = EdgeDimensionColor;
                linearDim1.LineWeightMethod = colorMethodType.byLayer;
                linearDim1.LineWeight = DimensionlineThickness;
                linearDim1.ArrowheadSize = arrowHeadSize;
                ViewportLayout_CMUWall.Entities.Add(linearDim1);
                // Apart from suppression, the measured text is used when a Y eccentricity is
                // nonzero (the view model's, or the business object's for fixture type 2) or when
                // Isedgecyplus is false. Otherwise the stored EdgeCyPlusValue is displayed.
                string dimValue = "";
                // While the auto-push is suppressed, the stored value is shown
                // instead of the measured one.
                if (!_suppressCyMinusAutoPush && ((_valuesTo3D.SelectedFixtureType.Value == 2 && MasonryCMUWall.Instance._CMUWallBusinessObject.EccentricityY != 0) ||
                   (_valuesTo3D.EccentricityY != 0 || !Isedgecyplus)))
                    dimValue = linearDim1.TextString.ToString();
                else
                    dimValue = EdgeCyPlusValue.ToString();
                // The label goes on the dimension line, shifted in X by
                // DimensionCorrectionFactor2, at the line's own Y and Z.
                Point3D textPoint1 = new Point3D(((Point2D)((devDept.Eyeshot.Entities.Dimension)linearDim1).DimLinePosition).X - DimensionCorrectionFactor2, ((Point2D)((devDept.Eyeshot.Entities.Dimension)linearDim1).DimLinePosition).Y, ((devDept.Eyeshot.Entities.Dimension)linearDim1).DimLinePosition.Z);
                linearDim1.TextOverride = string.Empty;
                devDept.Eyeshot.Control.Labels.TextOnly textOnly1 = new devDept.Eyeshot.Control.Labels.TextOnly(textPoint1, Math.Round(Convert.ToDouble(dimValue),4).ToString(), new System.Drawing.Font("Tahoma", (float)8.6, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                textOnly1.Uid = Constants.Const_EdgeCYPlus;
                textOnly1.Selectable = true;
                textOnly1.Alignment = ContentAlignment.MiddleCenter;
                textOnly1.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly1);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly1);
                // The value sent to the controls is the same rounded number the label shows.
                // Nothing is sent while a unit switch is in progress or auto-push is suppressed.
                if (!Globals.Default.MainUnitSwitched && !_suppressCyMinusAutoPush)
                {
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYPlus, Math.Round(Convert.ToDouble(dimValue),4),true,false);
                }

                // The CY minus dimension is built the same way, but the anchor end uses
                // AnchorYMinDistance and the wall end lies on the near face at Y 0. E.g. BlockW 8
                // and AnchorYMinDistance -2 give an anchor Y of 2 and a dimension line at Y 1.
                ex1Point = new Point3D(_valuesTo3D.EccentricityX <= 0 ? -AnchorXMinDistance : AnchorXMinDistance, AnchorYMinDistance + (BlockW / 2), wallRef.BoxMax.Z + BPThickness);
                ex2Point = new Point3D((wallRef != null && wallRef is not null) ? ((Point2D)wallRef.BoxMin).X : -(referenceXPoint2 - (0.5 * ScaleFactor)), 0, wallRef.BoxMax.Z + BPThickness);
                dimLinePositionPoint = new Point3D((wallRef != null && wallRef is not null) ? ((Point2D)wallRef.BoxMin).X - (3 * ScaleFactor) : -(referenceXPoint2 + (2 * ScaleFactor)), (((Point2D)ex1Point).Y + ((Point2D)ex2Point).Y) / 2, wallRef.BoxMax.Z + BPThickness);
                // This applies the same fixture type 1 adjustment as the CY plus dimension, with
                // the near face kept at Y 0.
                if (_valuesTo3D.SelectedFixtureType.Value == 1)
                {
                    ex1Point = new Point3D(-this.AnchorXMinDistance, AnchorYMinDistance + (BlockW / 2), wallRef.BoxMax.Z + (0.1 * ScaleFactor));
                    ex2Point = new Point3D((wallRef != null && wallRef is not null) ? ((Point2D)wallRef.BoxMin).X : -(referenceXPoint2 - (0.5 * ScaleFactor)), 0, wallRef.BoxMax.Z + (0.1 * ScaleFactor));
                    dimLinePositionPoint = new Point3D((wallRef != null && wallRef is not null) ? ((Point2D)wallRef.BoxMin).X - (3 * ScaleFactor) : -(referenceXPoint2 + (2 * ScaleFactor)), (((Point2D)ex1Point).Y + ((Point2D)ex2Point).Y) / 2, wallRef.BoxMax.Z + (0.1 * ScaleFactor));
                }
                // This applies the same structure-based sign override as above.
                if (_valuesTo3D.SelectedMasonryStructure.Value == 2)
                {
                    ex1Point.X = this._valuesTo3D.SelectedFixtureType.Value == 2 ? this.AnchorXMinDistance : this.AnchorXMinDistance;
                }
                else if (_valuesTo3D.SelectedMasonryStructure.Value == 3)
                {
                    ex1Point.X = this._valuesTo3D.SelectedFixtureType.Value == 2 ? -this.AnchorXMinDistance : -this.AnchorXMinDistance;
                }

                LinearDim linearDim = new LinearDim(DrawingPlane, ex1Point, ex2Point, dimLinePositionPoint, 0.3 * ScaleFactor);
                linearDim.LineTypeName = Constants.Const_EdgeCYMinus;
                linearDim.LeftArrowhead = arrowheadType.Closed;
                linearDim.RightArrowhead = arrowheadType.Closed;
                linearDim.Selectable = true;
                linearDim.Color = EdgeDimensionColor;
                linearDim.LineWeightMethod = colorMethodType.byLayer;
                linearDim.LineWeight = DimensionlineThickness;
                linearDim.ArrowheadSize = arrowHeadSize;
                ViewportLayout_CMUWall.Entities.Add(linearDim);
                // In effect, the measured text is also chosen whenever the stored plus and minus
                // values are equal. If Isedgecyplus is true that case is already covered; if it is
                // false, one of the three layout clauses matches. The stored EdgeCyMinusValue is
                // shown only when none of these cases holds.
                dimValue = "";
                // Same suppression rationale as the Plus path above.
                if (!_suppressCyMinusAutoPush && ((_valuesTo3D.SelectedFixtureType.Value == 2 && MasonryCMUWall.Instance._CMUWallBusinessObject.EccentricityY != 0) ||
                   (_valuesTo3D.EccentricityY != 0 || Isedgecyplus) || (!Isedgecyplus && IsCustomAnchorLayout && EdgeCyPlusValue == EdgeCyMinusValue) || (!Isedgecyplus && IsCustomStandardAnchorLayout && EdgeCyPlusValue == EdgeCyMinusValue) || ((!IsCustomAnchorLayout && !IsCustomStandardAnchorLayout && EdgeCyPlusValue == EdgeCyMinusValue))))
                    dimValue = linearDim.TextString.ToString();
                else
                    dimValue = EdgeCyMinusValue.ToString();
                textPoint1 = new Point3D(((Point2D)((devDept.Eyeshot.Entities.Dimension)linearDim).DimLinePosition).X - DimensionCorrectionFactor2, ((Point2D)((devDept.Eyeshot.Entities.Dimension)linearDim).DimLinePosition).Y, ((devDept.Eyeshot.Entities.Dimension)linearDim).DimLinePosition.Z);
                linearDim.TextOverride = string.Empty;
                devDept.Eyeshot.Control.Labels.TextOnly textOnly = new devDept.Eyeshot.Control.Labels.TextOnly(textPoint1, Math.Round(Convert.ToDouble(dimValue),4).ToString(), new System.Drawing.Font("Tahoma", (float)8.6, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                textOnly.Uid = Constants.Const_EdgeCYMinus;
                textOnly.Selectable = true;
                textOnly.Alignment = ContentAlignment.MiddleCenter;
                textOnly.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly);
                // The CY minus value is pushed under the same guard as CY plus, after the CY plus
                // value has been sent.
                if (!Globals.Default.MainUnitSwitched && !_suppressCyMinusAutoPush)
                {
                    TriggerValueChangeFromGeometryToControls(Constants.Const_EdgeCYMinus, Math.Round(Convert.ToDouble(dimValue),4), true, false);
                }

                // This redraws once, after both dimensions and labels have been added.
                this.ViewportLayout_CMUWall.Invalidate();
            }
            catch (Exception ex)
            {
                // The logging call is not awaited, and entities or labels added before the failure
                // stay in the viewport.
                applicationLogger.ErrorAsync("Error in DrawAnchorToWallEdgeDimensions_Top(): ", ex);
            }
        }
        /// <summary>
        /// Draws the end view edge dimensions for the none fixture type.
        /// </summary>
        private void DrawAnchorToWallEdgeDimensionsForNoneFixtureType_End()
        {
            try
            {
                double referenceXPoint1 = BlockW;
                double referenceXPoint2 = ((Point2D)wallRef.BoxMax).X + BPThickness;
                double referenceZPoint = wallHeight;
                // This early return works the same way as in the top-view method.
                if (this.TempAnchorPointsList == null || this.TempAnchorPointsList.Count == 0)
                    return;
                // End-view dimensions use the world Y–Z plane, and every point of the first two
                // sits at X = wall max X + BPThickness.
                Plane DrawingPlane = Plane.YZ;

                LinearDim linearDim1 = new LinearDim(DrawingPlane,
                     new Point3D(referenceXPoint2, AnchorXMinDistance + (BlockW / 2), AnchorMaxXPoint.Z),
                     new Point3D(referenceXPoint2, 0d, wallRef != null && wallRef is not null ? wallRef.BoxMax.Z : AnchorMaxXPoint.Z),
                     new Point3D(referenceXPoint2, (AnchorXMinDistance + (BlockW / 2)) / 2, wallRef != null && wallRef is not null ? wallRef.BoxMax.Z + (4 * ScaleFactor) : AnchorMaxXPoint.Z + (4 * ScaleFactor)),
                     0.3 * ScaleFactor);
                linearDim1.LineTypeName = Constants.Const_EdgeCXMinus;
                linearDim1.LeftArrowhead = arrowheadType.Closed;
                // Only this dimension narrows its text gap, by 0.5*ScaleFactor below
                // DefaultDimTextGap.
                linearDim1.TextGap = DefaultDimTextGap - (0.5 * ScaleFactor);
                linearDim1.RightArrowhead = arrowheadType.Closed;
                linearDim1.Selectable = true;
                linearDim1.Color = EdgeDimensionColor;
                linearDim1.LineWeightMethod = colorMethodType.byLayer;
                linearDim1.LineWeight = DimensionlineThickness;
                linearDim1.ArrowheadSize = arrowHeadSize;
                ViewportLayout_CMUWall.Entities.Add(linearDim1);
                // The label sits 1*ScaleFactor above the dimension line and shows the stored
                // EdgeCxMinusValue, not a measured length.
                Point3D textPoint1 = new Point3D(((Point2D)linearDim1.ExtLine1).X, ((Point2D)((devDept.Eyeshot.Entities.Dimension)linearDim1).DimLinePosition).Y, ((devDept.Eyeshot.Entities.Dimension)linearDim1).DimLinePosition.Z + (1 * ScaleFactor));
                linearDim1.TextOverride = string.Empty;
                devDept.Eyeshot.Control.Labels.TextOnly textOnly1 = new devDept.Eyeshot.Control.Labels.TextOnly(textPoint1, Math.Round(EdgeCxMinusValue, 4).ToString(), new System.Drawing.Font("Tahoma", (float)8.6, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                textOnly1.Uid = Constants.Const_EdgeCXMinus;
                textOnly1.Selectable = true;
                textOnly1.Alignment = ContentAlignment.MiddleCenter;
                textOnly1.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly1);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly1);


                // The anchor end switches sign when EdgeCxMinusValue is below half the block
                // width. With BlockW 8 and AnchorXMaxDistance 2, a value of 3 gives Y -2 + 4 = 2;
                // otherwise Y is 6. The far end is at Y = BlockW. The line's Y always uses the
                // positive form, (2 + 4 + 8) / 2 = 7.
                LinearDim linearDim = new LinearDim(DrawingPlane,
                    new Point3D(referenceXPoint2, EdgeCxMinusValue < BlockW / 2 ? -AnchorXMaxDistance + (BlockW / 2) : AnchorXMaxDistance + (BlockW / 2), AnchorMaxYPoint.Z),
                    new Point3D(referenceXPoint2, BlockW, wallRef != null && wallRef is not null ? wallRef.BoxMax.Z : AnchorMaxYPoint.Z),
                    new Point3D(referenceXPoint2, (AnchorXMaxDistance + (BlockW / 2) + BlockW) / 2, wallRef != null && wallRef is not null ? wallRef.BoxMax.Z + (4 * ScaleFactor) : AnchorMaxYPoint.Z + (4 * ScaleFactor)), 0.3 * ScaleFactor);
                linearDim.LineTypeName = Constants.Const_EdgeCXPlus;
                linearDim.LeftArrowhead = arrowheadType.Closed;
                linearDim.RightArrowhead = arrowheadType.Closed;
                linearDim.Selectable = true;
                linearDim.Color = EdgeDimensionColor;
                linearDim.LineWeightMethod = colorMethodType.byLayer;
                linearDim.LineWeight = DimensionlineThickness;
                linearDim.ArrowheadSize = arrowHeadSize;
                ViewportLayout_CMUWall.Entities.Add(linearDim);

                // The label Y repeats the sign switch, so it lands midway between the chosen
                // anchor Y and BlockW: (2 + 8) / 2 = 5 or (6 + 8) / 2 = 7.
                double textPointY = ((EdgeCxMinusValue < BlockW / 2 ? -AnchorXMaxDistance + (BlockW / 2) : AnchorXMaxDistance + (BlockW / 2)) + BlockW) / 2;
                Point3D textPoint = new Point3D(((Point2D)linearDim.ExtLine1).X, textPointY, ((devDept.Eyeshot.Entities.Dimension)linearDim).DimLinePosition.Z + (1 * ScaleFactor));
                linearDim.TextOverride = string.Empty;
                devDept.Eyeshot.Control.Labels.TextOnly textOnly = new devDept.Eyeshot.Control.Labels.TextOnly(textPoint, Math.Round(EdgeCxPlusValue, 4).ToString(), new System.Drawing.Font("Tahoma", (float)8.6, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                textOnly.Uid = Constants.Const_EdgeCXPlus;
                textOnly.Selectable = true;
                textOnly.Alignment = ContentAlignment.MiddleCenter;
                textOnly.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly);

                // CY plus in the Z–Y plane goes from the wall top at (AnchorXMinDistance, 0) to
                // the highest anchor point, offset by half the block width in Y. Its line lies at
                // Y = -1*ScaleFactor.
                LinearDim linearDim2 = new LinearDim(Plane.ZY,
                     new Point3D(AnchorXMinDistance, 0, wallRef.BoxMax.Z),
                     new Point3D(referenceXPoint2, ((Point2D)AnchorMaxYPoint).Y + (BlockW / 2), AnchorMaxYPoint.Z),
                     new Point3D(AnchorYMaxDistance, -1 * ScaleFactor, wallRef.BoxMax.Z),
                     0.3 * ScaleFactor);
                linearDim2.LineTypeName = Constants.Const_EdgeCYPlus;
                linearDim2.LeftArrowhead = arrowheadType.Closed;
                linearDim2.RightArrowhead = arrowheadType.Closed;
                linearDim2.Selectable = true;
                linearDim2.Color = EdgeDimensionColor;
                linearDim2.LineWeightMethod = colorMethodType.byLayer;
                linearDim2.LineWeight = DimensionlineThickness;
                linearDim2.ArrowheadSize = arrowHeadSize;
                ViewportLayout_CMUWall.Entities.Add(linearDim2);
                // The stored value is shown, or the infinity symbol when IsEdgeCyPlusInfinity is
                // set. In that case the numeric conversion below is skipped, because the symbol is
                // not a number.
                string dimValue = EdgeCyPlusValue.ToString();
                if (IsEdgeCyPlusInfinity)
                {
                    dimValue = Constants.Const_Infinity_Symbol;
                }
                // The label is placed halfway in Z between the wall top and the highest anchor
                // point, 1*ScaleFactor below the dimension line in Y.
                Point3D textPoint2 = new Point3D(((Point2D)linearDim2.ExtLine1).X, ((Point2D)((devDept.Eyeshot.Entities.Dimension)linearDim2).DimLinePosition).Y - (1 * ScaleFactor), (wallRef.BoxMax.Z + AnchorMaxYPoint.Z) / 2);
                linearDim2.TextOverride = string.Empty;
                devDept.Eyeshot.Control.Labels.TextOnly textOnly2 = new devDept.Eyeshot.Control.Labels.TextOnly(textPoint2, IsEdgeCyPlusInfinity ? dimValue : Math.Round(Convert.ToDouble(dimValue),4).ToString(), new System.Drawing.Font("Tahoma", (float)8.6, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                textOnly2.Uid = Constants.Const_EdgeCYPlus;
                textOnly2.Selectable = true;
                textOnly2.Alignment = ContentAlignment.MiddleCenter;
                textOnly2.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly2);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly2);


                // CY minus goes from the lowest anchor point to the wall bottom at Y 0. Its line X
                // is midway between the wall's max X reference and AnchorXMaxDistance.
                LinearDim linearDim3 = new LinearDim(Plane.ZY,
                    new Point3D(AnchorXMinDistance, (-1 * ScaleFactor), AnchorMinYPoint.Z),
                    new Point3D(referenceXPoint2, 0d, wallRef.BoxMin.Z),
                    new Point3D((referenceXPoint2 + AnchorXMaxDistance) / 2, (-1 * ScaleFactor), wallRef.BoxMin.Z),
                    0.3 * ScaleFactor);
                linearDim3.LineTypeName = Constants.Const_EdgeCYMinus;
                linearDim3.LeftArrowhead = arrowheadType.Closed;
                linearDim3.RightArrowhead = arrowheadType.Closed;
                linearDim3.Selectable = true;
                linearDim3.Color = EdgeDimensionColor;
                linearDim3.LineWeightMethod = colorMethodType.byLayer;
                linearDim3.LineWeight = DimensionlineThickness;
                linearDim3.ArrowheadSize = arrowHeadSize;
                ViewportLayout_CMUWall.Entities.Add(linearDim3);
                // Infinity is handled the same way as for CY plus, using IsEdgeCyMinusInfinity.
                dimValue = EdgeCyMinusValue.ToString();
                if (IsEdgeCyMinusInfinity)
                {
                    dimValue = Constants.Const_Infinity_Symbol;
                }
                // The label is placed halfway in Z between the lowest anchor point and the wall
                // bottom.
                Point3D textPoint3 = new Point3D(((Point2D)linearDim3.ExtLine1).X, ((Point2D)((devDept.Eyeshot.Entities.Dimension)linearDim3).DimLinePosition).Y - (1 * ScaleFactor), (AnchorMinYPoint.Z + wallRef.BoxMin.Z) / 2);
                linearDim3.TextOverride = string.Empty;
                devDept.Eyeshot.Control.Labels.TextOnly textOnly3 = new devDept.Eyeshot.Control.Labels.TextOnly(textPoint3, IsEdgeCyMinusInfinity ? dimValue : Math.Round(Convert.ToDouble(dimValue),4).ToString(), new System.Drawing.Font("Tahoma", (float)8.6, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                textOnly3.Uid = Constants.Const_EdgeCYMinus;
                textOnly3.Selectable = true;
                textOnly3.Alignment = ContentAlignment.MiddleCenter;
                textOnly3.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly3);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly3);

                // The viewport is redrawn once, after all four dimensions and their labels are in
                // place.
                this.ViewportLayout_CMUWall.Invalidate();
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("Error in DrawAnchorToWallEdgeDimensions_End(): ", ex);
            }
        }
     }
}
