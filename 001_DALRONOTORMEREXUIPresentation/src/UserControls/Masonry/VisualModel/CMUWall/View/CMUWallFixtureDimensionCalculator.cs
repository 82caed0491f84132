using System;
using System.Collections.Generic;
using devDept.Geometry;

namespace DALRONO.TORMEREX.UIPresentation.UserControls.Masonry.VisualModel.CMUWall.View
{
    /// <summary>
    /// Reads a rectangular fixture's height and width back from its outline points, on the axes
    /// the plate is drawn on for each fixture location: location 1 (face) height on Z and width on
    /// X, location 2 (top) height on Y and width on X, location 3 (end) height on Z and width on Y.
    /// </summary>
    internal static class CMUWallFixtureDimensionCalculator
    {
        /// <summary>
        /// False, with both sizes 0, when there are no points, a point is missing or not finite, the
        /// location is none of 1 to 3, or either extent is not positive.
        /// </summary>
        internal static bool TryGetFixtureDimensions(List<Point3D> points, int? fixtureLocation, out double fixtureHeight, out double fixtureWidth)
        {
            fixtureHeight = fixtureWidth = 0;
            if (points == null || points.Count == 0)
            {
                return false;
            }

            double minX = double.MaxValue, maxX = double.MinValue;
            double minY = double.MaxValue, maxY = double.MinValue;
            double minZ = double.MaxValue, maxZ = double.MinValue;
            foreach (Point3D point in points)
            {
                if (point == null || !double.IsFinite(point.X) || !double.IsFinite(point.Y) || !double.IsFinite(point.Z))
                {
                    return false;
                }
                minX = Math.Min(minX, point.X); maxX = Math.Max(maxX, point.X);
                minY = Math.Min(minY, point.Y); maxY = Math.Max(maxY, point.Y);
                minZ = Math.Min(minZ, point.Z); maxZ = Math.Max(maxZ, point.Z);
            }

            double height, width;
            switch (fixtureLocation)
            {
                case 1:
                    height = maxZ - minZ; width = maxX - minX;
                    break;
                case 2:
                    height = maxY - minY; width = maxX - minX;
                    break;
                case 3:
                    height = maxZ - minZ; width = maxY - minY;
                    break;
                default:
                    return false;
            }

            if (height <= 0 || width <= 0)
            {
                return false;
            }
            fixtureHeight = height;
            fixtureWidth = width;
            return true;
        }
    }
}
