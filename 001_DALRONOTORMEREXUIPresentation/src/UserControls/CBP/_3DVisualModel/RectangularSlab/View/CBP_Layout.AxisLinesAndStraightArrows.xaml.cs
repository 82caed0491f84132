using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.CBP._3DVisualModel.RectangularSlab.View
{
    /// <summary>
    /// Interaction logic for CBP_Layout.xaml
    /// </summary>
    public partial class CBP_Layout : UserControl
    {
        #region Methods

        //Draw Default Axis after the Viewport has been rendered
        public void DrawXYZAxisLines()
        {
            try
            {
                //X,Y,Z axis
                //X Axis

                #region Relocate Axis Lines to original place after a force/moment dimension has been moved away
                //Before redraw the very first set of dimensions, remove all previous lines, 
                //If not, it will clutter the display. For example, dim moved down by 5px, 
                //if not removed, axis will be duplicates running down by 5px.

                RemoveEntityFromViewport("DottedLine");
                // Removal goes by LineTypeName "DottedLine", so any other entity given that line
                // type name is also dropped from this list.
                AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals("DottedLine"));
                #endregion

                #region First Axis Lines
                //The calls must follow a plane.
                Plane xPlane = Plane.XY;
                // The X axis runs from the origin to XMaxDistance plus DimensionCorrectionFactor2,
                // then is moved to ProfileEccentricity, so all three axes start at the same
                // eccentric point.
                var xAxisLine = new devDept.Eyeshot.Entities.Line(xPlane, new Point3D(0, 0, 0), new Point3D(XMaxDistance + DimensionCorrectionFactor2, 0, 0))
                {
                    LineTypeMethod = colorMethodType.byLayer,
                    LineWeight = LineThickness,
                    LineTypeName = "DottedLine",
                    Selectable = false
                };
                // Translate after building the line in plane space; translating first would leave
                // the axis at the origin.
                xAxisLine.Translate(ProfileEccentricity.X, ProfileEccentricity.Y, ProfileEccentricity.Z);
                ViewportLayout_CBP.Entities.Add(xAxisLine, "Default", BlackColor);
                //Keep Entities in a separate list so I can refer to it for translations when needed.
                AxisForceMomentEntityList.Add(xAxisLine);

                //Y Axis   
                //Must match Plane to positive Y direction
                xPlane.Rotate(-Math.PI / 2, Vector3D.AxisY, new Point3D(0, 0, 0));
                // The plane is now rotated so its local X points along world Y; this axis is only
                // ProfileEccentricity.Z plus 5 ScaleFactor long.
                var yAxisLine = new devDept.Eyeshot.Entities.Line(xPlane, new Point3D(0, 0, 0), new Point3D(ProfileEccentricity.Z + 5 * ScaleFactor, 0, 0))
                {
                    LineTypeMethod = colorMethodType.byLayer,
                    LineWeight = LineThickness,
                    LineTypeName = "DottedLine",
                    Selectable = false
                };
                yAxisLine.Translate(ProfileEccentricity.X, ProfileEccentricity.Y, ProfileEccentricity.Z);
                ViewportLayout_CBP.Entities.Add(yAxisLine, "Default", BlackColor);
                AxisForceMomentEntityList.Add(yAxisLine);

                //Z Axis
                //Must match Plane to positive Z direction
                xPlane.Rotate(-Math.PI / 2, Vector3D.AxisX, new Point3D(0, 0, 0));
                // A second rotation turns the same plane so its local X points along world Z; the
                // rotations add up, so their order must stay as it is.
                var zAxisLine = new devDept.Eyeshot.Entities.Line(xPlane, new Point3D(0, 0, 0), new Point3D(YMaxDistance + 2 * ScaleFactor, 0, 0))
                {
                    LineTypeMethod = colorMethodType.byLayer,
                    LineWeight = LineThickness,
                    LineTypeName = "DottedLine",
                    Selectable = false
                };
                zAxisLine.Translate(ProfileEccentricity.X, ProfileEccentricity.Y, ProfileEccentricity.Z);
                ViewportLayout_CBP.Entities.Add(zAxisLine, "Default", BlackColor);
                AxisForceMomentEntityList.Add(zAxisLine);
                #endregion
            }
            catch (devDept.EyeshotException ex)
            {
                // Any failure marks the 3D view as not rendered; callers can check is3DRendered
                // instead of getting an exception.
                is3DRendered = false;
                //Handle Eyeshot exception here
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawXYZAxisLines() : ", ex, null);

            }
            catch (Exception ex)
            {
                is3DRendered = false;
                //Handle general exception here
                applicationLogger.ErrorAsync("CBP - Error in function DrawXYZAxisLines(): ", ex, null);
            }

        }

        //Draw straight Arrow for individual Forces X, Y, and Z axis
        //Creates an arrow with cylindrical shaft and conical tip.
        public void DrawStraightArrow(Vector3D axis, double ForceValue)
        {
            try
            {
                //Drawing Arrows
                Point3D location = new Point3D(0, 0, 0);
                Vector3D direction = axis;
                double shaftRadius = ScaleFactor * 0.12;
                double totalLength = ScaleFactor * 2;

                // Both the head radius and the head length grow with the shaft radius, so the
                // arrow keeps its shape at any ScaleFactor.
                double headRadius = 2 * shaftRadius; 
                double headLength = 4 * shaftRadius;

                // A half turn used to flip the arrow when the force is negative.
                double RADIAN = devDept.Geometry.Utility.DegToRad(-180);

                int numberOfEdges = 200;

                //Label
                LeaderAndText labelText = null;

                Point3D labelLocation = null;
                List<Point3D> labelLocationList = new List<Point3D>();

                double forceValue;

                // Full arrow length, shaft plus head; the Z label uses half of it to sit above the
                // arrow.
                double ph = totalLength + headLength; //total arrow length

                // The arrow is built at the origin along the given axis, then each branch moves
                // it; earlier arrows for the same axis are removed first so they do not pile up.
                Mesh straightArrow = Mesh.CreateArrow(location, direction, shaftRadius, totalLength, headRadius, headLength, numberOfEdges,
                    Mesh.natureType.Plain, Mesh.edgeStyleType.Smooth);

                #region Remove Force X
                // Vector3D equality is exact, so only the unit axes choose the X or Y branch; any
                // other vector, including a negative axis, falls through to the Z branch.
                if (direction == Vector3D.AxisX)
                {
                    RemoveEntityFromViewport(Constants.XStraightArrow);
                    AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(Constants.XStraightArrow));

                    //Remove the Text side first
                    //Remove Text
                    //Clear the corresponding text, XForce, YForce or ZForce before redrawing
                    if (ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < ViewportLayout_CBP.ActiveViewport.Labels.Count; i++)
                        {
                            if (ViewportLayout_CBP.ActiveViewport.Labels[i] is LeaderAndText && ViewportLayout_CBP.ActiveViewport.Labels[i].Uid == "Label" + Constants.XStraightArrow)
                            {
                                // Removing inside a forward index loop shifts the next label into
                                // slot i, so it is skipped for this pass; one label per Uid is
                                // expected.
                                ViewportLayout_CBP.ActiveViewport.Labels.Remove(ViewportLayout_CBP.ActiveViewport.Labels[i]);
                            }
                        }
                    }

                    //For controling X axis extension based on +/- against the entire model for easy dimension draw mouse click
                    bool isPositive = ForceValue >= 0;

                    // The X arrow can always be selected, even at zero force, unlike Y and Z.
                    bool isSelectable = true;
                    straightArrow.LineTypeName = Constants.XStraightArrow;
                    straightArrow.SelectionMode = selectionFilterType.Face;
                    straightArrow.Selectable = isSelectable;

                    // The X arrow sits beyond the model's largest X extent at the profile's Y and
                    // Z.
                    labelLocation = new Point3D(XMaxDistance + 8.5 * ScaleFactor, ProfileEccentricity.Y, ProfileEccentricity.Z);

                    if (isPositive)
                    {
                        // A positive X arrow is pulled back 2.4 ScaleFactor so its tip ends near
                        // the label point instead of running past it.
                        straightArrow.Translate(labelLocation.X - 2.4 * ScaleFactor, labelLocation.Y, labelLocation.Z);
                    }
                    else
                    {
                        //always rotate first, and snap the entity to the feet.
                        straightArrow.Rotate(RADIAN, Vector3D.AxisZ);
                        // The arrow is rotated about Z through the origin before moving; rotating
                        // after translating would swing it about the wrong point.
                        straightArrow.Translate(labelLocation.X, labelLocation.Y, labelLocation.Z);
                    }

                    // The label shows the ForceXAxisValue field, while sign, color and selection
                    // use the ForceValue parameter; the two can differ.
                    forceValue = ForceXAxisValue;

                    //label leader rule: XYZ
                    labelLocationList.Add(new Point3D(labelLocation.X, labelLocation.Y, labelLocation.Z));
                    //The base line of the slanted leader: must add Z to be three-dimentional do not just add X to both X and Y coordinates
                    labelLocationList.Add(new Point3D(labelLocation.X + 0.5 * ScaleFactor, labelLocation.Y + 0.75 * ScaleFactor, labelLocation.Z + 0.75 * ScaleFactor));
                    // Leader points step evenly: each step adds 0.5 in X and 0.75 in Y and Z,
                    // times ScaleFactor; with ScaleFactor 2 the last point is offset (2, 3, 3).
                    labelLocationList.Add(new Point3D(labelLocation.X + 1.0 * ScaleFactor, labelLocation.Y + 1.5 * ScaleFactor, labelLocation.Z + 1.5 * ScaleFactor));

                    //FF: Tahoma, 7.5pt, style=Bold
                    Font displayFont = new Font("Tahoma", (float)7.5, System.Drawing.FontStyle.Bold);

                    //Create LeaderAndText object
                    labelText = new LeaderAndText(labelLocation.X, labelLocation.Y, labelLocation.Z + 0.1 * ScaleFactor, forceValue.ToString(),
                        displayFont, Color.Black, new Vector2D(0, 20));

                    // This Uid is what the removal loop matches on, so it must stay "Label" plus
                    // the arrow's constant.
                    labelText.Uid = "Label" + Constants.XStraightArrow;
                    labelText.Selectable = true;
                }
                #endregion

                #region Remove Force Y Straight Line
                //Force Global Reaction in Y Axis
                else if (direction == Vector3D.AxisY)
                {
                    RemoveEntityFromViewport(Constants.YStraightArrow);
                    AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(Constants.YStraightArrow));

                    //Remove Text
                    //Clear the corresponding text, XForce, YForce or ZForce before redrawing
                    if (ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < ViewportLayout_CBP.ActiveViewport.Labels.Count; i++)
                        {
                            if (ViewportLayout_CBP.ActiveViewport.Labels[i] is LeaderAndText && ViewportLayout_CBP.ActiveViewport.Labels[i].Uid == "Label" + Constants.YStraightArrow)
                            {
                                ViewportLayout_CBP.ActiveViewport.Labels.Remove(ViewportLayout_CBP.ActiveViewport.Labels[i]);
                            }
                        }
                    }

                    //For controling Y axis extension based on +/- against the entire model for easy dimension draw mouse click
                    bool isPositive = ForceValue >= 0;

                    //when you first run GFR, the Y straight arrows will lignt up into the model
                    //prevent it.
                    //only let these straight arrows to appear when Gfr has been run once
                    bool isSelectable = ForceValue != 0 ? true : false;

                    straightArrow.LineTypeName = Constants.YStraightArrow;
                    straightArrow.SelectionMode = selectionFilterType.Face;
                    straightArrow.Selectable = isSelectable;

                    // The Y arrow sits 9 ScaleFactor beyond YMaxDistance at the profile's X and Z.
                    labelLocation = new Point3D(ProfileEccentricity.X, YMaxDistance + 9 * ScaleFactor, ProfileEccentricity.Z);

                    if (isPositive)
                    {
                        // A positive Y arrow is shifted back by DimensionCorrectionFactor2, the
                        // same value that extends the X axis line.
                        straightArrow.Translate(labelLocation.X, labelLocation.Y - DimensionCorrectionFactor2, labelLocation.Z);
                    }
                    else
                    {
                        //always rotate first, and snap the entity to the feet.
                        straightArrow.Rotate(RADIAN, Vector3D.AxisZ);
                        // A negative Y arrow is rotated about Z, which turns it in the XY plane,
                        // and is nudged 0.2 ScaleFactor outward.
                        straightArrow.Translate(labelLocation.X, labelLocation.Y + 0.2 * ScaleFactor, labelLocation.Z);
                    }

                    forceValue = ForceYAxisValue;

                    //label leader rule: XYZ
                    labelLocationList.Add(new Point3D(labelLocation.X, labelLocation.Y, labelLocation.Z));
                    //The base line of the slanted leader: must add Z to be three-dimentional do not just add X to both X and Y coordinates
                    labelLocationList.Add(new Point3D(labelLocation.X - 1.5 * ScaleFactor, labelLocation.Y + 1.5 * ScaleFactor, labelLocation.Z + 1.5 * ScaleFactor));
                    // The second and third leader points are the same, so the Y leader has no
                    // separate last segment.
                    labelLocationList.Add(new Point3D(labelLocation.X - 1.5 * ScaleFactor, labelLocation.Y + 1.5 * ScaleFactor, labelLocation.Z + 1.5 * ScaleFactor));

                    //FF: Tahoma, 7.5pt, style=Bold
                    Font displayFont = new Font("Tahoma", (float)7.5, System.Drawing.FontStyle.Bold);

                    //Create LeaderAndText object
                    labelText = new LeaderAndText(labelLocation.X, labelLocation.Y + 0.5 * ScaleFactor, labelLocation.Z + 0.2 * ScaleFactor, forceValue.ToString(),
                        displayFont, Color.Black, new Vector2D(0, 18));

                    labelText.Uid = "Label" + Constants.YStraightArrow;
                    labelText.Selectable = true;
                }
                #endregion

                #region Remove Force Z
                //Force Global Reaction in Z Axis
                else
                {
                    RemoveEntityFromViewport(Constants.ZStraightArrow);
                    AxisForceMomentEntityList.RemoveAll(x => x.LineTypeName.Equals(Constants.ZStraightArrow));

                    //Remove Text
                    //Clear the corresponding text, XForce, YForce or ZForce before redrawing
                    if (ViewportLayout_CBP.ActiveViewport.Labels != null && ViewportLayout_CBP.ActiveViewport.Labels.Count > 0)
                    {
                        for (int i = 0; i < ViewportLayout_CBP.ActiveViewport.Labels.Count; i++)
                        {
                            if (ViewportLayout_CBP.ActiveViewport.Labels[i] is LeaderAndText && ViewportLayout_CBP.ActiveViewport.Labels[i].Uid == "Label" + Constants.ZStraightArrow)
                            {
                                ViewportLayout_CBP.ActiveViewport.Labels.Remove(ViewportLayout_CBP.ActiveViewport.Labels[i]);
                            }
                        }
                    }

                    //For controling Z axis extension based on +/- against the entire model for easy dimension draw mouse click
                    bool isPositive = ForceValue >= 0;

                    //only let these straight arrows to be selectable when the force is not zero
                    bool isSelectable = ForceValue != 0 ? true : false;

                    straightArrow.LineTypeName = Constants.ZStraightArrow;
                    straightArrow.SelectionMode = selectionFilterType.Face;
                    straightArrow.Selectable = isSelectable;

                    // The Z arrow is placed 7 ScaleFactor above the profile point.
                    labelLocation = new Point3D(ProfileEccentricity.X, ProfileEccentricity.Y, ProfileEccentricity.Z + 7 * ScaleFactor);

                    if (isPositive)
                    {   //An arrow drawn in Z direction where the arrow cap is Up at hight 7, must be repositioned from the pole position [0,0,0]
                        // A positive Z arrow starts 1 ScaleFactor below the label height so the
                        // tip reaches toward it.
                        straightArrow.Translate(labelLocation.X, labelLocation.Y, labelLocation.Z - 1 * ScaleFactor);

                        //label leader rule: XYZ
                        labelLocationList.Add(new Point3D(labelLocation.X, labelLocation.Y, labelLocation.Z + 1.5 * ScaleFactor));
                        //The base line of the slanted leader: must add Z to be three-dimentional do not just add X to both X and Y coordinates
                        labelLocationList.Add(new Point3D(labelLocation.X + 0.25 * ScaleFactor, labelLocation.Y + 0.25 * ScaleFactor, labelLocation.Z + 2 * ScaleFactor));
                        labelLocationList.Add(new Point3D(labelLocation.X + 0.5 * ScaleFactor, labelLocation.Y + 0.5 * ScaleFactor, labelLocation.Z + 2.5 * ScaleFactor));
                    }
                    else
                    {
                        //always rotate first, and snap the entity to the feet.
                        straightArrow.Rotate(RADIAN, Vector3D.AxisX);
                        // A negative Z arrow is flipped about X and raised 1.5 ScaleFactor, so
                        // after the flip its tip points down toward the model.
                        straightArrow.Translate(labelLocation.X, labelLocation.Y, labelLocation.Z + 1.5 * ScaleFactor);

                        //label leader rule: XYZ
                        labelLocationList.Add(new Point3D(labelLocation.X, labelLocation.Y, labelLocation.Z + 1.5 * ScaleFactor));
                        //The base line of the slanted leader: must add Z to be three-dimentional do not just add X to both X and Y coordinates
                        labelLocationList.Add(new Point3D(labelLocation.X + 0.25 * ScaleFactor, labelLocation.Y + 0.25 * ScaleFactor, labelLocation.Z + DimensionCorrectionFactor2));
                        labelLocationList.Add(new Point3D(labelLocation.X + 0.5 * ScaleFactor, labelLocation.Y + 0.5 * ScaleFactor, labelLocation.Z + 2.5 * ScaleFactor));
                    }

                    forceValue = ForceZAxisValue;

                    //FF: Tahoma, 7.5pt, style=Bold
                    Font displayFont = new Font("Tahoma", (float)7.5, System.Drawing.FontStyle.Bold);

                    //Create LeaderAndText object
                    labelText = new LeaderAndText(labelLocation.X, labelLocation.Y, labelLocation.Z + ph / 2 + 0.3 * ScaleFactor, forceValue.ToString(),
                        displayFont, Color.Black, new Vector2D(0, 15));

                    labelText.Uid = "Label" + Constants.ZStraightArrow;
                    labelText.Selectable = true;
                }
                #endregion

                //Set color
                Color labelColor = ForceValue != 0 ? YellowColor : GrayColor;
                straightArrow.Color = labelColor;
                ViewportLayout_CBP.Entities.Add(straightArrow, "Default", labelColor);
                AxisForceMomentEntityList.Add(straightArrow);

                // The label fill is a partly transparent orange: alpha 130 of 255.
                labelText.FillColor = Color.FromArgb(130, 240, 157, 25);
                labelText.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                // AutoHide lets the viewport hide the label when it overlaps others.
                labelText.AutoHide = true;

                ViewportLayout_CBP.ActiveViewport.Labels.Add(labelText);
                // Invalidate redraws the viewport so the new arrow and label show at once.
                ViewportLayout_CBP.Invalidate();
            }
            catch (devDept.EyeshotException ex)
            {
                is3DRendered = false;
                //Handle Eyeshot exception here
                applicationLogger.ErrorAsync("Eyeshot : Error in function DrawStraightArrow() : ", ex, null);

            }
            catch (Exception ex)
            {
                is3DRendered = false;
                //Handle general exception here
                applicationLogger.ErrorAsync("CBP - Error in function DrawStraightArrow(): ", ex, null);
            }

        }
        #endregion
    }
}
