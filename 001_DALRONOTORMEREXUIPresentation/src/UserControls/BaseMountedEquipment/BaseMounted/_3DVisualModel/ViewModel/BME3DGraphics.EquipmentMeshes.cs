/*
 * Builds the Eyeshot meshes for the base-mounted equipment model and then derives coordinate
 * extents from them. The meshes are a rectangular equipment block, a base plate and a
 * centre-of-gravity sphere. Each draw method stores its mesh in a shared field of the partial
 * class and also returns it. DrawBasePlate hands its work to DrawBasicShapes, which turns
 * NumberOfSides into a BasePlateShape, fills BasePlatePoints and extrudes the outline.
 * SetSortedCordValues reads those mesh fields, so it reflects the current geometry only after the
 * draw methods have run, and it publishes the base-plate extents to Globals.Default. Every method
 * catches exceptions, logs them, and returns or keeps whatever the fields hold at that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        #region Draw Base/Anchor/Rectangular Meshes
        /// <summary>
        /// Draw a rectangular 3D solid equipment mesh from its length, width, and height,
        /// centred on its local origin.
        /// </summary>
        public Mesh DrawRectangularEquipment()
        {
            // If anything below throws, the error is logged and the method returns
            // MeshRectangularEquipment as it stands, which may be null or a mesh from an earlier
            // call.
            try
            {
                // The footprint is centred on the origin at Z = 0; for length 4 and width 2 the
                // corners are (2,-1), (2,1), (-2,1), (-2,-1).
                Point3D lowerRier = new Point3D(RectangularEquipmentLength * 0.5, -RectangularEquipmentWidth * 0.5, 0);
                Point3D lowerRier1 = new Point3D(RectangularEquipmentLength * 0.5, RectangularEquipmentWidth * 0.5, 0);
                Point3D lowerRier2 = new Point3D(-RectangularEquipmentLength * 0.5, RectangularEquipmentWidth * 0.5, 0);
                Point3D lowerRier3 = new Point3D(-RectangularEquipmentLength * 0.5, -RectangularEquipmentWidth * 0.5, 0);
                // The fifth point repeats the first so the last line returns to the start and the
                // outline is closed.
                Point3D lowerRier4 = new Point3D(RectangularEquipmentLength * 0.5, -RectangularEquipmentWidth * 0.5, 0);

                CompositeCurve RectangularEquipmentCompositeCurve = new CompositeCurve(new Line(lowerRier, lowerRier1), new Line(lowerRier1, lowerRier2), new Line(lowerRier2, lowerRier3), new Line(lowerRier3, lowerRier4));

                Region RectangularEquipmentRegion = new Region(RectangularEquipmentCompositeCurve, Plane.XY, false);

                // The block is extruded from the XY plane by the height, so it spans Z = 0 up to
                // RectangularEquipmentHeight; 0.001 is the tolerance handed to ExtrudeAsMesh.
                MeshRectangularEquipment = RectangularEquipmentRegion.ExtrudeAsMesh(RectangularEquipmentHeight, 0.001, Mesh.natureType.Plain);
                // The block is made non-selectable so picking in the viewport does not land on it.
                MeshRectangularEquipment.Selectable = false;

                // EquipmentHeight is shared state; SetSortedCordValues overwrites it again from
                // whichever equipment mesh exists.
                EquipmentHeight = RectangularEquipmentHeight;

                if (Globals.Default.PlateAndAnchorData.plateData != null)
                {
                    // The vertex filter runs on a clone, so the stored mesh is not touched. It
                    // uses an exact Z == 0 comparison, which picks out the bottom face produced by
                    // the extrusion above.
                    List<Point3D> bottomOfRectangularEquipment = ((Mesh)MeshRectangularEquipment.Clone()).Vertices.Where(vertice => vertice.Z == 0).ToList();
                    bottomOfRectangularEquipment.Add(bottomOfRectangularEquipment.FirstOrDefault());

                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function DrawRectangularEquipment ", ex);
            }
            return MeshRectangularEquipment;
        }



        /// <summary>
        /// Draw the base plate as a disc or rectangle, depending on whether
        /// circular shapes are selected or not based on number of sides.
        /// </summary>
        public Mesh DrawBasePlate()
        {
            try
            {
                // The result may be null, for example with zero sides or an undefined rectangular
                // footprint, and SetSortedCordValues then skips the base-plate extents.
                MeshBasePlate = DrawBasicShapes(NumberOfSides, BasePlateLength, BasePlateWidth, new Point3D(0, 0, 0), BasePlateThickness);
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function DrawBasePlate ", ex);
            }

            return MeshBasePlate;
        }


        /// <summary>
        /// Draw a sphere to denote the location of the centre of gravity of the entire mounted equipment assembly.
        /// </summary>
        public Mesh DrawCGSphere()
        {
            try
            {
                // A larger resolution and segment count give a smoother sphere with more facets.
                int resolution = 100;
                int radiusSegmentNumber = 18;

                MeshCGSphere = Mesh.CreateSphere(CGSphereRadius, resolution, radiusSegmentNumber, Mesh.natureType.Plain);

                MeshCGSphere.LineTypeName = "CentroidSphere";
                MeshCGSphere.Selectable = false;
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function DrawCGSphere ", ex);
            }

            return MeshCGSphere;
        }

        /// <summary>
        /// Basic method which draws the base plate shape (a circle or a rectangle) centred at the origin
        /// </summary>
        /// <param name="NumberOfSides"></param>
        /// <param name="LengthOfOneSide"></param>
        /// <param name="WidthOfOneSide"></param>
        /// <param name="CenterOfShape"></param>
        /// <param name="ShapeThickness"></param>
        /// <returns></returns>
        public Mesh DrawBasicShapes(int NumberOfSides, double LengthOfOneSide, double WidthOfOneSide, Point3D CenterOfShape, double ShapeThickness)
        {
            // Clearing the field first means that a path that builds no mesh, or an exception,
            // returns null instead of a stale plate from a previous call.
            MeshBasePlateShape = null;

            try
            {
                // A fresh list is used on each call, so points from an earlier shape never carry
                // over.
                BasePlatePoints = new List<Point3D>();

                // Both flags are reset here so that only the classification below can set them for
                // the current call.
                IsCircularBP = false;
                IsCustomBP = false;

                // Side counts are classified by their remainder against 4. Traced examples: 3, 7
                // and 11 give Triangle; 4, 12 and 16 give Rectangle; 5 and 9 give Pentagon; 6
                // gives Hexagon; 8 gives Octagon; 10 and 14 give Custom. Because C# keeps the sign
                // of the remainder, 1 yields (1-5)%4 == 0 and becomes Pentagon.
                if (NumberOfSides == 0)
                {
                    CurrentBasePlateShape = BasePlateShape.None;
                }
                else if (NumberOfSides == 2)
                {
                    CurrentBasePlateShape = BasePlateShape.Circle;
                    IsCircularBP = true;
                }
                else if ((NumberOfSides - 3) % 4 == 0)
                {
                    CurrentBasePlateShape = BasePlateShape.Triangle;

                }
                else if ((NumberOfSides - 4) % 4 == 0 && NumberOfSides != 8)
                {
                    CurrentBasePlateShape = BasePlateShape.Rectangle;

                }
                else if ((NumberOfSides - 5) % 4 == 0)
                {
                    CurrentBasePlateShape = BasePlateShape.Pentagon;

                }
                else
                {
                    if (NumberOfSides == 6)
                        CurrentBasePlateShape = BasePlateShape.Hexagon;
                    else if (NumberOfSides == 8)
                        CurrentBasePlateShape = BasePlateShape.Octagon;
                    else
                    {
                        IsCustomBP = true;
                        CurrentBasePlateShape = BasePlateShape.Custom;
                    }
                }


                // The geometry step only separates 0, 2 and all other counts. Every other count,
                // whatever shape it was classified as, gets the rectangular outline built from
                // length and width.
                if (NumberOfSides == 0)
                {
                    BasePlatePoints.Clear();
                }
                else if (NumberOfSides == 2)
                {
                    // A circular plate is stored as two points, the centre and one point on the
                    // rim, so the distance between them is the radius; both sit at Z =
                    // ShapeThickness.
                    BasePlatePoints.Add(new Point3D(0, 0, ShapeThickness));
                    BasePlatePoints.Add(new Point3D(LengthOfOneSide, 0, ShapeThickness));

                    // The disc mesh is built only when a cylinder radius is set; otherwise the two
                    // points are still stored but MeshBasePlateShape stays null.
                    if (CylinderEquipmentRadius > 0)
                    {
                        Circle circle1 = new Circle(Plane.XY, LengthOfOneSide);
                        circle1.Reverse();

                        List<ICurve> lineCurves = new List<ICurve>();
                        lineCurves.Add(circle1);

                        Region BasePlateRegion = new Region(lineCurves, Plane.XY, false);

                        // The circle lies on Plane.XY at the origin, so extruding by the negative
                        // thickness places the disc below Z = 0, while the stored points sit at Z
                        // = +ShapeThickness.
                        MeshBasePlateShape = BasePlateRegion.ExtrudeAsMesh(-ShapeThickness, 0.0001, Mesh.natureType.Plain);
                    }
                }
                else
                {
                    // The corners sit at Z = ShapeThickness; for length 10, width 6 and thickness
                    // 1 they are (5,-3,1), (5,3,1), (-5,3,1), (-5,-3,1) and back to (5,-3,1) to
                    // close the path.
                    Point3D lowerRier = new Point3D(LengthOfOneSide * 0.5, -WidthOfOneSide * 0.5, ShapeThickness);
                    Point3D lowerRier1 = new Point3D(LengthOfOneSide * 0.5, WidthOfOneSide * 0.5, ShapeThickness);
                    Point3D lowerRier2 = new Point3D(-LengthOfOneSide * 0.5, WidthOfOneSide * 0.5, ShapeThickness);
                    Point3D lowerRier3 = new Point3D(-LengthOfOneSide * 0.5, -WidthOfOneSide * 0.5, ShapeThickness);
                    Point3D lowerRier4 = new Point3D(LengthOfOneSide * 0.5, -WidthOfOneSide * 0.5, ShapeThickness);

                    // The points go into the shared list whether or not a mesh is built below.
                    BasePlatePoints.Add(lowerRier);
                    BasePlatePoints.Add(lowerRier1);
                    BasePlatePoints.Add(lowerRier2);
                    BasePlatePoints.Add(lowerRier3);
                    BasePlatePoints.Add(lowerRier4);

                    // Only create the mesh when a rectangular equipment footprint is defined.
                    if (RectangularEquipmentLength > 0 && RectangularEquipmentWidth > 0)
                    {
                        LinearPath BasePlateLinearPath = new LinearPath(BasePlatePoints);

                        if (RectangularEquipmentLength > 0 && RectangularEquipmentWidth > 0)
                        {
                            Region BasePlateRegion = new Region(BasePlateLinearPath, Plane.XY, false);

                            // This outline uses a tolerance of 0.01, coarser than the 0.0001 used
                            // for the circular plate.
                            MeshBasePlateShape = BasePlateRegion.ExtrudeAsMesh(-ShapeThickness, 0.01, Mesh.natureType.Plain);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function DrawBasicShapes ", ex);
            }
            return MeshBasePlateShape;
        }

        #endregion



        /// <summary>
        /// Obtain the maximum and minimum X, and Y coordinates (3D) for the base plate, concrete base, equipment and anchor bolts for the current model.
        /// </summary>
        public void SetSortedCordValues()
        {
            try
            {
                // Explicit BaseMaterialPoints take priority; the housekeeping pad's vertices are
                // used only when no such points exist.
                if (BaseMaterialPoints != null && BaseMaterialPoints.Count > 0)
                {
                    ConcreteBaseMaterialXDesc = BaseMaterialPoints.OrderByDescending(t => t.X).ToList();
                    ConcreteBaseMaterialYDesc = BaseMaterialPoints.OrderByDescending(t => t.Y).ToList();
                    ConcreteBaseMaterialZDesc = BaseMaterialPoints.OrderByDescending(t => t.Z).ToList();

                    // The extents are stored as absolute values, so they are distances from the
                    // origin rather than signed coordinates. A base spanning X = -5 to 5 gives
                    // BMXmax = 5 and BMXmin = 5.
                    BMXmax = Math.Abs(ConcreteBaseMaterialXDesc.FirstOrDefault().X);
                    BMYmax = Math.Abs(ConcreteBaseMaterialYDesc.FirstOrDefault().Y);
                    BMXmin = Math.Abs(ConcreteBaseMaterialXDesc.LastOrDefault().X);
                    BMYmin = Math.Abs(ConcreteBaseMaterialYDesc.LastOrDefault().Y);
                }
                else if (MeshHouseKeepingPad != null)
                {
                    ConcreteBaseMaterialXDesc = MeshHouseKeepingPad.Vertices.OrderByDescending(t => t.X).ToList();
                    ConcreteBaseMaterialYDesc = MeshHouseKeepingPad.Vertices.OrderByDescending(t => t.Y).ToList();
                    ConcreteBaseMaterialZDesc = MeshHouseKeepingPad.Vertices.OrderByDescending(t => t.Z).ToList();

                    BMXmax = Math.Abs(ConcreteBaseMaterialXDesc.FirstOrDefault().X);
                    BMYmax = Math.Abs(ConcreteBaseMaterialYDesc.FirstOrDefault().Y);
                    BMXmin = Math.Abs(ConcreteBaseMaterialXDesc.LastOrDefault().X);
                    BMYmin = Math.Abs(ConcreteBaseMaterialYDesc.LastOrDefault().Y);
                }

                // When MeshBasePlate is null the BP values are left as they were, and those older
                // values are still copied to Globals below.
                if (MeshBasePlate != null)
                {
                    BasePlateXDesc = MeshBasePlate.Vertices.OrderByDescending(t => t.X).ToList();
                    BasePlateYDesc = MeshBasePlate.Vertices.OrderByDescending(t => t.Y).ToList();
                    BasePlateZDesc = MeshBasePlate.Vertices.OrderByDescending(t => t.Z).ToList();

                    BPXmax = Math.Abs(BasePlateXDesc.FirstOrDefault().X);
                    BPYmax = Math.Abs(BasePlateYDesc.FirstOrDefault().Y);
                    BPXmin = Math.Abs(BasePlateXDesc.LastOrDefault().X);
                    BPYmin = Math.Abs(BasePlateYDesc.LastOrDefault().Y);
                }

                // These assignments are unconditional, so Globals always receives the current BP
                // fields, even if they were not refreshed in this call.
                Globals.Default.BPXMaxDistance = BPXmax;
                Globals.Default.BPXMinDistance = BPXmin;
                Globals.Default.BPYMaxDistance = BPYmax;
                Globals.Default.BPYMinDistance = BPYmin;

                // If both equipment meshes exist, the rectangular block runs second, so its height
                // and top Z are the values that remain.
                if (MeshCylinderEquipment != null)
                {
                    CylinderEquipmentXDesc = MeshCylinderEquipment.Vertices.OrderByDescending(t => t.X).ToList();
                    CylinderEquipmentYDesc = MeshCylinderEquipment.Vertices.OrderByDescending(t => t.Y).ToList();
                    CylinderEquipmentZDesc = MeshCylinderEquipment.Vertices.OrderByDescending(t => t.Z).ToList();

                    EquipmentHeight = CylinderEquipmentHeight;
                    // ZMaxDistance is the highest vertex Z. For the block from
                    // DrawRectangularEquipment this equals RectangularEquipmentHeight, because
                    // that block starts at Z = 0.
                    ZMaxDistance = CylinderEquipmentZDesc.FirstOrDefault().Z;
                }

                if (MeshRectangularEquipment != null)
                {
                    RectangularEquipmentXDesc = MeshRectangularEquipment.Vertices.OrderByDescending(t => t.X).ToList();
                    RectangularEquipmentYDesc = MeshRectangularEquipment.Vertices.OrderByDescending(t => t.Y).ToList();
                    RectangularEquipmentZDesc = MeshRectangularEquipment.Vertices.OrderByDescending(t => t.Z).ToList();

                    EquipmentHeight = RectangularEquipmentHeight;
                    ZMaxDistance = RectangularEquipmentZDesc.FirstOrDefault().Z;
                }

                // Anchor pattern bounding box, computed from AnchorPatternPointList.
                if (AnchorPatternPointList != null && AnchorPatternPointList.Count > 1)
                {
                    // Each extent re-sorts the list and takes the absolute value of the first or
                    // last entry. Anchors at X = -3 and 3 give AnchorXMax = 3 and AnchorXMin = 3.
                    AnchorXMax = Math.Abs(AnchorPatternPointList.OrderByDescending(t => t.X).ToList().FirstOrDefault().X);
                    AnchorXMin = Math.Abs(AnchorPatternPointList.OrderByDescending(t => t.X).ToList().LastOrDefault().X);
                    AnchorYMax = Math.Abs(AnchorPatternPointList.OrderByDescending(t => t.Y).ToList().FirstOrDefault().Y);
                    AnchorYMin = Math.Abs(AnchorPatternPointList.OrderByDescending(t => t.Y).ToList().LastOrDefault().Y);
                }
                else
                {
                    // A single anchor point gives zero extents, the same as a null or empty list.
                    AnchorXMax = 0; AnchorXMin = 0;
                    AnchorYMax = 0; AnchorYMin = 0;
                }
            }
            catch (Exception ex)
            {
                // An exception partway through leaves the fields assigned before it updated and
                // the rest unchanged.
                applicationLogger.ErrorAsync("BME- Error in function SetSortedCordValues ", ex);
            }
        }
    }
}
