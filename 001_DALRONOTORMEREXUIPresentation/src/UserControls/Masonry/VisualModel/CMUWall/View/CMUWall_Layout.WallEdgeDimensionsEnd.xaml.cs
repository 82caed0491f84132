/*
 * Draws four edge-distance dimensions (Cx-, Cx+, Cy+ and Cy-) between the anchor group and the
 * wall edges in the CMU wall viewport. Each is an Eyeshot LinearDim whose text override is
 * cleared, with the visible number drawn by a bold TextOnly label placed near its dimension line.
 * Numbers come either from the dimension's measured TextString or from the stored edge values, and
 * are rounded to four decimals. Cx-, Cx+ and, in one fixture case, Cy- push their numbers back to
 * the input controls through TriggerValueChangeFromGeometryToControls. The method reads anchor
 * points, distances, wallRef and ScaleFactor held elsewhere in the partial class, so those must be
 * set before it runs.
 */
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Microsoft.Extensions.DependencyInjection;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.CBP.RectangularSlab;
using DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Masonry.CMUWall;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using static DALRONO.TORMEREX.Shared.Constants;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        #region Custom Methods

        /// <summary>
        /// Adds its entities and labels in a fixed order: Cx-, Cx+, Cy+, then Cy-. If a step
        /// throws, the entities and labels added before it stay in the viewport, and Invalidate is
        /// skipped.
        /// </summary>
        private void DrawAnchorToWallEdgeDimensions_End()
        {
            try
            {
                // The Cx dimensions measure along Y across the wall thickness: Cx- runs to Y = 0
                // and Cx+ runs to Y = wallWidth.
                var wallWidth = BlockW;
                // All Cx dimensions are drawn in a plane at this X, which is the wall's maximum X
                // pushed out by BPThickness, so they sit outside the wall face.
                var FreeEdgeYAxis = ((Point2D)wallRef.BoxMax).X + BPThickness; // assigning X-axis to the extrusion

                var WallHeightValue = wallHeight;

                // With no anchors the method draws nothing, updates no control and does not
                // invalidate the viewport.
                if (TempAnchorPointsList == null || TempAnchorPointsList.Count == 0)
                {
                    return;
                }

                #region EdgeCxMinus dimension

                //Small Anchor X-Dim Free Egde Dist(Change AnchorXMinDistance + wallWidth / 2 value for LR starts at the center)

                var LEdim = new LinearDim(Plane.YZ,
                    new Point3D(FreeEdgeYAxis, AnchorXMinDistance + wallWidth / 2, AnchorMaxXPoint.Z),
                    new Point3D(FreeEdgeYAxis, 0, wallRef is not null ? wallRef.BoxMax.Z : AnchorMaxXPoint.Z),
                    new Point3D(FreeEdgeYAxis, (AnchorXMinDistance + wallWidth / 2) / 2,
                        wallRef is not null
                            ? wallRef.BoxMax.Z + 6 * ScaleFactor
                            : AnchorMaxXPoint.Z + (4 * ScaleFactor)),
                    0.3 * ScaleFactor);

                // The same constant is used later as the label Uid, which pairs each dimension
                // with its label.
                LEdim.LineTypeName = Const_EdgeCXMinus;
                LEdim.LeftArrowhead = arrowheadType.None;
                // Only Cx- shrinks its text gap, by 0.5 * ScaleFactor below the default.
                LEdim.TextGap = DefaultDimTextGap - (0.5 * ScaleFactor);
                LEdim.RightArrowhead = arrowheadType.None;
                LEdim.Selectable = true;
                LEdim.Color = EdgeDimensionColor;
                LEdim.LineWeightMethod = colorMethodType.byEntity;
                LEdim.LineWeight = DimensionlineThickness;
                LEdim.ArrowheadSize = arrowHeadSize;

                ViewportLayout_CMUWall.Entities.Add(LEdim);
                var val = LEdim.TextString.ToString();
                // The label sits at the dimension line, raised on Z by DimensionCorrectionFactor2.
                var allignment = new Point3D(LEdim.DimLinePosition.X, LEdim.DimLinePosition.Y,
                    LEdim.DimLinePosition.Z + DimensionCorrectionFactor2);
                // The number the user sees comes from the TextOnly label built next, not from the
                // dimension's own text.
                LEdim.TextOverride = string.Empty;
                var textOnly1 = new TextOnly(allignment, Math.Round(Convert.ToDouble(val), 4).ToString(),
                    new System.Drawing.Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                textOnly1.Uid = Const_EdgeCXMinus;
                textOnly1.Selectable = true;
                textOnly1.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                textOnly1.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly1);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly1);

                // Manually trigger value change in Cx- dimension
                if (!DALRONO.TORMEREX.Shared.Globals.Default.MainUnitSwitched)
                    TriggerValueChangeFromGeometryToControls(Const_EdgeCXMinus, Math.Round(Convert.ToDouble(val), 4), true);

                #endregion LEdim

                #region EdgeCxPlus dimension

                //Small Anchor X-Dim Free Egde Dist
                var RightEdim = new LinearDim(Plane.YZ,
                        new Point3D(FreeEdgeYAxis,
                        (_valuesTo3D.EccentricityX < -3 || ((_valuesTo3D.SelectedLayoutPattern.Value == 2 || _valuesTo3D.SelectedLayoutPattern.Value == 3)
                         && (_valuesTo3D.AnchorRotation == 90 || _valuesTo3D.AnchorRotation == 270)) || (_valuesTo3D.SelectedLayoutPattern.Value == 1 && EdgeCxMinusValue < wallWidth / 2)
                         || (Isedgecyplus && EdgeCxPlusValue > wallWidth/2 && AnchorMaxXPoint.Y < 0)
                        ) ? -AnchorXMaxDistance + wallWidth / 2 : AnchorXMaxDistance + wallWidth / 2, AnchorMaxYPoint.Z),
                    new Point3D(FreeEdgeYAxis, wallWidth, wallRef is not null ? wallRef.BoxMax.Z : AnchorMaxYPoint.Z),
                    new Point3D(FreeEdgeYAxis, (_valuesTo3D.EccentricityX < -3 ? (-AnchorXMaxDistance + wallWidth / 2 + wallWidth) / 2 : (AnchorXMaxDistance + wallWidth / 2 + wallWidth) / 2), wallRef is not null ? wallRef.BoxMax.Z + 6 * ScaleFactor : AnchorMaxYPoint.Z + (4 * ScaleFactor)),
                    0.3 * ScaleFactor);

                // In the Cx+ dimension built above, the anchor-side Y is mirrored to
                // -AnchorXMaxDistance + wallWidth/2 in four cases: eccentricity below -3; pattern
                // 2 or 3 rotated 90 or 270; pattern 1 with EdgeCxMinusValue under half the width;
                // or the Cy+ flag set, EdgeCxPlusValue over half the width and the anchor below Y
                // = 0. Example: with wallWidth 8 and AnchorXMaxDistance 2, the normal start is Y =
                // 6 and the mirrored start is Y = 2, both measured to Y = 8. The text position
                // mirrors only on the eccentricity test.
                RightEdim.LineTypeName = Const_EdgeCXPlus;
                RightEdim.LeftArrowhead = arrowheadType.None;
                RightEdim.RightArrowhead = arrowheadType.None;
                RightEdim.Selectable = true;
                RightEdim.Color = EdgeDimensionColor;
                RightEdim.LineWeightMethod = colorMethodType.byEntity;
                RightEdim.LineWeight = DimensionlineThickness;
                RightEdim.ArrowheadSize = arrowHeadSize;

                ViewportLayout_CMUWall.Entities.Add(RightEdim);
                // When both the business object and the view report zero eccentricity and the Cy+
                // flag is set, the stored EdgeCxPlusValue is shown instead of the measured length.
                val = MasonryCMUWall.Instance._CMUWallBusinessObject.EccentricityX == 0 && _valuesTo3D.EccentricityX == 0 && Isedgecyplus == true ? EdgeCxPlusValue.ToString() : RightEdim.TextString.ToString();
                allignment = new Point3D(RightEdim.DimLinePosition.X, RightEdim.DimLinePosition.Y,
                    RightEdim.DimLinePosition.Z + DimensionCorrectionFactor2);
                RightEdim.TextOverride = string.Empty;
                textOnly1 = new TextOnly(allignment, Math.Round(Convert.ToDouble(val), 4).ToString(),
                    new System.Drawing.Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                textOnly1.Uid = Const_EdgeCXPlus;
                textOnly1.Selectable = true;
                textOnly1.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                textOnly1.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly1);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly1);

                // Unlike Cx-, Cx+ is pushed to the controls even when the main unit has just been
                // switched.
                TriggerValueChangeFromGeometryToControls(Const_EdgeCXPlus, Math.Round(Convert.ToDouble(val), 4), true);

                #endregion RightEdim

                #region EdgeCyPlus dimension

                // Cy+ is measured in the ZY plane, from the wall top (or half the wall height
                // minus AnchorYMaxDistance when wallRef is null) to the highest anchor's Z. Its
                // line is offset to negative Y by 4 * ScaleFactor, or further by
                // AnchorXMaxDistance when eccentricity is negative.
                var TopEdgeYdim = new LinearDim(Plane.ZY,
                    new Point3D(AnchorXMinDistance, 0, wallRef is not null ? wallRef.BoxMax.Z : (WallHeightValue / 2) - AnchorYMaxDistance),
                    new Point3D(FreeEdgeYAxis, AnchorXMinDistance + wallWidth / 2, AnchorMaxYPoint.Z),
                    new Point3D(AnchorYMaxDistance, _valuesTo3D.EccentricityX < 0 ? -(AnchorXMaxDistance + (4 * ScaleFactor)) : -(4 * ScaleFactor), wallRef is not null ? wallRef.BoxMax.Z : (WallHeightValue / 2) - AnchorYMaxDistance),
                    0.3 * ScaleFactor);
                // The dimension line is centred vertically between the two extension points. For
                // example, points at Z = 40 and Z = 30 give 35.
                TopEdgeYdim.DimLinePosition.Z = (TopEdgeYdim.ExtLine1.Z + TopEdgeYdim.ExtLine2.Z) / 2;
                TopEdgeYdim.LineTypeName = Const_EdgeCYPlus;
                TopEdgeYdim.LeftArrowhead = arrowheadType.None;
                TopEdgeYdim.RightArrowhead = arrowheadType.None;
                TopEdgeYdim.Selectable = true;
                TopEdgeYdim.Color = EdgeDimensionColor;
                TopEdgeYdim.LineWeightMethod = colorMethodType.byEntity;
                TopEdgeYdim.LineWeight = DimensionlineThickness;
                TopEdgeYdim.ArrowheadSize = arrowHeadSize;

                ViewportLayout_CMUWall.Entities.Add(TopEdgeYdim);
                // Cy+ shows the stored EdgeCyPlusValue rather than the measured length, and no
                // value is pushed back to the controls.
                val = EdgeCyPlusValue.ToString();

                // Checking for instance of CMUWall-CyPlus is infinity
                if (IsEdgeCyPlusInfinity)
                {
                    val = Const_Infinity_Symbol;
                }

                #region 30102 - Ordinates written in one line (x , y , z)

                // The label sits at the first extension point's X, one scale unit below the
                // dimension line in Y.
                allignment = new Point3D(TopEdgeYdim.ExtLine1.X, TopEdgeYdim.DimLinePosition.Y - (1 * ScaleFactor), TopEdgeYdim.DimLinePosition.Z);
                TopEdgeYdim.TextOverride = string.Empty;
                textOnly1 = new TextOnly(allignment,
                Math.Round(Convert.ToDouble(val), 4).ToString(),
                new System.Drawing.Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                textOnly1.Uid = Const_EdgeCYPlus;
                textOnly1.Selectable = true;
                textOnly1.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                textOnly1.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly1);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly1);

                #endregion End of region

                #endregion TopEdgeYdim

                #region EdgeCyMinus dimension

                // Cy- mirrors Cy+ toward the bottom: from the lowest anchor's Z to the wall's
                // minimum Z, or to the negated half-height expression when wallRef is null.
                var BottomEdgeYdim = new LinearDim(Plane.ZY,
                    new Point3D(AnchorXMinDistance, AnchorXMinDistance + wallWidth / 2, AnchorMinYPoint.Z),
                    new Point3D(FreeEdgeYAxis, 0, wallRef is not null ? wallRef.BoxMin.Z : -(WallHeightValue / 2 -
                        AnchorYMaxDistance)),
                    new Point3D((FreeEdgeYAxis + AnchorXMaxDistance) / 2, _valuesTo3D.EccentricityX < 0 ? -(AnchorXMaxDistance + (4 * ScaleFactor)) : -(4 * ScaleFactor), wallRef is not null ? wallRef.BoxMin.Z : -(WallHeightValue / 2 - AnchorYMaxDistance)),
                    0.3 * ScaleFactor
                );
                // As for Cy+, this centres the dimension line between the extension points' Z
                // values.
                BottomEdgeYdim.DimLinePosition.Z = (BottomEdgeYdim.ExtLine1.Z + BottomEdgeYdim.ExtLine2.Z) / 2;
                BottomEdgeYdim.LineTypeName = Const_EdgeCYMinus;
                BottomEdgeYdim.LeftArrowhead = arrowheadType.None;
                BottomEdgeYdim.RightArrowhead = arrowheadType.None;
                BottomEdgeYdim.Selectable = true;
                BottomEdgeYdim.Color = EdgeDimensionColor;
                BottomEdgeYdim.LineWeightMethod = colorMethodType.byEntity;
                BottomEdgeYdim.LineWeight = DimensionlineThickness;
                BottomEdgeYdim.ArrowheadSize = arrowHeadSize;

                ViewportLayout_CMUWall.Entities.Add(BottomEdgeYdim);
                // Cy- uses the stored EdgeCyMinusValue, unless the infinity flag or the
                // fixture-type-2 branch below replaces it.
                val = EdgeCyMinusValue.ToString();

                // Checking for instance of CMUWall-CyMinus is infinity
                if (IsEdgeCyMinusInfinity)
                {
                    val = Const_Infinity_Symbol;
                }
                TextOnly textOnly2;
                // For fixture type 2, push Cy- so that the edge-to-block gap equals JointH/2
                if (_valuesTo3D.SelectedFixtureType.Value == 2 && IsEdgeCyMinusInfinity == false
                    && AnchorMinYPoint != null && wallRef != null && _suppressCyMinusAutoPush == false)
                {
                    // The gap is added to the anchor-to-wall-bottom distance. Example: JointH
                    // 0.375 gives a gap of 0.1875; with the anchor at Z = -30 and the wall bottom
                    // at -36, Cy- becomes 6 + 0.1875 = 6.1875. This needs fixture type 2, a finite
                    // Cy-, both points present and _suppressCyMinusAutoPush false.
                    var gap = JointH / 2;
                    var fixedCyMinus = AnchorMinYPoint.Z - wallRef.BoxMin.Z + gap;
                    val = Math.Round(fixedCyMinus, 4).ToString();
                    // The adjusted Cy- is written back to the controls only when the main unit has
                    // not just been switched, the same rule used for Cx-.
                    if (!DALRONO.TORMEREX.Shared.Globals.Default.MainUnitSwitched)
                    {
                        TriggerValueChangeFromGeometryToControls(Const_EdgeCYMinus, Math.Round(fixedCyMinus, 4), true);
                    }
                }

                #region 30102 New coodinates values formating to one line

                // The label is placed the same way as the Cy+ label, one scale unit below the
                // dimension line.
                var allignment2 = new Point3D(BottomEdgeYdim.ExtLine1.X, BottomEdgeYdim.DimLinePosition.Y - (1 * ScaleFactor), BottomEdgeYdim.DimLinePosition.Z);
                BottomEdgeYdim.TextOverride = string.Empty;
                textOnly2 = new TextOnly(allignment2, Math.Round(Convert.ToDouble(val), 4).ToString(), new System.Drawing.Font("Tahoma", 8.6f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black);
                textOnly2.Uid = Const_EdgeCYMinus;
                textOnly2.Selectable = true;
                textOnly2.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
                textOnly2.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(textOnly2);
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(textOnly2);

                #endregion End of region

                #endregion BottomEdgeYdim

                // Redraw colorized dimension lines
                ViewportLayout_CMUWall.Invalidate();
            }
            catch (Exception ex)
            {
                // Errors are logged instead of rethrown, so the caller sees a normal return even
                // when drawing stopped partway.
                applicationLogger.ErrorAsync("Error in DrawAnchorToWallEdgeDimensions_End(): ", ex);
            }
        }
        #endregion
    }
}
