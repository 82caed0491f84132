/*
 * Draws the force arrows for the base-mounted equipment in the Eyeshot viewport, one axis per
 * call. Straight arrows are built with Mesh.CreateArrow. Twisted arrows are a circle swept through
 * 270° with a cone head merged in. Each call removes the mesh and the label that an earlier call
 * left under that axis's constant, rebuilds both around the origin, then rotates and moves them to
 * a point worked out from the anchor CG in Globals, the CG offsets in
 * userControl3DBME.Instance._bMEValuesTo3D, the plate, pad and base material thicknesses and
 * ScaleFactor. The sign of the value sets the direction, zero turns the arrow gray, and any
 * exception clears Is3DRendered and is logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using devDept;
using devDept.Eyeshot;
using devDept.Eyeshot.Control.Configuration;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Control.ObjectManipulators;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.View;
using DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel;
using DALRONO.TORMEREX.Shared;
using devDept.Serialization;
using devDept.Graphics;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        /// <summary>
        /// Callers pick the X or Y branch by passing Vector3D.AxisX or Vector3D.AxisY, and any
        /// other vector falls through to the Z branch. ForceValue only sets the direction and the
        /// color. The label text comes from the ForceXAxis, ForceYAxis or ForceZAxis members.
        /// </summary>
        public void DrawStraightArrow(devDept.Geometry.Vector3D axis, double ForceValue)
        {
            try
            {
                // Zero counts as positive, so a zero force is drawn with the positive orientation
                // and then colored gray further down.
                bool isPositive =  ForceValue >= 0;
                bool Selectable = false;
                // Copies the anchor CG out of the global plate data, so the positions below use
                // the values as they stand at the time of this call.
                AnchorPoint cgPoint = new AnchorPoint();
                cgPoint.X = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.X;
                cgPoint.Y = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Y;
                cgPoint.Z = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Z;
                // Each of the three branches assigns this, which is why it can be styled without a
                // null check after the branch.
                LeaderAndText forceArrowLabel = null;
                List<int> faceIndex = new List<int>();
                Point3D basePoint = new Point3D(0, 0, 0);
                Vector3D arrowAxis = axis;
                // The sizes all scale with ScaleFactor. For example, with ScaleFactor 1 the tip
                // radius is 0.36, the rod is 6, the head is 0.72 across and 1.44 long, and the
                // whole arrow is 7.44 long, so half of it is 3.72.
                double tipRadius = ScaleFactor * 0.36;
                double rodLength = ScaleFactor * 6;
                double head_Diameter = tipRadius * 2;
                double head_Length = tipRadius * 4;
                double forceArrowLength = rodLength + head_Length;
                // Half a turn, used to reverse the arrow about an axis that lies perpendicular to
                // it.
                double arrowRotationAngle = devDept.Geometry.Utility.DegToRad(-180);
                int sides = 200;
                Point3D forceArrowsOrigin = null;
                List<Point3D> arrowEndPoints = new List<Point3D>();

                // The arrow is built starting at the origin and pointing along the axis, so the
                // 180° rotations below turn it about its own tail before it is moved.
                Mesh mesh = Mesh.CreateArrow(basePoint, arrowAxis, tipRadius, rodLength
                    , head_Diameter, head_Length, sides, devDept.Eyeshot.Entities.Mesh.natureType.Smooth, devDept.Eyeshot.Entities.Mesh.edgeStyleType.None);
                mesh.Selectable = Selectable;
                
                // Each branch uses its own constant both as the entity key and, with "Label" in
                // front, as the label Uid, so the three axes replace their own arrows without
                // touching each other.
                if (Vector3D.AxisX == axis)
                {
                    // Removing the old mesh first stops repeated calls from stacking arrows on the
                    // same axis.
                    RemoveEntityFromViewport(Constants.XStraightArrow);

                    // Drops the label added by an earlier call, which can be found by the Uid set
                    // at the end of this branch.
                    for (int a = 0; a < CurrentViewPort.ActiveViewport.Labels.Count; a++)
                    {
                        if (CurrentViewPort.ActiveViewport.Labels[a].Uid == "Label" + Constants.XStraightArrow)
                        {
                            CurrentViewPort.ActiveViewport.Labels.Remove(CurrentViewPort.ActiveViewport.Labels[a]);

                        }
                    }
                    // Uses the same constant that was just passed to RemoveEntityFromViewport for
                    // this axis.
                    mesh.LineTypeName = Constants.XStraightArrow;
                    // The X origin sits past the anchor extent by XMaxDistance plus
                    // 14·ScaleFactor, shifted by the CG offset. For example, with cg.X 0,
                    // XMaxDistance 10, CGx 0 and ScaleFactor 1, X is 24. Z sits on top of the base
                    // material, plate and pad, plus CGz and a 0.8·ScaleFactor lift.
                    forceArrowsOrigin = new Point3D((cgPoint.X + XMaxDistance) + (14 * ScaleFactor) + userControl3DBME.Instance._bMEValuesTo3D.CGx
                              , cgPoint.Y + userControl3DBME.Instance._bMEValuesTo3D.CGy
                              , cgPoint.Z + (BaseMaterialThickness)
                                         + (BasePlateThickness) + PadThickness + userControl3DBME.Instance._bMEValuesTo3D.CGz +(0.8*ScaleFactor));
                    // Moving the tail back by half the length centers the arrow on the origin.
                    // With the numbers above it spans 20.28 to 27.72, with the head at +X.
                    if (isPositive)
                    {
                        mesh.Translate(forceArrowsOrigin.X - (forceArrowLength / 2), forceArrowsOrigin.Y, forceArrowsOrigin.Z);
                    }
                    else
                    {
                        // The rotation about Z flips the arrow to point −X from the origin. Moving
                        // it forward by half the length then puts it over the same span, with the
                        // head at the low end.
                        mesh.Rotate(arrowRotationAngle, Vector3D.AxisZ);
                        mesh.Translate(forceArrowsOrigin.X + (forceArrowLength / 2), forceArrowsOrigin.Y, forceArrowsOrigin.Z);
                    }
                    // Both end points use the +X end no matter what the sign is.
                    arrowEndPoints.Add(new Point3D(forceArrowsOrigin.X + (forceArrowLength / 2), forceArrowsOrigin.Y,  forceArrowsOrigin.Z));
                    arrowEndPoints.Add(new Point3D((forceArrowsOrigin.X + (forceArrowLength / 2) + (2 * ScaleFactor)), forceArrowsOrigin.Y, forceArrowsOrigin.Z + (forceArrowLength / 2)));

                    // The label is anchored near the +X end. Its 0.9, 0.3 and 0.4 offsets are
                    // fixed model units that do not follow ScaleFactor, and the Vector2D sets
                    // where the text sits relative to the anchor.
                    forceArrowLabel = new LeaderAndText(forceArrowsOrigin.X + (forceArrowLength / 2) - 0.9
                                                                , forceArrowsOrigin.Y - 0.3
                                                                , forceArrowsOrigin.Z + 0.4
                                                                , ForceXAxis.ToString()
                                                                , new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold)
                                                                                                    , System.Drawing.Color.Black, new Vector2D(0, 20));
                    // The "Label" prefix plus the axis constant is what the removal loop matches
                    // on the next call.
                    forceArrowLabel.Uid = "Label" + Constants.XStraightArrow;
                }
                else if (Vector3D.AxisY == axis)
                {
                    RemoveEntityFromViewport(Constants.YStraightArrow);

                    for (int a = 0; a < CurrentViewPort.ActiveViewport.Labels.Count; a++)
                    {
                        if (CurrentViewPort.ActiveViewport.Labels[a].Uid == "Label" + Constants.YStraightArrow)
                        {
                            CurrentViewPort.ActiveViewport.Labels.Remove(CurrentViewPort.ActiveViewport.Labels[a]);
                            
                        }
                    }
                    mesh.LineTypeName = Constants.YStraightArrow;
                    // Works like the X origin with the roles swapped: the arrow sits YMaxDistance
                    // + 14·ScaleFactor past the anchor on Y, at the same height.
                    forceArrowsOrigin = new Point3D( cgPoint.X + userControl3DBME.Instance._bMEValuesTo3D.CGx
                                                                , (cgPoint.Y + YMaxDistance) + (14 * ScaleFactor) + userControl3DBME.Instance._bMEValuesTo3D.CGy
                                                                , cgPoint.Z + (BaseMaterialThickness)
                                                                            + (BasePlateThickness) + PadThickness + userControl3DBME.Instance._bMEValuesTo3D.CGz + (0.8 * ScaleFactor));
                    // Same centering as on X, along Y. With ScaleFactor 1 the arrow spans origin.Y
                    // − 3.72 to + 3.72.
                    if (isPositive)
                    {
                        mesh.Translate(forceArrowsOrigin.X, forceArrowsOrigin.Y - (forceArrowLength / 2), forceArrowsOrigin.Z);
                    }
                    else
                    {
                        // A half turn about Z also sends +Y to −Y, so the same rotation serves
                        // both horizontal axes.
                        mesh.Rotate(arrowRotationAngle, Vector3D.AxisZ);
                        mesh.Translate(forceArrowsOrigin.X, forceArrowsOrigin.Y + (forceArrowLength / 2), forceArrowsOrigin.Z);
                    }
                    arrowEndPoints.Add(new Point3D( forceArrowsOrigin.X , forceArrowsOrigin.Y + (forceArrowLength / 2), forceArrowsOrigin.Z ));
                    arrowEndPoints.Add(new Point3D( forceArrowsOrigin.X, forceArrowsOrigin.Y + (forceArrowLength / 2) + (2 * ScaleFactor), forceArrowsOrigin.Z + (forceArrowLength / 2)));

                    // These label offsets differ from the X branch and are also fixed units that
                    // do not scale.
                    forceArrowLabel = new LeaderAndText(forceArrowsOrigin.X + 0.3
                                                               , forceArrowsOrigin.Y + (forceArrowLength / 2) - 0.9
                                                               , forceArrowsOrigin.Z + 0.5
                                                               , ForceYAxis.ToString()
                                                               , new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold)
                                                                                                   , System.Drawing.Color.Black
                                                                                                    , new Vector2D(0, 20));
                    forceArrowLabel.Uid = "Label" + Constants.YStraightArrow;
                }
                else
                {
                    RemoveEntityFromViewport(Constants.ZStraightArrow);

                    for (int a = 0; a < CurrentViewPort.ActiveViewport.Labels.Count; a++)
                    {
                        if (CurrentViewPort.ActiveViewport.Labels[a].Uid == "Label" + Constants.ZStraightArrow)
                        {
                            CurrentViewPort.ActiveViewport.Labels.Remove(CurrentViewPort.ActiveViewport.Labels[a]);
                           
                        }
                    }
                    mesh.LineTypeName = Constants.ZStraightArrow;

                    // If CGz is more than one unit below EquipmentHeight, the arrow floats at
                    // ZMaxDistance + 8·ScaleFactor. Otherwise it sits above CGz plus the stack
                    // thickness plus 20·ScaleFactor. For example, with EquipmentHeight 30 and CGz
                    // 10, 10 < 29 picks the first case.
                    forceArrowsOrigin = new Point3D( cgPoint.X + userControl3DBME.Instance._bMEValuesTo3D.CGx
                                                           , cgPoint.Y + userControl3DBME.Instance._bMEValuesTo3D.CGy
                                                           , userControl3DBME.Instance._bMEValuesTo3D.CGz < EquipmentHeight - 1
                                                           ? ZMaxDistance + (8 * ScaleFactor)
                                                           : userControl3DBME.Instance._bMEValuesTo3D.CGz + (BaseMaterialThickness
                                                                       + (BasePlateThickness) + PadThickness+(20*ScaleFactor)));
                    // For an axis of Vector3D.AxisZ, a positive value is turned about X to point
                    // downward. It is then raised by half its length so the tail is at the top and
                    // the head ends at origin.Z.
                    if (isPositive)
                    {
                        mesh.Rotate(arrowRotationAngle, Vector3D.AxisX);
                        mesh.Translate(forceArrowsOrigin.X, forceArrowsOrigin.Y, forceArrowsOrigin.Z + (forceArrowLength / 2));
                        arrowEndPoints.Add(new Point3D(forceArrowsOrigin.X, forceArrowsOrigin.Y, forceArrowsOrigin.Z + (forceArrowLength / 2)));
                        arrowEndPoints.Add(new Point3D(forceArrowsOrigin.X + (1 * ScaleFactor) , forceArrowsOrigin.Y, forceArrowsOrigin.Z + (forceArrowLength / 2) +(ScaleFactor*2))); 
                    }
                    else
                    {
                        // A negative value keeps the upward direction and is lowered by half its
                        // length, so the head ends at origin.Z.
                        mesh.Translate(forceArrowsOrigin.X, forceArrowsOrigin.Y, forceArrowsOrigin.Z - (forceArrowLength / 2));
                        arrowEndPoints.Add(new Point3D(forceArrowsOrigin.X, forceArrowsOrigin.Y, forceArrowsOrigin.Z + (forceArrowLength / 2)));
                        arrowEndPoints.Add(new Point3D(forceArrowsOrigin.X + (1 * ScaleFactor), forceArrowsOrigin.Y, forceArrowsOrigin.Z + (forceArrowLength / 2) + (ScaleFactor * 2)));
                    }
                    // The label anchors at origin.Z plus half the arrow length in both cases.
                    forceArrowLabel = new LeaderAndText(forceArrowsOrigin.X, forceArrowsOrigin.Y, forceArrowsOrigin.Z + (forceArrowLength / 2)
                                                               , ForceZAxis.ToString()
                                                               , new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold)
                                                               , System.Drawing.Color.Black, new Vector2D(30, 10));
                    forceArrowLabel.Uid = "Label" + Constants.ZStraightArrow;
                }
                // Any nonzero value, positive or negative, is yellow, and only an exact zero is
                // gray.
                System.Drawing.Color col = ForceValue != 0 ? this.YellowColor : this.GrayColor;
                mesh.Color = col;

                // The mesh is given the same color that was just set on it.
                CurrentViewPort.Entities.Add(mesh, 0, col);
                CurrentViewPort.Invalidate();

                // Partly transparent fill, alpha 130 of 255.
                forceArrowLabel.FillColor = System.Drawing.Color.FromArgb(130, 240, 157, 25);

                forceArrowLabel.Selectable = false;

                forceArrowLabel.Alignment = System.Drawing.ContentAlignment.BottomCenter;

                forceArrowLabel.AutoHide = true;


                // Added after the mesh. The second Invalidate then repaints with the label in
                // place.
                CurrentViewPort.ActiveViewport.Labels.Add(forceArrowLabel);
                CurrentViewPort.Invalidate();
            }
            catch (Exception ex)
            {
                // Rendering is marked as failed and the error is logged without being rethrown. If
                // the old arrow was already removed, this axis is left with no arrow.
                Is3DRendered = false;
                applicationLogger.ErrorAsync("BME- Error in DrawStraightArrow", ex);
            }
        }
        /// <summary>
        /// Draws a curved arrow for the given axis, with the same axis selection as
        /// DrawStraightArrow. Unlike the straight arrow, the label shows ForceValue itself. The
        /// sign chooses the winding direction, and zero turns the arrow gray.
        /// </summary>
        public void DrawTwistedArrow(devDept.Geometry.Vector3D axis, double ForceValue)
        {
            try
            {
                // As with the straight arrow, zero is treated as positive.
                bool isPositive = ForceValue >= 0;
                bool Selectable = false;
                AnchorPoint cgPoint = new AnchorPoint();
                cgPoint.X = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.X;
                cgPoint.Y = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Y;
                cgPoint.Z = Globals.Default.PlateAndAnchorData.holeData.ptAnchorCG.Z;

                // sphHeight is the radius of the swept arc and tipRadius is the tube radius. For
                // example, with ScaleFactor 1 the arc radius is 3.6, the tube 0.36, and the cone
                // is 0.72 across and 1.44 long.
                double sphHeight = ScaleFactor * 3.6;
                double tipRadius = ScaleFactor * 0.36;
                double head_Diameter = tipRadius * 2;
                double head_Length = tipRadius * 4;
                // Tolerance passed to the revolve call that builds the tube.
                double finTolerance = 0.001;

                // The tube sweeps 270° and leaves a quarter gap. The cone is turned −272° on X and
                // Y (the Z branch changes this to +272°), and positive values get an extra 180°
                // turn.
                double arrowRotationAngle = devDept.Geometry.Utility.DegToRad(270);
                double negativeRotation = devDept.Geometry.Utility.DegToRad(-272);
                double arrowRotationAngle90 = devDept.Geometry.Utility.DegToRad(180);
                int sides = 200;
                LeaderAndText forceArrowLabel = null;
                List<int> faceIndex = new List<int>();
                // With ScaleFactor 1 this is 1.44 + 0.36 = 1.8. It is only used to offset the
                // labels.
                double forceArrowLength = head_Length + tipRadius;
                Plane arrowPlane = null;
                Vector3D toDirection = null;
                Vector3D meshWindingRotationAxisVec = null;
                Vector3D meshHeadRotationAxisVec = null;
                Point3D pltPoint = null;
                Point3D basePointPerp = null;
                string lineStyle = string.Empty;
                List<Point3D> arrowEndPoints = new List<Point3D>();
                double value = ForceValue;
                if (Vector3D.AxisX == axis)
                {
                    RemoveEntityFromViewport(Constants.XTwsitedArrow);
                    for (int a = 0; a < CurrentViewPort.ActiveViewport.Labels.Count; a++)
                    {
                        if (CurrentViewPort.ActiveViewport.Labels[a].Uid == "Label" + Constants.XTwsitedArrow)
                        {
                            CurrentViewPort.ActiveViewport.Labels.Remove(CurrentViewPort.ActiveViewport.Labels[a]);

                        }
                    }
                    // The circle lies in XZ and is revolved about a line parallel to X. Positive
                    // values are mirrored about Z, and the cone is turned about X.
                    arrowPlane = Plane.XZ;
                    toDirection = Vector3D.AxisX;
                    meshWindingRotationAxisVec = Vector3D.AxisZ;
                    meshHeadRotationAxisVec = Vector3D.AxisX;
                    // Sits XMaxDistance + 8·ScaleFactor past the anchor. Z is lowered by
                    // sphHeight, which cancels the height of basePointPerp, so after the move the
                    // ring axis is at the straight arrow's height plus 0.2.
                    pltPoint = new Point3D((cgPoint.X + XMaxDistance) + (8 * ScaleFactor) + userControl3DBME.Instance._bMEValuesTo3D.CGx
                                                          , cgPoint.Y + userControl3DBME.Instance._bMEValuesTo3D.CGy
                                                          , cgPoint.Z - sphHeight + (BaseMaterialThickness)
                                                            + (BasePlateThickness) + PadThickness + userControl3DBME.Instance._bMEValuesTo3D.CGz + (0.8 * ScaleFactor));
                    // Places the revolve axis sphHeight above the circle's center, which makes
                    // sphHeight the radius of the arc.
                    basePointPerp = new Point3D(0, 0, sphHeight);
                    lineStyle = Constants.XTwsitedArrow;
                    arrowEndPoints.Add(new Point3D(pltPoint.X, pltPoint.Y, pltPoint.Z));
                    arrowEndPoints.Add(new Point3D(pltPoint.X + (3 * ScaleFactor), pltPoint.Y, pltPoint.Z - (3 * ScaleFactor)));

                    forceArrowLabel = new LeaderAndText(pltPoint.X + (forceArrowLength / 2) - 0.9
                                                               , pltPoint.Y - 0.8
                                                               , pltPoint.Z + (0.5*ScaleFactor)
                                                               , value.ToString()
                                                               , new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold)
                                                                                                    , System.Drawing.Color.Black, new Vector2D(40, -15));
                    forceArrowLabel.Uid = "Label" + Constants.XTwsitedArrow;
                }
                else if (Vector3D.AxisY == axis)
                {
                    RemoveEntityFromViewport(Constants.YTwsitedArrow);
                    for (int a = 0; a < CurrentViewPort.ActiveViewport.Labels.Count; a++)
                    {
                        if (CurrentViewPort.ActiveViewport.Labels[a].Uid == "Label" + Constants.YTwsitedArrow)
                        {
                            CurrentViewPort.ActiveViewport.Labels.Remove(CurrentViewPort.ActiveViewport.Labels[a]);

                        }
                    }
                    // Same setup as X, but in the YZ plane, with the head and the tube both turned
                    // about Y.
                    arrowPlane = Plane.YZ;
                    toDirection = Vector3D.AxisY;
                    meshWindingRotationAxisVec = Vector3D.AxisZ;
                    meshHeadRotationAxisVec = Vector3D.AxisY;
                    // Sits YMaxDistance + 8·ScaleFactor past the anchor on Y, lowered by sphHeight
                    // for the same reason as on X.
                    pltPoint = new Point3D(cgPoint.X + userControl3DBME.Instance._bMEValuesTo3D.CGx
                                                          , (cgPoint.Y + YMaxDistance) + (8 * ScaleFactor) + userControl3DBME.Instance._bMEValuesTo3D.CGy
                                                          , cgPoint.Z - sphHeight + (BaseMaterialThickness)
                                                            + (BasePlateThickness) + PadThickness + userControl3DBME.Instance._bMEValuesTo3D.CGz + (0.8 * ScaleFactor));
                    basePointPerp = new Point3D(0, 0, sphHeight);
                    lineStyle = Constants.YTwsitedArrow;
                    arrowEndPoints.Add(new Point3D(pltPoint.X, pltPoint.Y, pltPoint.Z));
                    arrowEndPoints.Add(new Point3D(pltPoint.X, pltPoint.Y + (3 * ScaleFactor), pltPoint.Z - (3 * ScaleFactor)));

                    forceArrowLabel = new LeaderAndText(pltPoint.X
                                                              , pltPoint.Y + (forceArrowLength / 2) - 1
                                                              , pltPoint.Z + (0.8 * ScaleFactor)
                                                              , value.ToString()
                                                              , new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold)
                                      , System.Drawing.Color.Black, new Vector2D(25, 10));
                    forceArrowLabel.Uid = "Label" + Constants.YTwsitedArrow;
                }
                else
                {
                    RemoveEntityFromViewport(Constants.ZTwsitedArrow);
                    for (int a = 0; a < CurrentViewPort.ActiveViewport.Labels.Count; a++)
                    {
                        if (CurrentViewPort.ActiveViewport.Labels[a].Uid == "Label" + Constants.ZTwsitedArrow)
                        {
                            CurrentViewPort.ActiveViewport.Labels.Remove(CurrentViewPort.ActiveViewport.Labels[a]);

                        }
                    }
                    // For Z, the circle lies in ZX and revolves about a line parallel to Z, and
                    // both the winding flip and the cone turn use X.
                    arrowPlane = Plane.ZX;
                    toDirection = Vector3D.AxisZ;
                    meshWindingRotationAxisVec = Vector3D.AxisX;
                    meshHeadRotationAxisVec = Vector3D.AxisX;
                    // X is moved back by sphHeight, and basePointPerp moves it forward again by
                    // the same amount, so the ring axis lands directly over cg.X + CGx. Z uses the
                    // same EquipmentHeight − 1 test as the straight arrow, with 3·ScaleFactor or
                    // 15·ScaleFactor clearance.
                    pltPoint = new Point3D((cgPoint.X - sphHeight) + userControl3DBME.Instance._bMEValuesTo3D.CGx
                                                          , cgPoint.Y + userControl3DBME.Instance._bMEValuesTo3D.CGy
                                                           , userControl3DBME.Instance._bMEValuesTo3D.CGz < EquipmentHeight-1
                                                           ? cgPoint.Z + ZMaxDistance +(3* ScaleFactor)
                                                           :userControl3DBME.Instance._bMEValuesTo3D.CGz + (BaseMaterialThickness
                                                                    + (BasePlateThickness) + PadThickness + (ScaleFactor * 15)));
                    basePointPerp = new Point3D(sphHeight, 0, 0);
                    arrowEndPoints.Add(new Point3D(pltPoint.X , pltPoint.Y, pltPoint.Z));
                    arrowEndPoints.Add(new Point3D(pltPoint.X - (3 * ScaleFactor), pltPoint.Y - (3 * ScaleFactor), pltPoint.Z + (3 * ScaleFactor)));

                    // Only the Z arrow turns its head by +272° instead of −272°.
                    negativeRotation = devDept.Geometry.Utility.DegToRad(272);
                    lineStyle = Constants.ZTwsitedArrow;

                    forceArrowLabel = new LeaderAndText(pltPoint.X 
                                                              , pltPoint.Y - 1
                                                              , pltPoint.Z + 1
                                                              , value.ToString()
                                                              , new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Bold)
                                      , System.Drawing.Color.Black, new Vector2D(-10, 18));
                    forceArrowLabel.Uid = "Label" + Constants.ZTwsitedArrow;
                }
                // The circle is centered on the plane's origin, which puts the tube's
                // cross-section at the origin before it is revolved.
                Circle cir = new Circle(arrowPlane, tipRadius);
                Region R = new Region(new System.Collections.Generic.List<ICurve> { cir });

                // Revolves the circle from 0 through 270° about toDirection passing through
                // basePointPerp, which makes a three-quarter ring of tube around that line.
                var cyl = cir.RevolveAsMesh(0, arrowRotationAngle, toDirection, basePointPerp, 
                                                                 sides, finTolerance, Mesh.natureType.Smooth);
                // The cone tapers to a point, since its second radius argument is 0.
                Mesh cone = Mesh.CreateCone(head_Diameter, 0, head_Length, sides,Mesh.natureType.Smooth);
                cone.EdgeStyle = devDept.Eyeshot.Entities.Mesh.edgeStyleType.None;
                cone.Rotate(negativeRotation, meshHeadRotationAxisVec);
                // After the merge, the head and the tube rotate and move as one mesh.
                cyl.MergeWith(cone);
                cyl.LineTypeName = lineStyle;
                cyl.Selectable = Selectable;
                if (isPositive)
                {
                    // The half turn is about the origin, before the move, so it mirrors the
                    // winding direction in place. Negative values keep the orientation they were
                    // built with.
                    cyl.Rotate(arrowRotationAngle90, meshWindingRotationAxisVec, new Point3D(0, 0, 0));
                }
                // Moves the ring into place, with an extra 0.2 in Z that does not scale with
                // ScaleFactor.
                cyl.Translate(pltPoint.X, pltPoint.Y, pltPoint.Z + 0.2);

                // As with the straight arrow, only an exact zero shows gray.
                System.Drawing.Color col = value != 0 ? YellowColor : GrayColor;
                  cyl.Color = col;
                CurrentViewPort.Entities.Add(cyl, 0, col);
                CurrentViewPort.Invalidate();

                // Partly transparent fill, alpha 130 of 255, with different RGB values from the
                // straight-arrow label.
                forceArrowLabel.FillColor = System.Drawing.Color.FromArgb(130, 225, 219, 10);
                forceArrowLabel.Selectable = false;
                forceArrowLabel.Alignment = System.Drawing.ContentAlignment.BottomCenter;
                forceArrowLabel.AutoHide = true;
                CurrentViewPort.ActiveViewport.Labels.Add(forceArrowLabel);
                CurrentViewPort.Invalidate();
            }
            catch (Exception ex)
            {
                // Same failure handling as DrawStraightArrow: the render is flagged as failed, the
                // error is logged, and nothing is rethrown.
                Is3DRendered = false;
                applicationLogger.ErrorAsync("BME- Error in DrawTwistedArrow ", ex);
            }
      }
    }
}
