/*
 * Computes the plan area covered by square projections around points, clipped to a boundary. Each
 * point becomes a square of half-width projection, and its corners are clamped into the boundary.
 * The plane is cut along every distinct corner X and Y, and the area of each cell whose midpoint
 * falls inside any square is summed, so overlapping squares count once.
 */
using UnitsNet;

using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.Logic.Geometry
{
    public static class Projections
    {
        public static Area ComputeProjectionAreaCircular(Length projection, IEnumerable<PointXY> projectionCentroids)
        {
            return Area.Zero;
        }

        public static Area ComputeProjectionAreaRectilinear(Length projection, IEnumerable<PointXY> projectionPoints, Boundry boundry)
        {
            // A missing point set, or a projection exactly zero, gives zero area.
            if (projectionPoints == null || projection.Equals(Length.Zero, Length.Zero))
            {
                return Area.Zero;
            }

            // Each point adds four corners in a fixed order, so index k is the top-right corner
            // and k + 2 the bottom-left; the cell test below depends on this stride of four.
            var ProjectionLines = new List<PointXY>();

            foreach (var P in projectionPoints)
            {
                //Below coordinates are clockwise around the bearing point
                ProjectionLines.Add(new PointXY(P.X + projection, P.Y + projection));
                ProjectionLines.Add(new PointXY(P.X + projection, P.Y - projection));
                ProjectionLines.Add(new PointXY(P.X - projection, P.Y - projection));
                ProjectionLines.Add(new PointXY(P.X - projection, P.Y + projection));
            }

            // Clamping trims a square that crosses the boundary. A square wholly outside collapses
            // onto the edge and covers no cell, since the test below is strict.
            for (var i = 0; i < ProjectionLines.Count; i++)
            {
                if (ProjectionLines[i].X > boundry.XMax)
                {
                    ProjectionLines[i].X = boundry.XMax;
                }
                if (ProjectionLines[i].Y > boundry.YMax)
                {
                    ProjectionLines[i].Y = boundry.YMax;
                }
                if (ProjectionLines[i].X < boundry.XMin)
                {
                    ProjectionLines[i].X = boundry.XMin;
                }
                if (ProjectionLines[i].Y < boundry.YMin)
                {
                    ProjectionLines[i].Y = boundry.YMin;
                }
            }

            // Example: one point at the origin with projection 1 in gives xs and ys of -1 and 1,
            // one 2 in by 2 in cell, and an area of 4 square inches.
            var xs = ProjectionLines.Select(p => p.X).Distinct().OrderBy(p => p).ToList();
            var ys = ProjectionLines.Select(p => p.Y).Distinct().OrderBy(p => p).ToList();

            if (xs == null || ys == null)
            {
                return Area.Zero;
            }

            var ProjectionArea = Area.Zero;

            // Each cell's midpoint is tested against every square, and the loop stops at the first
            // match so the cell's area is added only once.
            for (var i = 0; i < xs.Count - 1; i++)
            {
                var x1 = xs[i];
                var dx = xs[i + 1] - x1;
                var xS = x1 + dx / 2;

                for (var j = 0; j < ys.Count - 1; j++)
                {
                    var y1 = ys[j];
                    var dy = ys[j + 1] - y1;
                    var yS = y1 + dy / 2;

                    for (var k = 0; k < ProjectionLines.Count; k += 4)
                    {
                        var indexPos = k;
                        var indexNeg = k + 2;

                        if (indexPos > ProjectionLines.Count || indexNeg > ProjectionLines.Count)
                        {
                            break;
                        }

                        if (xS < ProjectionLines[indexPos].X && xS > ProjectionLines[indexNeg].X && yS < ProjectionLines[indexPos].Y && yS > ProjectionLines[indexNeg].Y)
                        {
                            ProjectionArea += dx * dy;
                            break;
                        }
                    }
                }
            }

            return ProjectionArea;
        }


    }
}
