/*
 * Generates circle points, compares points by angle, and runs the anchor spacing and edge-distance
 * checks for a design. GenerateCirclePoints samples evenly spaced points on a circle.
 * SortNodesAntiClockwise is a comparison for ordering points by their angle around the origin.
 * CalculateSpacingsAndEdges drives design.Geometry through spacings, edge distances, optional CEN
 * edge distances and the spacing array, in that order, flagging results against the anchor's
 * minimum edging and spacing. It then sets the global minimum edge distance, with overrides for
 * the flush-foot preset. Each method logs exceptions and returns instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using DALRONO.TORMEREX.BusinessLogic.BusinessObjects.CBP.DataObjects;
using DALRONO.TORMEREX.Logging.Interfaces;
using DALRONO.TORMEREX.Shared;
using devDept.Geometry;

namespace DALRONO.TORMEREX.BusinessLogic.BusinessLogic.Common.Calculations
{
    /// <summary>
    /// All objects and points initialized (if any) will be defined here.
    /// </summary>
    public partial class CalculationSetup
    {
        /// <summary>
        /// Function to return list of point that will make a circle
        /// </summary>
        private List<Point3D> GenerateCirclePoints(double radius = 6, double originX = 0, double originY = 0, int pointsCount = 75, double rotation = 0.0)
        {
            double increAngle = 0;
            List<Point3D> result = new List<Point3D>();
            try
            {
                
                for (int i = 0; i < pointsCount; i++)
                {
                    double x = originX + radius * Math.Cos(increAngle);
                    double y = originY + radius * Math.Sin(increAngle);
                    // The angle grows after each point is made, so the first point sits at angle
                    // 0, at (originX + radius, originY). With 75 points the step is 2π/75 ≈ 0.0838
                    // rad, and the last point stops one step short of the first. A pointsCount of
                    // 0 or less returns an empty list.
                    increAngle += (2 * Math.PI) / pointsCount;
                    var pt = new Point3D(x, y);
                    result.Add(pt);
                }
            }
            catch(Exception ex)
            {
                this.applicationLogger.ErrorAsync("Error Occoured in GenerateCirclePoints() in CalculationSetup: ", ex);
                
            }

            // After an exception, the points built so far are returned.
            return result;
        }

        /// <summary>
        /// Sorting function to sort points anti clockwise
        /// </summary>
        private int SortNodesAntiClockwise(Point3D A, Point3D B)
        {
            try
            {
                // Atan2 gives angles in (-π, π], so the ordering starts just past the negative
                // x-axis. For example, (0,-1) at -π/2 sorts before (1,0) at 0. Points on the same
                // ray compare equal.
                double angle1 = Math.Atan2(A.Y - Point3D.Origin.Y, A.X - Point3D.Origin.X);
                double angle2 = Math.Atan2(B.Y - Point3D.Origin.Y, B.X - Point3D.Origin.X);
                if (angle1 < angle2)
                {
                    return -1;
                }
                else if (angle1 > angle2)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                this.applicationLogger.ErrorAsync("Exception in function SortNodesAntiClockwise in CalculationSetup : ", ex);
                // On error the pair is treated as equal.
                return 0;
            }
        }

        /// <summary>
        /// Calculate spacings, Edge distances, and spacing array
        /// </summary>
        public void CalculateSpacingsAndEdges(Design design)
        {
            try
            {
                design.Geometry.ComputeSpacings(design.Anchor.Coordinates);

                if (design.Geometry.AnchorSpacings_DesignAnalytics != null)
                {
                    foreach (var spacing in design.Geometry.AnchorSpacings_DesignAnalytics)
                    {
                        // The check passes when the spacing equals or exceeds MinEdging.
                        spacing.SpacingGreaterThanEdging = spacing.SpacingDistance >= design.Anchor.Attributes.MinEdging;
                    }
                }

                design.Geometry.ComputeEdgeDistances(design.Anchor.Coordinates, design.Member.Boundrys);

                if (design.Geometry.EdgeSpacings_DesignAnalytics != null)
                {
                    foreach (var edge in design.Geometry.EdgeSpacings_DesignAnalytics)
                    {
                        // MinSpacing is nullable. A comparison with null is false, so the flag is
                        // false whenever no minimum spacing is set.
                        edge.IsEdgeSpacingGreaterThanMinSpacing = edge.SpacingDistance >= design.Anchor.Attributes.MinSpacing && design.Anchor.Attributes.MinSpacing != null;
                    }
                }

                if (design.Details.IsCEN_AS())
                {
                    // Only CEN_AS designs get this pass, which uses the member's EdgeArray instead
                    // of Boundrys.
                    design.Geometry.ComputeEdgeDistancesCEN(design.Anchor.Coordinates, design.Member.EdgeArray);
                }

                // This is the default; the flush-foot branch below may replace it.
                design.Geometry.CminGlobal = design.Geometry.AMEdgeDistanceMin;
                design.Geometry.ComputeSpacingsArray(design.Anchor.Coordinates, design.Anchor.Attributes.MinEdging);

                if (Globals.Default.SelectedDesignPreset == Shared.DesignPresets.FlushFoot)
                {
                    if (design.Member.HoleLocationId == 4 || design.Member.HoleLocationId == 6)
                    {
                        // If MinSpacing is null, this cast throws and the catch below logs it, so
                        // CminGlobal keeps the default.
                        design.Geometry.CminGlobal = (double)design.Anchor.Attributes.MinSpacing;
                    }
                    else if (design.Member.HoleLocationId == 5)
                    {
                        design.Geometry.CminGlobal = design.Anchor.Attributes.MinSpacingF;
                    }
                }

            }
            catch (Exception ex)
            {
                // The remaining steps are skipped and the caller is not told of the failure.
                this.applicationLogger.ErrorAsync("Error Occoured in CalculateSpacingsAndEdges() in CalculationSetup: ", ex);
                
            }
        }
    }
}
