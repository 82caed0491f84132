/*
 * Simple two- and three-coordinate point records with settable double values. Only PointXY is
 * marked Serializable and has a copy constructor; PointXYZ has neither.
 */
using System;

namespace DALRONO.TORMEREX.Shared
{
    [Serializable]
    public class PointXY
    {
        public double X { get; set; }
        public double Y { get; set; }

        public PointXY()
        {
        }

        /// <summary>
        /// Copies X and Y into a new object, so later changes to the source do not reach the copy;
        /// a null source throws ArgumentNullException.
        /// </summary>
        public PointXY(PointXY source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            X = source.X;
            Y = source.Y;
        }

        public PointXY(double valx, double valy)
        {
            X = valx;
            Y = valy;
        }
    }
    public class PointXYZ
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public PointXYZ()
        {
        }

        public PointXYZ(double valx, double valy, double valz)
        {
            X = valx;
            Y = valy;
            Z = valz;
        }
    }
}
