/*
 * Draws one force arrow for the ledger in the CMU wall's Eyeshot viewport, along the X, Y or Z
 * axis the caller passes. Each call first removes the arrow entity and leader label from an
 * earlier call for the same axis, found by line-type name and label Uid, then builds a new mesh
 * arrow and label. The sign of the force sets the arrow's direction and its zero-ness sets the
 * colour. The label text is read from the stored per-axis force field. The new arrow goes into
 * both the viewport and the shared AxisForceMomentEntityList, and the viewport is repainted.
 */
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.ViewModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Interaction logic for CMUWall_Layout.xaml
    /// </summary>
    public partial class CMUWall_Layout : UserControl
    {
        /// <summary>
        /// ForceValue sets direction, colour and, for Y and Z, selectability. Any axis other than X
        /// or Y falls through to the Z branch.
        /// </summary>
        public void DrawStraightArrowForLedger(Vector3D axis, double ForceValue)
        {
            try
            {
                Point3D startPoint = new(0.0, 0.0, 0.0);
                Vector3D direction = axis;
                // All sizes scale with ScaleFactor. With ScaleFactor 1 the shaft is 0.12 thick and
                // 2.0 long, and the head is 0.24 wide and 0.48 long, so totalHeight is 2.48.
                double shaftRadius = ScaleFactor * 0.12;
                double shaftHeight = ScaleFactor * 2.0;
                double headRadius = shaftRadius * 2.0;
                double headHeight = shaftRadius * 4.0;
                // -180 degrees in radians. Rotating by it reverses the arrow for negative forces.
                double startAngle = devDept.Geometry.Utility.DegToRad(-180.0);
                // Number of slices around the arrow's circumference in the generated mesh.
                int division = 200;

                LeaderAndText lt = null;
                Point3D textPoint = null;
                List<Point3D> points = [];

                double textvalue;

                double totalHeight = shaftHeight + headHeight;
                // The arrow is built at the origin pointing along the axis. The branches below
                // then flip it if needed and translate it into place.
                var straightArrow = Mesh.CreateArrow(startPoint, direction, shaftRadius, shaftHeight, headRadius, headHeight, division, Mesh.natureType.Smooth, Mesh.edgeStyleType.Free);

                // Only the X arrow is pushed past the wall's bounding box, by 6 * ScaleFactor. Y
                // and Z arrows sit at X = 0.
                double lineXaxis = Vector3D.AxisX == axis ? (wallRef.BoxMax.X) + (6 * ScaleFactor) : 0.0;
                double Height = _valuesTo3D.SelectedLedgerSize.Height > _valuesTo3D.SelectedLedgerSize.Length ? _valuesTo3D.SelectedLedgerSize.Height / 2.0 : _valuesTo3D.SelectedLedgerSize.Length / 2.0;

                // The X arrow sits at Z = 0 and the Y and Z arrows at half the wall height. This
                // assignment replaces the value computed on the line above.
                Height = Vector3D.AxisX == axis ? 0.0 : wallHeight / 2.0;

                // Every arrow sits slightly in front of the wall, at -0.5 * ScaleFactor on Y.
                var lineYaxis = -(0.5 * ScaleFactor);

                Color arrowColor;

                if (Vector3D.AxisX == axis)
                {
                    // Clears the previous X arrow from both the viewport and the tracking list
                    // before the new one is added.
                    RemoveEntityFromViewport(Constants.XStraightArrow);
                    AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(Constants.XStraightArrow));

                    // Drops any earlier X leader label, matched by the Uid that is set on the new
                    // label below.
                    if (ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
                    {
                        for (int index = 0; index < ViewportLayout_CMUWall.ActiveViewport.Labels.Count; index++)
                        {
                            var label = ViewportLayout_CMUWall.ActiveViewport.Labels[index];
                            if (label is LeaderAndText && label.Uid == "Label" + Constants.XStraightArrow)
                            {
                                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(label);
                            }
                        }
                    }

                    // The X arrow stays selectable even when the force is zero, unlike the Y and Z
                    // arrows.
                    bool isPositive = ForceValue >= 0.0;
                    bool isSelectable = true;

                    straightArrow.LineTypeName = Constants.XStraightArrow;
                    straightArrow.SelectionMode = selectionFilterType.Entity;
                    straightArrow.Selectable = isSelectable;

                    textPoint = new Point3D(lineXaxis, lineYaxis, Height);

                    if (isPositive)
                    {
                        // Shifting back 2.4 * ScaleFactor makes the +X arrow (length 2.48 at scale
                        // 1) end about 0.08 past textPoint. Its tip then lands at the label.
                        straightArrow.Translate(textPoint.X - 2.4 * ScaleFactor, textPoint.Y, textPoint.Z);
                    }
                    else
                    {
                        // A negative force turns the arrow about Z to point along -X. Its base is
                        // then placed at textPoint.
                        straightArrow.Rotate(startAngle, Vector3D.AxisZ);
                        straightArrow.Translate(textPoint.X, textPoint.Y, textPoint.Z);
                    }

                    // The label shows the stored ForceXAxisValue rather than the ForceValue
                    // argument.
                    textvalue = ForceXAxisValue;

                    points.Add(new Point3D(textPoint.X, textPoint.Y, textPoint.Z));
                    points.Add(new Point3D(textPoint.X + 0.5 * ScaleFactor, textPoint.Y + 0.75 * ScaleFactor, textPoint.Z + 0.75 * ScaleFactor));
                    points.Add(new Point3D(textPoint.X + 1.0 * ScaleFactor, textPoint.Y + 1.5 * ScaleFactor, textPoint.Z + 1.5 * ScaleFactor));

                    // The label is lifted 0.1 * ScaleFactor above the arrow point. The 20-unit
                    // offset separates the text from its anchor.
                    lt = new LeaderAndText(textPoint.X, textPoint.Y, textPoint.Z + 0.1 * ScaleFactor, textvalue.ToString(), new Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(0.0, 20.0));
                    lt.Uid = "Label" + Constants.XStraightArrow;
                    lt.Selectable = true;
                }
                else if (Vector3D.AxisY == axis)
                {
                    RemoveEntityFromViewport(Constants.YStraightArrow);
                    AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(Constants.YStraightArrow));

                    if (ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
                    {
                        for (int index = 0; index < ViewportLayout_CMUWall.ActiveViewport.Labels.Count; index++)
                        {
                            var label = ViewportLayout_CMUWall.ActiveViewport.Labels[index];
                            if (label is LeaderAndText && label.Uid == "Label" + Constants.YStraightArrow)
                            {
                                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(label);
                            }
                        }
                    }

                    bool isPositive = ForceValue >= 0.0;
                    // When the fixture location value is 1, the Y direction is reversed. A
                    // positive force then draws toward -Y.
                    isPositive = _valuesTo3D.SelectedFixtureLocation.Value == 1 ? !isPositive : isPositive;
                    // A zero Y force draws a gray arrow that cannot be selected.
                    bool isSelectable = ForceValue != 0.0;

                    straightArrow.LineTypeName = Constants.YStraightArrow;
                    straightArrow.SelectionMode = selectionFilterType.Entity;
                    straightArrow.Selectable = isSelectable;

                    textPoint = new Point3D(lineXaxis, lineYaxis, Height);

                    if (isPositive)
                    {
                        // The +Y arrow is pulled back along Y by DimensionCorrectionFactor2 from
                        // the label point.
                        straightArrow.Translate(textPoint.X, textPoint.Y - DimensionCorrectionFactor2, textPoint.Z);
                    }
                    else
                    {
                        straightArrow.Rotate(startAngle, Vector3D.AxisZ);
                        // The flipped Y arrow starts 0.2 * ScaleFactor forward of the label point.
                        straightArrow.Translate(textPoint.X, textPoint.Y + 0.2 * ScaleFactor, textPoint.Z);
                    }

                    textvalue = ForceYAxisValue;

                    points.Add(new Point3D(textPoint.X, textPoint.Y, textPoint.Z));
                    points.Add(new Point3D(textPoint.X - 1.5 * ScaleFactor, textPoint.Y + 1.5 * ScaleFactor, textPoint.Z + 1.5 * ScaleFactor));
                    points.Add(new Point3D(textPoint.X - 1.5 * ScaleFactor, textPoint.Y + 1.5 * ScaleFactor, textPoint.Z + 1.5 * ScaleFactor));

                    // The Y label sits 0.5 * ScaleFactor further along Y and 0.2 * ScaleFactor
                    // higher than the arrow point, with an 18-unit text offset.
                    lt = new LeaderAndText(textPoint.X, textPoint.Y + 0.5 * ScaleFactor, textPoint.Z + 0.2 * ScaleFactor, textvalue.ToString(), new Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(0.0, 18.0));
                    lt.Uid = "Label" + Constants.YStraightArrow;
                    lt.Selectable = true;
                }
                else
                {
                    RemoveEntityFromViewport(Constants.ZStraightArrow);
                    AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(Constants.ZStraightArrow));

                    if (ViewportLayout_CMUWall.ActiveViewport.Labels != null && ViewportLayout_CMUWall.ActiveViewport.Labels.Count > 0)
                    {
                        for (int index = 0; index < ViewportLayout_CMUWall.ActiveViewport.Labels.Count; index++)
                        {
                            var label = ViewportLayout_CMUWall.ActiveViewport.Labels[index];
                            if (label is LeaderAndText && label.Uid == "Label" + Constants.ZStraightArrow)
                            {
                                ViewportLayout_CMUWall.ActiveViewport.Labels.Remove(label);
                            }
                        }
                    }

                    bool isPositive = ForceValue >= 0.0;
                    bool isSelectable = ForceValue != 0.0;

                    straightArrow.LineTypeName = Constants.ZStraightArrow;
                    straightArrow.SelectionMode = selectionFilterType.Entity;
                    straightArrow.Selectable = isSelectable;

                    // The Z arrow is raised 7 * ScaleFactor above mid-wall height so it sits clear
                    // of the wall.
                    textPoint = new Point3D(lineXaxis, lineYaxis, Height + 7.0 * ScaleFactor);

                    if (isPositive)
                    {
                        straightArrow.Translate(textPoint.X, textPoint.Y, textPoint.Z - 1.0 * ScaleFactor);
                        points.Add(new Point3D(textPoint.X, textPoint.Y, textPoint.Z + 1.5 * ScaleFactor));
                        points.Add(new Point3D(textPoint.X + 0.25 * ScaleFactor, textPoint.Y + 0.25 * ScaleFactor, textPoint.Z + 2.0 * ScaleFactor));
                        points.Add(new Point3D(textPoint.X + 0.5 * ScaleFactor, textPoint.Y + 0.5 * ScaleFactor, textPoint.Z + 2.5 * ScaleFactor));
                    }
                    else
                    {
                        // Turning 180 degrees about X reverses the Z direction, so a negative
                        // force points down. The arrow is then placed 1.5 * ScaleFactor above
                        // textPoint.
                        straightArrow.Rotate(startAngle, Vector3D.AxisX);
                        straightArrow.Translate(textPoint.X, textPoint.Y, textPoint.Z + 1.5 * ScaleFactor);
                        points.Add(new Point3D(textPoint.X, textPoint.Y, textPoint.Z + 1.5 * ScaleFactor));
                        points.Add(new Point3D(textPoint.X + 0.25 * ScaleFactor, textPoint.Y + 0.25 * ScaleFactor, textPoint.Z + DimensionCorrectionFactor2));
                        points.Add(new Point3D(textPoint.X + 0.5 * ScaleFactor, textPoint.Y + 0.5 * ScaleFactor, textPoint.Z + 2.5 * ScaleFactor));
                    }

                    textvalue = ForceZAxisValue;

                    // The Z label sits above the arrow's midpoint. At scale 1 that is textPoint.Z
                    // + 1.24 + 0.3, i.e. 1.54 above textPoint.
                    lt = new LeaderAndText(textPoint.X, textPoint.Y, textPoint.Z + totalHeight / 2.0 + 0.3 * ScaleFactor, textvalue.ToString(), new Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(0.0, 15.0));
                    lt.Uid = "Label" + Constants.ZStraightArrow;
                    lt.Selectable = true;
                }

                // Any nonzero force, positive or negative, is drawn in YellowColor. Exactly zero
                // is drawn in GrayColor.
                arrowColor = ForceValue != 0.0 ? YellowColor : GrayColor;

                straightArrow.Color = arrowColor;
                // The arrow is put on the "Default" layer. It is also added to
                // AxisForceMomentEntityList so a later call can find it by LineTypeName.
                ViewportLayout_CMUWall.Entities.Add(straightArrow, "Default", arrowColor);
                AxisForceMomentEntityList.Add(straightArrow);
                // Alpha 130 makes the label background partly transparent.
                lt.FillColor = Color.FromArgb(130, 240, 157, 25);
                lt.Alignment = ContentAlignment.BottomCenter;
                // With AutoHide set, the viewport may hide the label when it collides with other
                // labels.
                lt.AutoHide = true;
                ViewportLayout_CMUWall.ActiveViewport.Labels.Add(lt);
                // Forces a repaint so the new arrow and label appear at once.
                ViewportLayout_CMUWall.Invalidate();
            }
            catch (EyeshotException ex)
            {
                // A failure marks the 3D view as not rendered. Eyeshot errors are logged
                // separately from other errors, and neither is rethrown.
                is3DRendered = false;
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawStraightArrow() : ", ex);
            }
            catch (Exception ex)
            {
                is3DRendered = false;
                applicationLogger.ErrorAsync("Masonry - Error in function DrawStraightArrow(): ", ex);
            }
        }
    }
}
