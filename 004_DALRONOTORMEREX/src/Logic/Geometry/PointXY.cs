using UnitsNet;
using System;

namespace DALRONO.TORMEREX.Logic.Geometry
{
    /// <summary>
    /// Represents a (X, Y) coordinate point
    /// </summary>
    public class PointXY
    {
        /// <summary>
        /// X coordinate
        /// </summary>
        public Length X { get; set; }
        /// <summary>
        /// Y coordinate
        /// </summary>
        public Length Y { get; set; }

        /// <summary>
        /// Constructs an empty point (0, 0)
        /// </summary>
        public PointXY()
        {
            X = Length.Zero;
            Y = Length.Zero;
        }

        /// <summary>
        /// Constructs a copy of an input PointXY
        /// </summary>
        /// <param name="point"></param>
        public PointXY(PointXY point)
        {
            // Only the coordinates are copied, so changing the copy leaves the source unchanged.
            X = point.X;
            Y = point.Y;
        }

        /// <summary>
        /// Constructs a point
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public PointXY(Length x, Length y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Parses a string of format "X,Y"
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static PointXY Parse(string s)
        {
            // Each part must be in a form Length.Parse accepts. A comma inside a part gives more
            // than two parts and is rejected.
            var parts = s.Split(',');
            if (parts.Length != 2)
            {
                throw new FormatException("Invalid format for PointXY");
            }

            return new PointXY { X = Length.Parse(parts[0]), Y = Length.Parse(parts[1]) };
        }

        /// <summary>
        /// Returns a string in the format of "X,Y"
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This uses the current culture's formatting, so the output may not parse back if the
            // culture uses a comma as its decimal separator.
            return $"{X},{Y}";
        }
    }
}
