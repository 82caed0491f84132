/*
 * Draws the slab model's moment arrows and force or axis dimension leaders in the Eyeshot
 * viewport, and removes them again. Each drawn entity is tagged through its LineTypeName, and that
 * tag is the key both RemoveEntityFromViewport and the shared AxisForceMomentEntityList use to
 * find and drop the old copy before a new one is added. Redrawing the same arrow therefore
 * replaces it rather than stacking duplicates. Labels are keyed separately by Uid on the active
 * viewport. Any failure is logged, and the drawing methods also clear is3DRendered.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Rendering;
using devDept.Geometry;
using IApplicationLogger = DALRONO.TORMEREX.Logging.Interfaces.IApplicationLogger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Drawing;
using DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.ViewModel;
using DALRONO.TORMEREX.Shared.Enums;
using DALRONO.TORMEREX.Shared;
using Microsoft.Win32;
using DALRONO.TORMEREX.Logging.Interfaces;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region public methods
        /// <summary>
        ///  This method is used for drawing the twisted moment arrow in Eyeshot 3D viewport
        /// </summary>
        public void DrawTwistedArrow(Vector3D axis, double ForceValue)
        {
            // Any exception is logged and sets is3DRendered to false, so a failed draw leaves the
            // viewport without a new arrow rather than crashing the control.
            try
            {
                #region unit : dimension
                // All sizes scale with ScaleFactor. For ScaleFactor 1: sweep radius 1.2, tube
                // radius 0.12, cone base radius 0.24, cone height 0.48, and diameter 0.6, which is
                // used only to offset the label.
                double SectionHeight = ScaleFactor * 1.2;
                double thickness = ScaleFactor * 0.12;
                double r = thickness * 2;
                double r2 = thickness * 4;
                double tol = 0.001;
                // The tube sweeps three quarters of a circle. The remaining gap is where the cone
                // tip sits.
                double revolveAngle = devDept.Geometry.Utility.DegToRad(270);
                // Turns the cone about 272° so its tip lines up with the open end of the 270°
                // sweep. The Z branch replaces this with the positive angle because its sweep runs
                // about a different axis.
                double rotationAngle = devDept.Geometry.Utility.DegToRad(-(270 + 2));
                double rotationAngle2 = devDept.Geometry.Utility.DegToRad(180);
                int sides = 200;
                Plane p = null;
                Vector3D revolveAxis = null;
                Vector3D rotationAxis = null;
                Vector3D rotationAxis2 = null;
                Point3D translate = null;
                Point3D translate2 = null;
                string ObjectName = string.Empty;
                List<Point3D> pnts = new List<Point3D>();
                LeaderAndText lt = null;
                double diameter = r2 + thickness;
                double momentValue;
                #endregion

                // Axis selection compares the argument with the library's unit axes. Any vector
                // other than AxisX or AxisY falls to the Z branch.
                if (Vector3D.AxisX == axis)
                {
                    //remove label if already exist
                    if (ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < ViewportLayout_CBP.ActiveViewport.Labels.Count; i++)
                        {
                            if (ViewportLayout_CBP.ActiveViewport.Labels[i] is LeaderAndText)
                            {
                                if (ViewportLayout_CBP.ActiveViewport.Labels[i].Uid == "Label" + Constants.XTwsitedArrow)
                                {
                                    ViewportLayout_CBP.ActiveViewport.Labels.Remove(ViewportLayout_CBP.ActiveViewport.Labels[i]);
                                }
                            }
                        }
                    }
                    // For X, the section circle lies in XZ and is swept about X. The arrow is
                    // placed past XMaxDistance by 5.4 scale units, with Z lowered by SectionHeight
                    // so the sweep centre, at translate2 (0,0,SectionHeight), ends at the
                    // eccentricity height plus 0.2.
                    p = Plane.XZ;
                    revolveAxis = Vector3D.AxisX;
                    rotationAxis = Vector3D.AxisZ;
                    rotationAxis2 = Vector3D.AxisX;
                    translate = new Point3D(XMaxDistance + 5.4 * ScaleFactor, ProfileEccentricity.Y, ProfileEccentricity.Z - SectionHeight);

                    translate2 = new Point3D(0, 0, SectionHeight);
                    ObjectName = Constants.XTwsitedArrow;
                    momentValue = MomentXAxisValue;
                    //Drawing Leader for Moment;
                    pnts.Add(new Point3D(translate.X, translate.Y + (0.5 * ScaleFactor), translate.Z + (0.25 * ScaleFactor)));
                    pnts.Add(new Point3D(translate.X + (0 * ScaleFactor), translate.Y + (1.25 * ScaleFactor), translate.Z + (1 * ScaleFactor)));
                    pnts.Add(new Point3D(translate.X + (0 * ScaleFactor), translate.Y + (2.25 * ScaleFactor), translate.Z + (DimensionCorrectionFactor2)));
                    //Drawing Dimension for moment
                    lt = new LeaderAndText(translate.X + diameter / 2 - 0.1 * ScaleFactor, translate.Y + 0.1 * ScaleFactor, translate.Z + 0.3 * ScaleFactor, MomentXAxisValue.ToString(), new Font("Tahoma", 7.5f,
                        System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(25, 5));
                    // The Uid is the key that the removal loop above matches on the next call for
                    // the same axis.
                    lt.Uid = "Label" + Constants.XTwsitedArrow;
                    lt.Selectable = true;
                }
                else if (Vector3D.AxisY == axis)
                {
                    //remove label if already exist
                    if (ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < ViewportLayout_CBP.ActiveViewport.Labels.Count; i++)
                        {
                            if (ViewportLayout_CBP.ActiveViewport.Labels[i] is LeaderAndText)
                            {
                                if (ViewportLayout_CBP.ActiveViewport.Labels[i].Uid == "Label" + Constants.YTwsitedArrow)
                                {
                                    ViewportLayout_CBP.ActiveViewport.Labels.Remove(ViewportLayout_CBP.ActiveViewport.Labels[i]);
                                }
                            }
                        }
                    }
                    // Y mirrors the X branch on the YZ plane, offset 6.4 scale units beyond
                    // YMaxDistance.
                    p = Plane.YZ;
                    revolveAxis = Vector3D.AxisY;
                    rotationAxis = Vector3D.AxisZ;
                    rotationAxis2 = Vector3D.AxisY;
                    translate = new Point3D(ProfileEccentricity.X, YMaxDistance + 6.4 * ScaleFactor, ProfileEccentricity.Z - SectionHeight);

                    translate2 = new Point3D(0, 0, SectionHeight);
                    ObjectName = Constants.YTwsitedArrow;

                    momentValue = MomentYAxisValue;
                    //Drawing Leader for Moment;
                    pnts.Add(new Point3D(translate.X, translate.Y, translate.Z));
                    pnts.Add(new Point3D(translate.X - (1 * ScaleFactor), translate.Y + (1 * ScaleFactor), translate.Z + (1 * ScaleFactor)));
                    pnts.Add(new Point3D(translate.X - (DimensionCorrectionFactor2), translate.Y + (DimensionCorrectionFactor2), translate.Z + (DimensionCorrectionFactor2)));

                    //Drawing Dimension for moment
                    lt = new LeaderAndText(translate.X - 0.1 * ScaleFactor, translate.Y + diameter / 2, translate.Z + 0.3 * ScaleFactor, MomentYAxisValue.ToString(), new Font("Tahoma", 7.5f,
                       System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(25, 5));
                    lt.Uid = "Label" + Constants.YTwsitedArrow;
                    lt.Selectable = true;
                }
                else
                {
                    //remove label if already exist
                    if (ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < ViewportLayout_CBP.ActiveViewport.Labels.Count; i++)
                        {
                            if (ViewportLayout_CBP.ActiveViewport.Labels[i] is LeaderAndText)
                            {
                                if (ViewportLayout_CBP.ActiveViewport.Labels[i].Uid == "Label" + Constants.ZTwsitedArrow)
                                {
                                    ViewportLayout_CBP.ActiveViewport.Labels.Remove(ViewportLayout_CBP.ActiveViewport.Labels[i]);
                                }
                            }
                        }
                    }
                    // For Z the sweep centre is offset along X instead: translate2 is
                    // (SectionHeight,0,0) and translate subtracts SectionHeight from X. The arc
                    // centre therefore ends at the eccentricity X and Y, 5 scale units plus 0.2
                    // above its Z.
                    p = Plane.ZX;
                    revolveAxis = Vector3D.AxisZ;
                    rotationAxis = Vector3D.AxisX;
                    rotationAxis2 = Vector3D.AxisX;
                    translate = new Point3D(ProfileEccentricity.X - SectionHeight, ProfileEccentricity.Y, ProfileEccentricity.Z + (5 * ScaleFactor));
                    translate2 = new Point3D(SectionHeight, 0, 0);
                    rotationAngle = devDept.Geometry.Utility.DegToRad(270 + 2);
                    ObjectName = Constants.ZTwsitedArrow;

                    momentValue = MomentZAxisValue;
                    //Drawing Leader for Moment;
                    pnts.Add(new Point3D(translate.X, translate.Y, translate.Z));

                    pnts.Add(new Point3D(translate.X + (1 * ScaleFactor), translate.Y - (1 * ScaleFactor), translate.Z + (1 * ScaleFactor)));
                    pnts.Add(new Point3D(translate.X + (DimensionCorrectionFactor2), translate.Y - (DimensionCorrectionFactor2), translate.Z + (DimensionCorrectionFactor2)));
                    //Drawing Dimension for moment
                    lt = new LeaderAndText(translate.X, translate.Y - 0.3 * ScaleFactor, translate.Z + 0.1 * ScaleFactor, MomentZAxisValue.ToString(), new Font("Tahoma", 7.5f,
                      System.Drawing.FontStyle.Bold), Color.Black, new Vector2D(-10, 18));
                    lt.Uid = "Label" + Constants.ZTwsitedArrow;
                    lt.Selectable = true;
                }
                //Remove the ForceArrow from the list
                RemoveEntityFromViewport(ObjectName);
                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(ObjectName));

                // Zero counts as positive here, so a zero moment still gets the 180° flip. Only
                // its colour and selectability differ.
                bool isPositive = momentValue >= 0;
                bool isSelectable = momentValue != 0;
                //Draw
                Circle rC = new Circle(p, thickness);
                devDept.Eyeshot.Entities.Region region = new devDept.Eyeshot.Entities.Region(new List<ICurve>() { rC });
                Mesh e1, e2;

                // Revolving about revolveAxis through translate2 sweeps the tube along a 270° arc
                // of radius SectionHeight, with 200 slices for smoothness.
                e1 = rC.RevolveAsMesh(0, revolveAngle, revolveAxis, translate2, sides, tol);
                // The cone has base radius r, a pointed top and height r2, forming the arrowhead.
                e2 = Mesh.CreateCone(r, 0, r2, sides, Mesh.natureType.Smooth);
                e2.EdgeStyle = devDept.Eyeshot.Entities.Mesh.edgeStyleType.Sharp;
                e2.Rotate(rotationAngle, rotationAxis2);

                // The head is merged into the tube so the arrow is one entity. It is selected,
                // coloured and removed as a whole under ObjectName.
                e1.MergeWith(e2, false, true);
                e1.LineTypeName = ObjectName;
                e1.Selectable = isSelectable;
                e1.SelectionMode = selectionFilterType.Entity;
                // Positive moments turn the arrow 180° about the origin before it is moved,
                // reversing its apparent direction. For X and Y this is about Z, and for Z it is
                // about X. Neither turn moves the sweep centre.
                if (isPositive)
                {
                    e1.Rotate(rotationAngle2, rotationAxis, new Point3D(0, 0, 0));
                }
                // The fixed 0.2 lift is added in model units and does not scale with ScaleFactor.
                e1.Translate(translate.X, translate.Y, translate.Z + 0.2);
                // Non-zero moments are yellow and selectable. Zero moments are gray and cannot be
                // picked.
                System.Drawing.Color diacolor = momentValue != 0 ? YellowColor : GrayColor;
                e1.Color = diacolor;
                ViewportLayout_CBP.Entities.Add(e1, 0, diacolor);
                AxisForceMomentEntityList.Add(e1);
                // The label background is a semi-transparent fill with alpha 130.
                lt.FillColor = Color.FromArgb(130, 225, 219, 10);
                lt.Alignment = ContentAlignment.BottomCenter;
                lt.AutoHide = true;
                ViewportLayout_CBP.ActiveViewport.Labels.Add(lt);
                ViewportLayout_CBP.Invalidate();
            }
            catch (devDept.EyeshotException Ex)
            {
                is3DRendered = false;
                this.applicationLogger.ErrorAsync("Eyeshot : Error in function DrawTwistedArrow() : ", Ex);
            }
            catch (Exception Ex)
            {
                is3DRendered = false;
                this.applicationLogger.ErrorAsync("CBP - Error in DrawTwistedArrow(): ", Ex);
            }
        }
        /// <summary>
        /// This method is used for Drawing the Axes and Force Dimention
        /// </summary>
        /// <param name="listPoints">List of points in 3D</param>
        /// <param name="AxisForceValue">Force/Moment Value</param>
        /// <param name="LineTypeName">LineType on the respective Entity</param>
        /// <param name="IsEditable">Boolean value on whether entity is editable or not</param>
        public void DrawForceAxisDimensions(List<Point3D> listPoints, double AxisForceValue, string LineTypeName, bool IsEditable)
        {
            // Exceptions are logged, and is3DRendered is cleared as in DrawTwistedArrow.
            try
            {
                //Remove the existing ForceArrow from the assembly
                RemoveEntityFromViewport("Leader" + LineTypeName);
                RemoveEntityFromViewport("Text" + LineTypeName);
                //Remove the ForceArrow from the list
                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals("Leader" + LineTypeName));
                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals("Text" + LineTypeName));

                Leader LdrAxisLF = new Leader(Plane.XY, listPoints);//Force or Axes leader
                // Solution to the devDept issue - when you zoom into the eyeshot 3D control the drawn leaders appears become fatter as you zoom in
                LdrAxisLF.ArrowheadSize = 0;
                // The leader is never selectable. Only the value text follows IsEditable.
                LdrAxisLF.Selectable = false;

                //Solution to the devDept Issue - The drawn Axes & Force Leaders became fat when zoom in and out, instead of thinner the new drawn element
                LdrAxisLF.LineWeightMethod = colorMethodType.byLayer;
                LdrAxisLF.LineWeight = this.LineThickness;
                LdrAxisLF.LineTypeName = "Leader" + LineTypeName;
                Point3D lblPosition;
                // Labels sit 0.35 scale units beyond the last leader point: above it for every
                // arrow except the Z straight arrow, which gets its label below. An empty point
                // list fails here and is caught by the general handler.
                if (LineTypeName != Constants.ZStraightArrow)
                {
                    lblPosition = new Point3D(listPoints.LastOrDefault().X, listPoints.LastOrDefault().Y, listPoints.LastOrDefault().Z + (0.35 * ScaleFactor));
                }
                else
                {
                    lblPosition = new Point3D(listPoints.LastOrDefault().X, listPoints.LastOrDefault().Y, listPoints.LastOrDefault().Z - (0.35 * ScaleFactor));
                }
                // The value is shown rounded to two decimals, for example 12.3456 becomes "12.35".
                // Billboard keeps the text facing the camera.
                Text txtAxisLF = new Text(lblPosition, Math.Round(AxisForceValue, 2).ToString(), 0.5 * ScaleFactor)
                {
                    Billboard = true,
                    LineTypeName = "Text" + LineTypeName,
                    Selectable = IsEditable,
                    Color = AxisForceValue != 0 ? BlackColor : BlackColor
                };
                // Both entities are also added to AxisForceMomentEntityList so later calls can
                // drop them by tag.
                ViewportLayout_CBP.Entities.Add(LdrAxisLF, 0, BlackColor);
                AxisForceMomentEntityList.Add(LdrAxisLF);
                ViewportLayout_CBP.Entities.Add(txtAxisLF, 0, AxisForceValue != 0 ? BlackColor : BlackColor);
                AxisForceMomentEntityList.Add(txtAxisLF);
                ViewportLayout_CBP.Invalidate();
            }
            catch (devDept.EyeshotException Ex)
            {
                is3DRendered = false;
                this.applicationLogger.ErrorAsync("Eyeshot : Error in function DrawForceAxisDimensions() : ", Ex);
            }
            catch (Exception Ex)
            {
                is3DRendered = false;
                this.applicationLogger.ErrorAsync("CBP - Error in DrawForceAxisDimensions(): ", Ex);
            }
        }
        /// <summary>
        /// This method is used for removing the entity from the Eyechsot 3D view port by passing the Lineype name
        /// </summary>
        /// <param name="LineTypeName">LineType name of the respective entity</param>
        public void RemoveEntityFromViewport(string LineTypeName)
        {
            try
            {
                // Iterating over a copy lets matching entities be removed from the live collection
                // without breaking the enumeration. Every entity whose tag matches is removed, not
                // just the first.
                foreach (var entity in ViewportLayout_CBP.Entities.ToList())
                {
                    if (entity.LineTypeName == LineTypeName)
                    {
                        // The viewport is invalidated and regenerated after each removal. A tag
                        // with several matches triggers several redraws.
                        ViewportLayout_CBP.Entities.Remove(entity);
                        ViewportLayout_CBP.Invalidate();

                        ViewportLayout_CBP.Entities.Regen();
                    }
                }
            }
            catch (devDept.EyeshotException Ex)
            {
                // Unlike the drawing methods, a failure here is only logged and is3DRendered is
                // left unchanged.
                this.applicationLogger.ErrorAsync("Eyeshot : Error in function RemoveEntityFromViewport() : ", Ex);
            }
            catch (Exception Ex)
            {
                this.applicationLogger.ErrorAsync("CBP - Error in function RemoveEntityFromViewport(): ", Ex);
            }
        }
        #endregion
    }
}
