/*
 * Builds point layouts on the XY plane and runs simple checks on point data. GenerateGrid lays out
 * a rectangular grid centred on an offset, then keeps the full grid, only its outline, or either
 * of these with the four corners dropped. IsMultiRow compares lengths within a tolerance.
 * ComputeInternalAngles treats the points as a closed polygon and passes each vertex with its two
 * neighbours to Spatial.ComputeAngle. ConvertToPointListInMM flattens a point into millimetre
 * numbers.
 */
using UnitsNet;

using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.Logic.Geometry
{
    public static class Points
    {
        public static List<PointXY> GenerateGrid(
            int rowCount,
            int colCount,
            Length rowSpacing,
            Length colSpacing,
            Length offsetX,
            Length offsetY,
            bool shell = false,
            bool corners = true)
        {
            // Returns empty only when shell is on, corners is off and both counts are below 3; a
            // 2x2 grid, for example, has nothing on its outline except corners.
            if (shell && !corners && rowCount < 3 && colCount < 3)
            {
                return new List<PointXY>();
            }

            // The origin is the top-left point. With colCount 3, colSpacing 10 in and offsetX 0,
            // originX is -10 in, so the columns sit at -10, 0 and 10 in, centred on the offset.
            var originX = offsetX - colSpacing * (colCount - 1) / 2;
            var originY = offsetY + rowSpacing * (rowCount - 1) / 2;

            var ySpace = Length.Zero;
            var xSpace = Length.Zero;

            // Cell [i, j] is row i, column j. xSpace resets at each new row while ySpace keeps
            // falling, so rows run from top to bottom and columns from left to right.
            var points = new PointXY[rowCount, colCount];
            for (var i = 0; i < rowCount; i++)
            {
                for (var j = 0; j < colCount; j++)
                {
                    points[i, j] = new PointXY(originX + xSpace, originY + ySpace);
                    xSpace += colSpacing;
                }
                ySpace -= rowSpacing;
                xSpace = Length.Zero;
            }

            var result = new List<PointXY>();

            // A point is kept if it lies on the first or last row or column; the nested checks
            // then drop each of the four corner positions.
            if (shell && !corners)
            {
                for (var i = 0; i < rowCount; i++)
                {
                    for (var j = 0; j < colCount; j++)
                    {
                        if (i == 0 || i == rowCount - 1 || j == 0 || j == colCount - 1)
                        {
                            if (i != 0 || j != 0)
                                if (i != 0 || j != colCount - 1)
                                    if (i != rowCount - 1 || j != 0)
                                        if (i != rowCount - 1 || j != colCount - 1)
                                            result.Add(points[i, j]);
                        }
                    }
                }
            }
            else if (shell & corners)
            {
                // Keeps the outline including its corners, in row-major order.
                for (var i = 0; i < rowCount; i++)
                {
                    for (var j = 0; j < colCount; j++)
                    {
                        if (i == 0 || i == rowCount - 1 || j == 0 || j == colCount - 1)
                        {
                            result.Add(points[i, j]);
                        }
                    }
                }
            }
            else if (!shell && !corners)
            {
                // Keeps the full grid minus the four corners; for a single row, the corner tests
                // remove both end points.
                for (var i = 0; i < rowCount; i++)
                {
                    for (var j = 0; j < colCount; j++)
                    {
                        if (i != 0 || j != 0)
                            if (i != 0 || j != colCount - 1)
                                if (i != rowCount - 1 || j != 0)
                                    if (i != rowCount - 1 || j != colCount - 1)
                                        result.Add(points[i, j]);
                    }
                }
            }
            else
            {
                // Shell off with corners on keeps every point, flattened in row-major order by
                // enumerating the 2D array.
                result = points.Cast<PointXY>().ToList();
            }
            return result;
        }

        public static List<PointXY> GenerateRadial(
            int count,
            Length radius,
            Angle roation)
        {
            return new List<PointXY>();
        }

        public static bool IsMultiRow(List<Length> Distribution)
        {
            // Entries within a sixteenth of an inch of the first entry count as the same row. A
            // single entry is one row, and an empty list skips the loop and returns false.
            var tolerance = Length.FromInches(0.0625);
            if (Distribution.Count == 1)
            {
                return false;
            }
            else
            {
                foreach (var t in Distribution)
                {
                    if (!Distribution[0].Equals(t, tolerance))
                    {
                        return true;
                    }
                }
            }

            return false;

        }

        public static List<Angle> ComputeInternalAngles(List<PointXY> points)
        {
            var Angles = new List<Angle>();
            // With fewer than three points there is no polygon, so the list comes back empty.
            if (points.Count < 3)
            {
                return Angles;
            }

            // Vertex 0 takes the last point as its previous neighbour, and the last vertex takes
            // point 0 as its next, giving one angle per point in input order.
            for (int i = 0; i < points.Count; i++)
            {
                if (i == 0)
                {
                    Angles.Add(Spatial.ComputeAngle(points.Last(), points[i], points[i + 1]));
                }
                else if (i == points.Count - 1)
                {
                    Angles.Add(Spatial.ComputeAngle(points[i - 1], points[i], points[0]));
                }
                else
                {
                    Angles.Add(Spatial.ComputeAngle(points[i - 1], points[i], points[i + 1]));
                }
            }

            return Angles;

        }

        /// <summary>
        /// Extension method: a point at (1 in, 2 in) gives [25.4, 50.8].
        /// </summary>
        public static List<double> ConvertToPointListInMM(this PointXY P)
        {
            var p1 = P.X.Millimeters;
            var p2 = P.Y.Millimeters;
            return new List<double> { p1, p2 };
        }

    }
}
