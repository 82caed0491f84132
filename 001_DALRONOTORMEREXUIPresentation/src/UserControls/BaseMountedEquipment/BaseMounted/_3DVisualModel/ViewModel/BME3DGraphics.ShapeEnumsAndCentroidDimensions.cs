/*
 * Defines the base-plate and equipment shape enums and draws the centroid eccentricity dimensions
 * in the 3D base-mounted equipment view. DrawCentroidEccentricityDimensions reads shared state of
 * the partial class: the layer thicknesses, ScaleFactor, the viewport, and the CG sphere and
 * equipment meshes. For each nonzero X, Y or Z offset it removes the old dimension entity and adds
 * a new linear dimension with a bold text label. It then sets IsCGxInsideEquipment and
 * IsCGyInsideEquipment by testing extreme vertices of the CG sphere against the equipment mesh.
 * Any exception clears Is3DRendered and is logged rather than thrown to the caller.
 */
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using devDept.Geometry;
using DALRONO.TORMEREX.Logging.Interfaces;
using System;
using System.Linq;
using System.Windows;
using Point3D = devDept.Geometry.Point3D;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        /// <summary>
        /// Base plate outline; value 0 means there is no plate.
        /// </summary>
        public enum BasePlateShape : int
        {
            None,
            /// <summary>
            /// Alias of None, so both names share value 0 and compare equal.
            /// </summary>
            NoBasePlate = None,
            Circle,
            Rectangle,
            Triangle,
            Pentagon,
            Hexagon,
            Octagon,
            Custom
        }

        /// <summary>
        /// Body shape of the equipment; it selects which mesh the CG containment test below uses.
        /// </summary>
        public enum EquipmentShape : int
        {
            None,
            Cylinder,
            Rectangle
        }

        /// <summary>
        /// Draws up to three dimensions from the plate top to CentroidCenter, one for each nonzero
        /// axis offset. MeshSphere's bounding box is used only to place the dimension lines and
        /// labels off to the side. The old dimension for an axis is removed before it is redrawn,
        /// so repeated calls replace dimensions rather than stack them.
        /// </summary>
        private void DrawCentroidEccentricityDimensions(Point3D CentroidCenter, Mesh MeshSphere)
        {
            // Dimension start: the plan origin, raised 2.5 scaled units above the stacked base
            // material, plate and pad.
            Point3D point1 = new Point3D(0, 0, (BaseMaterialThickness + BasePlateThickness + PadThickness + 2.5*ScaleFactor));
            Point3D point2 = new Point3D();
            Point3D point3 = new Point3D();

            point2.X = CentroidCenter.X;
            point2.Y = CentroidCenter.Y;
            // Dimension end sits just above the stack; this 0.15 offset is not multiplied by
            // ScaleFactor, unlike the other offsets.
            point2.Z = BaseMaterialThickness + BasePlateThickness + PadThickness + 0.15;

            try
            {
                // A zero X offset draws no horizontal dimension, and any previous one is left as
                // it is.
                if (CentroidCenter.X != 0)
                {
                   RemoveEntityFromViewport(CentroidEccentricityHorizontalDim);
                    // Text goes halfway along the offset; for example, CentroidCenter.X = 40 gives
                    // point3.X = 20 and the label "40".
                    point3.X = point2.X / 2;

                    // Moves the dimension line one scaled unit past the sphere's lower Y bound: up
                    // when that bound is non-negative, down when it is negative.
                    if (MeshSphere.BoxMin.Y >= 0)
                        point3.Y = MeshSphere.BoxMin.Y + 1 * ScaleFactor;
                    else
                        point3.Y = MeshSphere.BoxMin.Y - 1 * ScaleFactor;

                    point3.Z = BaseMaterialThickness + BasePlateThickness + PadThickness + 1 * ScaleFactor;
                    CentroidEccentricityHorizontalDim = DrawLinearDimension(Plane.XY, point1, point2, point3, 2, "CentroidEccentricityHorizontal", 1, true);
                    // Built-in dimension text is blanked because the value is shown by the
                    // separate TextOnly label below.
                    CentroidEccentricityHorizontalDim.TextOverride = string.Empty;
                    CurrentViewPort.Entities.Add(CentroidEccentricityHorizontalDim, 0, System.Drawing.Color.Black);

                    TextOnly Tl = new TextOnly(new Point3D(point3.X, point3.Y, point3.Z), point2.X.ToString(), new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black) { Uid = "CentroidEccentricityHorizontal", Selectable = true, AutoHide = true };
                    CurrentViewPort.ActiveViewport.Labels.Add(Tl);

                    if (MeshCGSphere != null)
                    {
                        // The sphere vertex with the largest X serves as the CG sphere's extreme
                        // point in +X.
                        double CGX = MeshCGSphere.Vertices.OrderByDescending(t => t.X).ToList().FirstOrDefault().X;
                        double CGY = MeshCGSphere.Vertices.OrderByDescending(t => t.X).ToList().FirstOrDefault().Y;
                        double CGZ = MeshCGSphere.Vertices.OrderByDescending(t => t.X).ToList().FirstOrDefault().Z;
                        // With the Rectangle shape and a rectangular mesh, that mesh is tested.
                        // Otherwise the cylinder mesh is tested if it exists, and the flag stays
                        // unchanged if neither case applies.
                        if (CurrentEquipmentShape == EquipmentShape.Rectangle && MeshRectangularEquipment != null)
                            IsCGxInsideEquipment = MeshRectangularEquipment.IsPointInside(new Point3D(CGX, CGY, CGZ));
                        else if (MeshCylinderEquipment != null)
                            IsCGxInsideEquipment = MeshCylinderEquipment.IsPointInside(new Point3D(CGX, CGY, CGZ));
                    }
                }

                if (CentroidCenter.Y != 0)
                {
                    RemoveEntityFromViewport(CentroidEccentricityVerticalDim);
                    // The Y dimension line is placed one scaled unit beyond the sphere's upper X
                    // bound, on whichever side that bound lies.
                    if (MeshSphere.BoxMax.X >= 0)
                        point3.X = MeshSphere.BoxMax.X + 1 * ScaleFactor;
                    else
                        point3.X = MeshSphere.BoxMax.X - 1 * ScaleFactor;

                    point3.Y = point2.Y / 2;
                    point3.Z = BaseMaterialThickness + BasePlateThickness + PadThickness + 1 * ScaleFactor;
                    CentroidEccentricityVerticalDim = DrawLinearDimension(Plane.YX, point1, point2, point3, 2, "CentroidEccentricityVertical", 1, true);
                    CentroidEccentricityVerticalDim.TextOverride = string.Empty;
                    CurrentViewPort.Entities.Add(CentroidEccentricityVerticalDim, 0, System.Drawing.Color.Black);
                    TextOnly vTl = new TextOnly(new Point3D(point3.X, point3.Y, point3.Z), point2.Y.ToString(), new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black) { Uid = "CentroidEccentricityVertical", Selectable = true, AutoHide = true };
                    CurrentViewPort.ActiveViewport.Labels.Add(vTl);

                    if (MeshCGSphere != null)
                    {
                        // The extreme vertex in +Y is used for the Y containment test.
                        double CGX = MeshCGSphere.Vertices.OrderByDescending(t => t.Y).ToList().FirstOrDefault().X;
                        double CGY = MeshCGSphere.Vertices.OrderByDescending(t => t.Y).ToList().FirstOrDefault().Y;
                        double CGZ = MeshCGSphere.Vertices.OrderByDescending(t => t.Y).ToList().FirstOrDefault().Z;
                        if (CurrentEquipmentShape == EquipmentShape.Rectangle && MeshRectangularEquipment != null)
                            IsCGyInsideEquipment = MeshRectangularEquipment.IsPointInside(new Point3D(CGX, CGY, CGZ));
                        else if (MeshCylinderEquipment != null)
                            IsCGyInsideEquipment = MeshCylinderEquipment.IsPointInside(new Point3D(CGX, CGY, CGZ));
                    }
                }

                if (CentroidCenter.Z != 0)
                {
                    RemoveEntityFromViewport(CentroidEccentricityZAxisVerticalDim);
                    // The vertical dimension starts directly under the centroid on top of the
                    // stack, so with point2.X and point2.Y from above it is purely vertical.
                    point1 = new Point3D(CentroidCenter.X, CentroidCenter.Y, BaseMaterialThickness + BasePlateThickness + PadThickness + 0.15*ScaleFactor);
                    // Height is measured from the stack top: CentroidCenter.Z = 30 with a stack of
                    // 20 gives point2.Z = 50.15 and point3.Z = 25.075.
                    point2.Z = CentroidCenter.Z + BaseMaterialThickness + BasePlateThickness + PadThickness + 0.15;
                    point3.X = MeshSphere.BoxMax.X;
                    point3.Z = point2.Z / 2;
                    point3.Y = MeshSphere.BoxMax.Y;
                    CentroidEccentricityZAxisVerticalDim = DrawLinearDimension(Plane.ZY, point1, point2, point3, 2, "CentroidEccentricityZAxisVerticalDim", 1.5, true);
                    CentroidEccentricityZAxisVerticalDim.TextOverride = string.Empty;
                    CurrentViewPort.Entities.Add(CentroidEccentricityZAxisVerticalDim, 0, System.Drawing.Color.Black);
                    // The label is raised by PadThickness above the dimension's midpoint and shows
                    // the raw Z offset, not the total height.
                    TextOnly CGzTl = new TextOnly(new Point3D(point3.X, point3.Y, ((point2.Z / 2) + PadThickness)), CentroidCenter.Z.ToString(), new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold), System.Drawing.Color.Black) { Uid = "CentroidEccentricityZAxisVerticalDim", Selectable = true, AutoHide = true };
                    CurrentViewPort.ActiveViewport.Labels.Add(CGzTl);
                }

                // Both containment flags are refreshed here whenever the CG sphere exists, even
                // when the X and Y offsets were zero and their blocks were skipped.
                if (MeshCGSphere != null)
                {
                    double CGX = MeshCGSphere.Vertices.OrderByDescending(t => t.X).ToList().FirstOrDefault().X;
                    double CGY = MeshCGSphere.Vertices.OrderByDescending(t => t.X).ToList().FirstOrDefault().Y;
                    double CGZ = MeshCGSphere.Vertices.OrderByDescending(t => t.X).ToList().FirstOrDefault().Z;
                    if (CurrentEquipmentShape == EquipmentShape.Rectangle && MeshRectangularEquipment != null)
                        IsCGxInsideEquipment = MeshRectangularEquipment.IsPointInside(new Point3D(CGX, CGY, CGZ));
                    else if (MeshCylinderEquipment != null)
                        IsCGxInsideEquipment = MeshCylinderEquipment.IsPointInside(new Point3D(CGX, CGY, CGZ));

                    CGX = MeshCGSphere.Vertices.OrderByDescending(t => t.Y).ToList().FirstOrDefault().X;
                    CGY = MeshCGSphere.Vertices.OrderByDescending(t => t.Y).ToList().FirstOrDefault().Y;
                    CGZ = MeshCGSphere.Vertices.OrderByDescending(t => t.Y).ToList().FirstOrDefault().Z;
                    if (CurrentEquipmentShape == EquipmentShape.Rectangle && MeshRectangularEquipment != null)
                        IsCGyInsideEquipment = MeshRectangularEquipment.IsPointInside(new Point3D(CGX, CGY, CGZ));
                    else if (MeshCylinderEquipment != null)
                        IsCGyInsideEquipment = MeshCylinderEquipment.IsPointInside(new Point3D(CGX, CGY, CGZ));
                }
            }
            catch (Exception ex)
            {
                // Marks the 3D view as not rendered; the exception is logged asynchronously and
                // not rethrown.
                Is3DRendered = false;
                applicationLogger.ErrorAsync("BME- Error in  in function DrawCentroidEccentricityDimensions(): ", ex);
            }
        }
    }
}
