/*
 * Builds the outline of the base plate at z = 0 as Eyeshot lines, drawing each of the four sides
 * either straight or as a zigzag "rough" edge, and also builds the cylindrical equipment mesh.
 * GetRoughEdgeCoordinates uses the BM bounds and GetRoughEdgeCoordinatesForPad the LBM bounds.
 * Both walk the sides in the same order, right, front, left, back, asking GetRoughEdgeVariations
 * for the inner zigzag vertices and joining them with AddChain. As a side effect, both set the
 * four dimension connector properties: vertical lines dropped from outline corners down to the
 * plate underside plus stand-off. Every method catches and logs its exceptions through
 * applicationLogger without rethrowing, so callers get whatever was built before the failure.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DALRONO.TORMEREX.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Constants = DALRONO.TORMEREX.Shared.Constants;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.BaseMountedEquipment.BaseMounted._3DVisualModel.ViewModel
{
    public partial class BME3DGraphics
    {
        #region RoughEdge
        /// <summary>
        /// Returns the outline as one connected loop. The right side runs from (BMXmax, BMYmax)
        /// down to (BMXmax, -BMYmin), the front runs to (-BMXmin, -BMYmin), the left runs up to
        /// (-BMXmin, BMYmax), and the back returns to the start. BMXmin and BMYmin are therefore
        /// used as distances on the negative side. A side is rough when its own edge flag is set; a
        /// checked housekeeping pad makes all four sides rough.
        /// </summary>
        private List<Line> GetRoughEdgeCoordinates()
        {
            // Lines are appended in walking order, so a failure midway returns only the sides
            // already added.
            List<Line> displayLines = new List<Line>();
            List<Point3D> edgePoints = null;
            Point3D startPoint;
            Point3D endPoint;

            try
            {
                // The CxPlus flag controls the right side at x = BMXmax, walked from top to
                // bottom.
                if (this.IsEdgeCxPlusInfinity || this.IsHouseKeepingPadChecked)
                {
                    startPoint = new Point3D(this.BMXmax, BMYmax, 0);
                    endPoint = new Point3D(this.BMXmax, -this.BMYmin, 0);
                    edgePoints = GetRoughEdgeVariations(startPoint, endPoint, Constants.Right_Edge);
                    AddChain(displayLines, startPoint, edgePoints, endPoint);
                }
                else
                {
                    startPoint = new Point3D(this.BMXmax, BMYmax, 0);
                    endPoint = new Point3D(this.BMXmax, -this.BMYmin, 0);
                    displayLines.Add(new Line(startPoint, endPoint));
                }

                // The CyMinus flag controls the front side at y = -BMYmin, walked from +X toward
                // -X.
                if (this.IsEdgeCyMinusInfinity || this.IsHouseKeepingPadChecked)
                {
                    startPoint = new Point3D(this.BMXmax, (-this.BMYmin), 0);
                    endPoint = new Point3D(-this.BMXmin, (-this.BMYmin), 0);
                    edgePoints = GetRoughEdgeVariations(startPoint, endPoint, Constants.Front_Edge);
                    AddChain(displayLines, startPoint, edgePoints, endPoint);
                }
                else
                {
                    startPoint = new Point3D(this.BMXmax, (-this.BMYmin), 0);
                    endPoint = new Point3D(-this.BMXmin, (-this.BMYmin), 0);
                    displayLines.Add(new Line(startPoint, endPoint));
                }

                // The CxMinus flag controls the left side. The Cy dimension connectors stand on
                // this side's two corners and drop to z = -(BasePlateThickness +
                // StandOffDistance).
                if (this.IsEdgeCxMinusInfinity || this.IsHouseKeepingPadChecked)
                {
                    startPoint = new Point3D(-this.BMXmin, (-this.BMYmin), 0);
                    endPoint = new Point3D(-this.BMXmin, this.BMYmax, 0);
                    edgePoints = GetRoughEdgeVariations(startPoint, endPoint, Constants.Left_Edge);
                    // In this rough branch the connectors start at z = 0.2; in the straight branch
                    // below they start at z = 0.
                    CyMinusDimensionConnector = new Line(new Point3D(startPoint.X, startPoint.Y, 0.2), new Point3D(startPoint.X, startPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    CyPlusDimensionConnector = new Line(new Point3D(endPoint.X, endPoint.Y, 0.2), new Point3D(endPoint.X, endPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    AddChain(displayLines, startPoint, edgePoints, endPoint);
                }
                else
                {
                    startPoint = new Point3D(-this.BMXmin, (-this.BMYmin), 0);
                    endPoint = new Point3D(-this.BMXmin, this.BMYmax, 0);
                    displayLines.Add(new Line(startPoint, endPoint));
                    CyMinusDimensionConnector = new Line(new Point3D(startPoint.X, startPoint.Y, 0), new Point3D(startPoint.X, startPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    CyPlusDimensionConnector = new Line(new Point3D(endPoint.X, endPoint.Y, 0), new Point3D(endPoint.X, endPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                }

                // The CyPlus flag controls the back side. The Cx connectors stand on its corners
                // (-BMXmin, BMYmax) and (BMXmax, BMYmax); the first of these is shared with the Cy
                // connectors.
                if (this.IsEdgeCyPlusInfinity || this.IsHouseKeepingPadChecked)
                {
                    startPoint = new Point3D(-this.BMXmin, this.BMYmax, 0);
                    endPoint = new Point3D(this.BMXmax, this.BMYmax, 0);
                    edgePoints = GetRoughEdgeVariations(startPoint, endPoint, Constants.Back_Edge);
                    CxMinusDimensionConnector = new Line(new Point3D(startPoint.X, startPoint.Y, 0), new Point3D(startPoint.X, startPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    CxPlusDimensionConnector = new Line(new Point3D(endPoint.X, endPoint.Y, 0), new Point3D(endPoint.X, endPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    AddChain(displayLines, startPoint, edgePoints, endPoint);
                }
                else
                {
                    startPoint = new Point3D(-this.BMXmin, this.BMYmax, 0);
                    endPoint = new Point3D(this.BMXmax, this.BMYmax, 0);
                    displayLines.Add(new Line(startPoint, endPoint));
                    CxMinusDimensionConnector = new Line(new Point3D(startPoint.X, startPoint.Y, 0.2), new Point3D(startPoint.X, startPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    CxPlusDimensionConnector = new Line(new Point3D(endPoint.X, endPoint.Y, 0.2), new Point3D(endPoint.X, endPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                }
            }
            catch (Exception ex)
            {
                // ErrorAsync is not awaited, and the method goes on to return the lines collected
                // so far.
                applicationLogger.ErrorAsync("BME- Error in function GetRoughEdgeCoordinates", ex);
            }
           
            return displayLines;
        }

        /// <summary>
        /// Performs the same four-side walk and sets the same connectors as
        /// GetRoughEdgeCoordinates, but over the LBM bounds. Roughness here depends only on the
        /// per-edge flags; the housekeeping pad state plays no part. Both methods write the same
        /// four connector properties, so whichever method ran last decides their values.
        /// </summary>
        private List<Line> GetRoughEdgeCoordinatesForPad()
        {
            List<Line> displayLines = new List<Line>();
            List<Point3D> edgePoints = null;
            Point3D startPoint;
            Point3D endPoint;

            try
            {
                // Right side at x = LBMXmax, walked from top to bottom like the BM version.
                if (this.IsEdgeCxPlusInfinity)
                {
                    startPoint = new Point3D(this.LBMXmax, this.LBMYmax, 0);
                    endPoint = new Point3D(this.LBMXmax, -this.LBMYmin, 0);
                    edgePoints = GetRoughEdgeVariations(startPoint, endPoint, Constants.Right_Edge);
                    AddChain(displayLines, startPoint, edgePoints, endPoint);
                }
                else
                {
                    startPoint = new Point3D(this.LBMXmax, this.LBMYmax, 0);
                    endPoint = new Point3D(this.LBMXmax, -this.LBMYmin, 0);
                    displayLines.Add(new Line(startPoint, endPoint));
                }

                if (this.IsEdgeCyMinusInfinity)
                {
                    startPoint = new Point3D(this.LBMXmax, (-this.LBMYmin), 0);
                    endPoint = new Point3D(-this.LBMXmin, (-this.LBMYmin), 0);
                    edgePoints = GetRoughEdgeVariations(startPoint, endPoint, Constants.Front_Edge);
                    AddChain(displayLines, startPoint, edgePoints, endPoint);
                }
                else
                {
                    startPoint = new Point3D(this.LBMXmax, (-this.LBMYmin), 0);
                    endPoint = new Point3D(-this.LBMXmin, (-this.LBMYmin), 0);
                    displayLines.Add(new Line(startPoint, endPoint));
                }

                // The connector depth still uses BasePlateThickness and StandOffDistance, while
                // the corner positions come from the LBM bounds.
                if (this.IsEdgeCxMinusInfinity)
                {
                    startPoint = new Point3D(-this.LBMXmin, (-this.LBMYmin), 0);
                    endPoint = new Point3D(-this.LBMXmin, this.LBMYmax, 0);
                    edgePoints = GetRoughEdgeVariations(startPoint, endPoint, Constants.Left_Edge);
                    CyMinusDimensionConnector = new Line(new Point3D(startPoint.X, startPoint.Y, 0.2), new Point3D(startPoint.X, startPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    CyPlusDimensionConnector = new Line(new Point3D(endPoint.X, endPoint.Y, 0.2), new Point3D(endPoint.X, endPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    AddChain(displayLines, startPoint, edgePoints, endPoint);
                }
                else
                {
                    startPoint = new Point3D(-this.LBMXmin, (-this.LBMYmin), 0);
                    endPoint = new Point3D(-this.LBMXmin, this.LBMYmax, 0);
                    displayLines.Add(new Line(startPoint, endPoint));
                    CyMinusDimensionConnector = new Line(new Point3D(startPoint.X, startPoint.Y, 0), new Point3D(startPoint.X, startPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    CyPlusDimensionConnector = new Line(new Point3D(endPoint.X, endPoint.Y, 0), new Point3D(endPoint.X, endPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                }

                if (this.IsEdgeCyPlusInfinity)
                {
                    startPoint = new Point3D(-this.LBMXmin, this.LBMYmax, 0);
                    endPoint = new Point3D(this.LBMXmax, this.LBMYmax, 0);
                    edgePoints = GetRoughEdgeVariations(startPoint, endPoint, Constants.Back_Edge);
                    CxMinusDimensionConnector = new Line(new Point3D(startPoint.X, startPoint.Y, 0), new Point3D(startPoint.X, startPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    CxPlusDimensionConnector = new Line(new Point3D(endPoint.X, endPoint.Y, 0), new Point3D(endPoint.X, endPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    AddChain(displayLines, startPoint, edgePoints, endPoint);
                }
                else
                {
                    startPoint = new Point3D(-this.LBMXmin, this.LBMYmax, 0);
                    endPoint = new Point3D(this.LBMXmax, this.LBMYmax, 0);
                    displayLines.Add(new Line(startPoint, endPoint));
                    CxMinusDimensionConnector = new Line(new Point3D(startPoint.X, startPoint.Y, 0.2), new Point3D(startPoint.X, startPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                    CxPlusDimensionConnector = new Line(new Point3D(endPoint.X, endPoint.Y, 0.2), new Point3D(endPoint.X, endPoint.Y, -(this.BasePlateThickness + StandOffDistance)));
                }
            }
            catch (Exception ex)
            {
                // Logs and returns the partial list, the same as the BM version.
                applicationLogger.ErrorAsync("BME- Error in function getRoughEdgeCoordinates", ex);
            }
            return displayLines;
        }

        /// <summary>
        /// Adds the segments joining start, each point of pts in order, and end: start to pts[0],
        /// pts[i-1] to pts[i], then the last point to end. With an empty list the edge is one
        /// segment from start to end.
        /// </summary>
        private static void AddChain(List<Line> lines, Point3D start, List<Point3D> pts, Point3D end)
        {
            // previous holds the last vertex emitted, so each segment begins where the one before
            // ended. The edge contributes pts.Count + 1 lines.
            Point3D previous = start;
            foreach (Point3D point in pts)
            {
                lines.Add(new Line(previous, point));
                previous = point;
            }
            lines.Add(new Line(previous, end));
        }

        /// <summary>
        /// Returns the inner vertices of a zigzag between startPoint and endPoint, leaving out both
        /// ends because AddChain adds them. The edge string chooses which axis is walked and in
        /// which direction; a value matching no case leaves the list empty, and the side is drawn
        /// as one straight segment.
        /// </summary>
        private List<Point3D> GetRoughEdgeVariations(Point3D startPoint, Point3D endPoint, string edge)
        {
            List<Point3D> roughEdgePoints = new List<Point3D>();
            try
            {
                // Amplitude of the zigzag: each vertex sits 0.2 × ScaleFactor to one side of the
                // edge line, with the side alternating.
                double distance = 0.2 * ScaleFactor;
                // times is the number of zigzag segments along the edge; distanceVar is the length
                // of each step along it.
                int times = 0;
                double distanceVar = 0.0;
                // roughStartPoint tracks the previous vertex, and each step advances from it along
                // the edge.
                Point3D roughStartPoint = new Point3D(startPoint.X, startPoint.Y, startPoint.Z);
                switch (edge)
                {
                    case Constants.Right_Edge:
                        // Side length is start.Y - end.Y, which is BMYmax + BMYmin. Example with
                        // ScaleFactor 1 and length 10: times = 5 and distanceVar = 2. Four
                        // vertices fall at start.Y - 2, -4, -6 and -8, with X at +0.2, -0.2, +0.2,
                        // -0.2 from the edge; AddChain then closes the fifth segment to end.Y.
                        double roundTotal = startPoint.Y + (-endPoint.Y);
                        // Convert.ToInt32 rounds to the nearest integer, with ties going to even
                        // (2.5 gives 2). When ScaleFactor is 0 the quotient is infinite or NaN,
                        // Convert throws OverflowException, and the catch below returns an empty
                        // list, so the side is drawn straight.
                        times = Convert.ToInt32(roundTotal / (2 * ScaleFactor));
                        // This is double division, so a times of 0 gives infinity or NaN rather
                        // than an exception; the loop then runs zero times and the value is never
                        // used.
                        distanceVar = roundTotal / times;
                        // The loop makes times - 1 vertices, because AddChain supplies the final
                        // segment. A times of 0 or 1, or a negative times, yields no vertices and
                        // a straight side.
                        for (int i = 0; i < times - 1; i++)
                        {
                            // Only the two coordinates in the plane are set; Z keeps the default
                            // of the parameterless constructor.
                            Point3D roughEndPoint = new Point3D();
                            // Even steps are offset by +distance and odd steps by -distance, both
                            // measured from the edge line and not from the previous vertex.
                            if ((i % 2) == 0)
                            {
                                roughEndPoint.X = startPoint.X + distance;
                            }
                            else
                            {
                                roughEndPoint.X = startPoint.X - distance;
                            }
                            // Along the edge, each vertex moves distanceVar down in Y toward
                            // endPoint.
                            if (roughStartPoint.Y < 0)
                            {
                                roughEndPoint.Y = roughStartPoint.Y - distanceVar;
                            }
                            else
                            {
                                roughEndPoint.Y = roughStartPoint.Y - distanceVar;
                            }
                            roughEdgePoints.Add(roughEndPoint);
                            roughStartPoint = roughEndPoint;
                        }
                        break;
                    case Constants.Front_Edge:
                        // Front side: the length is start.X - end.X, which is BMXmax + BMXmin. X
                        // steps down toward end.X while Y alternates about start.Y.
                        roundTotal = startPoint.X + (-endPoint.X);
                        times = Convert.ToInt32(roundTotal / (2 * ScaleFactor));
                        distanceVar = roundTotal / times;
                        for (int i = 0; i < times - 1; i++)
                        {
                            Point3D roughEndPoint = new Point3D();
                            if ((i % 2) == 0)
                            {
                                roughEndPoint.Y = startPoint.Y + distance;
                            }
                            else
                            {
                                roughEndPoint.Y = startPoint.Y - distance;
                            }
                            // Each vertex moves distanceVar toward endPoint along X, in the
                            // negative direction.
                            if (roughStartPoint.X < 0)
                            {
                                roughEndPoint.X = roughStartPoint.X - distanceVar;
                            }
                            else
                            {
                                roughEndPoint.X = roughStartPoint.X - distanceVar;
                            }
                            roughEdgePoints.Add(roughEndPoint);
                            roughStartPoint = roughEndPoint;
                        }
                        break;
                    case Constants.Left_Edge:
                        // Left side: the length is end.Y - start.Y. Y steps up toward end.Y while
                        // X alternates about start.X.
                        roundTotal = -startPoint.Y + (endPoint.Y);
                        times = Convert.ToInt32(roundTotal / (2 * ScaleFactor));
                        distanceVar = roundTotal / times;
                        for (int i = 0; i < times - 1; i++)
                        {
                            Point3D roughEndPoint = new Point3D();
                            if ((i % 2) == 0)
                            {
                                roughEndPoint.X = startPoint.X + distance;
                            }
                            else
                            {
                                roughEndPoint.X = startPoint.X - distance;
                            }
                            // Each vertex moves distanceVar up in Y toward endPoint.
                            if (roughStartPoint.Y < 0)
                            {
                                roughEndPoint.Y = roughStartPoint.Y + distanceVar;
                            }
                            else
                            {
                                roughEndPoint.Y = roughStartPoint.Y + distanceVar;
                            }
                            roughEdgePoints.Add(roughEndPoint);
                            roughStartPoint = roughEndPoint;
                        }
                        break;
                    case Constants.Back_Edge:
                        // Back side: the length is end.X - start.X. X steps up toward end.X while
                        // Y alternates about start.Y.
                        roundTotal = -startPoint.X + (endPoint.X);
                        times = Convert.ToInt32(roundTotal / (2 * ScaleFactor));
                        distanceVar = roundTotal / times;
                        for (int i = 0; i < times - 1; i++)
                        {
                            Point3D roughEndPoint = new Point3D();
                            if ((i % 2) == 0)
                            {
                                roughEndPoint.Y = startPoint.Y + distance;
                            }
                            else
                            {
                                roughEndPoint.Y = startPoint.Y - distance;
                            }
                            // Each vertex moves distanceVar toward endPoint along X, in the
                            // positive direction.
                            if (roughStartPoint.X < 0)
                            {
                                roughEndPoint.X = roughStartPoint.X + distanceVar;
                            }
                            else
                            {
                                roughEndPoint.X = roughStartPoint.X + distanceVar;
                            }
                            roughEdgePoints.Add(roughEndPoint);
                            roughStartPoint = roughEndPoint;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // On failure, the vertices produced before the exception are still returned and
                // drawn as a partial zigzag.
                applicationLogger.ErrorAsync("BME- Error in function getRoughEdgeVariations", ex);
            }
            return roughEdgePoints;
        }
        #endregion

        #region Cylinder Drawing
        /// <summary>
        /// Creates the equipment cylinder from CylinderEquipmentRadius and CylinderEquipmentHeight,
        /// stores it in MeshCylinderEquipment, and copies the height into EquipmentHeight. If
        /// creation throws, the field keeps its earlier value, and that value is what gets
        /// returned.
        /// </summary>
        public Mesh DrawCylinderEquipment()
        {
            // Passed to CreateCylinder as the subdivision count around the circumference; a higher
            // value gives more facets.
            int resolution = 100;
            try
            {
                MeshCylinderEquipment = Mesh.CreateCylinder(CylinderEquipmentRadius, CylinderEquipmentHeight, resolution, Mesh.natureType.RichSmooth);
                // Setting Selectable to false keeps viewport picking from selecting the equipment
                // mesh.
                MeshCylinderEquipment.Selectable = false;
                // EquipmentHeight is set only after the mesh is created, so a failed creation
                // leaves the previous height in place.
                EquipmentHeight = CylinderEquipmentHeight;
                if (Globals.Default.PlateAndAnchorData.plateData != null)
                {
                    _ = ((Mesh)MeshCylinderEquipment.Clone()).Vertices.Where(vertice => vertice.Z == 0).ToList();
                }
            }
            catch (Exception ex)
            {
                applicationLogger.ErrorAsync("BME- Error in function DrawCylinderEquipment", ex);
            }
            // Returns the shared field rather than a local, so callers and other members refer to
            // the same mesh instance.
            return MeshCylinderEquipment;
        }
        #endregion
    }
}
