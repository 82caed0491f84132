/*
 * Builds the measurement annotations in an Eyeshot 3D viewport for base-mounted equipment:
 * force-axis leaders with their values, equipment and base plate dimensions, and concrete
 * base-material dimensions with floating labels. Each entity is tagged through its LineTypeName,
 * so later calls can find it and remove it by that key. Each label reuses its dimension's
 * LineTypeName as its Uid. A value is shown either through the dimension's TextOverride or by
 * clearing the override and adding a TextOnly label at an offset point. Every method shown catches
 * its own exceptions and logs them through applicationLogger instead of rethrowing.
 */
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using Dimension = devDept.Eyeshot.Entities.Dimension;
using Text = devDept.Eyeshot.Entities.Text;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        #region Forces

        /// <summary>
        /// Draws a polyline leader through listPoints and writes AxisForceValue as text near the
        /// last point. LineTypeName picks the axis and also builds the lookup keys for both
        /// entities.
        /// </summary>
        public void DrawForceAxisDimensions(List<Point3D> listPoints, double AxisForceValue, string LineTypeName,
            bool IsEditable)
        {
            try
            {
                // Removes the leader and text from an earlier call with the same keys, so
                // redrawing an axis replaces its annotation instead of stacking a second copy on
                // top.
                RemoveEntityFromViewport("Leader" + LineTypeName);
                RemoveEntityFromViewport("Text" + LineTypeName);

                Leader leader = new Leader(Plane.XY, listPoints);
                // A zero arrowhead size leaves the leader as a plain polyline with no arrow tip.
                leader.ArrowheadSize = 0;
                leader.Selectable = false;
                leader.LineWeightMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
                leader.LineWeight = LineThickness;
                // This "Leader" key, together with the "Text" key on the label, is what the
                // removal calls at the top match on the next redraw.
                leader.LineTypeName = "Leader" + LineTypeName;

                Point3D point3D;
                // The text sits 0.35 above the last point for every axis except the Z straight
                // arrow, where it sits 0.35 below. For example, a last point of (1,2,5) gives
                // (1,2,5.35), or (1,2,4.65) for the Z straight arrow.
                if (LineTypeName != Constants.ZStraightArrow)
                {
                    point3D = new Point3D(listPoints.LastOrDefault().X, listPoints.LastOrDefault().Y,
                        listPoints.LastOrDefault().Z + (0.35));
                }
                else
                {
                    point3D = new Point3D(listPoints.LastOrDefault().X, listPoints.LastOrDefault().Y,
                        listPoints.LastOrDefault().Z - (0.35));
                }

                // For the Y arrows, the shared DimensionFontSize is saved and raised by 25% (2
                // becomes 2.5) only while this text is created. It is put back after the entities
                // are added.
                double dimfsize = 0;
                if (LineTypeName == Constants.YStraightArrow || LineTypeName == Constants.YTwsitedArrow)
                {
                    dimfsize = (DimensionFontSize);
                    DimensionFontSize *= (1.25);
                }

                // Billboard keeps the value facing the camera; whether the text can be selected
                // follows IsEditable.
                Text textDimension = new Text(point3D, AxisForceValue.ToString(), DimensionFontSize) { Billboard = true, LineTypeName = "Text" + LineTypeName, Selectable = IsEditable };
                CurrentViewPort.Entities.Add(leader, 0, BlackColor);
                CurrentViewPort.Entities.Add(textDimension, 0, BlackColor);
                CurrentViewPort.Invalidate();

                if (LineTypeName == Constants.YStraightArrow || LineTypeName == Constants.YTwsitedArrow)
                {
                    DimensionFontSize = dimfsize;
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in DrawForceAxisDimensions ", ex);
            }
        }

        #endregion

        #region General

        /// <summary>
        /// Adds only Mesh, LinearDim, Leader and Text entities, and each is followed by a redraw;
        /// any other entity type is silently ignored. Mesh is tested first, so only meshes get
        /// scaled.
        /// </summary>
        public void AddEntityToViewport(Entity NewEntity, int LayerIndex, Color Color)
        {
            try
            {
                if (NewEntity is Mesh)
                {
                    // Meshes are scaled uniformly by ScaleFactor on all three axes before being
                    // added; annotation entities keep their coordinates as given.
                    NewEntity.Scale(this.ScaleFactor, this.ScaleFactor, this.ScaleFactor);
                    CurrentViewPort.Entities.Add(NewEntity, LayerIndex, Color);
                    CurrentViewPort.Invalidate();
                }
                else if (NewEntity is LinearDim)
                {
                    CurrentViewPort.Entities.Add(NewEntity, LayerIndex, Color);
                    CurrentViewPort.Invalidate();
                }
                else if (NewEntity is Leader)
                {
                    CurrentViewPort.Entities.Add(NewEntity, LayerIndex, Color);
                    CurrentViewPort.Invalidate();
                }
                else if (NewEntity is Text)
                {
                    CurrentViewPort.Entities.Add(NewEntity, LayerIndex, Color);
                    CurrentViewPort.Invalidate();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function AddEntityToViewport", ex);
            }
        }

        /// <summary>
        /// A null entity is ignored and triggers no redraw.
        /// </summary>
        public void RemoveEntityFromViewport(Entity entity)
        {
            try
            {
                if (entity != null)
                {
                    CurrentViewPort.Entities.Remove(entity);
                    CurrentViewPort.Invalidate();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function RemoveEntityFromViewport", ex);
            }
        }

        /// <summary>
        /// Removes only the first entity whose LineTypeName equals the key. The break also stops
        /// enumeration of the collection right after it is modified. If nothing matches, the
        /// viewport is left untouched and not redrawn.
        /// </summary>
        public void RemoveEntityFromViewport(string LineTypeName)
        {
            try
            {
                foreach (Entity entity in CurrentViewPort.Entities)
                {
                    if (entity.LineTypeName == LineTypeName)
                    {
                        CurrentViewPort.Entities.Remove(entity);
                        CurrentViewPort.Invalidate();
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function RemoveEntityFromViewport", ex);
            }
        }

        /// <summary>
        /// Draws the concrete edge and height dimensions first, then the anchor-to-anchor
        /// dimensions in the X-minus and Y-plus directions from AnchorPatternPointList.
        /// </summary>
        public void DrawAllDimensions()
        {
            try
            {
                DrawNearestAnchorDimension();
                A2ADimForXMinus(AnchorPatternPointList);
                A2ADimForYPlus(AnchorPatternPointList);
            }
            catch (Exception ex)
            {
                // Marks the 3D view as not rendered when any of the drawing steps throws into this
                // catch.
                Is3DRendered = false;
                applicationLogger.ErrorAsync("BME - Error in function DrawAllDimensions", ex);

            }

        }

        #endregion

        #region Equipment Dimension

        /// <summary>
        /// Draws the cylinder height and radius dimensions. The built-in text of each is cleared,
        /// and the measured distance is shown instead by a bold TextOnly label that shares the
        /// dimension's LineTypeName as its Uid.
        /// </summary>
        public void DrawCylinderEquipmentDimension()
        {
            try
            {
               
                Dimension dimensionOne = DrawCylinderEquipmentHeight();
                dimensionOne.TextOverride = string.Empty;
                CurrentViewPort.Entities.Add(dimensionOne, 0, BlackColor);
                TextOnly textOnlyLabelOne = new TextOnly(dimensionOne.DimLinePosition, dimensionOne.Distance.ToString(),
                   new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold), System.Drawing.Color.Black)
                { Uid = dimensionOne.LineTypeName, Selectable = true, AutoHide = true };
                CurrentViewPort.ActiveViewport.Labels.Add(textOnlyLabelOne);

                Dimension dimensionTwo = DrawCylinderEquipmentRadius();
                dimensionTwo.TextOverride = string.Empty;
                CurrentViewPort.Entities.Add(dimensionTwo, 0, BlackColor);
                // The radius label is prefixed with "R", shifted 2 to the left in X and lifted to
                // the top of the stacked heights plus 3. For example, height 10, base material 12,
                // plate 1 and pad 0 place it at Z 26.
                TextOnly textOnlyLabelTwo = new TextOnly(new Point3D(dimensionTwo.DimLinePosition.X - 2, dimensionTwo.DimLinePosition.Y,
                   (CylinderEquipmentHeight + BaseMaterialThickness + BasePlateThickness + PadThickness + 3)), "R" + dimensionTwo.Distance.ToString(),
                   new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold), System.Drawing.Color.Black)
                { Uid = dimensionTwo.LineTypeName, Selectable = true, AutoHide = true };
                CurrentViewPort.ActiveViewport.Labels.Add(textOnlyLabelTwo);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in DrawCylinderEquipmentDimension ", ex);
            }
        }

        /// <summary>
        /// Draws width, height and length dimensions for rectangular equipment, each with its
        /// built-in text cleared and a bold label carrying the measured distance.
        /// </summary>
        public void DrawRectangularEquipmentDimension()
        {
            try
            {
                Dimension dimensionOne = DrawRectangularEquipmentWidth();
                dimensionOne.TextOverride = string.Empty;
                CurrentViewPort.Entities.Add(dimensionOne, 0, BlackColor);
                // The width and length labels share one placement rule: 0.5 right and 1 down from
                // the dimension line, at Z equal to equipment height plus base material and pad
                // thickness minus 2.5. The height label instead sits on its own dimension line.
                TextOnly textOnlyLabelOne = new TextOnly(new Point3D(dimensionOne.DimLinePosition.X + 0.5, dimensionOne.DimLinePosition.Y - 1,
                   (RectangularEquipmentHeight + BaseMaterialThickness + PadThickness - 2.5)), dimensionOne.Distance.ToString(),
                   new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold), System.Drawing.Color.Black)
                   { Uid = dimensionOne.LineTypeName, Selectable = true, AutoHide = true };
                CurrentViewPort.ActiveViewport.Labels.Add(textOnlyLabelOne);


                Dimension dimensionTwo = DrawRectangularEquipmentHeight();
                dimensionTwo.TextOverride = string.Empty;
                CurrentViewPort.Entities.Add(dimensionTwo, 0, BlackColor);
                TextOnly textOnlyLabelTwo = new TextOnly(dimensionTwo.DimLinePosition, dimensionTwo.Distance.ToString(),
                   new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold), System.Drawing.Color.Black)
                { Uid = dimensionTwo.LineTypeName, Selectable = true, AutoHide = true };
                CurrentViewPort.ActiveViewport.Labels.Add(textOnlyLabelTwo);

                Dimension dimensionThree = DrawRectangularEquipmentLength();
                dimensionThree.TextOverride = string.Empty;
                CurrentViewPort.Entities.Add(dimensionThree, 0, BlackColor);
                TextOnly textOnlyLabelThree = new TextOnly(new Point3D(dimensionThree.DimLinePosition.X + 0.5, dimensionThree.DimLinePosition.Y - 1,
                  (RectangularEquipmentHeight + BaseMaterialThickness + PadThickness - 2.5)), dimensionThree.Distance.ToString(),
                  new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold), System.Drawing.Color.Black)
                { Uid = dimensionThree.LineTypeName, Selectable = true, AutoHide = true };
                CurrentViewPort.ActiveViewport.Labels.Add(textOnlyLabelThree);
            }
            catch (Exception ex)
            {

                applicationLogger.ErrorAsync("BME- Error in DrawRectangularEquipmentDimension ", ex);
            }

        }
        #endregion

        #region BasePlate Dimension
        /// <summary>
        /// Adds base plate dimensions for the current shape: radius and thickness for a circle, and
        /// width, length and thickness for a rectangle. Any other shape adds nothing.
        /// </summary>
        public void DrawBasePlateDimension()
        {
            try
            {
                if (CurrentBasePlateShape.Equals(BasePlateShape.Circle))
                {
                    Dimension dimensionOne = DrawCircularBasePlateRadius();
                    CurrentViewPort.Entities.Add(dimensionOne, 0, BlackColor);

                    Dimension dimensionTwo = DrawCircularBasePlateThickness();
                    // The thickness dimension shows BPThicknessDisplayValue through TextOverride
                    // rather than the measured distance; the radius, width and length keep their
                    // own measured text.
                    dimensionTwo.TextOverride = BPThicknessDisplayValue.ToString();
                    CurrentViewPort.Entities.Add(dimensionTwo, 0, BlackColor);
                }

                else if (CurrentBasePlateShape.Equals(BasePlateShape.Rectangle))
                {
                    Dimension dimensionOne = DrawSqureBasePlateWidth();
                    CurrentViewPort.Entities.Add(dimensionOne, 0, BlackColor);

                    Dimension dimensionTwo = DrawSqureBasePlateLength();
                    CurrentViewPort.Entities.Add(dimensionTwo, 0, BlackColor);

                    Dimension dimensionThree = DrawBasePlateThickness();
                    dimensionThree.TextOverride = BPThicknessDisplayValue.ToString();
                    CurrentViewPort.Entities.Add(dimensionThree, 0, BlackColor);
                }
            }
            catch (Exception ex)
            {

                applicationLogger.ErrorAsync("BME- Error in DrawBasePlateDimension ", ex);
            }

        }

        #endregion

        #region Concrete Base Material
        /// <summary>
        /// Adds each edge-to-nearest-anchor dimension, then the concrete height dimension, and the
        /// pad height dimension when a pad is checked. Every one gets a bold TextOnly label tied to
        /// it by Uid.
        /// </summary>
        public void DrawNearestAnchorDimension()
        {
            try
            {
                var listNearestAnchorDims = GetBaseMaterialToNearestAnchorDimensions();
                if (listNearestAnchorDims != null)
                {
                    foreach (var dim in listNearestAnchorDims)
                    {
                        // The colour already set on the returned dimension picks the branch. Gray
                        // ones are drawn gray and labelled with the infinity-symbol constant
                        // followed by "*", placed 2 above the second extension line end.
                        if (dim.Color == GrayColor)
                        {
                            CurrentViewPort.Entities.Add(dim, 0, GrayColor);
                            TextOnly labelOne = new TextOnly(new Point3D(dim.DimLinePosition.X, dim.DimLinePosition.Y, dim.ExtLine2.Z + 2),
                                DALRONO.TORMEREX.Shared.Constants.Const_Infinity_Symbol + "*", new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold), GrayColor) { Uid = dim.LineTypeName, Selectable = true, Alignment = ContentAlignment.MiddleCenter, AutoHide = true };
                            CurrentViewPort.ActiveViewport.Labels.Add(labelOne);
                        }
                        else
                        {
                            CurrentViewPort.Entities.Add(dim, 0, BlackColor);
                            Point3D point3D = new Point3D(0, 0, 0);
                            // The label position depends on which edge the dimension belongs to.
                            // An unrecognised LineTypeName leaves the label at the origin. The
                            // Y-minus and Y-plus edges use the same offsets.
                            switch (dim.LineTypeName)
                            {
                                case "EdgeCXMinus":
                                    point3D = new Point3D(dim.BoxMin.X + 2, dim.BoxMax.Y, (dim.DimLinePosition.Z));
                                    break;
                                case "EdgeCXPlus":
                                    point3D = new Point3D(dim.BoxMax.X - 1.5, dim.BoxMax.Y + 1.5, dim.ExtLine2.Z + 2);
                                    break;
                                case "EdgeCYMinus":
                                    point3D = new Point3D(dim.BoxMin.X - 2, dim.BoxMax.Y - 2, dim.ExtLine2.Z + 2);
                                    break;
                                case "EdgeCYPlus":
                                    point3D = new Point3D(dim.BoxMin.X - 2, dim.BoxMax.Y - 2, dim.ExtLine2.Z + 2);
                                    break;
                                default:
                                    break;

                            }
                            // The label shows the measured distance rounded to three decimals, so
                            // 12.34567 appears as 12.346.
                            TextOnly labelTwo = new TextOnly(point3D, Math.Round(dim.Distance, 3).ToString(),
                                    new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold), Color.Black) { Uid = dim.LineTypeName, Selectable = true, Alignment = ContentAlignment.MiddleCenter, AutoHide = true };
                            CurrentViewPort.ActiveViewport.Labels.Add(labelTwo);
                        }
                    }
                }

                Dimension dimensionThree = DrawConcreteMaterialHeight();
                // The height dimension is null when the base-material descriptor lists are
                // missing. The pad dimension is then skipped as well, since it is only drawn
                // inside this block.
                if (dimensionThree != null)
                {
                    dimensionThree.TextOverride = string.Empty;
                    CurrentViewPort.Entities.Add(dimensionThree, 0, BlackColor);
                    // The label shows BMThicknessDisplayValue instead of the measured distance,
                    // placed 3 left of and 2 below the dimension line position.
                    TextOnly labelOne = new TextOnly(new Point3D(dimensionThree.DimLinePosition.X - 3, dimensionThree.DimLinePosition.Y, dimensionThree.DimLinePosition.Z - 2),
                        BMThicknessDisplayValue.ToString(), new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold), Color.Black)
                    { Uid = dimensionThree.LineTypeName, Selectable = true, Alignment = ContentAlignment.MiddleCenter, AutoHide = true };
                    CurrentViewPort.ActiveViewport.Labels.Add(labelOne);

                    if (IsHouseKeepingPadChecked)
                    {
                        LinearDim dimensionFour = DrawLowerConcreteMaterialHeight();
                        dimensionFour.TextOverride = string.Empty;
                        CurrentViewPort.Entities.Add(dimensionFour, 0, BlackColor);
                        // The pad label shows PadThicknessDisplayValue, 2.5 left of the dimension
                        // line and 2 below the second extension line end.
                        TextOnly labelTwo = new TextOnly(new Point3D(dimensionFour.DimLinePosition.X - 2.5, dimensionFour.DimLinePosition.Y, dimensionFour.ExtLine2.Z - 2),
                            PadThicknessDisplayValue.ToString(), new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Bold), Color.Black)
                        { Uid = dimensionFour.LineTypeName, Selectable = true, Alignment = ContentAlignment.MiddleCenter, AutoHide = true };
                        CurrentViewPort.ActiveViewport.Labels.Add(labelTwo);
                    }

                }


            }
            catch (Exception ex)
            {

                applicationLogger.ErrorAsync("BME- Error in function DrawNearestAnchorDimension ", ex);
            }
        }

        /// <summary>
        /// Builds a vertical dimension for the concrete thickness at one corner of the base
        /// material. It returns null when any of the three descriptor lists is null, or when an
        /// exception is caught before the dimension is assigned.
        /// </summary>
        public LinearDim DrawConcreteMaterialHeight()
        {
            LinearDim dimensions = null;
            try
            {
                Point3D point3DOne = new Point3D();
                Point3D point3DTwo = new Point3D();
                Point3D point3DCenter = new Point3D();

                if (ConcreteBaseMaterialXDesc != null && ConcreteBaseMaterialYDesc != null && ConcreteBaseMaterialZDesc != null)
                {
                    // Both ends share X and Y, taken from the last X and Y descriptor entries
                    // pushed out by three correction factors. Z runs from the first Z entry up by
                    // BaseMaterialThickness. For example, last X 20, last Y 15, factor 1, first Z
                    // 0 and thickness 12 give (23,18,0) to (23,18,12).
                    point3DOne.X = ConcreteBaseMaterialXDesc.LastOrDefault().X + DimensionCorrectionFactor * 3;
                    point3DOne.Y = ConcreteBaseMaterialYDesc.LastOrDefault().Y + DimensionCorrectionFactor * 3;
                    point3DOne.Z = ConcreteBaseMaterialZDesc.FirstOrDefault().Z;

                    point3DTwo.X = ConcreteBaseMaterialXDesc.LastOrDefault().X + DimensionCorrectionFactor * 3;
                    point3DTwo.Y = ConcreteBaseMaterialYDesc.LastOrDefault().Y + DimensionCorrectionFactor * 3;
                    point3DTwo.Z = point3DOne.Z + BaseMaterialThickness;

                    // The reference point sits 1.5 inside the same corner in X and Y. With a first
                    // Z of 0 and thickness 12, its Z is (0 + 12) / 2 = 6.
                    point3DCenter.X = ConcreteBaseMaterialXDesc.LastOrDefault().X - 1.5;
                    point3DCenter.Y = ConcreteBaseMaterialYDesc.LastOrDefault().Y - 1.5;
                    point3DCenter.Z = (point3DOne.Z + BaseMaterialThickness) / 2;

                    // The ZY plane is turned -45 degrees about the Z axis, so the dimension is
                    // drawn diagonally across the corner rather than flat against one face.
                    Plane plane = Plane.ZY;
                    plane.Rotate(devDept.Geometry.Utility.DegToRad(-45), Vector3D.AxisZ);

                    dimensions = DrawLinearDimension(plane, point3DOne, point3DTwo, point3DCenter, 2, Constants.LDConcreteMaterialHeight, -2.5, true);
                }

                return dimensions;
            }
            catch (Exception ex)
            {

                applicationLogger.ErrorAsync("BME- Error in DrawConcreteMaterialHeight", ex);

            }
            return dimensions;
        }
        #endregion

    }
}
