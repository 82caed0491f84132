/*
 * A mutable pair of X and Y doubles with a default, a copy and a value constructor. Each public
 * property just reads and writes a private auto-property.
 */
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows;
using System;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace DALRONO.TORMEREX.BusinessLogic.DTO
{
    public class PointXYDTO
    {
        #region Parameter

        private double _x { get; set; }

        public double X
        {
            get => _x;
            set
            {
                _x = value;
            }
        }

        private double _y { get; set; }

        public double Y
        {
            get => _y;
            set
            {
                _y = value;
            }
        }

        #endregion

        #region Construcotr

        public PointXYDTO()
        {

        }

        /// <summary>
        /// Copies both coordinates. A null source throws ArgumentNullException rather than
        /// producing a zero point.
        /// </summary>
        public PointXYDTO(PointXYDTO source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            X = source.X;
            Y = source.Y;
        }

        public PointXYDTO(double valx, double valy)
        {
            // Assigns through the public setters, which store the values unchanged.
            X = valx;
            Y = valy;
        }

        #endregion
    }

}
