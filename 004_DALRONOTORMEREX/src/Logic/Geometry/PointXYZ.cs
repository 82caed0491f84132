/*
 * Holds a 3D point as three UnitsNet lengths that default to zero. The copy constructor copies the
 * three values, and Print writes them in inches to four decimals, separated by commas.
 */
using UnitsNet;

namespace DALRONO.TORMEREX.Logic.Geometry
{
    public class PointXYZ
    {
        public Length X { get; set; }
        public Length Y { get; set; }
        public Length Z { get; set; }

        public PointXYZ()
        {
            X = Length.Zero;
            Y = Length.Zero;
            Z = Length.Zero;
        }

        public PointXYZ(PointXYZ point)
        {
            X = point.X;
            Y = point.Y;
            Z = point.Z;
        }

        public PointXYZ(Length x, Length y, Length z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public string Print()
        {
            return $"{X.Inches:F4},{Y.Inches:F4},{Z.Inches:F4}";
        }
    }
}
